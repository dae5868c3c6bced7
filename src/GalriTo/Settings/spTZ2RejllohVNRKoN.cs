/*
 * Holds the settings-area types: a serializable registry-exclusion record, a table of string
 * constants naming stored settings, and a wrapper that creates, finds and removes the program's
 * scheduled task. The TaskScheduler class works through the Microsoft.Win32.TaskScheduler library,
 * except for logon schedules on Windows XP, which it turns into command lines stored under the Run
 * keys of HKLM and HKCU. SetSchedule calls DeleteSchedule before registering, so a new definition
 * replaces any task with the same name. Its methods catch and log exceptions through
 * GlobalObjects.AppLogger rather than throwing, so callers see a false or null result instead.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using System.Windows.Forms;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using TAFactory.IconPack;

namespace GalriTo.Settings
{
    #region Classes

    /// <summary>
    /// Marked serializable so instances can be written out with the program's exclusion lists; the
    /// two enum fields below are plain backing stores for ExclusionType and Category.
    /// </summary>
    [Serializable()]
    public  class ExclusionItem
    {
        eExclusionType _ExclusionType;
        eSubTypes _Category;
        
        public cRegMainLight.ROOT_KEY RegHive { get; set; }
        public string RegKey { get; set; }
        public string ValueName { get; set; }
        public string ValueData { get; set; }
        public bool isManual { get; set; }
        public string GetString
        {
            get
            {
                return string.Format("Key :'{0}', Name : '{1}', Data: '{2}'", RegHive.ToString(), RegKey);
            }
        }

        /// <summary>
        /// Joins the hive, the key path and the literal "(value)" with " &gt; "; for a RegKey of
        /// Software\App it yields "&lt;hive name&gt; &gt; Software\App &gt; (value)", where the
        /// hive part is RegHive's enum name.
        /// </summary>
        public string GetStringReg
        {
            get
            {
                return string.Format("{0} > {1} > {2}", RegHive.ToString(), RegKey, "(value)");
            }
        }

        public eExclusionType ExclusionType { get { return _ExclusionType; } set { _ExclusionType = value; } }
        public eSubTypes Category { get { return _Category; } set { _Category = value; } }
        /// <summary>
        /// A public parameterless constructor is kept so serializers can create the object before
        /// setting its properties.
        /// </summary>
        public ExclusionItem() { }
    }

    
    /// <summary>
    /// Each constant is the name under which one stored setting is read or written, so changing a
    /// string points every caller at a different entry, and values saved under the old name are no
    /// longer found. Because these are const, their values are compiled into calling assemblies,
    /// which must be rebuilt after any change here.
    /// </summary>
    public class RegistrySettings
    {
        //Phone
        public const string REG_PHONE_NO = "TELNO";
        public const string REG_PHONE_NO_US = "TELNO_us";
        public const string REG_PHONE_NO_UK = "TELNO_uk";
        public const string REG_PHONE_NO_AU = "TELNO_au";
        public const string REG_PHONE_NO_DE = "TELNO_de";
        public const string REG_PHONE_NO_FR = "TELNO_fr";

        //Network
        public const string REG_X_CCODE = "x-ccode";
        public const string REG_DELAY = "delay";
        public const string REG_AFINSTALL = "InstallUrl";
        public const string REG_SILENT = "issilent";

        //Offer
        public const string REG_AFINSTALLFIRED = "affired";
        public const string REG_SHOWBKPOFFER = "cbkpoff";
        public const string REG_CTA = "cta";
        public const string REG_SHOWUNINS = "showunins";
        public const string REG_ISPHONEENABLED = "ISTELNO";

        //Stats
        public const string REG_LSTREG_SCANCOUNT = "lstregscancount";
        public const string REG_LSTSEC_SCANCOUNT = "lstsecscancount";
        public const string REG_LSTSCANCOUNT = "lsttotalscancount";
        public const string REG_LSTCLEANSTAT = "lstscanstat";
        public const string REG_LSTSCANDATE = "lstscandate";
        public const string REG_LSTCLEANDATE = "lstcleandate";
        public const string REG_LSTVAULT_STATUS = "lstvaultstatus";
        public const string REG_LSTSELECTED_TRACES = "lstselectedtraces";
        public const string REG_LSTSCAN_TRACE_COUNT = "lstscantracecount";
        public const string REG_COUNTRYCODE = "country";

        // reg
        public const string REG_PREREG = "prereg";

        // Scan Count
        public const string REG_LSTSPWDCOUNT = "lstpdwcount";
        public const string REG_LSTCCNCOUNT = "lstccncount";
        public const string REG_LSTSSNCOUNT = "lstssncount";
        public const string REG_LSTPHNCOUNT = "lstphncount";
        public const string REG_LST_CLEAN_COUNT = "lstcleancount";
        public const string REG_LST_SECURE_COUNT = "lstsecurecount";

        //BAckup
        public const string REG_SHOWTRIALNAG = "showtn";

        //Default Settings
        public const string REG_AUTOLAUNCH = "autolaunch";
        public const string REG_AUTOSCAN = "autoscan";
        public const string REG_CLOSEONEXIT = "closeonexit";
        public const string REG_PLAYSOUND = "playsound";

        //Lang
        public const string REG_LANGCODE = "langcode";
        public const string REG_LANGID = "langid";

        //Staits , hardware
        public const string REG_ACT_DATA = "data";
        public const string REG_HARDWARE_DETAILS = "hdata";

        public const string REG_OFFER_HISTORY = "ofdata";

        //AFfiliate
        public const string REG_ISREG = "reg";
        public const string REG_ISEXPIRED = "expired";

        // URL
        public const string REG_SUPPURL = "supporturl";
        public const string REG_URLWEB = "weburl";
        public const string REG_BUYNOW = "PurchaseURL";
        public const string REG_RENEWNOW = "RenewURL";
        public const string REG_EMAIL = "emailurl";
        public const string REG_IPADDRURL = "ipaddrurl";
        public const string REG_COUNTRYURL = "countryurl";
        public const string REG_PARAMURL = "paramurl";
        public const string REG_FORGOT_PWDURL = "forgotpwdurl";
        public const string REG_FEEDBACK_URL = "feedbackurl";
        public const string REG_RECBUYNOW = "RecURL";

        // Analytics URL
        public const string REG_UTMSOURCE = "utm_source";
        public const string REG_UTMCAM = "utm_campaign";
        public const string REG_UTMMEDIUM = "utm_medium";
        public const string REG_UTMPUBLISHER = "utm_pubid";
        public const string REG_UTMAFFID = "affiliateid";
        public const string REG_PIXEL = "pxl";
        public const string REG_UTMXAT = "x-at";
        public const string REG_UTMXCONTEXT = "x-context";
        public const string REG_UTMXPLT = "x-plt";
        public const string REG_UTMXVAR1 = "x-var1";
        public const string REG_UTMXBASE = "x-base";



        /*** POP Settings ***/
        public const string REG_WFO = "showwfo";
        public const string REG_EFOSETTING = "wfoset";
        public const string REG_RUNCAM = "runcam";
        public const string REG_RUNSOURCE = "runsrc";
        public const string REG_RUNPIXEL = "runpixel";
        public const string REG_BKPINSTALLED = "cbkp";
        public const string REG_MSLOGO = "msl";
        public const string REG_TEMPOFFSHOW = "tempoff";

        /***  Trial Window ***/

        public const string REG_ACTIVATION_FLOW = "actflw";

        public const string REG_TUTORIAL_FLAG = "tflg";

        /*** Ext Detecction **/


        public const string REG_GOOGLE_EXT_FLAG = "gcext";


        public const string REG_SCAN_RESULT_HIDE = "defaultshow";

        public const string HIDE_CLOSE_NAG = "HideCloseNag";

        public const string REG_X_DATETIME = "x-datetime";
        public const string REG_X_IPADDRESS = "x-ip";
        public const string REG_X_FETCH = "x-fetch";
        /// <summary>
        /// These two are prefixed VAL_ rather than REG_, so they hold setting values, not setting
        /// names.
        /// </summary>
        public const string VAL_X_FETCH_DONE = "done";
        public const string VAL_X_FETCH_DEFAULT = "default";
        public const string REG_X_CCODE_VERSION = "x-ccodever";
        public const string REG_X_CFORMAT = "x-cformat";
        public const string REG_X_CFORMAT_TIME = "x-cformattime";
        // The country code is appended to this name.
        public const string REG_X_CFORMAT_PREFIX = "x-cformat_";

        // Seal Edit window
        public const string REG_HIDE_ALL_SEAL = "hideseal";
        public const string REG_NEXTTOASTER_NOOF_REPS = "toastnoofreps";
    }

    #endregion

    /// <summary>
    /// Inside namespace GalriTo.Settings this class takes precedence over
    /// System.Threading.Tasks.TaskScheduler, which the using directives also bring in, so code in
    /// this namespace that means the framework type has to write its full name.
    /// </summary>
    public class TaskScheduler
    {
        public bool SetLogonSchedule(string sScheduleName, string sPath, string sParams)
        {
            return false;
        }

        /// <summary>
        /// Get the status of the task scheduler service
        /// </summary>
        /// <returns></returns>
        public System.ServiceProcess.ServiceControllerStatus IsTaskSchedulerAvailable()
        {
            // Stopped is the fallback result: if the service cannot be opened or its status cannot
            // be read, the exception is swallowed and Stopped is returned.
            System.ServiceProcess.ServiceControllerStatus oStatus = System.ServiceProcess.ServiceControllerStatus.Stopped;

            try
            {
                System.ServiceProcess.ServiceController oService = new System.ServiceProcess.ServiceController("TaskServiceName");
                oStatus = oService.Status;
            }
            catch (Exception)
            {
            }
            return oStatus;
        }

        /// <summary>
        /// Delete a existing task schedule by schedule name
        /// </summary>
        /// <param name="ScheduleName"></param>
        public void DeleteSchedule(string ScheduleName,bool isLogon=false)
        {
            try
            {
                // On XP a logon schedule exists only as Run-key values, so it is removed there.
                // Every other case, including logon schedules on later systems, goes through the
                // Task Scheduler service.
                if(isLogon && GlobalObjects.oHelper.IsWindowsXp())
                {
                    DeleteStartupEntryOnXP(ScheduleName);
                }
                else
                {
                    using (var taskSrv = new Microsoft.Win32.TaskScheduler.TaskService())
                    {
                        Microsoft.Win32.TaskScheduler.TaskCollection taskList = taskSrv.RootFolder.GetTasks();
                        // Matching uses ==, so it is exact and case-sensitive, and it covers only
                        // tasks in the root folder. Checking first means DeleteTask is never
                        // called for a name that is not there.
                        int nTask = taskList.Count(x => x.Name == ScheduleName);
                        if (nTask > 0)
                        {
                            taskSrv.RootFolder.DeleteTask(ScheduleName);
                        }                        
                    }
                }

            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler: DeleteSchedule", exp);
            }
        }

        public bool SetSchedule(cTaskScheduleSettngs oSettings)
        {
            bool retnVal = false;

            try
            {
                // ?? replaces only a null ScheduleName; an empty string is kept and used as the
                // task name.
                string ScheduleName = oSettings.ScheduleName??GlobalObjects.GetScheduleName();
                // XP logon schedules are handled before a TaskService is opened, so on that path
                // no task definition is built at all.
                if(GlobalObjects.oHelper.IsWindowsXp() && oSettings.oScheduleType == Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon)
                {
                    ScheduleName = oSettings.ScheduleName ?? GlobalObjects.GetLogonScheduleName();

                    retnVal = CreateStartupEntryOnXP(oSettings, ScheduleName);
                    return retnVal;
                }

                using (var taskSrv = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    Microsoft.Win32.TaskScheduler.TaskDefinition td = taskSrv.NewTask();
                    // Only the trigger matching oScheduleType is added, taken from the matching
                    // field of oSettings. A type not listed here, such as Monthly or Boot, adds no
                    // trigger, and the task is still registered without one.
                    switch (oSettings.oScheduleType)
                    {
                        case Microsoft.Win32.TaskScheduler.TaskTriggerType.Time:
                            td.Triggers.Add(oSettings.timeTrigger);
                            break;
                        case Microsoft.Win32.TaskScheduler.TaskTriggerType.Daily:
                            td.Triggers.Add(oSettings.dailyTrigger);
                            break;
                        case Microsoft.Win32.TaskScheduler.TaskTriggerType.Weekly:
                            td.Triggers.Add(oSettings.weeklyTrigger);
                            break;
                        case Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon:

                            // Logon schedules use the logon schedule name by default, which
                            // differs from the name used for time-based schedules, so both kinds
                            // can exist side by side.
                            ScheduleName = oSettings.ScheduleName ?? GlobalObjects.GetLogonScheduleName();

                            if (!GlobalObjects.oHelper.IsWindowsXp())
                            {
                                td.Triggers.Add(Microsoft.Win32.TaskScheduler.Trigger.CreateTrigger(Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon));
                            }
                            else
                            {
                                retnVal = CreateStartupEntryOnXP(oSettings, ScheduleName);
                                return retnVal;
                            }

                            break;
                    }

                    // Removing any task with the target name first makes registration a replace.
                    // Passing false keeps the removal on the Task Scheduler path rather than the
                    // XP Run-key path.
                    DeleteSchedule(ScheduleName,false);

                    // Major version 6 is Vista, so these principal and power settings are applied
                    // only on Vista or later; on XP the definition keeps the library defaults.
                    if (Environment.OSVersion.Version.Major > 5) // only for vista and later versions
                    {
                        td.RegistrationInfo.Description = oSettings.TaskDesc;
                        td.Settings.Priority = System.Diagnostics.ProcessPriorityClass.Normal;
                        td.Settings.DisallowStartIfOnBatteries = false;
                        td.Settings.StopIfGoingOnBatteries = false;

                        // The task is bound to the localized name of the built-in Users group, not
                        // to the current account, and is set to run with the highest privileges.
                        td.Principal.GroupId = GetUserGroups();

                        td.Principal.LogonType = Microsoft.Win32.TaskScheduler.TaskLogonType.Group;
                        td.Principal.LogonType = Microsoft.Win32.TaskScheduler.TaskLogonType.InteractiveToken;
                        td.Principal.RunLevel = Microsoft.Win32.TaskScheduler.TaskRunLevel.Highest;
                    }

                    // The working directory is passed as null. The task is registered in the root
                    // folder, and retnVal becomes true only after RegisterTaskDefinition returns
                    // without throwing.
                    td.Actions.Add(new Microsoft.Win32.TaskScheduler.ExecAction(oSettings.FileName, oSettings.Args, null));
                    taskSrv.RootFolder.RegisterTaskDefinition(ScheduleName, td);
                    retnVal = true;
                }

            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler: SetSchedule", oEx);
            }
            return retnVal;
        }

        /// <summary>
        /// Get user groups
        /// </summary>
        public string GetUserGroups()
        {
            // Uses the well-known Builtin Users SID (S-1-5-32-545) rather than a hard-coded name,
            // so the result follows the system language, for example "BUILTIN\Users" on English
            // Windows. Translate throws IdentityNotMappedException if the SID cannot be mapped,
            // and that exception reaches the caller.
            SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            NTAccount users = (NTAccount)sid.Translate(typeof(NTAccount));
            return users.Value;
        }

        /// <summary>
        /// If OS is XP schedule the task by keeping exec entry in run key.
        /// </summary>
        /// <param name="oSettings"></param>
        /// <param name="sScheduleName"></param>
        /// <returns></returns>
        public bool CreateStartupEntryOnXP(cTaskScheduleSettngs oSettings,string sScheduleName)
        {
            bool retnVal = false;

            try
            {
                GlobalObjects.AppLogger.WriteLogVerbose("TaskScheduler: Running scheduled task for XP.");
                
                // Both Run values get the file name and the arguments joined by one space with no
                // quoting, so FileName C:\App\a.exe with Args /scan gives C:\App\a.exe /scan.
                // Registry.SetValue creates the key if it is missing. Writing to HKLM needs
                // administrative rights; if that write throws, the HKCU write is skipped and the
                // exception is logged.
                Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
                    sScheduleName, string.Format(@"{0} {1}", oSettings.FileName, oSettings.Args));

                Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Run",
                    sScheduleName, string.Format(@"{0} {1}", oSettings.FileName, oSettings.Args));

                return retnVal;
            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler : CreateStartupEntryOnXP", exp);
            }
            return retnVal;
        }

        public bool DeleteStartupEntryOnXP(string sScheduleName)
        {
            bool retnVal = false;

            try
            {
                // Both keys are opened for writing. A missing key returns null and is skipped, and
                // DeleteValue with false does not throw when the value is absent, so a missing
                // entry is not an error.
                Microsoft.Win32.RegistryKey oKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

                if (oKey != null)
                {
                    oKey.DeleteValue(sScheduleName, false);
                    oKey.Close();
                }

                // The HKCU value is removed independently of HKLM, but it is reached only if the
                // HKLM step did not throw.
                oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

                if (oKey != null)
                {
                    oKey.DeleteValue(sScheduleName, false);
                    oKey.Close();
                }

                return retnVal;
            }
            catch (Exception exp)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler : CreateStartupEntryOnXP", exp);
            }
            return retnVal;
        }

        /// <summary>
        /// Get the next scheduled date
        /// </summary>
        /// <returns></returns>
        public string GetNextScheduleRun()
        {
            string sTaskDate = null;

            try
            {
                using (Microsoft.Win32.TaskScheduler.TaskService taskSrv = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    Microsoft.Win32.TaskScheduler.TaskCollection taskList = taskSrv.RootFolder.GetTasks();
                    
                    // Looks only for the task named by GetScheduleName, so a logon schedule
                    // registered under the logon name is never reported here.
                    Microsoft.Win32.TaskScheduler.Task oTask = taskList.FirstOrDefault(x => x.Name == GlobalObjects.GetScheduleName());

                    if (oTask != null)
                    {
                        // ToLongDateString drops the time of day and formats the date in the
                        // current culture. The method returns null when the task is not found or
                        // when the lookup throws.
                        DateTime oDt = oTask.NextRunTime;
                        sTaskDate = oDt.ToLongDateString();
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler: GetNextScheduleRun", oEx);
            }
            return sTaskDate;
        }

        /// <summary>
        /// Returns null if the named task does not exist or the lookup fails. If the task exists
        /// but has no trigger, it returns a cTaskScheduleSettngs object whose trigger fields are
        /// left unset.
        /// </summary>
        public cTaskScheduleSettngs GetScheduleDetails()
        {
            cTaskScheduleSettngs oSettings = null;
            try
            {
                using (var taskSrv = new Microsoft.Win32.TaskScheduler.TaskService())
                {
                    Microsoft.Win32.TaskScheduler.TaskCollection taskList = taskSrv.RootFolder.GetTasks();
                    var oTask = taskList.FirstOrDefault(x => x.Name == GlobalObjects.GetScheduleName());
                    if (oTask != null)
                    {
                        // Only the first trigger is read, and any others are ignored.
                        var trigger = oTask.Definition.Triggers.FirstOrDefault();

                        oSettings = new cTaskScheduleSettngs();

                        if (trigger != null)
                        {
                            oSettings.oScheduleType = trigger.TriggerType;
                            // This stores the trigger's own text description, not a computed next
                            // run time; GetNextScheduleRun provides the latter.
                            oSettings.NextTaskRunDetails = trigger.ToString();
                            // For trigger types other than the three below, oScheduleType is still
                            // set but no typed trigger field is filled. Each cast matches its
                            // TriggerType value, so a trigger reported as Daily is a DailyTrigger.
                            switch (trigger.TriggerType)
                            {
                                case Microsoft.Win32.TaskScheduler.TaskTriggerType.Time:
                                    oSettings.timeTrigger = (Microsoft.Win32.TaskScheduler.TimeTrigger)trigger;                                    
                                    break;
                                case Microsoft.Win32.TaskScheduler.TaskTriggerType.Daily:
                                    oSettings.dailyTrigger = (Microsoft.Win32.TaskScheduler.DailyTrigger)trigger;
                                    break;
                                case Microsoft.Win32.TaskScheduler.TaskTriggerType.Weekly:
                                    oSettings.weeklyTrigger = (Microsoft.Win32.TaskScheduler.WeeklyTrigger)trigger;
                                    break;

                            }

                        }
                    }
                }
            }
            catch(Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("TaskScheduler: GetScheduleDetails", oEx);
            }
            return oSettings;
        }
    }
}
