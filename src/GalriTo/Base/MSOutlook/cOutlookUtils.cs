using Microsoft.Win32;

namespace GalriTo.MSOutlook
{
    /// <summary>
    /// Facts about the installed Outlook.
    /// </summary>
    public class cOutlookUtils
    {
        /// <summary>
        /// Outlook records its bitness as "x86" or "x64" under its Office version key; anything
        /// else, a missing key included, reads as 32-bit.
        /// </summary>
        public cEnumsAll.eOfficeBitness GetOfficeBitness()
        {
            foreach (string sVersion in new[] { "16.0", "15.0", "14.0" })
            {
                using (RegistryKey oKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Office\" + sVersion + @"\Outlook"))
                {
                    if (oKey != null && oKey.GetValue("Bitness") != null)
                        return (string)oKey.GetValue("Bitness") == "x64" ? cEnumsAll.eOfficeBitness.Office64Bit : cEnumsAll.eOfficeBitness.Office32Bit;
                }
            }
            return cEnumsAll.eOfficeBitness.Office32Bit;
        }
    }
}
