/*
 * Handles the main scanner's completion and progress events for the outer frame form, and saves or
 * reloads the scanner's results. Progress callbacks update CurrentScanProgress and pass it to the
 * analysis control through DisplayProgress. Each page update is marshalled with UIThread onto the
 * web scanner control. When the scan finishes, the handler resets the progress display, shows the
 * four-counter total, saves results with SaveLastScanResults and clears SCAN_RUNNING. It then
 * picks a sound, popup, tray balloon or result screen. SaveLastScanResults and LoadLastScanResults
 * walk the same five result dictionaries in the same order, and a false step skips the remaining
 * ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using FenvoTo.FRMS;
using GalriTo;
using GalriTo.Base;
using GalriTo.Settings;
using GalriTo.Utility;
using FenvoTo.UIClass;
using Newtonsoft.Json;
using FenvoTo.UC;

namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
       
       #region Browser Scanner And Plugin Maanger



       /// <summary>
       /// Runs once the scan has finished. The total is the sum of the password, credit card,
       /// social security and telephone counters, so 3, 1, 0 and 2 give 6. Results are saved before
       /// SCAN_RUNNING is cleared and before SetAllTraces runs, so the stored last-scan details
       /// already describe this scan when later steps read them. Sounds and windows appear only
       /// when the total is above zero. Any exception is logged, and the steps after it are
       /// skipped.
       /// </summary>
       private void oMainScannner_ScanComplete()
		{
			try
			{
				oAnalysisUC.webScanner.UIThread(delegate
				{
					oAnalysisUC.Htmf_DisplayScanProgress(0, 0);
				});
				int nAllTracesCount = MAINSCANNER.oSecurityScanner.nPwCount + (MAINSCANNER.oSecurityScanner.nCreditCardCount + (MAINSCANNER.oSecurityScanner.nSocialSecurityCount + MAINSCANNER.oSecurityScanner.nTelephoneCount));
				oAnalysisUC.webScanner.UIThread(delegate
				{
					oAnalysisUC.Htmf_Clean_Total(nAllTracesCount);
				});
				// Pauses briefly after queuing the total to the page and before the mail session
				// is logged off.
				Thread.Sleep(107);
				MAINSCANNER.oSecurityScanner.oScanOutlook.LogoffOutlookSession();
				// The server report goes out only when the mode2 install parameter is present and
				// no earlier scan date is stored. It has to come before SaveLastScanResults, which
				// stores the current time as ScanDate and would make this check false on later
				// scans.
				if (GlobalObjects.GetCommandLineParams().Contains("install_mode=mode2") && GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().ScanDate == DateTime.MinValue)
				{
					GlobalObjects.AppLogger.WriteLogVerbose("Saving Initial Scan Start Date On Server Result", new object[0]);
					this.SaveScanStatsOnServer();
				}
				this.SaveLastScanResults(true);
				this.EnableDisableTabs("frmResult", true);
				GlobalObjects.SCAN_RUNNING = false;
				this.oAnalysisUC.SetAllTraces();
				this.StopShellTrayAnimation();
				if (nAllTracesCount > 0)
				{
					// The spoken text is built from the live scanner counters, not from the saved
					// settings.
					if (GlobalObjects.GENERAL_SETTINGS.PlaySound)
					{
						cSoundManager.PlaySystemSound(this.CreateVoiceOverAccordingToItems(nAllTracesCount));
					}
					// In silent mode with bShowWindowOnScanComplete set, a popup replaces the main
					// window. The alert popup is used when the display_ppi_window parameter is
					// present and the total just saved is positive; otherwise the startup popups
					// are used. Outside silent mode, a warning balloon is shown, the child window
					// is hidden and, unless the scan is paused, the result screen opens.
					if (GlobalObjects.SILENT_APP && this.bShowWindowOnScanComplete)
					{
						if (GlobalObjects.GetCommandLineParams().Contains("display_ppi_window") && GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount > 0)
						{
							UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.AlertPPI, eDiscount.None);
						}
						else
						{
							UIGlobalObjects.oNotificationManager.ShowStartupPopups(false);
						}
					}
					else
					{
						this.ShowShellTrayIcon(3, GlobalObjects.GetProductNameDesc(), string.Format(StringLoader.GetString("strtool_xsecuritythreatsfound"), nAllTracesCount), ToolTipIcon.Warning, string.Format(StringLoader.GetString("strtool_xsecuritythreatsfound"), nAllTracesCount));
						this.child.UIThread(delegate
						{
							this.child.Hide();
						});
						if (!Program.oMainfrmRef.MAINSCANNER.PauseScan)
						{
							this.ShowResultScreen();
						}
					}
				}
			}
			catch (Exception ee)
			{
				GlobalObjects.AppLogger.LogException("Error While showing popup for database update", ee);
			}
		}
		/// <summary>
		/// Reports OS name, major file version and language abbreviation to the server on a new
		/// thread, so the completion handler does not wait for the network call. The catch here
		/// only sees failures in creating or starting that thread.
		/// </summary>
		private void SaveScanStatsOnServer()
		{
			try
			{
				new Thread(new ThreadStart(delegate
				{
					cStaticEncDecShecduleScanProt cStaticEncDecShecduleScanProt = new cStaticEncDecShecduleScanProt();
					string sOSInformation = GlobalObjects.GetOSFriendlyName();
					int version = Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion.Split(new char[]
					{
						'.'
					})[0].ToInt32(0);
					string sISO = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv;
					int result;
					// Only a successful call is logged, together with the object's sResult text.
					if (cStaticEncDecShecduleScanProt.SaveInitialScanDetails(sOSInformation, version, sISO, 0, out result))
					{
						GlobalObjects.AppLogger.WriteLogVerbose("Saving Initial Scan Start Date On Server Result" + cStaticEncDecShecduleScanProt.sResult, new object[0]);
					}
				})).Start();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Error While Creating Clean Tracks Thread", ex);
			}
		}
		/// <summary>
		/// Builds the text passed to PlaySystemSound. Users with nUserID above zero get the
		/// messages numbered 1 and 3, and all others get 2 and 4. Within each set, the password and
		/// credit card counters choose the message. Both positive uses the two-number message. Only
		/// one positive puts that count into its matching intro string, with commas trimmed from
		/// both ends. Neither positive falls back to the total-count message, so 0 passwords, 0
		/// cards and 2 phone numbers read as a total of 2. On error the result stays empty.
		/// </summary>
		public string CreateVoiceOverAccordingToItems(int nTotalCount)
		{
			string result = "";
			try
			{
				if (GlobalObjects.LicManager.regDetails.nUserID > 0)
				{
					if (MAINSCANNER.oSecurityScanner.nPwCount > 0 && MAINSCANNER.oSecurityScanner.nCreditCardCount > 0)
					{
						result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete1"), MAINSCANNER.oSecurityScanner.nPwCount, MAINSCANNER.oSecurityScanner.nCreditCardCount);
					}
					else if (MAINSCANNER.oSecurityScanner.nCreditCardCount == 0 && MAINSCANNER.oSecurityScanner.nPwCount > 0)
					{
						result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete3"), string.Format(StringLoader.GetString("strthreats_Intro_1_2").Trim(new char[]
						{
							','
						}), MAINSCANNER.oSecurityScanner.nPwCount));
					}
					else if (MAINSCANNER.oSecurityScanner.nCreditCardCount > 0 && MAINSCANNER.oSecurityScanner.nPwCount == 0)
					{
						result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete3"), string.Format(StringLoader.GetString("strthreats_Intro_1_3").Trim(new char[]
						{
							','
						}), MAINSCANNER.oSecurityScanner.nCreditCardCount));
					}
					else
					{
						result = string.Format(StringLoader.GetString("strtool_xsecuritythreatsfound_1"), nTotalCount);
					}
				}
				else if (MAINSCANNER.oSecurityScanner.nPwCount > 0 && MAINSCANNER.oSecurityScanner.nCreditCardCount > 0)
				{
					result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete2"), MAINSCANNER.oSecurityScanner.nPwCount, MAINSCANNER.oSecurityScanner.nCreditCardCount);
				}
				else if (MAINSCANNER.oSecurityScanner.nCreditCardCount == 0 && MAINSCANNER.oSecurityScanner.nPwCount > 0)
				{
					result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete4"), string.Format(StringLoader.GetString("strthreats_Intro_1_2").Trim(new char[]
					{
						','
					}), MAINSCANNER.oSecurityScanner.nPwCount));
				}
				else if (MAINSCANNER.oSecurityScanner.nCreditCardCount > 0 && MAINSCANNER.oSecurityScanner.nPwCount == 0)
				{
					result = string.Format(StringLoader.GetString("strVoiceMsgScanComplete4"), string.Format(StringLoader.GetString("strthreats_Intro_1_3").Trim(new char[]
					{
						','
					}), MAINSCANNER.oSecurityScanner.nCreditCardCount));
				}
				else
				{
					result = string.Format(StringLoader.GetString("strtool_xsecuritythreatsfound_2"), nTotalCount);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("Error While Detecting The Iteam - frmResult.cs J.Doe", ex);
			}
			return result;
		}

		/// <summary>
		/// Brings the main window up, then acts only when the saved last scan has traces. The
		/// category checks run in the order passwords, credit card, social security, telephone, so
		/// the first one with a positive count decides the value.
		/// </summary>
		internal void ShowResultScreen()
		{
			try
			{
				ShowMainWindow();
				Thread.Sleep(10);
				cEnumsAll.eBaseSubScanType oBaseSubScanType = cEnumsAll.eBaseSubScanType.Passwords;
				cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
				if (lastScanDetails.TotalTraceCount > 0)
				{
					if (lastScanDetails.PasswordTraceCount > 0)
					{
						oBaseSubScanType = cEnumsAll.eBaseSubScanType.Passwords;
					}
					else if (lastScanDetails.CreditCardCount > 0)
					{
						oBaseSubScanType = cEnumsAll.eBaseSubScanType.CreditCard;
					}
					else if (lastScanDetails.SocialSecuritCount > 0)
					{
						oBaseSubScanType = cEnumsAll.eBaseSubScanType.SocialSecurity;
					}
					else if (lastScanDetails.TelephoneCount > 0)
					{
						oBaseSubScanType = cEnumsAll.eBaseSubScanType.Telephone;
					}
					// bResult becomes true only if the delegate given to UIThread has run by the
					// time it is checked. The page changes below therefore depend on UIThread
					// having executed it by then.
					bool bResult = false;
					this.UIThread(delegate
					{
						bResult = true;
					});
					if (bResult)
					{
						oAnalysisUC.Htmf_Remove();
                        // Only the two activation flows listed add anything after Htmf_Remove. Any
                        // other flow leaves the page with just that removal.
                        switch (GlobalObjects.oActivationFlow)
						{
							case cEnumsAll.eActivationFlow.LicenseExpiredInFreeVersion:
								oAnalysisUC.webScanner.UIThread(delegate
								{
									oAnalysisUC.Htmf_Remove_ScanResults();
								});
								break;
							case cEnumsAll.eActivationFlow.LicenseNotTiedToUser:
								oAnalysisUC.webScanner.UIThread(delegate
								{
									oAnalysisUC.Htmf_Req_License_Confirmation();
								});
								break;
						}
					}
				}
			}
			catch (Exception ee)
			{
				GlobalObjects.AppLogger.LogException("Error While Navigating to result screen", ee);
			}
		}
        #endregion
        
        #region Browser Scanner Events

        /// <summary>
        /// Called for every visited path, but only every Nth call refreshes the shown path. N comes
        /// from GetProgressDisplayOnCount for the total progress value, so with N = 50, calls 50,
        /// 100 and 150 update the display. This keeps most calls from marshalling to the UI.
        /// </summary>
        private void oMainScannner_CurrentPath(string hive, string path)
        {
            this.nCounter++;
            if (this.nCounter % UIGlobalObjects.GetProgressDisplayOnCount((int)this.CurrentScanProgress.TotalProgressValue) != 0)
            {
                return;
            }
            this.CurrentScanProgress.CurrentScanPath = string.Format("{0}{1}", hive, path);
            this.DisplayProgress("");
        }

        private void oMainScannner_ProcessCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void oMainScannner_ProcessChange()
        {
        }

        /// <summary>
        /// The page counters are refreshed only when the matched result type has an entry in
        /// LsCatagory_Relations; other matches change nothing on screen.
        /// </summary>
        private void oMainScannner_MatchItem(cRegMainLight.ROOT_KEY root, string subkey, string value, string data, REG_RESULT_TYPE id)
        {
            Scan_Type_Results oRes = MAINSCANNER.LsCatagory_Relations.FirstOrDefault((Scan_Type_Results item) => item.eRegscnType == id);
            if (oRes != null)
            {
                oAnalysisUC.webScanner.UIThread(delegate
                {
                    oAnalysisUC.Htmf_Display_PreDefinedScanResult(MAINSCANNER.oSecurityScanner.nPwCount, MAINSCANNER.oSecurityScanner.nCreditCardCount, MAINSCANNER.oSecurityScanner.nSocialSecurityCount, MAINSCANNER.oSecurityScanner.nTelephoneCount, false);
                });
                this.DisplayProgress("");
            }
        }

        /// <summary>
        /// If no relation has SubCatagory equal to id, FirstOrDefault returns null and reading
        /// MainCatagory throws. The empty catch then drops the whole update, so the section text
        /// and sub-section keep their earlier values.
        /// </summary>
        private void oMainScannner_LabelChange(string phase, string label, eSubTypes id, REG_RESULT_TYPE resType)
        {
            try
            {
                this.CurrentScanProgress.MainScanSection = MAINSCANNER.LsCatagory_Relations.FirstOrDefault((Scan_Type_Results item) => item.SubCatagory == id).MainCatagory;
                this.CurrentScanProgress.ScanSectionText = StringLoader.GetString(EnumHelper.TitleOf(resType));
                this.CurrentScanProgress.ScanSubSection = id;
                this.DisplayProgress("");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts each scanned key. The new count appears only at the next DisplayProgress call.
        /// </summary>
        private void oMainScannner_KeyCount()
        {
            this.CurrentScanProgress.TotalItemsScanned++;
        }

        /// <summary>
        /// The delegate reads CurrentScanProgress when it runs on the control's thread, not when
        /// DisplayProgress is called, so it shows the values current at that moment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisplayProgress(string sPath = "")
        {
            try
            {
                oAnalysisUC.webScanner.UIThread(delegate
                {
                    oAnalysisUC.Htmf_DisplayScanProgress(CurrentScanProgress.CurrentProgressPercent, CurrentScanProgress.TotalItemsScanned);
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error While PAssing Progress Details to UI", ex);
            }
        }
        #endregion

        #region Main Scanner To Support Functionalities
        /// <summary>
        /// num is the number of items across the five result dictionaries, so lists of 2, 0, 3, 1
        /// and 0 give 6. Each dictionary is written encrypted to its own path in a fixed order, and
        /// a false result skips the remaining writes. The settings update and the backup below
        /// still run after a failed write.
        /// </summary>
        public bool SaveLastScanResults(bool SetState = true)
        {
            bool flag = false;
            try
            {
                int num = this.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.Sum((KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> item) => item.Value.Count) + this.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.Sum((KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> item) => item.Value.Count) + this.MAINSCANNER.oSecurityScanner.dicFirefoxResult.Sum((KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> item) => item.Value.Count) + this.MAINSCANNER.oSecurityScanner.dicFileFolderResult.Sum((KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> item) => item.Value.Count) + this.MAINSCANNER.oSecurityScanner.dicOutlookResult.Sum((KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> item) => item.Value.Count);
                flag = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult, GlobalObjects.GetLastScanInternetExplorerResultPath());
                if (flag)
                {
                    flag = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult, GlobalObjects.GetLastScanGoogleChromeResultPath());
                }
                if (flag)
                {
                    flag = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicFirefoxResult, GlobalObjects.GetLastScanFirefoxResultPath());
                }
                if (flag)
                {
                    flag = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicFileFolderResult, GlobalObjects.GetLastScanFileFolderResultPath());
                }
                if (flag)
                {
                    flag = GlobalObjects.SERIALIZE_DATA.SerializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicOutlookResult, GlobalObjects.GetLastScanOutlookResultPath());
                }
                if (SetState)
                {
                    cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
                    // With no items in this scan, the previous LastScanTraceCount and nVaultStatus
                    // are kept. With items, LastScanTraceCount becomes num and the vault status
                    // resets to 0. A previous count of 7 stays 7 after an empty scan and becomes 4
                    // after a scan with 4 items.
                    int num2 = (num > 0) ? num : lastScanDetails.LastScanTraceCount;
                    int nStatus = (num > 0) ? 0 : lastScanDetails.nVaultStatus;
                    // The stored record is replaced as a whole. ScanDate becomes the current time,
                    // and a CleanDate equal to DateTime.MinValue is stored as null instead.
                    GlobalObjects.GENERAL_SETTINGS.SetLastScanDetails(new cLastScanSettings
                    {
                        CleanStatus = (num > 0) ? cEnumsAll.eCleanStatus.TracesFound : cEnumsAll.eCleanStatus.NoTracesFound,
                        TotalTraceCount = num,
                        ScanDate = new DateTime?(DateTime.Now),
                        CleanDate = ((lastScanDetails.CleanDate != DateTime.MinValue) ? lastScanDetails.CleanDate : null),
                        PasswordTraceCount = this.MAINSCANNER.oSecurityScanner.nPwCount,
                        CreditCardCount = this.MAINSCANNER.oSecurityScanner.nCreditCardCount,
                        SocialSecuritCount = this.MAINSCANNER.oSecurityScanner.nSocialSecurityCount,
                        TelephoneCount = this.MAINSCANNER.oSecurityScanner.nTelephoneCount,
                        LastScanTraceCount = num2,
                        nVaultStatus = nStatus
                    });
                }
                // The result backup is taken only when this scan found items.
                if (num > 0)
                {
                    GlobalObjects.oScanLogBackup.TakeScanResultBackup(num);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error While SAving  The Last Scan Details", ex);
            }
            return flag;
        }

        /// <summary>
        /// Reads the five dictionaries back in the order SaveLastScanResults wrote them. Each
        /// dictionary is cleared just before its own read. A false read skips the rest, so later
        /// dictionaries keep whatever they held before this call.
        /// </summary>
        public bool LoadLastScanResults()
        {
            bool flag = false;
            try
            {
                this.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.Clear();
                flag = GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult, GlobalObjects.GetLastScanInternetExplorerResultPath());
                if (flag)
                {
                    this.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.Clear();
                    flag = GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult, GlobalObjects.GetLastScanGoogleChromeResultPath());
                }
                if (flag)
                {
                    this.MAINSCANNER.oSecurityScanner.dicFirefoxResult.Clear();
                    flag = GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicFirefoxResult, GlobalObjects.GetLastScanFirefoxResultPath());
                }
                if (flag)
                {
                    this.MAINSCANNER.oSecurityScanner.dicFileFolderResult.Clear();
                    flag = GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicFileFolderResult, GlobalObjects.GetLastScanFileFolderResultPath());
                }
                if (flag)
                {
                    this.MAINSCANNER.oSecurityScanner.dicOutlookResult.Clear();
                    flag = GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc<Dictionary<cEnumsAll.eBaseSubScanType, List<object>>>(ref this.MAINSCANNER.oSecurityScanner.dicOutlookResult, GlobalObjects.GetLastScanOutlookResultPath());
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error While Deserializing The Last Scan Details", ex);
            }
            return flag;
        }
        #endregion  
    }
}
