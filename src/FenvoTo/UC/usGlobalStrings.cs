namespace GalriTo
{
    /// <summary>
    /// Names used by the settings screen (usSetting): string-table keys, log locations, page script
    /// functions, image and resource keys, the logon argument and a registry value name. Each value
    /// is the name itself; the string table and the page hold the texts.
    /// </summary>
    public static class usGlobalStrings
    {
        public static class Arguments
        {
            public const string SysStart = "/NoBoot";
        }

        public static class ExceptionMessage
        {
            public const string strAdvSettingOpen = "strAdvSettingOpen";
            public const string strLocateConstant = "strLocateConstant";
            public const string strSaveScanAreaSettings = "strSaveScanAreaSettings";
            public const string strsaveGeneralSettings = "strsaveGeneralSettings";
        }

        public static class ExclusionIconIDs
        {
            public const string Category = "Category";
            public const string Files = "Files";
            public const string Folders = "Folders";
            public const string InputFields = "InputFields";
            public const string Websites = "Websites";
        }

        public static class ExtensionRCIconFiles
        {
            public const string PNG = "PNG";
        }

        public static class HTMLError
        {
            public const string strHTML_switchTabs = "strHTML_switchTabs";
            public const string strWebsettingsLocalize = "strWebsettingsLocalize";
        }

        public static class Javascriptcall
        {
            public const string InitGLocaliazedStrings = "InitGLocaliazedStrings";
            public const string ScanAreaCategoryImage = "ScanAreaCategoryImage";
            public const string switchToTab = "switchToTab";
        }

        public static class Main
        {
            public const string strLogSettingChildTab = "strLogSettingChildTab";
        }

        public static class Messages
        {
            public const string strpastdate = "strpastdate";
            public const string strprodctrestart = "strprodctrestart";
            public const string strscheduleSetFailed = "strscheduleSetFailed";
            public const string strscheduleSetSuccess = "strscheduleSetSuccess";
        }

        public static class RegistryConstants
        {
            public const string ResetLanguage = "ResetLanguage";
        }

        public static class Scanning
        {
            public const string strSaveAndResumeScan = "strSaveAndResumeScan";
            public const string strScan = "strScan";
        }

        public static class ScheduleStatus
        {
            public const string strDisabled = "strDisabled";
            public const string strEnabled = "strEnabled";
            public const string strScheduleAllDays = "strScheduleAllDays";
            public const string strScheduleStatus = "strScheduleStatus";
            public const string strWeeklySchedule = "strWeeklySchedule";
        }

        public static class Settings
        {
            public const string strLblSetGeneralSettingTextScan = "strLblSetGeneralSettingTextScan";
            public const string strSave = "strSave";
            public const string strSaveFailed = "strSaveFailed";
            public const string strSaveSuccess = "strSaveSuccess";
            public const string strTabExclusion = "strTabExclusion";
            public const string strTabGeneral = "strTabGeneral";
            public const string strTabScanArea = "strTabScanArea";
            public const string strTabSchedule = "strTabSchedule";
            public const string strcbtnSettingsSave = "strcbtnSettingsSave";
            public const string strcbtnSettingsSave_OnCustomScan = "strcbtnSettingsSave_OnCustomScan";
            public const string strchkFriday = "strchkFriday";
            public const string strchkMonday = "strchkMonday";
            public const string strchkSaturday = "strchkSaturday";
            public const string strchkSunday = "strchkSunday";
            public const string strchkThrusday = "strchkThrusday";
            public const string strchkTuesday = "strchkTuesday";
            public const string strchkWednesday = "strchkWednesday";
            public const string strckbAutoScanonLaunch = "strckbAutoScanonLaunch";
            public const string strckbExitOnClose = "strckbExitOnClose";
            public const string strckbLaunchOnSystemStartup = "strckbLaunchOnSystemStartup";
            public const string strckbPlaySound = "strckbPlaySound";
            public const string strlblDate = "strlblDate";
            public const string strlblGeneralSettings = "strlblGeneralSettings";
            public const string strlblLangText = "strlblLangText";
            public const string strlblLanguage = "strlblLanguage";
            public const string strlblScheduleType = "strlblScheduleType";
            public const string strlblSelectDateAndTimeText = "strlblSelectDateAndTimeText";
            public const string strlblSelectDays = "strlblSelectDays";
            public const string strlblStartupSettings = "strlblStartupSettings";
            public const string strlblTime = "strlblTime";
            public const string strlnkBtnAdvancedSetting = "strlnkBtnAdvancedSetting";
            public const string strrbDaily = "strrbDaily";
            public const string strrbNone = "strrbNone";
            public const string strrbRunOnce = "strrbRunOnce";
            public const string strrbWeekly = "strrbWeekly";
            public const string strsettingLoad = "strsettingLoad";
        }
    }
}
