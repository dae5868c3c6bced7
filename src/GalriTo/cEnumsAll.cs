namespace GalriTo
{
    /// <summary>
    /// The enums shared by the engine and the UI. Members are the ones the code uses; where the
    /// code spells one member several ways, the other spellings are aliases with the same value.
    /// </summary>
    public static class cEnumsAll
    {
        /// <summary>
        /// Where a finding was made. The numbers are the positions of the result page's left
        /// tabs (frmResult casts the tab index to this enum), so they must not change.
        /// </summary>
        public enum eBaseScanType
        {
            None = 0,
            InternetExplorer = 1,
            Firefox = 2,
            GoogleChrome = 3,
            FileFolder = 4,
            Outlook = 5,
            Registry = 6,
            Browser = 7,
            Addons = 8,
            apmScanType_DeepScan = 9,

            IE = InternetExplorer,
            FireFox = Firefox,
            MozillaFirefox = Firefox,
            Chrome = GoogleChrome,
            Files = FileFolder,
            FileAndFolder = FileFolder,
            FilesAndFolders = FileFolder,
            FileTraces = FileFolder,
            MicrosoftOutlook = Outlook,
            OutLookTraces = Outlook
        }

        /// <summary>
        /// What a finding is. Passwords to Telephone are 1 to 4 (the page's inner tab index is
        /// cast to this enum); the rest are exclusion types.
        /// </summary>
        public enum eBaseSubScanType
        {
            None = 0,
            Passwords = 1,
            CreditCard = 2,
            SocialSecurity = 3,
            Telephone = 4,
            Email = 5,
            Keyword = 6,
            Url = 7,
            eFiles = 8,
            eFolder = 9,

            ePasswords = Passwords,
            CreditCards = CreditCard,
            CreditCardNumber = CreditCard,
            eCreditCardInformation = CreditCard,
            Telephones = Telephone,
            Phone = Telephone
        }

        public enum eExtensionStatus
        {
            None,
            NotInstalled,
            InstalledEnable,
            InstalledDisable,

            Installed = InstalledEnable
        }

        public enum eResultTableType
        {
            Browser,
            Files,
            Outlook,
            Telephone,
            SSN,
            Credit
        }

        public enum ePasswordStatus
        {
            OK
        }

        /// <summary>
        /// GlobalObjects.GetActivationFlow returns one of these numbers.
        /// </summary>
        public enum eActivationFlow
        {
            Non = 0,
            ActivateAndSignInUp = 1,
            SignInUpAndActivate = 2,
            LicenseExpiredInFreeVersion = 3,
            LicenseNotTiedToUser = 4,
            Bundle_N_360 = 5,
            Bundle_Avg_Sec = 6
        }

        /// <summary>
        /// Stored in the registry as a number; a missing value reads 0, NotScanned.
        /// </summary>
        public enum eCleanStatus
        {
            NotScanned = 0,
            TracesFound = 1,
            NoTracesFound = 2,
            CleanComplete = 3,
            CompletePending = 4,
            SecureComplete = 5
        }

        /// <summary>
        /// Stored in the registry as a number (GeneralSettings.LangID); a missing value reads 33,
        /// English.
        /// </summary>
        public enum LangId
        {
            English = 33,
            German_Standard,
            Dutch_Standard,
            Danish,
            Japanese,
            French_Standard,
            Italian_Standard,
            Norwegian_Nynorsk,
            Spanish_Spain,
            Finnish,
            Swedish,
            Portuguese_Brazil,
            Russian
        }

        public enum eYesnoDefault
        {
            YES = 1
        }

        /// <summary>
        /// Windows shell folder ids (CSIDL_* constants of shlobj.h).
        /// </summary>
        public enum CSIDL
        {
            CSIDL_FAVORITES = 0x0006,
            CSIDL_COMMON_PROGRAMS = 0x0017,
            CSIDL_COMMON_STARTUP = 0x0018,
            CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019,
            CSIDL_WINDOWS = 0x0024,
            CSIDL_SYSTEM = 0x0025,
            CSIDL_PROGRAM_FILES = 0x0026,
            CSIDL_SYSTEMX86 = 0x0029,
            CSIDL_PROGRAM_FILESX86 = 0x002a,
            CSIDL_PROGRAM_FILES_COMMON = 0x002b
        }

        /// <summary>
        /// AboutUs opens the company page, Aboutus the About dialog.
        /// </summary>
        public enum eHelpMenu
        {
            RegisterNow,
            AdvancedSupport,
            AboutUs,
            Aboutus,
            Tutorial,
            LogoutDevice,
            IDTheftHelp
        }

        /// <summary>
        /// The page passes these as numbers to ucMyAccount.Htmf_InstallLaunch.
        /// </summary>
        public enum eExtensionActions
        {
            InternetExplorerExtensionInstall = 1,
            InternetExploerUpgrade,
            FirefoxDownload,
            FirefoxExtensionInstall,
            FirefoxGetNow,
            ChromeDownload,
            ChromeGetNow,
            ChromeExtensionInstall
        }

        /// <summary>
        /// Passed to the page as a number (SetPhoneRegStatus).
        /// </summary>
        public enum ePhoneTabStatus
        {
            ShowPhoneTab,
            ShowNotifer,
            ShowActivateNow,
            ShowRegisteredStatus
        }

        /// <summary>
        /// frmCleanWizard casts 1 (first option) and 3 (third option) to this enum; the second
        /// option is SecureOnly.
        /// </summary>
        public enum eCleanType
        {
            DataGeneratedID = 1,
            ManualScanID = 2,
            DesktopAppScanID = 3,

            SecureOnly = ManualScanID,
            CleanOnly = DesktopAppScanID
        }

        public enum eExtDownloadStatus
        {
            None,
            Success,
            DownloadFailed,
            DownloadUnknownError,
            MalfromattedDownloadUrl
        }

        public enum eIdentityBlog
        {
            Non,
            AppMain,
            AppHelp,
            AppCleanTrialNag
        }

        public enum eTelephoneType
        {
            None
        }

        public enum eSocialSecurityType
        {
            Non
        }

        /// <summary>
        /// Screen ids passed to frmOuterFrame.Htmf_ChangeScreens.
        /// </summary>
        public enum eSettingSubScr
        {
            CustomSettings
        }

        public enum eScreenType
        {
            Install
        }

        public enum eViewType
        {
            WebProtection
        }

        public enum eContentType
        {
            IERemind
        }

        public enum eFeature
        {
            MyAccount
        }

        public enum eAppScreenType
        {
            MODULE_ADVANCE_PRIVACY_MANAGER
        }

        public enum eAppScreenAction
        {
            APMScan
        }

        public enum Platform
        {
            X86,
            x64
        }

        /// <summary>
        /// Win32Shutdown flags (cHelper.Shutdown passes the number on).
        /// </summary>
        public enum eShutDownType
        {
        }

        public enum eOfficeBitness
        {
            Office32Bit,
            Office64Bit
        }

        /// <summary>
        /// GlobalObjects.GetMonthName casts the month number and takes the name.
        /// </summary>
        public enum eMonth
        {
            January = 1,
            February,
            March,
            April,
            May,
            June,
            July,
            August,
            September,
            October,
            November,
            December
        }
    }
}
