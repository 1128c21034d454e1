// Stand-in for mshtml.HTMLDocument (the IE document object that a WebBrowser's Document returns).
// Only the member the bid-letter module reads is declared; no IE engine stands behind it.
namespace mshtml
{
    public interface HTMLDocument
    {
        IHTMLElement documentElement { get; }
    }
}
