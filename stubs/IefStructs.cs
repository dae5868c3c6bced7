// Stand-in for IefStructs, the COM interop declarations of the browser engine's (MSHTML) script
// element that the scan and cleaning screens use to put the countdown script into their pages.
// Only the member they call is declared. It is a dispatch interface of the engine's script element,
// so on Windows the cast of HtmlElement.DomElement and the text assignment reach the page's element;
// where there is no browser engine (Mono), there is no document to reach.
using System.Runtime.InteropServices;

namespace IefStructs
{
    [ComImport]
    [Guid("3050F536-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLScriptElement
    {
        [DispId(1006)]
        string text { get; set; }
    }
}
