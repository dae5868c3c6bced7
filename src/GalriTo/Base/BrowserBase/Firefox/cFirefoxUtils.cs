using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace GalriTo.Base.BrowserBase.Firefox
{
    /// <summary>
    /// Removes Firefox's saved logins. Each item names the logins.json it came from
    /// (sChomeDataBasePath, the store path of a browser item) and its site (sFileOrSite); the
    /// entries of that file with that hostname are removed.
    /// </summary>
    public class cFirefoxUtils
    {
        public delegate void delCleanSectionItem(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, string sGuid);

        public event delCleanSectionItem CleanSectionItem;

        /// <summary>
        /// Returns how many items were removed; each is reported through CleanSectionItem.
        /// </summary>
        public int CleanPassword(List<cPassword> lstDataForClean)
        {
            int nCount = 0;
            foreach (cPassword oPassword in lstDataForClean)
            {
                try
                {
                    if (!File.Exists(oPassword.sChomeDataBasePath))
                        continue;
                    JObject oLogins = JObject.Parse(File.ReadAllText(oPassword.sChomeDataBasePath));
                    JArray oEntries = oLogins["logins"] as JArray;
                    if (oEntries != null)
                    {
                        oEntries.Where(X => (string)X["hostname"] == oPassword.sFileOrSite).ToList().ForEach(X => X.Remove());
                        File.WriteAllText(oPassword.sChomeDataBasePath, oLogins.ToString(Newtonsoft.Json.Formatting.None));
                    }
                    if (CleanSectionItem != null)
                        CleanSectionItem(cEnumsAll.eBaseScanType.Firefox, cEnumsAll.eBaseSubScanType.Passwords, oPassword.sGuid);
                    nCount++;
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("cFirefoxUtils => CleanPassword", ex);
                }
            }
            return nCount;
        }
    }
}
