/*
 * Holds the program's shared state and lookups in one static class: limit and timer constants,
 * launch switch words, mutable flags read across the program, and service objects built by the
 * static constructor. Most getters turn resource ids into text through Constants.GetString and
 * join it with Windows special folders, this assembly's own product and company attributes, or
 * registry values. Folder getters create their directory on demand, so calling one can touch the
 * disk. Many text settings are read from the machine-wide key first and fall back to the per-user
 * key with a built-in default. BuildUrl and BuildIdentityBlogUrl append these values as query
 * parameters to outgoing links, and the remaining helpers check or mask passwords, card numbers
 * and emails, copy folder trees and read a machine registry flag.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using GalriTo.Base;
using GalriTo.Helper;
using GalriTo.Settings;
using static GalriTo.GlobalObjects;
namespace GalriTo
{
    public static class GlobalObjects
    {
        /// <summary>
        /// Shared character limits; FormatePwForHide uses PW_MAX_LENTH as the length above which it
        /// shows only a fixed prefix and the last three characters.
        /// </summary>
        public const int URL_MAX_LENTH = 40;

        public const int USER_NAME_MAX_LENTH = 14;

        public const int PW_MAX_LENTH = 14;

        public const int FILE_MAX_LENTH = 35;

        public const int FILE_LOCATION_MAX_LENTH = 50;

        public const int FILE_PW_MAX_LENTH = 28;

        public const int CREDIT_CARD_NAME_ON_CARD_MAX_LENTH = 20;

        public const int FOLDER_MAX_LENTH = 75;

        public const int OUTLOOK_ITEM_MAX_LENTH = 14;

        public const int MIN_SUPPORTED_IE_VERSION = 11;

        public const int RESCAN_AFTER_CLEAN_TIME = 48;

        /// <summary>
        /// Password length rules of 6 to 20 characters; ValidatePw applies the same upper bound of
        /// 20 as a literal of its own.
        /// </summary>
        public const int PD_MIN_CHARACTER_LIMIT = 6;

        public const int PD_AT_LEAST_CHARACTER_LIMIT = 1;

        public const int PD_MAX_CHARACTER_LIMIT = 20;

        public const bool IS_INCLUDE_OUTLOOK = false;

        public const bool IS_TRACK_APPLICATION = true;

        public const int UPLOAD_FORM_CLOSE_TIME = 10000;

        /// <summary>
        /// These are compile-time constants, so their values are copied into every assembly that
        /// references them, and a change takes effect only after those assemblies are rebuilt too.
        /// </summary>
        public const int STARTUP_MAIN_BKP_DOWNLOAD = 3600000;

        public const int STARTUP_MAIN_CHKNOTIFICATION = 7200000;

        public const int STARTUP_MAIN_APP_FIRSTTOASTER_TIMER = 600000;

        public const int STARTUP_MAIN_APP_NEXTTOASTER_TIMER = 13800000;

        public const int STARTUP_MAIN_ADDON_REMINDER_TIMER = 7200000;

        public const int STARTUP_TUTORIAL_TIMER = 300000;

        public const int DOWNLOAD_EXTENSIONS_TIMER = 180000;

        public const int DOWNLOAD_IMAGES_TIMER = 1800000;

        public const int INSTALL_CHROME_EXTENSION_TIMER = 600000;

        public const int STARTUP_MAIN_NEXTCHKFORUPDATE = 10800000;

        public const int MONEY_BACK_GUAR_DAYS = 60;

        public const int SHELL_TRAY_TOOLTIP_TIMEOUT = 3;

        public const string CMD_FIRSTLAUNCH = "firstshow";

        public const string CMD_AUTOLAUNCH = "startupshow";

        public const string CMD_BGLAUNCH = "bgshow";

        public const string CMD_SCHEDULESCAN = "scn";

        public const string CMD_UNINSTALL = "uninstalloff";

        public const string CMD_STARTMENUBUY = "shtbylink";

        public const string CMD_DOWNLOADPARAMS = "wbpmget";

        public const string CMD_SETPHONE = "settelno";

        /// <summary>
        /// A mutable global flag; like the other static fields here it is shared by every thread
        /// and form, and this class adds no locking around it.
        /// </summary>
        public static bool IsAllowItemsToBeAddedInScan = true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetCommandLineParams()
        {
            // Element 0 of Environment.GetCommandLineArgs is the program's own file name, so any
            // switch a caller looks for sits at index 1 or later.
            return Environment.GetCommandLineArgs().ToList();
        }

        /// <summary>
        /// Starts empty, and nothing in this class fills it.
        /// </summary>
        public static Dictionary<string, string> LOCAL_STRINGS = new Dictionary<string, string>();

        /// <summary>
        /// Default activation path until other code overwrites it; GetActivationFlow reads a
        /// registry number on its own and does not update this field.
        /// </summary>
        public static cEnumsAll.eActivationFlow oActivationFlow = cEnumsAll.eActivationFlow.ActivateAndSignInUp;

        public static bool bIsActivationFromRemove = false;

        /// <summary>
        /// Set to null here and created only in the static constructor; field initializers further
        /// down run before that constructor body, so they run while the logger is still null.
        /// </summary>
        public static App_Log AppLogger = null;

        public static cHelper oHelper = null;

        public static GeneralSettings GENERAL_SETTINGS = null;

        public static Serializer SERIALIZE_DATA = null;

        public static TaskScheduler oTaskScheduler = null;

        public static cExclusion oExclusion = null;

        public static cScanLogBackup oScanLogBackup = null;

        /// <summary>
        /// Not created by the static constructor, unlike the service objects around it, so it is
        /// null until something else assigns it.
        /// </summary>
        public static cHardwareDetails oHardwareDetails;

        public static bool HIDE_JAVASCRIPT_ERRORS = true;

        /// <summary>
        /// APP_BUSY and SCAN_RUNNING together feed IsAppBusy.
        /// </summary>
        public static bool APP_BUSY = false;

        public static bool SCAN_RUNNING = false;

        public static bool SILENT_APP = false;

        /// <summary>
        /// Built during type initialization from the family name in resource 38012 at 11.3 pixels;
        /// the Font object lives for the rest of the process.
        /// </summary>
        public static Font gArial11 = new Font(Constants.GetString(38012), 11.3f, GraphicsUnit.Pixel);

        public static int STARTUP_MAIN_ADDON_REMINDER_COUNTER = 2;

        /// <summary>
        /// Seeded from STARTUP_MAIN_NEXTCHKFORUPDATE, 10800000; unlike the constants above it can
        /// be changed at run time.
        /// </summary>
        public static int STARTUP_MAIN_APP_NEXTTOASTER_TIMER_CT = STARTUP_MAIN_NEXTCHKFORUPDATE;

        /// <summary>
        /// Both repeat counters start at 3 and are writable at run time.
        /// </summary>
        public static int STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS_CT = 3;

        public static int STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS = 3;

        public static bool PREREGISTEREDBUILD = false;

        public static string ENCRYPTION_KEY = Constants.GetString(38026);

        public static bool isTrial = true;

        public static bool ISREBOOTCLEANINGREQUIRED = false;

        public static bool SkipNotifierIfVM = false;

        public static bool Show_U_D_U = true;

        public static bool bIsHideAllSeal = false;

        public static bool ShowSTPW = false;

        public static List<string> CURARGS_LIST = new List<string>();

        public static CultureInfo oCultureInfo = null;

        /// <summary>
        /// Created by a field initializer, before the static constructor body runs;
        /// GetGoogleChromeExtensionDownloadURL and BuildUrl read its regDetails.
        /// </summary>
        public static LicenseManager LicManager = new LicenseManager();

        /// <summary>
        /// new Version throws on text that is not a dotted number, and inside a static initializer
        /// that surfaces as TypeInitializationException on the first use of GlobalObjects.
        /// </summary>
        public static Version IEVerion = new Version(Constants.GetString(38062));

        public static int CURRENT_DB_VERSION = 0;

        /// <summary>
        /// Full registry key of the activation record: the hive name, then the company and product
        /// names in Base64.
        /// </summary>
        public const string PriletiaMEDiaryRegKey = @"{0}\Software\{1}\{2}";

        /// <summary>
        /// The root name of the current-user hive, HKEY_CURRENT_USER; readonly, so it is set once
        /// during type initialization.
        /// </summary>
        public static readonly string UserActivationRSubKey = Registry.CurrentUser.Name;

        /// <summary>
        /// The root name of the machine hive, HKEY_LOCAL_MACHINE, fixed once during type
        /// initialization.
        /// </summary>
        public static readonly string CommonActivationRSubKey = Registry.LocalMachine.Name;

        /// <summary>
        /// Name of the main window, as Application.OpenForms finds it.
        /// </summary>
        public const string FRM_MAIN_NAME = "frmOuterFrame";

        /// <summary>
        /// Tab id of the cleaning screen for frmOuterFrame.EnableDisableTabs.
        /// </summary>
        public const string TAB_INDX_CLEANER = "tabRemoveTrace";

        /// <summary>
        /// Page and window readiness flags, written and read without synchronization.
        /// </summary>
        public static bool blIspageloaded = false;

        public static bool blIsOuterframeReadyfromJS = false;

        public static bool bIsWmCopyData = false;

        public static bool bIsNotifyIconClick = false;

        public static string sArgsToolTip = string.Empty;

        /// <summary>
        /// Placeholders that language texts carry, replaced by StringLoader.GetString. Texts are
        /// stored under upper-case codes, so the placeholders that are also codes are upper case.
        /// </summary>
        public const string DUMMY_PHONE = "[PHONE]";

        public const string DUMMY_PRODUCT = "[PRODUCT]";

        public const string DUMMY_BANK_URL = "[BANK_URL]";

        public const string GUID_NUM = "[GUID_NUM]";

        public const string DROP_BUTTON_NAME_TAG = "[DROP_BUTTON_NAME]";

        public const string RELOAD_BUTTON_NAME_TAG = "[RELOAD_BUTTON_NAME]";

        public const string TRANSFER_BUTTON_NAME_TAG = "[TRANSFER_BUTTON_NAME]";

        public const string BALANCE_BUTTON_NAME_TAG = "[BALANCE_BUTTON_NAME]";

        public const string PRINT_BUTTON_TAG = "[PRINT_BUTTON]";

        /// <summary>
        /// Column names of the language database's Languages table.
        /// </summary>
        public static class TranslationLanguage
        {
            public const string Code = "Code";

            public const string Message = "Message";
        }

        /// <summary>
        /// Display settings of the main window; null until a caller sets it.
        /// </summary>
        public static cAppConfig AppConfigSetting = null;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateAppConfig(cAppConfig oConfig)
        {
            // The field is replaced before the save is tried, so even when SerializeObjToXML
            // returns false the new settings stay in memory for the rest of the run.
            AppConfigSetting = oConfig;
            // GetUserAppData creates the per-user folder when it is missing, so the target path
            // exists even on a first run.
            return SERIALIZE_DATA.SerializeObjToXML(oConfig, Path.Combine(GetUserAppData(), "AppConfig.xml"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static GlobalObjects()
        {
            // Objects are created in this order: logger, helper, settings, serializer, scheduler,
            // exclusion list, log backup, then the culture; an exception in any of these
            // constructors becomes TypeInitializationException and leaves GlobalObjects unusable
            // for the rest of the process.
            AppLogger = new App_Log();

            oHelper = new cHelper();

            GENERAL_SETTINGS = new GeneralSettings();

            SERIALIZE_DATA = new Serializer();

            oTaskScheduler = new TaskScheduler();

            oExclusion = new cExclusion();

            oScanLogBackup = new cScanLogBackup();

            // A culture name the system does not know makes this constructor throw
            // CultureNotFoundException during type initialization.
            oCultureInfo = new CultureInfo(Constants.GetString(38080));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAppBusy()
        {
            // A running scan wins: APP_BUSY is looked at only when SCAN_RUNNING is false, so the
            // method returns true whenever either flag is set.
            if (SCAN_RUNNING == true)
            {
                return true;
            }
            else
            {
                return APP_BUSY;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserProfilePath()
        {
            // Reads the environment variable named by resource 38094; the result is null when that
            // variable is not set.
            return Environment.GetEnvironmentVariable(Constants.GetString(38094));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IEExeName()
        {
            // Browser executable names, the registry path and the URL getters below return
            // resource text as it stands, with no further processing.
            return Constants.GetString(38120);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ChromeExeName()
        {
            return Constants.GetString(38148);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FirefoxExeName()
        {
            return Constants.GetString(38172);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeRegistryPath()
        {
            return Constants.GetString(38198);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxProfilePath()
        {
            // Roaming application data joined with a relative part from the resources;
            // Path.Combine returns the second part alone if that part is rooted.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.GetString(10970));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleLocalStatePath()
        {
            // Local, non-roaming application data is the base here and for the next two Chrome
            // paths.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.GetString(38364));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleCromeDatabasePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.GetString(38438));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleCromeApplicationPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Constants.GetString(38488));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneFormateCharacters()
        {
            // These return pattern and character text, not compiled Regex objects; each caller
            // builds its own.
            return Constants.GetString(38542);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCreditCardRegx()
        {
            return Constants.GetString(38580);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSocialSecurityRegex()
        {
            return Constants.GetString(38802);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneRegex()
        {
            return Constants.GetString(39022);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInternetExplorerDownloadURL()
        {
            return Constants.GetString(39896);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBrowserAutoSyncInfoURL()
        {
            return Constants.GetString(40028);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInternetExplorerExtensionDownloadURL()
        {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetInternetExplorerExtensionURL()
        {
            return "";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxDownloadURL()
        {
            return Constants.GetString(40108);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxExtensionId()
        {
            return Constants.GetString(40158);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxExtensionDownloadURL()
        {
            return Constants.GetString(40198);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxExtensionURL()
        {
            return Constants.GetString(40334);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFirefoxPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.GetString(40362));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeDownloadURL()
        {
            return Constants.GetString(40396);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeExtensionDownloadURL()
        {
            // Resource 40460 is formatted with the registered user name, so this depends on
            // LicManager.regDetails being set, and a null regDetails throws
            // NullReferenceException.
            return string.Format(Constants.GetString(40460), LicManager.regDetails.sUserName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeExtensionDirectoryName()
        {
            return Constants.GetString(40672);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeExtensionName()
        {
            return Constants.GetString(40780);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGoogleChromeExtensionURL()
        {
            return Constants.GetString(40848);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLicenseAggrementURL()
        {
            return Constants.GetString(40892);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPrivacyPolicyURL()
        {
            return Constants.GetString(40976);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOnlineVaultSignInURL()
        {
            return Constants.GetString(41076);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIDTheftLearnMoreURL()
        {
            return Constants.GetString(41162);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMoneyBackURL()
        {
            return Constants.GetString(41256);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOutlookAttachmentDownloadPath()
        {
            // Resource 41354 is filled with the temp folder, the product name and a fixed
            // subfolder name; the folder is created when missing, so every call may write to disk.
            string sFolderPath = string.Format(Constants.GetString(41354), Path.GetTempPath(), GetProductName(), Constants.GetString(41380));
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOutlookAttachmentSecurePath()
        {
            // Builds on GetOutlookAttachmentDownloadPath, which creates the parent first, so one
            // call here can create both folders.
            string sFolderPath = string.Format(Constants.GetString(1886), GetOutlookAttachmentDownloadPath(), Constants.GetString(41404));
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOutlookAttachmentSecureFilePath()
        {
            // Only the path is built and no file is created, although
            // GetOutlookAttachmentDownloadPath still creates its folder.
            string sFilePath = string.Format(Constants.GetString(1886), GetOutlookAttachmentDownloadPath(), Constants.GetString(41420));
            return sFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOutlookMailContentFilePath()
        {
            // Goes through the secure folder getter, so a call creates both the download folder
            // and the secure folder when they are missing.
            string sFilePath = string.Format(Constants.GetString(1886), GetOutlookAttachmentSecurePath(), Constants.GetString(41444));
            return sFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFileSecurePath()
        {
            // Same three-part template as the other folder getters, but rooted in the user's
            // documents folder, SpecialFolder.Personal.
            string sFolderPath = string.Format(Constants.GetString(41354), Environment.GetFolderPath(Environment.SpecialFolder.Personal), GetProductName(), Constants.GetString(41480));
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserAppData()
        {
            // Roaming application data, then company, then product name; most per-user file
            // getters below build on this method and so can create this folder as a side effect.
            string sFolderPath = string.Format(Constants.GetString(41354), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetCompanyName(), GetProductName());
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetScanResultData()
        {
            // The four-value template from resource 41508 adds a results subfolder beneath the
            // company and product folders.
            string sFolderPath = string.Format(Constants.GetString(41508), Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetCompanyName(), GetProductName(), Constants.GetString(41542));
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCommonAppData()
        {
            // Machine-wide counterpart of GetUserAppData under CommonApplicationData; any
            // exception from Directory.CreateDirectory here passes to the caller.
            string sFolderPath = string.Format(Constants.GetString(41354), Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), GetCompanyName(), GetProductName());
            if (!Directory.Exists(sFolderPath))
            {
                Directory.CreateDirectory(sFolderPath);
            }

            return sFolderPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLangDB()
        {
            // Resolved next to the executable, not in application data.
            return Path.Combine(Application.StartupPath, Constants.GetString(41558));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetErrorLogPath()
        { 
            return Path.Combine(GetUserAppData(), Constants.GetString(41578));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductName()
        {
            // Reads this assembly's AssemblyProduct attribute; indexing [0] throws
            // IndexOutOfRangeException if the attribute is absent. Folder names and schedule names
            // derive from this value.
            return ((AssemblyProductAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), true)[0]).Product;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetProductNameDesc()
        {
            // The description attribute, not the product name, forms the registry path in
            // GetUserAppDataKey and GetCommonAppDataKey.
            return ((AssemblyDescriptionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), true)[0]).Description;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCompanyName()
        {
            return ((AssemblyCompanyAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), true)[0]).Company;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCopyrightDetails()
        {
            return ((AssemblyCopyrightAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true)[0]).Copyright;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetApplicationVersion()
        {
            // Takes the file version attribute, which can differ from the assembly version.
            return ((AssemblyFileVersionAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), true)[0]).Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTitle()
        {
            return ((AssemblyTitleAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), true)[0]).Title;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExcutableName()
        {
            // Returns the assembly's display name with version, culture and public key token, not
            // a file name; GetExecutablePath gives the path.
            return Assembly.GetExecutingAssembly().FullName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStartupPath()
        {
            return Application.StartupPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLangugesPath()
        {
            return Path.Combine(Application.StartupPath, Constants.GetString(41606));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExecutablePath()
        {
            return Application.ExecutablePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSecExlcusionListPath()
        {
            // A different resource name in the same per-user folder as GetExlcusionListPath.
            return Path.Combine(GetUserAppData(), Constants.GetString(41620));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserAppDataKey()
        {
            string sRegPath = string.Empty;
            string sRegKeyName = string.Empty;
            try
            {
                // Builds a relative key path from company and description, then puts the hive text
                // from resource 27304 in front; Registry.GetValue and Registry.SetValue need this
                // full form that starts with a root name.
                sRegPath = string.Format(Constants.GetString(41650), GetCompanyName(), GetProductNameDesc());
                sRegKeyName = string.Format(Constants.GetString(1886), Constants.GetString(27304), sRegPath);
                // Creates the key on first use so that later value reads find it; sRegKeyName is
                // already set, so if CreateSubKey throws the error is logged and the name is still
                // returned.
                if (Registry.CurrentUser.OpenSubKey(sRegPath) == null)
                {
                    Registry.CurrentUser.CreateSubKey(sRegPath);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41686), ex);
            }

            return sRegKeyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCommonAppDataKey()
        {
            string sRegPath = string.Empty;
            string sRegKeyName = string.Empty;
            try
            {
                // Same key path as the per-user version, but under the machine hive with the root
                // text from resource 27342.
                sRegPath = string.Format(Constants.GetString(41650), GetCompanyName(), GetProductNameDesc());
                sRegKeyName = string.Format(Constants.GetString(1886), Constants.GetString(27342), sRegPath);
                // Creating a key under HKEY_LOCAL_MACHINE normally needs elevated rights; when it
                // throws, the catch logs it and the name is still returned, so reads may then find
                // no key.
                if (Registry.LocalMachine.OpenSubKey(sRegPath) == null)
                {
                    Registry.LocalMachine.CreateSubKey(sRegPath);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41728), ex);
            }

            return sRegKeyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUserVARAppDataKey()
        {
            string sRegPath = string.Empty;
            string sRegKeyName = string.Empty;
            try
            {
                // string.Format is given a template and no arguments, so this key path is fixed
                // and does not depend on company or product.
                sRegPath = string.Format(Constants.GetString(41774));
                sRegKeyName = string.Format(Constants.GetString(1886), Constants.GetString(27304), sRegPath);
                if (Registry.CurrentUser.OpenSubKey(sRegPath) == null)
                {
                    Registry.CurrentUser.CreateSubKey(sRegPath);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41686), ex);
            }

            return sRegKeyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCommonVARAppDataKey()
        {
            string sRegPath = string.Empty;
            string sRegKeyName = string.Empty;
            try
            {
                // Machine-hive counterpart of the fixed path above, with the same log-and-return
                // handling when creation fails.
                sRegPath = string.Format(Constants.GetString(41774));
                sRegKeyName = string.Format(Constants.GetString(1886), Constants.GetString(27342), sRegPath);
                if (Registry.LocalMachine.OpenSubKey(sRegPath) == null)
                {
                    Registry.LocalMachine.CreateSubKey(sRegPath);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41728), ex);
            }

            return sRegKeyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetCommonRegValue<T>(string ValueName, object defaultVal)
        {
            T nRet;
            try
            {
                // Registry.GetValue returns defaultVal when only the value name is missing, but
                // null when the key itself is missing; that null is mapped to default(T), so
                // defaultVal is not used in that case.
                object valRet = Registry.GetValue(GetCommonAppDataKey(), ValueName, defaultVal);
                if (valRet == null)
                {
                    valRet = default(T);
                }
                // Convert.ChangeType turns the raw registry value into T: a DWORD arrives as int,
                // so T as bool gives true for any non-zero number, and a string value such as "1"
                // becomes 1 for T as int.
                nRet = (T)Convert.ChangeType(valRet, typeof(T));
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41808) + ValueName, ex);
                // On a failed conversion defaultVal is converted instead; if that also fails, the
                // new exception leaves this catch and reaches the caller.
                nRet = (T)Convert.ChangeType(defaultVal, typeof(T));
            }
            return nRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetCommonRegValue<T>(string ValueName, T setVal, RegistryValueKind oKind)
        {           
            // No try/catch here: an access or type error from Registry.SetValue passes straight to
            // the caller.
            Registry.SetValue(GetCommonAppDataKey(), ValueName, setVal, oKind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetUserRegValue<T>(string ValueName, object defaultVal)
        {
            T nRet;
            try
            {
                // Unlike GetCommonRegValue there is no null check: for a missing key
                // ChangeType(null) gives null for reference types but throws for value types, and
                // the catch then returns defaultVal.
                nRet = (T)Convert.ChangeType(Registry.GetValue(GetUserAppDataKey(), ValueName, defaultVal), typeof(T));
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(41852) + ValueName, ex);
                nRet = (T)Convert.ChangeType(defaultVal, typeof(T));
            }
            return nRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetUserRegValue<T>(string ValueName, T setVal, RegistryValueKind oKind)
        {
            Registry.SetValue(GetUserAppDataKey(), ValueName, setVal, oKind);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanResultPath()
        {
            // The last-scan summary sits in the per-user folder, while the per-source result files
            // below sit in the scan result folder.
            string sScanLogPath = Path.Combine(GetUserAppData(), Constants.GetString(41892));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanInternetExplorerResultPath()
        {
            // Each source's result file has its own resource name under GetScanResultData, which
            // creates that folder.
            string sScanLogPath = Path.Combine(GetScanResultData(), Constants.GetString(41910));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanGoogleChromeResultPath()
        {
            string sScanLogPath = Path.Combine(GetScanResultData(), Constants.GetString(41932));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanFirefoxResultPath()
        {
            string sScanLogPath = Path.Combine(GetScanResultData(), Constants.GetString(41954));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanFileFolderResultPath()
        {
            string sScanLogPath = Path.Combine(GetScanResultData(), Constants.GetString(41976));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLastScanOutlookResultPath()
        {
            string sScanLogPath = Path.Combine(GetScanResultData(), Constants.GetString(41998));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogInternetExplorerResultPath()
        {
            // Same file names as the last-scan results but inside the backup store, so the backup
            // copy and the current result of one source share a name.
            string sScanLogPath = Path.Combine(GetBackupStoreDir(), Constants.GetString(41910));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogGoogleChromeResultPath()
        {
            string sScanLogPath = Path.Combine(GetBackupStoreDir(), Constants.GetString(41932));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogFirefoxResultPath()
        {
            string sScanLogPath = Path.Combine(GetBackupStoreDir(), Constants.GetString(41954));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogFileFolderResultPath()
        {
            string sScanLogPath = Path.Combine(GetBackupStoreDir(), Constants.GetString(41976));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogOutlookResultPath()
        {
            string sScanLogPath = Path.Combine(GetBackupStoreDir(), Constants.GetString(41998));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSavedProfilePath()
        {
            return Path.Combine(GetUserAppData(), Constants.GetString(42022));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppPathSysAuth()
        {
            string sPath = Path.Combine(GetUserAppData(), Constants.GetString(42046));
            return sPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppPathLogText()
        {
            string sPath = Path.Combine(GetUserAppData(), Constants.GetString(42074));
            return sPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppPathSettingsPath()
        {
            string sPath = Path.Combine(GetUserAppData(), Constants.GetString(42092));
            return sPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAppPathNotificationPath()
        {
            string sPath = Path.Combine(GetUserAppData(), Constants.GetString(42120));
            return sPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExlcusionListPath()
        {
            string sExlcusionSettingsPath = Path.Combine(GetUserAppData(), Constants.GetString(42148));
            return sExlcusionSettingsPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFolderPathToScan()
        {
            string sFolderPathToScanPath = Path.Combine(GetUserAppData(), Constants.GetString(42172));
            return sFolderPathToScanPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSecurityDBPath()
        {
            // Kept in the machine-wide folder, so all users of the computer share this one file.
            string sSecurityDBPath = Path.Combine(GetCommonAppData(), Constants.GetString(42196));
            return sSecurityDBPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIconSavePath()
        {
            // This folder is created on demand, unlike most file getters in this block, which only
            // build a path.
            string sIconPath = Path.Combine(GetUserAppData(), Constants.GetString(42212));
            if (!Directory.Exists(sIconPath))
            {
                Directory.CreateDirectory(sIconPath);
            }

            return sIconPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExportLogName()
        {
            // Product name plus a fixed suffix; a file name with no folder.
            return GetProductName() + Constants.GetString(42226);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUpdateXMlPath()
        {
            return Path.Combine(GetUserAppData(), Constants.GetString(42238));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUpdateSavePath()
        {
            // Update files go to the machine-wide folder, which is created when missing.
            string sUpdatePath = Path.Combine(GetCommonAppData(), Constants.GetString(42262));
            if (!Directory.Exists(sUpdatePath))
            {
                Directory.CreateDirectory(sUpdatePath);
            }

            return sUpdatePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBackupListFile()
        {
            string sFilePath = Path.Combine(GetUserAppData(), Constants.GetString(42280));
            return sFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExportLogsFile()
        {
            string sFilePath = Path.Combine(GetUserAppData(), Constants.GetString(20080));
            return sFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExportXSLTFile()
        {
            // Resolved next to the executable, like the language database.
            string sFilePath = Path.Combine(Application.StartupPath, Constants.GetString(42298));
            return sFilePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetBackupStoreDir()
        {
            // Created on demand; the GetLog*ResultPath getters above rely on it and therefore
            // create it as well.
            string sBackUpPath = Path.Combine(GetUserAppData(), Constants.GetString(42316));
            if (!Directory.Exists(sBackUpPath))
            {
                Directory.CreateDirectory(sBackUpPath);
            }

            return sBackUpPath;
        }

        // The close nag's chat download is looked for here before it is fetched again.
        public static string CONST_Base_Folder_Data_Path
        {
            // Each read calls GetOfferSavePath, so reading this property may create the folder.
            get { return GetOfferSavePath(); }
        }

        public const string CONST_Folder_NortonQSDownload = "NortonQS";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOfferSavePath()
        {
            // The folder name is joined from six resource pieces, one of them used twice, and the
            // folder is created under the machine-wide folder when missing.
            string sOfferPath = Path.Combine(GetCommonAppData(), Constants.GetString(42334) + Constants.GetString(42340) + Constants.GetString(42340) + Constants.GetString(42346) + Constants.GetString(42352) + Constants.GetString(42358));
            if (!Directory.Exists(sOfferPath))
            {
                Directory.CreateDirectory(sOfferPath);
            }

            return sOfferPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXmlbkpFile()
        {
            return Path.Combine(GetUserAppData(), Constants.GetString(42364));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetXml_U_D_U_File()
        {
            // The file name is put together from resource fragments; only a path is returned and
            // nothing is created apart from the per-user folder.
            return Path.Combine(GetUserAppData(), Constants.GetString(42384) + Constants.GetString(42390) + Constants.GetString(42384) + Constants.GetString(14906) + Constants.GetString(42396) + Constants.GetString(42402) + Constants.GetString(42408));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLMIFile()
        {
            return Path.Combine(GetUserAppData(), Constants.GetString(42408) + Constants.GetString(42402) + Constants.GetString(25938) + Constants.GetString(14906) + Constants.GetString(42396) + Constants.GetString(42402) + Constants.GetString(42408));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLMIInstalledPath()
        {
            // Starts from the Program Files folder and switches to the 32-bit Program Files folder
            // on 64-bit platforms, which is where a 32-bit install lands on such systems.
            string strFolder = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES);
            if (NativeWin32Calls.GetPlatform() == cEnumsAll.Platform.x64)
            {
                strFolder = NativeWin32Calls.GetShFolderPath(cEnumsAll.CSIDL.CSIDL_PROGRAM_FILESX86);
            }

            string strInstall = Path.Combine(strFolder, Constants.GetString(42414) + Constants.GetString(42334) + Constants.GetString(42420) + Constants.GetString(42426) + Constants.GetString(42346) + Constants.GetString(42432) + Constants.GetString(42438) + Constants.GetString(42346) + Constants.GetString(42358) + Constants.GetString(42448) + Constants.GetString(42384) + Constants.GetString(42454) + Constants.GetString(42464) + Constants.GetString(42408) + Constants.GetString(42408) + Constants.GetString(25938) + Constants.GetString(42470) + Constants.GetString(42476) + Constants.GetString(42464) + Constants.GetString(42352) + Constants.GetString(42486) + Constants.GetString(42464) + Constants.GetString(42408) + Constants.GetString(42408) + Constants.GetString(25938) + Constants.GetString(42470) + Constants.GetString(42420) + Constants.GetString(42496) + Constants.GetString(42464) + Constants.GetString(42352) + Constants.GetString(42390) + Constants.GetString(14906) + Constants.GetString(42346) + Constants.GetString(42396) + Constants.GetString(42346));
            return strInstall;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLMIAppletLocation()
        {
            string strPath = Path.Combine(GetCommonAppData(), Constants.GetString(42414) + Constants.GetString(42402) + Constants.GetString(25938) + Constants.GetString(42352) + Constants.GetString(42448) + Constants.GetString(42448) + Constants.GetString(14906) + Constants.GetString(42402) + Constants.GetString(42358) + Constants.GetString(25938));
            return strPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetScannedSoundFile()
        {
            string sSoundFile = Path.Combine(GetCommonAppData(), Constants.GetString(42502));
            return sSoundFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetSoundFileIni()
        {
            string sIniFile = Path.Combine(GetCommonAppData(), Constants.GetString(42546));
            return sIniFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetImagesFileIni()
        {
            string sIniFile = Path.Combine(GetCommonAppData(), Constants.GetString(42568));
            return sIniFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDownloadedImageFileExist(string sUrl, out string sFileName)
        {
            bool bSucceeded = false;
            try
            {
                // Splits sUrl at the last occurrence of the separator from resource 10380: the
                // part before it is the download path, the part after it is the expected hash.
                // With no separator the whole trimmed value is the path and the hash is the text
                // of resource 553.
                string sFilePath = (!sUrl.Contains(Constants.GetString(10380))) ? sUrl.Trim() : sUrl.Substring(0, sUrl.LastIndexOf(Constants.GetString(10380))).Trim();
                string sHash = (!sUrl.Contains(Constants.GetString(10380))) ? Constants.GetString(553) : sUrl.Substring(sUrl.LastIndexOf(Constants.GetString(10380)) + 1).Trim();
                // Only the file name is kept, so two values that end in the same name map to the
                // same local file in the language image folder.
                sFileName = Path.GetFileName(sFilePath);
                string sFile = Path.Combine(GetCurrentLagImagePath(), sFileName);
                if (File.Exists(sFile))
                {
                    // Both hashes are lowered before comparing, so case differences do not matter;
                    // a missing file or a mismatch leaves the result false.
                    if (sHash.ToLower() == sFile.GetMD5Hash().ToLower())
                    {
                        bSucceeded = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // The out parameter must be assigned on every path; a null sUrl throws before the
                // try reaches its assignment, so the catch sets it here.
                sFileName = Constants.GetString(553);
                AppLogger.LogException(Constants.GetString(42592), ex);
            }

            return bSucceeded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentLagImagePath()
        {
            // The folder depends on the current language's short name, so switching language
            // switches image folders; a null CurrentLanguage throws NullReferenceException here,
            // outside any catch.
            string sLagImagePath = Path.Combine(GetCommonAppData(), Path.Combine(Constants.GetString(42678), GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv));
            if (!Directory.Exists(sLagImagePath))
            {
                Directory.CreateDirectory(sLagImagePath);
            }

            return sLagImagePath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadCBKP()
        {
            // Only the stored value 1 counts as on: a missing value gives 0, and any other number,
            // such as 2, also gives false.
            return (GetCommonRegValue<int>(Constants.GetString(42694), 0) == 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadWindowsFileOpener()
        {
            return (GetCommonRegValue<int>(Constants.GetString(42712), 0) == 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool LoadWindowsFileOpenerSetting()
        {
            return (GetCommonRegValue<int>(Constants.GetString(42730), 0) == 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWindowsFileOpenerPath()
        {
            string sWindowsFileOpenerPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Constants.GetString(42746));
            return sWindowsFileOpenerPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetWindowsFileOpenerName()
        {
            return Constants.GetString(42800); ;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetScheduleName()
        {
            // Scheduled task names derive from the product attribute, so changing that attribute
            // changes which task names these return.
            return GetProductName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetLogonScheduleName()
        {
            return GetProductName() + Constants.GetString(42838);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIEExtensionLogonScheduleName()
        {
            return Constants.GetString(42854);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIEExtensionLogonScheduleArgumanetName()
        {
            return Constants.GetString(42890);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamSaveFile()
        {
            string sScanLogPath = Path.Combine(GetUserAppData(), Constants.GetString(42944));
            return sScanLogPath;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMcAfeeSecureLink()
        {
            return Constants.GetString(42966);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetNortonSecureLink()
        {
            return Constants.GetString(42966);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUninstallInstructionLink()
        {
            return Constants.GetString(43092);
        }

        ////////////////////////////////////////////////////////////////
        /*************************** URL **************************/
        ////////////////////////////////////////////////////////////////
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetURLSupport()
        {
            // Reads only the machine-wide value; when it is empty or absent the built-in text is
            // used directly, with no per-user lookup.
            string sUrlSupport = GetCommonRegValue<string>(Constants.GetString(43204), string.Empty);
            if (String.IsNullOrEmpty(sUrlSupport))
            {
                sUrlSupport = Constants.GetString(43228);
            }
            return sUrlSupport;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFeedbackURL()
        {
            // Lookup order is machine value, then per-user value, then built-in text; the built-in
            // text appears only when the machine value is empty and the per-user value does not
            // exist.
            string sUrlFeedBack = GetCommonRegValue<string>(Constants.GetString(43310), string.Empty);
            if (String.IsNullOrEmpty(sUrlFeedBack))
            {
                sUrlFeedBack = GetUserRegValue<string>(Constants.GetString(43310), Constants.GetString(43336));
            }
            return sUrlFeedBack;
        }
        //////////////////////////////////////////////////////////////////
        /*************************** Forgot PW ***************************/
        //////////////////////////////////////////////////////////////////

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetForgotPwURL()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(43430), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(43430), Constants.GetString(43458));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetURLWeb()
        {
            string sUrlWeb = GetCommonRegValue<string>(Constants.GetString(43562), string.Empty);
            if (String.IsNullOrEmpty(sUrlWeb))
            {
                sUrlWeb = GetUserRegValue<string>(Constants.GetString(43562), Constants.GetString(43578));
            }
            return sUrlWeb;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetRecommendedBuyNow()
        {
            // Buy, renew and recommended-buy links read separate registry names but share the
            // built-in default from resource 43668.
            string sUrlBuy = GetCommonRegValue<string>(Constants.GetString(43652), string.Empty);
            if (String.IsNullOrEmpty(sUrlBuy))
            {
                sUrlBuy = GetUserRegValue<string>(Constants.GetString(43652), Constants.GetString(43668));
            }
            return sUrlBuy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetURLBuyNow()
        {
            string sUrlBuyNow = GetCommonRegValue<string>(Constants.GetString(43778), string.Empty);
            if (String.IsNullOrEmpty(sUrlBuyNow))
            {
                sUrlBuyNow = GetUserRegValue<string>(Constants.GetString(43778), Constants.GetString(43668));
            }
            return sUrlBuyNow;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetURLRenewNow()
        {
            string sUrlBuy = GetCommonRegValue<string>(Constants.GetString(43804), string.Empty);
            if (String.IsNullOrEmpty(sUrlBuy))
            {
                sUrlBuy = GetUserRegValue<string>(Constants.GetString(43804), Constants.GetString(43668));
            }
            return sUrlBuy;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetURLEmail()
        {
            string sEmail = GetCommonRegValue<string>(Constants.GetString(43824), string.Empty);
            if (String.IsNullOrEmpty(sEmail))
            {
                sEmail = GetUserRegValue<string>(Constants.GetString(43824), Constants.GetString(43844));
            }
            return sEmail;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCountryCodeUrl()
        {
            string sEmail = GetCommonRegValue<string>(Constants.GetString(43900), string.Empty);
            if (String.IsNullOrEmpty(sEmail))
            {
                sEmail = GetUserRegValue<string>(Constants.GetString(43900), Constants.GetString(43924));
            }
            return sEmail;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetX_DM()
        {
            // Takes whatever GetURLWeb resolves and passes it through the Base64Encode extension;
            // BuildUrl sends the result as a query value.
            string sDomain = GetURLWeb();
            sDomain = sDomain.Base64Encode();
            return sDomain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIpAddressFinderUrl()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44036), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44036), Constants.GetString(44058));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetParamFinderUrl()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44122), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44122), Constants.GetString(44142));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMSource()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44228), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44228), Constants.GetString(6298));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMCAM()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44252), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44252), Constants.GetString(44280));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMMedium()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44292), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44292), Constants.GetString(44316));
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMXAT()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44334), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                // A tab character, not an empty string, is the per-user default for these tracking
                // values, so a caller testing IsNullOrEmpty sees a value even when neither hive
                // has one.
                sUrl = GetUserRegValue<string>(Constants.GetString(44334), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMPUBLISHER()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44346), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44346), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMXBase()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44368), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44368), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMXCONTEXT()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44384), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44384), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPIXEL()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44406), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44406), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMXPLT()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44416), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44368), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetUTMXVAR1()
        {
            string sUrl = GetCommonRegValue<string>(Constants.GetString(44430), string.Empty);
            if (String.IsNullOrEmpty(sUrl))
            {
                sUrl = GetUserRegValue<string>(Constants.GetString(44368), "\t");
            }
            return sUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44446), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44446), Constants.GetString(44460));
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo_US()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44488), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                // These per-country numbers default to an empty string when neither hive has a
                // value.
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44488), "");
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo_UK()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44508), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44508), "");
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo_AU()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44528), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44528), "");
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo_DE()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44548), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44548), "");
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetPhoneNo_FR()
        {
            string sPhoneNumber = GetCommonRegValue<string>(Constants.GetString(44568), string.Empty);
            if (String.IsNullOrEmpty(sPhoneNumber))
            {
                sPhoneNumber = GetUserRegValue<string>(Constants.GetString(44568), "");
            }
            return sPhoneNumber;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetPhoneDisplayStatus()
        {
            // Read as bool rather than compared with 1: a stored DWORD of any non-zero number
            // gives true here.
            return GetCommonRegValue<bool>(Constants.GetString(44588), false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetMSLogoStatus()
        {
            return GetCommonRegValue<int>(Constants.GetString(44606), 0) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetCTAStatus()
        {
            try
            {
                // The extra catch returns false for anything GetCommonRegValue lets escape, such
                // as a failure to convert the default itself.
                return GetCommonRegValue<int>(Constants.GetString(44616), 0) == 1;
            }
            catch(Exception e)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetUninsNotifier()
        {
            try { 
                // The default of 1 turns this on when the value is absent but the key exists; when
                // the key itself is absent GetCommonRegValue gives 0, so the result is false.
                return GetCommonRegValue<int>(Constants.GetString(44626), 1) == 1;
            }
            catch(Exception e)
            {
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCountryCode()
        {
            string _status = GetCommonRegValue<string>(Constants.GetString(44648), string.Empty);
            if (string.IsNullOrEmpty(_status))
            {
                _status = GetUserRegValue<string>(Constants.GetString(44648), "");
            }
            return _status;
        }
        //////////////////////////////////////////////////////////////////
        /*************************** PRE-REG ***************************/
        //////////////////////////////////////////////////////////////////

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IsPreRegBuild()
        {
            // Returns the stored flag text, or an empty string when neither hive has it; the text
            // is not converted to bool here.
            string sFlag = GetCommonRegValue<string>(Constants.GetString(44666), string.Empty);
            if (String.IsNullOrEmpty(sFlag))
            {
                sFlag = GetUserRegValue<string>(Constants.GetString(44666), "");
            }
            return sFlag;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ShowTrialNag()
        {
            return GetCommonRegValue<int>(Constants.GetString(44682), 0) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetActivationFlow()
        {
            // Returns the raw stored number, 0 when absent; it is not mapped to eActivationFlow,
            // and oActivationFlow is not updated.
            return GetCommonRegValue<int>(Constants.GetString(44698), 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetTutorialFlag()
        {
            return GetCommonRegValue<int>(Constants.GetString(44714), 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetScanResultHideStats()
        {
            // A default of 1 means the stats stay hidden unless a different number is stored,
            // subject to the missing-key rule in GetCommonRegValue.
            return GetCommonRegValue<int>(Constants.GetString(44726), 1) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetHideCloseNag()
        {
            return GetCommonRegValue<int>(Constants.GetString(44752), 1) == 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetReminderViewTrackingURL()
        {
            // Fixed tracking texts from the resources; unlike the UTM getters above, the registry
            // cannot override them.
            return Constants.GetString(44780);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetReminderAcceptTrackingURL()
        {
            return Constants.GetString(44922);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetReminderTrackingSource()
        {
            return Constants.GetString(45072);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetReminderTrackingPixel()
        {
            return Constants.GetString(45094);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExtensionInstallTrackingURL()
        {
            return Constants.GetString(45138);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIEExtensionTrackingSource()
        {
            return Constants.GetString(45242);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIEExtensionTrackingPixel()
        {
            return Constants.GetString(45268);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGCExtensionTrackingSource()
        {
            return Constants.GetString(45318);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetGCAddonTrackingPixel()
        {
            return Constants.GetString(45344);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMFExtensionTrackingSource()
        {
            return Constants.GetString(45394);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMFExtensionTrackingPixel()
        {
            return Constants.GetString(45420);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IdentityTheftBlogURL()
        {
            return Constants.GetString(45470);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildIdentityBlogUrl(string BaseUrl, cEnumsAll.eIdentityBlog oIdentityBlog = cEnumsAll.eIdentityBlog.Non)
        {
            // Built outside the try, so a null or malformed BaseUrl throws to the caller instead
            // of being logged.
            Uri urlBase = new Uri(BaseUrl);
            try
            {

                // The whole chain is assigned at once: if any step throws, urlBase keeps the bare
                // base URL and none of these parameters appear. The last parameter carries the
                // blog kind's description, Non by default.
                urlBase =
                    (urlBase.AddQuery(Constants.GetString(44228), GetUTMSource()))
                        .AddQuery(Constants.GetString(44252), GetUTMCAM())
                        .AddQuery(Constants.GetString(44292), GetUTMMedium())
                        .AddQuery(Constants.GetString(44346), GetUTMPUBLISHER())
                        .AddQuery(Constants.GetString(44406), GetPIXEL()) //pixel
                        .AddQuery(Constants.GetString(44384), GetUTMXCONTEXT())
                        .AddQuery(Constants.GetString(44334), GetUTMXAT())
                        .AddQuery(Constants.GetString(45522), GENERAL_SETTINGS.CurrentLanguage.eLangId.DescriptionOf())
                        .AddQuery(Constants.GetString(44368), oIdentityBlog.DescriptionOf());
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(45538), ex);
            }
            // AbsoluteUri gives the full escaped form of the URL.
            return urlBase.AbsoluteUri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildUrl(string BaseUrl, bool AddIdentityTracesCount = false, int DisCount = 0, string utm_Content = "none", string BtnIdForTracking = "", bool bIsAppendEmail = false)
        {
            // As in BuildIdentityBlogUrl, a bad BaseUrl throws here before any catch applies.
            Uri urlBase = new Uri(BaseUrl);
            try
            {

                // Core parameters are added in one chain; a failure anywhere drops all of them,
                // and the outer catch then skips every optional step below as well.
                urlBase =
                    (urlBase.AddQuery(Constants.GetString(44228), GetUTMSource()))
                        .AddQuery(Constants.GetString(44252), GetUTMCAM())
                        .AddQuery(Constants.GetString(44292), GetUTMMedium())
                        .AddQuery(Constants.GetString(44346), GetUTMPUBLISHER())
                        .AddQuery(Constants.GetString(44406), GetPIXEL())
                        .AddQuery(Constants.GetString(44384), GetUTMXCONTEXT())
                        .AddQuery(Constants.GetString(44334), GetUTMXAT())
                        .AddQuery(Constants.GetString(44416), GetUTMXPLT())
                        .AddQuery(Constants.GetString(44430), GetUTMXVAR1())
                        .AddQuery(Constants.GetString(45522), GENERAL_SETTINGS.CurrentLanguage.eLangId.DescriptionOf())
                        .AddQuery(Constants.GetString(44368), GetUTMXBase())
                        .AddQuery(Constants.GetString(45582), GetX_DM());

                // Optional parameters get their own try, and each one is assigned by itself, so
                // values added before a failure are kept and the count, discount and email steps
                // still run.
                try
                {
                    string XPLT = GetCommonRegValue<string>(Constants.GetString(44416), string.Empty);
                    string XVAR = GetCommonRegValue<string>(Constants.GetString(44430), string.Empty);
                    if (!string.IsNullOrEmpty(XPLT))
                    {
                        urlBase = urlBase.AddQuery(Constants.GetString(44416), XPLT);
                    }
                    if (!string.IsNullOrEmpty(XVAR))
                    {
                        urlBase = urlBase.AddQuery(Constants.GetString(44430), XVAR);
                    }
                    // These three are added only when the machine-wide value is non-empty; there
                    // is no per-user fallback for them.
                    string X_DMY = GetCommonRegValue<string>(Constants.GetString(45594), string.Empty);
                    string X_DMSY = GetCommonRegValue<string>(Constants.GetString(45606), string.Empty);
                    string X_SDMSYA = GetCommonRegValue<string>(Constants.GetString(45630), string.Empty);
                    if (!string.IsNullOrEmpty(X_DMY))
                    {
                        urlBase = urlBase.AddQuery(Constants.GetString(45594), X_DMY);
                    }
                    if (!string.IsNullOrEmpty(X_DMSY))
                    {
                        urlBase = urlBase.AddQuery(Constants.GetString(45606), X_DMSY);
                    }
                    if (!string.IsNullOrEmpty(X_SDMSYA))
                    {
                        urlBase = urlBase.AddQuery(Constants.GetString(45630), X_SDMSYA);
                    }
                }
                catch (Exception offerEx)
                {
                    AppLogger.LogException(Constants.GetString(45648), offerEx);
                }

                // Trace counts are added only when requested and only when last-scan details
                // exist; on a very first scan no counts are sent.
                if (AddIdentityTracesCount)
                {
                    cLastScanSettings oLSS = GENERAL_SETTINGS.GetLastScanDetails();
                    // if it very first time scan, let below details traces detail set to zero, as no log file available, because of this scan result header form not showing "Identity Traces Left" popup correctly
                    if (oLSS != null)
                    {
                        urlBase = urlBase
                                    .AddQuery(Constants.GetString(45688), $"{oLSS.TotalTraceCount}")
                                    .AddQuery(Constants.GetString(45712), $"{oLSS.PasswordTraceCount}")
                                    .AddQuery(Constants.GetString(45732), $"{oLSS.CreditCardCount}")
                                    .AddQuery(Constants.GetString(45750), $"{oLSS.SocialSecuritCount}")
                                    .AddQuery(Constants.GetString(45770), $"{oLSS.TelephoneCount}");
                    }
                    oLSS = null;
                }
                // A discount of 0 or less adds nothing; for 25 the value is the text of resource
                // 45830 followed by "25".
                if (DisCount > 0)
                {
                    urlBase = urlBase.AddQuery(Constants.GetString(45790), Constants.GetString(45830) + DisCount.ToString());
                }
                // utm_Content is added unless it equals the text of resource 45846 exactly; the !=
                // comparison is ordinal and case-sensitive.
                if (utm_Content != Constants.GetString(45846))
                {
                    urlBase = urlBase.AddQuery(Constants.GetString(45858), utm_Content);
                }
                if(bIsAppendEmail)
                {
                    // Reads the registered email from LicManager.regDetails; if that throws, the
                    // outer catch logs it and the URL built up to this point is returned.
                    urlBase = urlBase.AddQuery(Constants.GetString(5964), LicManager.regDetails.sUserEmailId);
                }
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(45884), ex);
            }
            return urlBase.AbsoluteUri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T GetKeyFromConfig<T>(string key)
        {
            T cTValue = default(T);
            // The Linq Contains check is case-sensitive, so a key that differs only in case counts
            // as absent; then the result is default(T): 0, false or null.
            if (ConfigurationManager.AppSettings.AllKeys.Contains(key))
            {
                // A value that cannot be converted to T throws, and nothing in this method catches
                // it.
                cTValue = (T)Convert.ChangeType(ConfigurationManager.AppSettings[key], typeof(T));
            }
            return cTValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetOSFriendlyName()
        {
            // ComputerInfo from Microsoft.VisualBasic.Devices supplies the operating system's full
            // name text.
            ComputerInfo localComputer = new ComputerInfo();
            string sOsVersion = localComputer.OSFullName;
            return sOsVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EmailInEnglish(string emailAddress)
        {
            // Returns false whenever the pattern from resource 45904 matches anywhere in the
            // address; a null address throws ArgumentNullException from Regex.IsMatch.
            if (Regex.IsMatch(emailAddress, Constants.GetString(45904)))
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EmailIsValid(string emailAddress)
        {
            string expression = Constants.GetString(45920);
            // A new case-insensitive Regex is built on each call.
            Regex regex = new Regex(expression, RegexOptions.IgnoreCase);
            return regex.IsMatch(emailAddress);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ValidatePw(string sPw)
        {
            // More than 20 characters is rejected before the pattern runs; a null password throws
            // NullReferenceException here, which is not caught.
            if (sPw.Length > 20)
            {
                return false;
            }
            Regex oRegExp = new Regex(Constants.GetString(46176));
            return oRegExp.IsMatch(sPw);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DiCopy(string sSourceDName, string sDestDName, bool bIsCopySubDrs)
        {
            // Recursive copy; a missing source makes it return at once with nothing created.
            DirectoryInfo oSourceDirInfo = new DirectoryInfo(sSourceDName);
            if (!oSourceDirInfo.Exists)
            {
                return;
            }

            // The subfolder list is taken before the destination is created, so a destination
            // placed inside the source is not in this list and is not copied into itself at this
            // level.
            DirectoryInfo[] oSourceDrs = oSourceDirInfo.GetDirectories();
            if (!Directory.Exists(sDestDName))
            {
                NativeWin32Calls.CreateDirectory(sDestDName, IntPtr.Zero);
            }

            FileInfo[] oFileInfos = oSourceDirInfo.GetFiles();
            // Copies only the files directly in this folder; nested folders are handled by the
            // recursion below when bIsCopySubDrs is true.
            foreach (FileInfo fileItem in oFileInfos)
            {
                string sTempPath = Path.Combine(sDestDName, fileItem.Name);
                NativeWin32Calls.CopyFile(fileItem.FullName, sTempPath, false);
            }

            if (bIsCopySubDrs)
            {
                foreach (DirectoryInfo subdir in oSourceDrs)
                {
                    string sTempPath = Path.Combine(sDestDName, subdir.Name);
                    // Each subfolder maps to a folder of the same name under the destination, for
                    // example Source\A\B to Dest\A\B.
                    DiCopy(subdir.FullName, sTempPath, bIsCopySubDrs);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatePwForHide(string sPWD)
        {
            StringBuilder oTempBuilder = new StringBuilder();
            try
            {
                // Three cases by length: above 14 gives the prefix from resource 46300 and the
                // last three characters; 4 to 14 gives one mask text per hidden character and the
                // last three; 3 or fewer gives a fixed text with nothing shown. A 10-character
                // password yields seven masks and its last three characters.
                if (sPWD.Length > PW_MAX_LENTH)
                {
                    oTempBuilder.Append(Constants.GetString(46300) + sPWD.Substring(sPWD.Length - 3));
                }
                else if (sPWD.Length > 3)
                {
                    int iTemp = sPWD.Length - 3;
                    for (int iLoop = 0; iLoop < iTemp; iLoop++)
                    {
                        oTempBuilder.Append(Constants.GetString(46326));
                    }
                    oTempBuilder.Append(sPWD.Substring(sPWD.Length - 3));
                } else
                {
                    oTempBuilder.Append(Constants.GetString(46332));
                }

                return oTempBuilder.ToString();
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null sPWD, returns the input unchanged, so
                // null in gives null out.
                return sPWD;
            }
            finally
            {
                if (oTempBuilder != null)
                {
                    oTempBuilder = null;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormateCreditCardForHide(string sCCN)
        {
            try
            {
                // A null number throws here, and the catch returns null.
                sCCN = sCCN.Trim();

                // Grouped numbers, with either separator from resource 46342 or resource 12738,
                // take this path; plain digit strings fall through to the modulo rule below.
                if (sCCN.Contains(Constants.GetString(46342)) || sCCN.Contains(Constants.GetString(12738)))
                {
                    char cSparator = ' ';
                    // When both separators are present the first check wins, and only that
                    // separator is replaced.
                    if (sCCN.Contains(Constants.GetString(46342)))
                    {
                        cSparator = ' ';
                        sCCN = sCCN.Replace(Constants.GetString(46342), Constants.GetString(46348));
                    }
                    else if (sCCN.Contains(Constants.GetString(12738)))
                    {
                        cSparator = '-';
                        sCCN = sCCN.Replace(Constants.GetString(12738), Constants.GetString(46348));
                    }
                    // The last group is everything after the final marker from resource 46348 and
                    // stays visible.
                    string sFour = sCCN.Substring(sCCN.LastIndexOf(Constants.GetString(46348)) + 1);

                    // The pattern from resource 46354 is applied to every group before the last,
                    // using replacement text from resource 17180, and then each 'A' in the joined
                    // string becomes the separator chosen above.
                    return (Regex.Replace(sCCN.Substring(0, sCCN.Length - sFour.Length), Constants.GetString(46354), Constants.GetString(17180)) + sFour).Replace('A',cSparator);
                }

                // Plain numbers keep a tail of length % 4 characters, or 4 when the length divides
                // evenly: 16 digits keep 4 after 12 X's, and 15 digits keep 3 after 12 X's. An
                // empty string makes Substring throw, so the catch returns it unchanged.
                int iTemp = sCCN.Length % 4;
                int iLoopX = (iTemp != 0) ? iTemp : 4;
                string sLastX = sCCN.Substring(sCCN.Length - iLoopX);

                return new string('X', sCCN.Length - sLastX.Length) + sLastX;
            }
            catch (Exception)
            {
                return sCCN;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormateCreditCardForShow(string sCCN)
        {
            try
            {
                // Numbers that already contain a separator are returned as they are; otherwise the
                // whole string is rewritten with the pattern from resource 46368 and the
                // replacement from resource 46380. A null number throws here and comes back as
                // null.
                if (sCCN.Contains(Constants.GetString(46342)) || sCCN.Contains(Constants.GetString(12738)))
                {
                    return sCCN;
                }

                return Regex.Replace(sCCN, Constants.GetString(46368), Constants.GetString(46380));
            }
            catch (Exception)
            {
                return sCCN;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMonthName(string sMonthNumber)
        {
            string strTemp = "";
            try
            {
                int nTemp = 0;
                // Non-numeric text leaves the result empty; a number that is not an eMonth member
                // still converts and comes back as its digits, because enum ToString falls back to
                // the numeric value.
                if (Int32.TryParse(sMonthNumber.Trim(), out nTemp))
                {
                    strTemp = ((cEnumsAll.eMonth)nTemp).ToString();
                }
            }
            catch (Exception ex)
            {
                // Reached for a null sMonthNumber, where Trim throws; the method then returns an
                // empty string.
                AppLogger.LogException(Constants.GetString(46390), ex);
            }

            return strTemp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsNetFrameworkInstalled()
        {
            bool bFlag = false;
            RegistryKey oRegKey = null;
            try
            {
                // OpenSubKey with only a name opens the machine key read-only, and it returns null
                // when the key does not exist.
                oRegKey = Registry.LocalMachine.OpenSubKey(Constants.GetString(46446));
                // The value is unboxed to int: an absent value gives null and a non-DWORD gives
                // another type, both of which throw, and the catch logs it and returns false. Only
                // exactly 1 sets the flag.
                if (oRegKey != null && (int)oRegKey.GetValue(Constants.GetString(46544)) == 1)
                {
                    bFlag = true;
                }
                return bFlag;
            }
            catch (Exception ex)
            {
                AppLogger.LogException(Constants.GetString(46562), ex);
                return bFlag;
            }
            finally
            {
                oRegKey = null;
            }
        }
    }
}
