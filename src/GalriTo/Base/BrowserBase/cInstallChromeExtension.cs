namespace GalriTo.Base.BrowserBase
{
    /// <summary>
    /// Chrome's twin of cInstallExplorerExtension: cBrowserStatus creates one while it checks the
    /// Chrome extension; it has no members.
    /// </summary>
    public class cInstallChromeExtension
    {
    }
}
