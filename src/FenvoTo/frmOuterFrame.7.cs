/*
 * Sets up and tears down the main window: startup timers, background workers, the logon schedule
 * and auto-scan, plus the cleaning-progress display, voice-over file retrieval, tutorial launch
 * and closing the application. frmMain_Load calls LoadMainDlg first and SetActivationFlow second.
 * LoadMainDlg turns on notification and download timers, whose intervals SetTimersRuntime reads
 * from config as minutes, and starts the update and activation background workers. Most shared
 * state is held in GlobalObjects: busy flags, settings, licence details and the chosen activation
 * flow. The activation worker may call SetScreenAccordingToActivationStatus. CloseMainApp decides
 * whether to kill the process, show an exit nag or minimize to the tray.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows;
using System.Diagnostics;
using GalriTo;
using GalriTo.Settings;
using GalriTo.Base;
using System.Collections.Generic;
using System.Linq;
using FenvoTo.UIClass;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Data;
using FenvoTo.UC;
using System.Xml.Serialization;
using Microsoft.Win32.TaskScheduler;
using System.Configuration;
using System.ServiceModel;
using Newtonsoft.Json;
using System.Threading;
namespace FenvoTo
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public partial class frmOuterFrame : Form
    {
        /// <summary>
        /// Builds a fresh progress object for a clean run and disables the cleaner tab so the user
        /// cannot switch away while cleaning. nTotalItemCount is the overall total. The security
        /// and registry totals are counted from MAINSCANNER.Data by scan type. For example, 3
        /// Security items and 5 Registry items give SecurityTotalValue 3 and RegTotaltValue 5,
        /// whatever nTotalItemCount is.
        /// </summary>
        private void oMainScanner_StartClean(int nTotalItemCount)
        {
            // A new instance replaces any progress left over from an earlier clean, so counters
            // always start at zero.
            CurrentCleanProgress = new cProgressArgs();
            CurrentCleanProgress.CurrentProgressValue = 0;
            CurrentCleanProgress.TotalProgressValue = (int)nTotalItemCount;
            CurrentCleanProgress.CurrentScanPath = string.Empty;
            CurrentCleanProgress.SecurityTotalValue = MAINSCANNER.Data.Count(sr => sr.oScanType == cProgressArgs.ScanTypes.Security);
            CurrentCleanProgress.RegTotaltValue = MAINSCANNER.Data.Count(sr => sr.oScanType == cProgressArgs.ScanTypes.Registry);
            EnableDisableTabs(GlobalObjects.TAB_INDX_CLEANER, false);
            // Runs only after the totals are filled in, so the first display already shows the
            // right denominators.
            DisplayCleanProgress();            
        }

        /// <summary>
        /// Hands UpdateCleanProgress to webCleaner.UIThread. Any exception is logged and swallowed,
        /// so a display failure never stops the clean.
        /// </summary>
        private void DisplayCleanProgress()
        {
            try
            {
                oFixerUC.webCleaner.UIThread(UpdateCleanProgress);
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("Displaying Clean Progress",oEx);
            }
        }


        /// <summary>
        /// Returns the local path of the voice-over sound file for the current language and
        /// downloads it when it is not cached. It returns string.Empty only when the language has
        /// no voice over, or when an exception happens before the path is built. Every other path
        /// ends by returning the formatted local path, whether or not the download succeeded.
        /// Callers therefore cannot take the returned path as proof that the file exists.
        /// </summary>
        private string GetVoiceOverFile()
        {
            //Check if currentlang has voice over, else return empty file
            //Get INi from locak cache
            //if all ok, generate file path and return
            string sNewFileName = "";
            // Starts as "" so that an exception thrown while formatting the path still gives an
            // empty return value from the final return.
            string sVEnvVoiceOverPath = "";
            Dictionary<string, string> dSectionValues = null;
            GalriTo.Upgrader.DownloadManager oMngr = null;
            try
            {
                // Languages without voice over skip every disk and network step.
                if (!GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.HasVoiceOver)
                {
                    return string.Empty;
                }

                // The path template from GetScannedSoundFile gets the language abbreviation in its
                // {0} slot, so each language has its own cache file.
                sVEnvVoiceOverPath = string.Format(GlobalObjects.GetScannedSoundFile(),
                                                      GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv);

                // A cached file is returned at once and nothing is downloaded. Because failed
                // downloads are deleted further down, a file found here is not a known partial
                // download.
                if (File.Exists(sVEnvVoiceOverPath))
                {
                    return sVEnvVoiceOverPath;                                              
                }

                // One manager is used both for the INI page and for the resumable sound download.
                // The finally block clears it.
                oMngr = new GalriTo.Upgrader.DownloadManager();   
                //Get ini for voice overs
                string sIniFile = string.Empty;              

                // The INI URL comes from the VOICEOVERSINI app setting. If the page cannot be
                // fetched, control skips to the final return, which still returns the path even
                // though no file exists there.
                if (oMngr.DownloadWebPage(Convert.ToString(ConfigurationManager.AppSettings["VOICEOVERSINI"]), out sIniFile))
                {
                    //Generate chache file
                    GlobalObjects.AppLogger.WriteToFile(sIniFile, GlobalObjects.GetSoundFileIni(), false);

                    //Check if url for voice over file exist in ini file
                    cIniReader oIniReader = new cIniReader(GlobalObjects.GetSoundFileIni());
                    // The downloaded text is written to the local INI path first and then read
                    // back through cIniReader. The lookup therefore works on the saved copy, not
                    // on the raw string.
                    dSectionValues = StringLoader.FetchStringsFromINIOther(oIniReader);
                    oIniReader = null;

                    // Keys are compared in upper case. For example, an abbreviation "de" is looked
                    // up as "DE". If the key is missing, nothing is downloaded and the method
                    // falls through to the final return.
                    if (dSectionValues.ContainsKey(GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper()))
                    {
                        // The value for the language key is used as the download URL, not as a
                        // file name.
                        sNewFileName = dSectionValues[GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper()];

                        //Generate upgrade object
                        GalriTo.Upgrader.cUpgrade oUpgradeVoiceOver = new GalriTo.Upgrader.cUpgrade();
                        // The download target is the same cache path that the File.Exists check
                        // above looks at, so a successful download is found there on the next
                        // call.
                        oUpgradeVoiceOver.LocalSavePath = sVEnvVoiceOverPath;
                        oUpgradeVoiceOver.UpgradeUrl = sNewFileName;

                        // Both flags passed as false. What they control lies inside
                        // DownloadResumableFile.
                        GalriTo.Upgrader.eDownloadStatus oStatus = oMngr.DownloadResumableFile(oUpgradeVoiceOver, false, false);

                        switch (oStatus)
                        {
                            // NotStarted and Success leave the file alone.
                            case GalriTo.Upgrader.eDownloadStatus.NotStarted:
                            case GalriTo.Upgrader.eDownloadStatus.Success:
                                break;
                            // Any failed, partial or aborted result deletes whatever was written.
                            // This stops the File.Exists shortcut above from returning an
                            // incomplete file on a later call.
                            case GalriTo.Upgrader.eDownloadStatus.Failed:
                            case GalriTo.Upgrader.eDownloadStatus.PartialDownload:
                            case GalriTo.Upgrader.eDownloadStatus.DownloadAborted:
                                // Has its own try block so that a failed delete is logged and the
                                // path is still returned.
                                try
                                {
                                    //Download Failed, delete temp file
                                    if (File.Exists(sVEnvVoiceOverPath))
                                    {
                                        File.Delete(sVEnvVoiceOverPath);
                                    }
                                }
                                catch (Exception oEx)
                                {
                                    GlobalObjects.AppLogger.LogException("Voice over Exception.", oEx);
                                }
                                break;
                            default:
                                break;
                        }                       
                        // Returned whatever the download status, so after a failure this path
                        // points to a file that was just deleted.
                        return sVEnvVoiceOverPath;                       
                    }                  
                }
            }
            catch (Exception oEx)
            {
                // Errors anywhere in the flow are logged, not thrown. The method then returns
                // whatever sVEnvVoiceOverPath held when the error happened.
                GlobalObjects.AppLogger.LogException("Voice over Exception.", oEx);
            }
            finally
            {
                dSectionValues = null; 
                oMngr = null;
            }
            return sVEnvVoiceOverPath;
        }

        /// <summary>
        /// Override param for the form load. This creates the application without an owner. Owner was causing hight CPU usage
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Starts from the base parameters and then replaces Style and ClassStyle outright.
            // Because these are assignments and not bitwise ORs, any bits the base class had set
            // in those two fields are dropped.
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style = 0x020A0000;
                cp.ClassStyle = 0x0008;
                return cp;
            }
        }


        /// <summary>
        /// Reads an interval in minutes from config under keyConfig and converts it to
        /// milliseconds. For example, a value of 5 sets 300000. A zero or negative value leaves the
        /// timer's current Interval unchanged. A failed read is logged and also leaves it
        /// unchanged. The method never enables or disables the timer; callers set Enabled
        /// themselves.
        /// </summary>
        private void SetTimersRuntime(ref System.Windows.Forms.Timer oTimer,string keyConfig)
        {
            try
            {
                int nInterval = UIGlobalObjects.GetKeyFromConfig<int>(keyConfig);
                if (nInterval > 0)
                {
                    oTimer.Interval = (60000 * nInterval);                                  
                }

            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Setting Timers for {0} with keyConfig {1}", this,keyConfig), oEx);
            }
        }


        /// <summary>
        /// Maps the numeric flow ID from GlobalObjects.GetActivationFlow onto the eActivationFlow
        /// enum. Only the SignInUpAndActivate value changes the result. Every other ID, including
        /// unknown ones, gives ActivateAndSignInUp.
        /// </summary>
        private void SetActivationFlow()
        {
            try
            {
                // Set before the lookup so that if GetActivationFlow throws, the global still
                // holds ActivateAndSignInUp and not a stale value.
                GlobalObjects.oActivationFlow = cEnumsAll.eActivationFlow.ActivateAndSignInUp;
                int nFlowId = GlobalObjects.GetActivationFlow();
                switch (nFlowId)
                {
                    case (int)cEnumsAll.eActivationFlow.ActivateAndSignInUp:
                        GlobalObjects.oActivationFlow = cEnumsAll.eActivationFlow.ActivateAndSignInUp;
                        break;
                    case (int)cEnumsAll.eActivationFlow.SignInUpAndActivate:
                        GlobalObjects.oActivationFlow = cEnumsAll.eActivationFlow.SignInUpAndActivate;
                        break;
                    default:
                        GlobalObjects.oActivationFlow = cEnumsAll.eActivationFlow.ActivateAndSignInUp;
                        break;
                }
            }
            catch (Exception oEx)
            {

                GlobalObjects.AppLogger.LogException("Setting Activation flow", oEx);
            }
        }


        /// <summary>
        /// Main startup routine. It loads the outer-frame HTML into webMainContainer, checks for
        /// administrator rights, turns on the notification, toaster, tutorial and download timers,
        /// optionally starts a scan, updates the logon task, and starts the update and activation
        /// workers. Every exception is logged, so a failure partway leaves later steps undone
        /// without any error reaching the caller.
        /// </summary>
        internal void LoadMainDlg()
        {
            try 
            { 
                GlobalObjects.AppLogger.WriteToFile(string.Format("[{0}] : Start LoadMainDlg \n", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss")), "");
                GalriTo.Helper.NativeWin32Calls.RefreshTaskbarArea();

                #region Load UI
                // Does nothing while a scan is running or the app is busy, so an in-progress
                // session is never reloaded.
                if (GlobalObjects.SCAN_RUNNING || GlobalObjects.APP_BUSY)
                {
                    return;
                }

                bool isReadyState = false;
                // The browser's ReadyState is read inside the UIThread delegate and the captured
                // flag is checked after that call returns.
                webMainContainer.UIThread(delegate
                {
                    isReadyState = webMainContainer.ReadyState == WebBrowserReadyState.Complete;
                });

                // If the container has already finished loading, the method returns here. In that
                // case none of the timers, scans or workers below are set up again.
                if (isReadyState)
                {
                    return;
                }

                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webMainContainer, FenvoTo.Properties.Resources.outer_frame, this);
                GlobalObjects.AppLogger.WriteLogVerbose("IE Version on Container : [{0}]", webMainContainer.Version);
                // The browser version is stored globally after the content is set, for use
                // elsewhere.
                GlobalObjects.IEVerion = webMainContainer.Version;

                // Without administrator rights, the window is shown, the user is told, and
                // CloseMainApp(true) is called. That call kills the process unless the app reports
                // busy.
                if (!Program.IsRunAsAdministrator())
                {
                    ShowMainWindow();
                    MessageBox.Show(this, string.Format("This version of [{0}] requires administrator privileges. Please re-download legacy version", GlobalObjects.GetProductNameDesc()), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    CloseMainApp(true);

                }
                #endregion

                GlobalObjects.oHelper.FetchMinDiskSpace(true);
                GlobalObjects.AppLogger.WriteToFile(string.Format("[{0}] : Assigned GlobalObjects.oHelper.FetchMinDiskSpace(true); \n", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss")), "");
                GlobalObjects.AppLogger.WriteToFile(string.Format("[{0}] : BeforeCheckForUpdate \n", DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss")), "");
                // The update-check timer is enabled with its designer interval. Unlike the other
                // timers, it is not read from config here.
                TimerCheckForUpdate.Enabled = true;
                SetTimersRuntime(ref TimerShowNotification, "TimerShowNotification");
                // This VM rule repeats for several timers below. When SkipNotifierIfVM is true the
                // timer runs only on non-virtual machines; when it is false the timer always runs.
                TimerShowNotification.Enabled = GlobalObjects.SkipNotifierIfVM ? !GlobalObjects.oHardwareDetails.IsVirtualMachine : true;
                // The backup download reminder is considered only when LoadCBKP is true and at
                // least one day has passed since installation, so day zero never gets it.
                if (GlobalObjects.LoadCBKP() && GlobalObjects.LicManager.regDetails.DaysInstalled > 0)
                {
                    TimerShowBkpDownload.Enabled = GlobalObjects.SkipNotifierIfVM ? !GlobalObjects.oHardwareDetails.IsVirtualMachine : true;
                    GlobalObjects.AppLogger.WriteLogVerbose("Backup Active - TimerShowBkpDownload.Enabled [{0}]", TimerShowBkpDownload.Enabled);
                }
                GlobalObjects.AppLogger.WriteLogVerbose("Notifier Active - TimerShowNotification.Enabled [{0}]", TimerShowNotification.Enabled);
                #region intialize mian UI toaster

                // The result toaster needs the /noboot launch flag or a /home command-line
                // parameter, and it is shown only to unregistered users.
                if (LOCAL_CURR_PARAMS.Contains("/noboot") || GlobalObjects.GetCommandLineParams().Contains("/home"))
                {
                    if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
                    {
                        SetTimersRuntime(ref TimerResToaster, "TimerResToaster");
                        TimerResToaster.Enabled = GlobalObjects.SkipNotifierIfVM ? !GlobalObjects.oHardwareDetails.IsVirtualMachine : true;
                    }
                }

                // A positive config value overrides the global reminder counter. Zero or less
                // keeps the existing default.
                int nNoOfTimesToTriggerNextMainAppToaster = UIGlobalObjects.GetKeyFromConfig<int>("NoOfTimesToTriggerNextMainAppToaster");
                if (nNoOfTimesToTriggerNextMainAppToaster > 0)
                {
                    GlobalObjects.STARTUP_MAIN_ADDON_REMINDER_COUNTER = nNoOfTimesToTriggerNextMainAppToaster;
                }

                // When the registry says the next main-app toaster was already triggered, a
                // positive stored count seeds both the running counter and its reset value. For
                // example, a stored 3 sets both to 3.
                if (GlobalObjects.GetCommonRegValue<bool>("IsNextMainAppToasterTriggered", false))
                {
                    int nNextToasterTrigger = GlobalObjects.GetCommonRegValue<int>("NextMainAppToasterTrigger", 0);
                    if (nNextToasterTrigger > 0)
                    {
                        GlobalObjects.STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS_CT = nNextToasterTrigger;
                        GlobalObjects.STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS = nNextToasterTrigger;
                    }
                }
                //Show Month timer Notification
                SetTimersRuntime(ref TimerShowAddonReminder, "TimerShowAddonReminder");
                TimerShowAddonReminder.Enabled = GlobalObjects.SkipNotifierIfVM ? !GlobalObjects.oHardwareDetails.IsVirtualMachine : true;

                GlobalObjects.AppLogger.WriteLogVerbose("Result Taster - TimerResToaster.Enabled [{0}]", TimerResToaster.Enabled);

                // The interval is set even for registered users, but the timer stays off for them.
                // Unregistered users get it only on a /noboot launch with the tutorial flag still
                // at 0.
                SetTimersRuntime(ref TimerShowTutorial, "TimerShowTutorial");
                if (GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                {
                    TimerShowTutorial.Enabled = false; //If registered, disable this
                }
                else
                {
                    TimerShowTutorial.Enabled = LOCAL_CURR_PARAMS.Contains("/noboot") ? GlobalObjects.GetTutorialFlag() == 0 : false;
                }
                

                GlobalObjects.AppLogger.WriteLogVerbose("Tutorial - TimerShowTutorial.Enabled [{0}]", TimerShowTutorial.Enabled);
                #endregion

                #region Download Files If not existing
                //Start Extension edxnow.crx download
                TimerDownloadExtensions.Enabled = true;
                // The extension download timer is enabled before its interval is read from config.
                SetTimersRuntime(ref TimerDownloadExtensions, "TimerDownloadExtensions");
                //Fetch speedupmypc files only if language is other than EN - EN images are present from installation
                if (GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId != cEnumsAll.LangId.English)
                {
                    // Image downloads run only for non-English languages. The adjacent comment
                    // says English images come with the installation.
                    TimerDownloadImages.Enabled = true;
                    SetTimersRuntime(ref TimerDownloadImages, "TimerDownloadImages");
                }

                //Start Extension Speedupmypc.zip download
                if (LOCAL_CURR_PARAMS.Contains("/noboot"))
                {
                    // Installing the Chrome extension is scheduled only on a /noboot launch.
                    TimerInstallChromeExtension.Enabled = true;
                    SetTimersRuntime(ref TimerInstallChromeExtension, "TimerInstallChromeExtension");
                }
                GlobalObjects.AppLogger.WriteLogVerbose("Chrome Extension - TimerInstallChromeExtension.Enabled [{0}]", TimerInstallChromeExtension.Enabled);
                #endregion

                #region Intialize Auto Scan Flow
                // Auto-scan starts when the AutoScan setting is on or the command line contains
                // /home or /HOMEAA.
                if (GlobalObjects.GENERAL_SETTINGS.AutoScan ||
                    GlobalObjects.GetCommandLineParams().Contains("/home") ||
                    GlobalObjects.GetCommandLineParams().Contains("/HOMEAA")
                    )
                {
                    StartCompleteScan(true);
                }
                #endregion

              
                if (GlobalObjects.GENERAL_SETTINGS.AutoLaunch)
                {
                    // With AutoLaunch on, a logon-triggered task runs this executable with
                    // /NoBoot. With AutoLaunch off, the logon task is deleted, so the setting and
                    // the schedule are brought into line on every load.
                    GlobalObjects.oTaskScheduler.SetSchedule(new cTaskScheduleSettngs()
                    {
                        FileName = GlobalObjects.GetExecutablePath(),
                        Args = "/NoBoot",
                        oScheduleType = TaskTriggerType.Logon
                    });
                }
                else
                {
                    GlobalObjects.oTaskScheduler.DeleteSchedule(GlobalObjects.GetLogonScheduleName());
                }

                //Analytics
                if (LOCAL_CURR_PARAMS.Contains("/analytics") && (!GlobalObjects.IsAppBusy()))
                {
                    // The 2.5 second sleep blocks the calling thread before the window is shown
                    // and a visible scan starts for the /analytics launch.
                    Thread.Sleep(2500);
                    ShowMainWindow();
                    StartCompleteScan(false);

                }

                // Guarded by IsBusy because BackgroundWorker.RunWorkerAsync throws
                // InvalidOperationException if the worker is already running. CheckForUpdate uses
                // the same guard on the same worker.
                if (!bgCheckForUpdate.IsBusy)
                {
                    bgCheckForUpdate.RunWorkerAsync();
                }

                //Prebuilt version does not need this. this is intended for building in USING VPS
                if (!GlobalObjects.PREREGISTEREDBUILD)
                {
                    // The online activation check runs only when PREREGISTEREDBUILD is false.
                    bgCheckActivation.RunWorkerAsync();
                }               
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Loading Main UI"), oEx);
            }
        }


        /// <summary>
        /// Shows the video window and clicks the video link in the outer-frame page, but only if
        /// DisableAdPageGlobal(false) returns true. When called from help it always tries.
        /// Otherwise it tries only while the tutorial flag is 0. The result is true only when
        /// called from help and both page elements were found. A call not from help always returns
        /// false, even after the video is triggered.
        /// </summary>
        internal bool LaunchTutorial(bool bIsFromHelp = false)
        {
            bool bResult = false;
            try 
            {
                // The steps are wrapped in one delegate so both entry conditions below run the
                // same steps.
                System.Action oLaunchTutorialTask = delegate()
                {
                    if (UIHelper.DisableAdPageGlobal(false))
                    {
                        HtmlElement oWindowEl = webMainContainer.Document.GetElementById("divVidWindow");
                        if (oWindowEl != null)
                        {
                            // Setting "className" changes the element's CSS class, which reveals
                            // the video window before the link is clicked.
                            oWindowEl.SetAttribute("className", "show");
                            HtmlElement oVideoLink = webMainContainer.Document.GetElementById("videolink");
                            if (oVideoLink != null)
                            {
                                GlobalObjects.AppLogger.WriteLogVerbose("Triggering Video from :{0}", oVideoLink.InnerHtml);
                                oVideoLink.InvokeMember("click");
                                bResult = bIsFromHelp;//Dont show UI if its launch called from help other wise set this as true
                            }
                        }                    
                    }                          
                };

                if (bIsFromHelp)
                {
                    oLaunchTutorialTask();
                }
                else if (GlobalObjects.GetTutorialFlag() == 0)
                {
                    oLaunchTutorialTask();
                }
               
            }
            catch (Exception oEx)
            {

                GlobalObjects.AppLogger.LogException(string.Format("Launching tutorial"), oEx);
            }
            return bResult;
        }

        /// <summary>
        /// The order matters: LoadMainDlg starts the activation worker before SetActivationFlow
        /// sets the global flow. FlushMemory runs in finally, so it runs even when loading fails.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                LoadMainDlg();
                SetActivationFlow();
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Loading Main Dlg"), oEx);
            }
            finally
            {
                MemoryManagement.FlushMemory();
            }
        }



        /// <summary>
        /// Public entry point for a manual update check. A request made while the worker is still
        /// running is ignored, not queued.
        /// </summary>
        public void CheckForUpdate()
        {
            try
            {
                if (!bgCheckForUpdate.IsBusy)
                {
                    bgCheckForUpdate.RunWorkerAsync();
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Applying for Updates"), oEx);
            }
        }


        /// <summary>
        /// Runs on the activation worker and asks the licence web service for the key status. Only
        /// invalid, expired, too-many-machines and blacklisted results refresh the registration and
        /// sign-in UI. Every other status, including NoInternet and Unknown, leaves the screen
        /// unchanged.
        /// </summary>
        private void bgCheckActivation_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try 
            { 
                FenvoTo.ActService.cServEnumseKeyStatus oStatus = UIGlobalObjects.LicMWeb.GetActivationStatusOnline();
                switch (oStatus)
                {
                    case FenvoTo.ActService.cServEnumseKeyStatus.None:
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyActive:
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyRegisterSuccess:
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyInvalid:
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyExpired:
                    case FenvoTo.ActService.cServEnumseKeyStatus.NoOfMachinesExceeded:
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyBlackListed:
                        SetScreenAccordingToActivationStatus();
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.NoInternet:
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.KeyAlreadyRegisteredGood:
                        break;
                    case FenvoTo.ActService.cServEnumseKeyStatus.Unknown:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception oEx)
            {

                GlobalObjects.AppLogger.LogException(string.Format("Error while getting Activation Status online"), oEx);
            }
        }


        /// <summary>
        /// Refreshes the registration status display first and then the sign-in/out menu. If
        /// SetRegStatus throws, the menu is not updated, because both calls share one try block.
        /// </summary>
        public void SetScreenAccordingToActivationStatus()
        {
            try 
            { 
                SetRegStatus();
                SetSignInOutMenu();
            }
            catch (Exception oEx)
            {

                GlobalObjects.AppLogger.LogException(string.Format("Error while trying to set the invoking screen"), oEx);
            }
        }


        /// <summary>
        /// Mouse-down on the label releases mouse capture and sends a message to the form's own
        /// handle with the constants shown.
        /// </summary>
        private void transparentLabel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GalriTo.Helper.NativeWin32Calls.ReleaseCapture();
            GalriTo.Helper.NativeWin32Calls.SendMessage(Handle, 0xA1, 0x02, 0);
        }


        #region TOP
        #region Invoked from Html

        /// <summary>
        /// Called from the hosted HTML, since the class is COM-visible. It closes without force, so
        /// the exit nag and the minimize-to-tray rules still apply.
        /// </summary>
        public void Htmf_CloseFromUI()
        {
            CloseMainApp();
        }

        /// <summary>
        /// Decides how the window goes away. With bForce it skips the nag and settings and kills
        /// the process at once, unless the app is busy. Without bForce, an unregistered user who
        /// has traces from the last scan may get the exit nag first. Then CloseOnExist chooses
        /// between killing the process and minimizing to the tray. A busy app never exits on either
        /// path; it shows a message instead.
        /// </summary>
        public void CloseMainApp(bool bForce = false)
        {
            try 
            { 
                GlobalObjects.AppLogger.WriteLogVerbose("Closed with Force as [{0}]",bForce);
                if (bForce)
                {
                    if (GlobalObjects.IsAppBusy())
                    {
                        ShowMainWindow();
                        MessageBox.Show(this, StringLoader.GetString("StrThisaBitBusy"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {  
                        // Any worker still running is disposed before the kill. After Process.Kill
                        // on the current process, no further code here runs.
                        if (bgCleaner.IsBusy)
                        {
                            bgCleaner.Dispose();
                        }

                        if (bgCheckForUpdate.IsBusy)
                        {
                            bgCheckForUpdate.Dispose();
                        }

                        if (bgShowNotification.IsBusy)
                        {
                            bgShowNotification.Dispose();
                        }

                        Process.GetCurrentProcess().Kill();
                        return;
                    }

                }

                // The nag is considered only when the app is idle and the user is not registered.
                // It also needs a last scan with at least one trace and a close nag that has not
                // been hidden.
                if (!GlobalObjects.IsAppBusy() && GlobalObjects.LicManager.regDetails.RegStatus != GalriTo.Base.eRegStats.Registered)
                {
                    cLastScanSettings oCurrScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
                    if (oCurrScanDetails != null && oCurrScanDetails.TotalTraceCount > 0 && !GlobalObjects.GetHideCloseNag())
                    {
                        eNotifierDlgResult resNag = UIGlobalObjects.oNotificationManager.ShowNag(cNotificationManager.eNagType.Exit);
                        switch (resNag)
                        {
                            case eNotifierDlgResult.Continue:
                            case eNotifierDlgResult.AlreadyPurchased:
                            // default(eNotifierDlgResult) is the enum's zero value. It must differ
                            // from Continue and AlreadyPurchased, or these case labels would not
                            // compile. Those three results cancel the close. Any other result goes
                            // on to the close or minimize step.
                            case default(eNotifierDlgResult):
                                return;//Return from here, prompt the user
                            default:
                                break;
                        }
                    }
                }

                // CloseOnExist decides between ending the process and hiding to the tray. A busy
                // app shows the same busy message as the forced path and stays open.
                if (GlobalObjects.GENERAL_SETTINGS.CloseOnExist)
                {
                    if (GlobalObjects.IsAppBusy())
                    {
                        ShowMainWindow();
                        MessageBox.Show(this, StringLoader.GetString("StrThisaBitBusy"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        Process.GetCurrentProcess().Kill();
                    }
                }
                else
                {
                    // With CloseOnExist off, closing only minimizes to the system tray and the
                    // process keeps running.
                    Htmf_MinimizeToSystemTray();
                }
            }
            catch (Exception oEx)
            {

                GlobalObjects.AppLogger.LogException(string.Format("Error while trying to close application"), oEx);
            }

        }

        #endregion

        #endregion

    }
}
