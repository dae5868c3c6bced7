/*
 * Decides whether an offered program is already present, reacts to the result of a background
 * update check, and drives a repeating reminder timer for installs that are not registered.
 * CheckIfNotificationInstalled treats an offer's install location either as a registry key and
 * value or as a file path, and searches both Program Files folders when the platform reports X86.
 * bgCheckForUpdate_DoWork runs on a worker thread, stores any phone number the update manager
 * reports, and sends most UI changes through UIThread. The two timer handlers use the tag field
 * and the timer's Tag as counters that limit how often startup popups and voice-overs repeat in
 * the first days after install.
 */
#pragma warning disable 1591

using GalriTo;

namespace FenvoTo
{
	public partial class frmOuterFrame : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true when the offer described by oUpdate.Notification appears to be installed.
		/// It returns false for a null update, a null notification, a lookup that finds nothing, or
		/// any exception, which is logged first. The registry branch is taken only when
		/// InstallLocationReg equals eRegLocation.x86; any other value makes the location a file
		/// path.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CheckIfNotificationInstalled(global::GalriTo.Upgrader.cUpgrade oUpdate)
        {
            try
            {
                if (oUpdate != null)
                {
                    if (oUpdate.Notification != null)
                    {
                        if (oUpdate.Notification.InstallLocationReg == (int)global::GalriTo.Upgrader.eRegLocation.x86)
                        {
                            // OfferInstallLocation is split at the first occurrence of the
                            // x18ZyIKtY(2486) string: the part before it is the key and the part
                            // after it is the value name. If that string is absent, IndexOf
                            // returns -1 and Substring(0, -1) throws, so the catch logs it and the
                            // method returns false.
                            string strSearchKey = oUpdate.Notification.OfferInstallLocation.Substring(0, oUpdate.Notification.OfferInstallLocation.IndexOf(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2486)));
                            // The +1 steps past only the first character of the separator.
                            string strValueName = oUpdate.Notification.OfferInstallLocation.Substring(oUpdate.Notification.OfferInstallLocation.IndexOf(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2486)) + 1);
                            // The key text goes through GetRootKeyFromString and, together with
                            // the value name, to _cLightning.KeyExists, whose answer is returned
                            // unchanged.
                            return this.MAINSCANNER._cLightning.KeyExists(global::GalriTo.cRegMainLight.GetRootKeyFromString(strSearchKey), strValueName);
                        }
                        else
                        {
                            bool bResult = false;
                            // The Program Files search below runs only when GetPlatform reports
                            // X86; on any other platform only the expanded path is checked.
                            if ((int)global::GalriTo.Helper.NativeWin32Calls.GetPlatform() == (int)global::GalriTo.cEnumsAll.Platform.X86)
                            {
                                // LastIndexOf finds the last occurrence of the x18ZyIKtY(18210)
                                // string; when it is missing, the Program Files search is skipped
                                // and only the fallback at the end of this block runs.
                                if (oUpdate.Notification.OfferInstallLocation.LastIndexOf(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(18210)) > -1)
                                {
                                    // strKeyPath keeps everything up to and including the
                                    // character at the separator's index, while strValueName
                                    // starts two characters past it, so a two-character separator
                                    // is dropped. For example, with the separator at index 10,
                                    // strKeyPath is characters 0 to 10 and strValueName begins at
                                    // index 12.
                                    string strKeyPath = oUpdate.Notification.OfferInstallLocation.Substring(0, oUpdate.Notification.OfferInstallLocation.LastIndexOf(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(18210)) + 1);
                                    string strValueName = oUpdate.Notification.OfferInstallLocation.Substring(oUpdate.Notification.OfferInstallLocation.LastIndexOf(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(18210)) + 2);

                                    // strSearchKey is built from twelve separate strings and is
                                    // then matched against strKeyPath.
                                    string strSearchKey = new global::System.Text.StringBuilder().Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(22422)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42352)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42334)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42420)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42352)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42464)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42402)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42340)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(25938)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42408)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42346)).Append(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42358)).ToString();

                                    // ToLower on both sides makes the Contains check ignore case;
                                    // on a match, strValueName is treated as a path relative to a
                                    // Program Files folder.
                                    if (strKeyPath.ToLower().Contains(strSearchKey.ToLower()))
                                    {
                                        // The same relative name is joined to both the
                                        // CSIDL_PROGRAM_FILESX86 and the CSIDL_PROGRAM_FILES
                                        // folder, so the file is found in either one.
                                        string strInstallPath = global::System.IO.Path.Combine(global::GalriTo.Helper.NativeWin32Calls.GetShFolderPath(global::GalriTo.cEnumsAll.CSIDL.CSIDL_PROGRAM_FILESX86), strValueName);
                                        string strInstallPathX64 = global::System.IO.Path.Combine(global::GalriTo.Helper.NativeWin32Calls.GetShFolderPath(global::GalriTo.cEnumsAll.CSIDL.CSIDL_PROGRAM_FILES), strValueName);

                                        // The x86 folder is tried first, and the other is checked
                                        // only if that fails.
                                        bResult = global::GalriTo.SecBase.cFileSystemHelper.FileExists(strInstallPath);
                                        if (!bResult)
                                        {
                                            bResult = global::GalriTo.SecBase.cFileSystemHelper.FileExists(strInstallPathX64);
                                        }
                                    }
                                }

                                // If nothing matched above, OfferInstallLocation itself is treated
                                // as a file path after environment variables such as
                                // %ProgramFiles% are expanded.
                                if (!bResult)
                                {
                                    bResult = global::GalriTo.SecBase.cFileSystemHelper.FileExists(System.Environment.ExpandEnvironmentVariables(oUpdate.Notification.OfferInstallLocation));
                                }
                            }
                            else
                            {
                                bResult = global::GalriTo.SecBase.cFileSystemHelper.FileExists(System.Environment.ExpandEnvironmentVariables(oUpdate.Notification.OfferInstallLocation));
                            }
                            return bResult;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, for example from Substring when a separator is missing, is logged
                // and control falls through to the final return false.
                global::GalriTo.GlobalObjects.AppLogger.LogException(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(103990), ex);
            }

            return false;
        }

        /// <summary>
        /// BackgroundWorker handler that calls CheckForUpdates(false) and CheckPhoneNo on the
        /// worker thread and then acts on the eUpgradeStats result. It returns before any update UI
        /// while OtherWindowsOpened(null) is true or the app is busy, but the phone-number refresh
        /// above those checks still runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void bgCheckForUpdate_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                global::GalriTo.Upgrader.eUpgradeStats result = this.updateManager.CheckForUpdates(false);
                // CheckPhoneNo is called on every run, whatever the update result; a null or empty
                // answer leaves the stored number and the screen unchanged.
                string strPhone = this.updateManager.CheckPhoneNo();
                if (!string.IsNullOrEmpty(strPhone))
                {
                    // The number is written under the same value name twice, through
                    // SetCommonRegValue and through SetUserRegValue, so both stores hold it.
                    global::GalriTo.GlobalObjects.SetCommonRegValue<string>(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(44446), strPhone, global::Microsoft.Win32.RegistryValueKind.String);
                    global::GalriTo.GlobalObjects.SetUserRegValue<string>(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(44446), strPhone, global::Microsoft.Win32.RegistryValueKind.String);

                    // InitUC is sent to the UI thread through webMainContainer, while the two
                    // ResetPhoneNo calls and SetScreenAccordingToActivationStatus below run
                    // directly on this worker thread.
                    this.webMainContainer.UIThread(() => {
                        this.oOverviewUC.InitUC();
                    });

                    this.oOverviewUC.ResetPhoneNo();
                    // child may be null; only an existing child is reset.
                    if (this.child != null)
                    {
                        this.child.ResetPhoneNo();
                    }

                    this.SetScreenAccordingToActivationStatus();
                }

                if (this.OtherWindowsOpened(null))
                {
                    return;
                }

                if (global::GalriTo.GlobalObjects.IsAppBusy())
                {
                    return;
                }

                // The cases with empty blocks (None, OfferNotificationAvailable, DBAvailable,
                // ConnectionError, UnknownError and ChromeExtensionUpdate) do nothing here.
                switch (result)
                {
                    case global::GalriTo.Upgrader.eUpgradeStats.None:
                    {
                    }
                    break;
                    case global::GalriTo.Upgrader.eUpgradeStats.AppAvailable:
                    {
                        bool bStartDownlaodAutomatically = false;
                        // Only the first entry of LsUpdatesToDownload decides the path;
                        // Enumerable.First throws on an empty list, and the catch logs that.
                        if (global::System.Linq.Enumerable.First(updateManager.LsUpdatesToDownload).IsMandtory)
                        {
                            bStartDownlaodAutomatically = true;
                        }
                        else
                        {
                            // An optional update only flags itself on the overview through
                            // SetAvailableUpdate(false); nothing is installed here.
                            this.UIThread(() => {
                                this.oOverviewUC.SetAvailableUpdate(false);
                            });
                        }

                        if (bStartDownlaodAutomatically)
                        {
                            // A mandatory update of type AppOpenInUrl goes straight to
                            // InstallUpdates(null); any other mandatory type hides the
                            // activation-dependent controls, shows the update notice and opens the
                            // form modally with ShowDialog.
                            if (global::System.Linq.Enumerable.First(updateManager.LsUpdatesToDownload).UpdateType == global::GalriTo.Upgrader.eUpgradeType.AppOpenInUrl)
                            {
                                updateManager.InstallUpdates(null);
                            }
                            else
                            {
                                this.UIThread(() => {
                                    this.HideControlsAccordingToActivationStatus();
                                    this.oOverviewUC.ShowUpdateAvailException();
                                    this.ShowDialog();
                                });
                            }
                        }
                        break;
                    }
                    case GalriTo.Upgrader.eUpgradeStats.OfferNotificationAvailable:
                        {

                            break;
                        }
                    case global::GalriTo.Upgrader.eUpgradeStats.DBAvailable:
                    {

                    }
                    break;
                    case GalriTo.Upgrader.eUpgradeStats.UptoDate:
                        {
                            //We do not want to show popup when using autoupdates
                            if (this.bCalledUpdateFromUI)
                            {
                                // Only a check started from the UI reports that the app is
                                // current, by restoring the controls, hiding the update dialog and
                                // showing the form.
                                this.UIThread(() => {
                                    this.ShowControlsAccordingToActivationStatus();
                                    this.HideUpdateDialog();
                                    this.ShowDialog();
                                });
                            }

                            break;
                        }
                    case global::GalriTo.Upgrader.eUpgradeStats.ConnectionError:
                    {

                    }
                    break;
                    case global::GalriTo.Upgrader.eUpgradeStats.UnknownError:
                    {
                        
                    }
                    break;
                    // Each extension-update case passes a fixed browser label to UpdateExtension
                    // and then shows the form.
                    case global::GalriTo.Upgrader.eUpgradeStats.IEExtensionUpdate:
                    {

                        this.UIThread(() => {
                            this.oOverviewUC.UpdateExtension("IE");
                            this.ShowDialog();
                        });

                    }
                    break;
                    case global::GalriTo.Upgrader.eUpgradeStats.FirefoxExtensionUpdate:
                    {
                        this.UIThread(() => {
                            this.oOverviewUC.UpdateExtension("Firefox");
                            this.ShowDialog();
                        });

                    }
                    break;
                    case global::GalriTo.Upgrader.eUpgradeStats.ChromeExtensionUpdate:
                    {
                    }
                    break;
                    case global::GalriTo.Upgrader.eUpgradeStats.IEAndFirefoxExtensionUpdate:
                    {
                        this.UIThread(() => {
                            this.oOverviewUC.UpdateExtension("IEAndFirefox");
                            this.ShowDialog();
                        });
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                global::GalriTo.GlobalObjects.AppLogger.LogException(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(104080), ex);
            }
        }

        /// <summary>
        /// System.Timers handler that stops the reminder timer once the licence is registered.
        /// Otherwise it may show the startup popups and a voice-over, then decides whether the
        /// timer keeps running. The tag field works as a one-shot flag: the first pass with tag 0
        /// inside the install window re-arms the timer and sets tag to 1, and any later pass
        /// disables it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TimerResToaster_Elapsed(object sender, global::System.Timers.ElapsedEventArgs e)
        {
            try
            {
                if (global::GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                {
                    this.TimerResToaster.Enabled = false;
                }
                else
                {
                    int intTraceCount;

                    // Popups are skipped only when the command line contains the x18ZyIKtY(99506)
                    // parameter and tag is still 0; in every other case they may show.
                    if (!(global::GalriTo.GlobalObjects.GetCommandLineParams().Contains(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99506)) && global::System.Convert.ToInt32(this.tag) == 0))
                    {
                        intTraceCount = global::GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount;
                        // A popup needs an idle app and at least one trace from the last scan; a
                        // count of zero shows nothing.
                        if (!global::GalriTo.GlobalObjects.IsAppBusy() && intTraceCount > 0)
                        {
                            // While TimerResToaster.Tag is 0 the popup call receives SILENT_APP,
                            // and after that it receives false. The voice-over likewise plays only
                            // on a Tag-0 pass, in silent mode, with PlaySound enabled.
                            global::FenvoTo.UIClass.UIGlobalObjects.oNotificationManager.ShowStartupPopups(global::System.Convert.ToInt32(this.TimerResToaster.Tag) == 0 ? global::GalriTo.GlobalObjects.SILENT_APP : false);
                            bool bPlayVoiceOver = global::System.Convert.ToInt32(this.TimerResToaster.Tag) == 0 && global::GalriTo.GlobalObjects.SILENT_APP && global::GalriTo.GlobalObjects.GENERAL_SETTINGS.PlaySound;
                            if (bPlayVoiceOver)
                            {
                                global::GalriTo.Utility.cSoundManager.PlaySystemSound(this.CreateVoiceOverAccordingToItems(intTraceCount));
                            }
                        }
                    }

                    global::System.DateTime dtNow = global::System.DateTime.Now;
                    global::System.TimeSpan ts = dtNow.Subtract(global::GalriTo.GlobalObjects.LicManager.regDetails.InstallDate);
                    // Convert.ToInt32 on a double rounds to the nearest whole number, so 5.4 days
                    // counts as 5 and keeps the timer running, while 5.6 counts as 6 and stops it.
                    if (global::System.Convert.ToInt32(ts.TotalDays) <= 5 && global::System.Convert.ToInt32(this.tag) == 0)
                    {
                        this.TimerResToaster.Enabled = true;
                        // 13800000 ms is 3 hours 50 minutes between reminders.
                        this.TimerResToaster.Interval = 13800000;
                        this.tag = 1;
                    }
                    else
                    {
                        this.TimerResToaster.Enabled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                global::GalriTo.GlobalObjects.AppLogger.LogException(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(104130), ex);
            }
        }

        /// <summary>
        /// Tick handler with the same flow as TimerResToaster_Elapsed, but it counts repeats in
        /// TimerResToaster.Tag rather than the tag field. Each pass inside the install window
        /// increases Tag until it reaches STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS, and after that
        /// the timer is disabled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TimerResToaster_Tick(object sender, global::System.EventArgs e)
        {
            try
            {
                if (global::GalriTo.GlobalObjects.LicManager.regDetails.RegStatus == GalriTo.Base.eRegStats.Registered)
                {
                    this.TimerResToaster.Enabled = false;
                }
                else
                {
                    int intTraceCount;
                    // Here both the command-line check and the popup arguments read
                    // TimerResToaster.Tag, so only a Tag-0 pass can be skipped this way.
                    if (!(global::GalriTo.GlobalObjects.GetCommandLineParams().Contains(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99506)) && global::System.Convert.ToInt32(this.TimerResToaster.Tag) == 0))
                    {
                        intTraceCount = global::GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount;
                        if (!global::GalriTo.GlobalObjects.IsAppBusy() && intTraceCount > 0)
                        {
                            FenvoTo.UIClass.UIGlobalObjects.oNotificationManager.ShowStartupPopups(global::System.Convert.ToInt32(this.TimerResToaster.Tag) == 0 ? global::GalriTo.GlobalObjects.SILENT_APP : false);
                            bool bPlayVoiceOver = global::System.Convert.ToInt32(this.TimerResToaster.Tag) == 0 && global::GalriTo.GlobalObjects.SILENT_APP && global::GalriTo.GlobalObjects.GENERAL_SETTINGS.PlaySound;
                            if (bPlayVoiceOver)
                            {
                                global::GalriTo.Utility.cSoundManager.PlaySystemSound(this.CreateVoiceOverAccordingToItems(intTraceCount));
                            }
                        }
                    }

                    global::System.DateTime dtNow = global::System.DateTime.Now;
                    global::System.TimeSpan ts = dtNow.Subtract(global::GalriTo.GlobalObjects.LicManager.regDetails.InstallDate);
                    // Example: with a limit of 3 and Tag starting at 0, the passes at Tag 0, 1 and
                    // 2 re-arm the timer and raise Tag to 3; the next pass disables it. That gives
                    // up to four passes that can show popups, provided the five-day window still
                    // holds.
                    if (global::System.Convert.ToInt32(ts.TotalDays) <= 5 && global::System.Convert.ToInt32(this.TimerResToaster.Tag) < global::GalriTo.GlobalObjects.STARTUP_MAIN_APP_NEXTTOASTER_NOOF_REPS)
                    {
                        this.TimerResToaster.Enabled = true;
                        this.TimerResToaster.Interval = 13800000;
                        // SetTimersRuntime takes the timer by ref, so it can replace this field
                        // with another timer instance.
                        SetTimersRuntime(ref this.TimerResToaster, global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(104204));
                        // Tag holds a boxed int; Convert.ToInt32 reads back an int or a numeric
                        // string, and a null Tag reads as 0.
                        this.TimerResToaster.Tag = System.Convert.ToInt32(this.TimerResToaster.Tag) + 1;
                    }
                    else
                    {
                        this.TimerResToaster.Enabled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                global::GalriTo.GlobalObjects.AppLogger.LogException(global::PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(104226), ex);
            }
        }
    }
}

#pragma warning restore 1591
