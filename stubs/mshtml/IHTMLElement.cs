// Stand-in for mshtml.IHTMLElement (an element of IE's document object model): the markup member the
// bid-letter module reads, with IE's COM identity and DISPID so that it is read through IDispatch.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLElement
    {
        [DispId(-2147417084)]
        string outerHTML { get; set; }
    }
}
