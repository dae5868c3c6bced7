/*
 * Download outcomes, how and for which users an upgrade notice is shown, update check results, and
 * update kinds.
 */
namespace GalriTo.Upgrader
{
    public enum eDownloadStatus
    {
        NotStarted,
        Success,
        Failed,
        PartialDownload,
        DownloadAborted
    }

    public enum eNotifyDisplayType
    {
        /// <summary>
        /// Explicit values start at one, so zero is not a named member here.
        /// </summary>
        ShowNag=1,
        DirectDownload=2,
        OpenInBrowser=3
    }

    public enum eNotifyType
    {
        ShowInRegisterOnly = 1,
        ShowInTrialOnly = 2,
        ShowAlways = 3
    }

    public enum eUpgradeStats
    {
        /// <summary>
        /// Values here are implicit, so they differ from eUpgradeType's values for the same names;
        /// for example, IEExtensionUpdate is 7 here but 8 there.
        /// </summary>
        None,
        AppAvailable,
        OfferNotificationAvailable,
        DBAvailable,
        UptoDate,
        ConnectionError,
        UnknownError,
        IEExtensionUpdate,
        FirefoxExtensionUpdate,
        ChromeExtensionUpdate,
        IEAndFirefoxExtensionUpdate

    }

    public enum eUpgradeType
    {
        ApplicationUpdate = 1,
        AppMandatoryUpdate = 2,
        AppOpenInUrl = 3,
        DataBaseUpdate = 4,
        OfferNotification = 5,
        Phone = 6,     
        AppOfferUpdate = 7,
        IEExtensionUpdate = 8,
        FirefoxExtensionUpdate = 9,
        ChromeExtensionUpdate = 10,
        IEAndFirefoxExtensionUpdate = 11
    } 
}
