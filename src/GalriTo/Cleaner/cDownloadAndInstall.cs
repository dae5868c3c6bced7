using System;
using System.IO;
using GalriTo.Base.BrowserBase;
using GalriTo.Helper;
using GalriTo.Upgrader;

namespace GalriTo.Cleaner
{
    /// <summary>
    /// Downloads installers and browser add-ons into the update folder and installs them.
    /// </summary>
    public class cDownloadAndInstall
    {
        /// <summary>
        /// Downloads sUrl into the update folder; sDownloadedPath gets the local file. True when
        /// the download finished.
        /// </summary>
        public bool DownloadUpdate(string sUrl, ref string sDownloadedPath)
        {
            cUpgrade oUpgrade = new cUpgrade();
            oUpgrade.UpgradeUrl = sUrl;
            oUpgrade.LocalSavePath = Path.Combine(GlobalObjects.GetUpdateSavePath(), Path.GetFileName(new Uri(sUrl).LocalPath));
            sDownloadedPath = oUpgrade.LocalSavePath;
            return new DownloadManager().DownloadResumableFile(oUpgrade, false, false) == eDownloadStatus.Success;
        }

        public int InstallApplication(string sSetupPath, bool bWaitForExit, bool bShellExecute)
        {
            return cPrcExc.RunPrc(sSetupPath, "", bWaitForExit, bShellExecute, false);
        }

        /// <summary>
        /// Installs the Internet Explorer add-on's setup, downloading it first when no path is
        /// given.
        /// </summary>
        public void InstallInternetExplorerExtension(string sSetupPath, bool bWaitForExit, bool bShellExecute)
        {
            if (string.IsNullOrEmpty(sSetupPath))
            {
                DownloadUpdate(GlobalObjects.GetKeyFromConfig<string>("IEAddonDNN"), ref sSetupPath);
            }
            InstallApplication(sSetupPath, bWaitForExit, bShellExecute);
        }

        /// <summary>
        /// Installs the Firefox add-on package, downloading it first when no path is given.
        /// </summary>
        public void InstallFirefoxExtension(string sXpiPath, bool bCloseFirefox, bool bStartFirefox)
        {
            if (string.IsNullOrEmpty(sXpiPath))
            {
                DownloadUpdate(GlobalObjects.GetFirefoxExtensionDownloadURL(), ref sXpiPath);
            }
            new cInstallFirefoxExtension().InstallExtension2(sXpiPath, bCloseFirefox, bStartFirefox);
        }
    }
}
