namespace GalriTo.Helper
{
    /// <summary>
    /// Registry hive names in lower case, short and long form, as cHelper.GetRootKeyFromString and
    /// GetRootHiveFromString compare them.
    /// </summary>
    public static class constRegistry
    {
        public const string xcAPM_REGISTRY_HKEYL = "hkcr";
        public const string xcAPM_REGISTRY_HKEYC = "hkcu";
        public const string xcAPM_REGISTRY_HKEYM = "hklm";
        public const string xcAPM_REGISTRY_HKEYU = "hku";
        public const string xcAPM_REGISTRY_HKEY_CLASSES_ROOT = "hkey_classes_root";
        public const string xcAPM_REGISTRY_HKEY_CURRENT_USER = "hkey_current_user";
        public const string xcAPM_REGISTRY_HKEY_LOCAL_MACHINE = "hkey_local_machine";
        public const string xcAPM_REGISTRY_HKEY_USERS = "hkey_users";
    }
}
