using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace GalriTo.Base.BrowserBase
{
    /// <summary>
    /// Removes Internet Explorer's saved form passwords. IE keeps each site's entry as a value of
    /// the IntelliForms Storage2 key, named by the SHA-1 of the lower-case address (UTF-16, with
    /// its terminating null) in hex plus a one-byte checksum of the hash.
    /// </summary>
    public class cIECleaner
    {
        public delegate void delCleanSectionItem(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, string sGuid);

        public event delCleanSectionItem CleanSectionItem;

        private const string sStorageKey = @"Software\Microsoft\Internet Explorer\IntelliForms\Storage2";

        /// <summary>
        /// Returns how many entries were removed; each is reported through CleanSectionItem.
        /// </summary>
        public int CleanPassword(List<cPassword> lstDataForClean)
        {
            int nCount = 0;
            using (RegistryKey oKey = Registry.CurrentUser.OpenSubKey(sStorageKey, true))
            {
                if (oKey == null)
                    return 0;
                foreach (cPassword oPassword in lstDataForClean)
                {
                    try
                    {
                        string sValueName = GetValueName(oPassword.sFileOrSite);
                        if (oKey.GetValue(sValueName) != null)
                            oKey.DeleteValue(sValueName);
                        if (CleanSectionItem != null)
                            CleanSectionItem(cEnumsAll.eBaseScanType.InternetExplorer, cEnumsAll.eBaseSubScanType.Passwords, oPassword.sGuid);
                        nCount++;
                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("cIECleaner => CleanPassword", ex);
                    }
                }
            }
            return nCount;
        }

        private static string GetValueName(string sUrl)
        {
            using (SHA1 oSha = SHA1.Create())
            {
                byte[] oHash = oSha.ComputeHash(Encoding.Unicode.GetBytes(sUrl.ToLower() + "\0"));
                return string.Concat(oHash.Select(X => X.ToString("X2"))) + (oHash.Sum(X => X) & 0xFF).ToString("X2");
            }
        }
    }
}
