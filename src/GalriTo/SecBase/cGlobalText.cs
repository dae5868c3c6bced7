namespace GalriTo
{
    /// <summary>
    /// Log texts of the engine.
    /// </summary>
    internal static class cGlobalText
    {
        internal static class cError
        {
            internal const string ERROR_RESET_MAINSCANNING_AREA = "SecurityScanner-ResetMainScanArea";
        }
    }
}
