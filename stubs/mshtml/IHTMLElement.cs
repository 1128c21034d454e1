// Stand-in for mshtml.IHTMLElement (an element of IE's document object model): the markup member the
// bid-letter module reads.
namespace mshtml
{
    public interface IHTMLElement
    {
        string outerHTML { get; set; }
    }
}
