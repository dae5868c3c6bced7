namespace FenvoTo
{
    /// <summary>
    /// The main window's page as seen from outside it: MyOuterframeInfo raises a hash change on
    /// the main page (EnableDisableTabs).
    /// </summary>
    internal static class SafeNativeMethods
    {
        internal static readonly OuterframeInfo MyOuterframeInfo = new OuterframeInfo();

        internal sealed class OuterframeInfo
        {
            /// <summary>
            /// Calls the main page's RaiseURLHashChange script, e.g. ("App", "#tl/tabRemoveTrace").
            /// </summary>
            internal void RaiseURLHashChange(string sApp, string sHash)
            {
                Program.oMainfrmRef.webMainContainer.Document.InvokeScript("RaiseURLHashChange", new object[] { sApp, sHash });
            }
        }
    }
}
