// Stand-in for mshtml.IHTMLDivElement (a <div> of IE's document object model); the bid-letter module
// only tests elements against it.
namespace mshtml
{
    public interface IHTMLDivElement
    {
    }
}
