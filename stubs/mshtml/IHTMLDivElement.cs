// Stand-in for mshtml.IHTMLDivElement (a <div> of IE's document object model); the bid-letter module
// only tests elements against it, which asks the element for this interface's COM identity.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("3050F200-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLDivElement
    {
    }
}
