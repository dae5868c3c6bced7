/*
 * Scan search categories, and scan types that each carry a Title attribute string.
 */
using GalriTo.Utility;

namespace GalriTo.SecBase
{
    public enum SearchingTypes
    {
        Services,
        Folders,
        Files,
        Shortcut,
        ScheduledTask,
        Registry,
        IE,
        Firefox,
        Chrome,
        Other
    }
    
    public enum eSecScanType
    {
        /// <summary>
        /// None is the only scan type without a Title attribute.
        /// </summary>
        None,
        [Title("files")]
        Files,
        [Title("folders")]
        Folders,
        [Title("services")]
        Services,
        [Title("softwares")]
        Softwares,
        [Title("regkeyvalues")]
        RegKeyVal,
        [Title("clsid")]
        RegCLSID,
        [Title("tasks")]
        Startuptasks,
        [Title("chrmext")]
        ChromeExtensions,
        [Title("chrmfiles")]
        ChromeFiles,
        [Title("ffxext")]
        FireFoxExtensions,
        [Title("ffxfiles")]
        FireFoxFiles,
        [Title("ieurls")]
        IEUrls,
        /// <summary>
        /// This is the only Title that starts with a capital letter.
        /// </summary>
        [Title("Productids")]
        Products
    }
}
