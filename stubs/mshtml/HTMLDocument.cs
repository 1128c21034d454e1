// Stand-in for mshtml.HTMLDocument (the IE document object that a WebBrowser's Document returns).
// Only the member the bid-letter module reads is declared; no IE engine stands behind it. It keeps
// the COM identity of IE's document dispinterface (DispHTMLDocument) and the member's DISPID, so a
// WebBrowser's document casts to it and is read through IDispatch.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("3050F55F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface HTMLDocument
    {
        [DispId(1075)]
        IHTMLElement documentElement { get; }
    }
}
