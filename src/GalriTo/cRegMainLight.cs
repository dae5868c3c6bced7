namespace GalriTo
{
    /// <summary>
    /// Registry scanning helpers; ROOT_KEY names the hive a registry item lives in.
    /// </summary>
    public class cRegMainLight
    {
        public enum ROOT_KEY
        {
            hKeyClassesRoot,
            hKeyCurrentUser,
            hKeyLocalMachine,
            hKeyUsers,
            hKeyPerformanceData,
            hKeyCurrentConfig,
            hKeyDynData
        }

        /// <summary>
        /// The hive named by a key path's first part, long or short form; anything else is HKLM.
        /// </summary>
        public static ROOT_KEY GetRootKeyFromString(string sRootKey)
        {
            switch (sRootKey.Trim().ToUpperInvariant())
            {
                case "HKEY_CLASSES_ROOT":
                case "HKCR":
                    return ROOT_KEY.hKeyClassesRoot;
                case "HKEY_CURRENT_USER":
                case "HKCU":
                    return ROOT_KEY.hKeyCurrentUser;
                case "HKEY_USERS":
                case "HKU":
                    return ROOT_KEY.hKeyUsers;
                case "HKEY_CURRENT_CONFIG":
                case "HKCC":
                    return ROOT_KEY.hKeyCurrentConfig;
                default:
                    return ROOT_KEY.hKeyLocalMachine;
            }
        }

        public bool KeyExists(ROOT_KEY oRootKey, string sSubKey)
        {
            // ROOT_KEY follows RegistryHive's order, which starts at HKEY_CLASSES_ROOT (0x80000000).
            using (Microsoft.Win32.RegistryKey oBase = Microsoft.Win32.RegistryKey.OpenBaseKey((Microsoft.Win32.RegistryHive)(unchecked((int)0x80000000) + (int)oRootKey), Microsoft.Win32.RegistryView.Default))
            using (Microsoft.Win32.RegistryKey oKey = oBase.OpenSubKey(sSubKey))
            {
                return oKey != null;
            }
        }
    }
}
