using GalriTo;

namespace FenvoTo
{
    /// <summary>
    /// Names of App.config appSettings keys (read with GlobalObjects.GetKeyFromConfig).
    /// </summary>
    internal static class GlobalConstants
    {
        internal static class GLOBAL_CONSTANTS
        {
            internal const string UPGRADE_XML_URL = "UPGRADE_XML_URL";
            internal const string LMI_XML_URL = "LMI_XML_URL";
            internal const string APM_IE_EXTENSION_XML_PATH = "APM_IE_EXTENSION_XML_PATH";
            internal const string APM_FIREFOX_EXTENSION_XML_PATH = "APM_FIREFOX_EXTENSION_XML_PATH";
        }
    }

    /// <summary>
    /// Registry value names.
    /// </summary>
    internal static class GlobalDefs
    {
        /// <summary>
        /// User value holding the '~'-separated arguments that WndProc reads on
        /// WM_MAININSTANCESHOW.
        /// </summary>
        internal const string Const_QAValue = "QAValue";
    }

    internal static class ProductKey
    {
        internal static readonly string PROGRAM_NAME = GlobalObjects.GetProductName();
        /// <summary>
        /// Suffix of the common value that hides every seal (GlobalObjects.bIsHideAllSeal).
        /// </summary>
        internal const string RegApmRemoveDataBridgeSeal = "RemoveDataBridgeSeal";
    }

    /// <summary>
    /// Command-line switches handed over to the running copy.
    /// </summary>
    internal static class Const_s
    {
        internal const string _GRANTPC_ARG = "/grantpc";
    }
}
