using System;
using System.IO;
using System.Linq;
using GalriTo.Utility;
using Newtonsoft.Json;

namespace GalriTo.Base.BrowserBase
{
    /// <summary>
    /// Finds, reads and installs the product's Firefox add-on in the Firefox profiles, through
    /// each profile's list of add-ons and its folder of add-on packages.
    /// </summary>
    public class cInstallFirefoxExtension
    {
        /// <summary>
        /// InstalledEnable or InstalledDisable for the first profile that holds the add-on,
        /// NotInstalled when none does.
        /// </summary>
        public cEnumsAll.eExtensionStatus GetExtensioStatus()
        {
            Addon oAddon = FindAddon();
            if (oAddon == null)
            {
                return cEnumsAll.eExtensionStatus.NotInstalled;
            }
            return oAddon.active ? cEnumsAll.eExtensionStatus.InstalledEnable : cEnumsAll.eExtensionStatus.InstalledDisable;
        }

        /// <summary>
        /// The installed add-on's version, 0.0.0.0 when it is not installed.
        /// </summary>
        public Version GetExtensioVersion()
        {
            Addon oAddon = FindAddon();
            return new Version(oAddon == null || string.IsNullOrEmpty(oAddon.version) ? "0.0.0.0" : oAddon.version);
        }

        public bool IsExtensionInstalled(string sProfileFolderPath)
        {
            return FindAddon(sProfileFolderPath) != null;
        }

        /// <summary>
        /// Copies the add-on package into every profile's package folder, named by the add-on id.
        /// Firefox is closed first when bCloseFirefox is set, and started again with the add-on's
        /// page when bStartFirefox is set.
        /// </summary>
        public void InstallExtension2(string sXpiPath, bool bCloseFirefox, bool bStartFirefox)
        {
            if (bCloseFirefox)
            {
                GlobalObjects.oHelper.KillProcess(Path.GetFileNameWithoutExtension(GlobalObjects.FirefoxExeName()));
            }
            foreach (string sProfile in GetProfileFolders())
            {
                string sPackageFolder = Path.Combine(sProfile, UXA.GetCultureString(2666));
                Directory.CreateDirectory(sPackageFolder);
                File.Copy(sXpiPath, Path.Combine(sPackageFolder, GlobalObjects.GetFirefoxExtensionId() + Path.GetExtension(sXpiPath)), true);
            }
            if (bStartFirefox)
            {
                GlobalObjects.oHelper.RunPrc(GlobalObjects.FirefoxExeName(), GlobalObjects.GetFirefoxExtensionURL());
            }
        }

        private Addon FindAddon()
        {
            return GetProfileFolders().Select(x => FindAddon(x)).FirstOrDefault(x => x != null);
        }

        private Addon FindAddon(string sProfileFolderPath)
        {
            string sJsonFile = Path.Combine(sProfileFolderPath, UXA.GetCultureString(8352));
            if (!File.Exists(sJsonFile))
            {
                return null;
            }
            Extensions oExtensions = JsonConvert.DeserializeObject<Extensions>(File.ReadAllText(sJsonFile));
            if (oExtensions == null || oExtensions.addons == null)
            {
                return null;
            }
            return oExtensions.addons.FirstOrDefault(x => x.id != null && x.id.ToLower().Contains(GlobalObjects.GetFirefoxExtensionId().ToLower()));
        }

        private string[] GetProfileFolders()
        {
            return Directory.Exists(GlobalObjects.GetFirefoxProfilePath()) ? Directory.GetDirectories(GlobalObjects.GetFirefoxProfilePath()) : new string[0];
        }
    }
}
