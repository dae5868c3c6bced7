/*
 * Drives this part of the main form: a one-shot uninstall prompt that always ends the process,
 * timer handlers that start background workers or show prompts, and security-scanner event
 * handlers that push progress into the embedded scanner and cleaner web pages through
 * InvokeScript. Several timers stop themselves before starting a BackgroundWorker, because
 * RunWorkerAsync throws if that worker is still busy. Cleaning progress is shared state:
 * oSecurityScanner_CleanInitiated creates CurrentCleanProgress with the total, and each
 * oSecurityScanner_CleanProgress event adds one to it. The image worker fetches an INI listing and
 * downloads only images that are missing or whose MD5 does not match.
 */
using GalriTo;
using GalriTo.Base;
using GalriTo.Uninstaller;
using GalriTo.Upgrader;
using FenvoTo.UC;
using FenvoTo.UIClass;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.ServiceModel;
using System.Windows.Forms;
using BrowserBase = GalriTo.Base.BrowserBase;

namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
		/// <summary>
		/// Shows one of two Yes/No prompts, depending on whether any add-on is installed, and then
		/// ends the process with the current Environment.ExitCode. The outer catch only logs a
		/// failure of the Environment.Exit call itself.
		/// </summary>
		public void ShowUninstallOffer()
		{
			try
			{
				try
				{
					cUninstallAddons uninstallAddons = new cUninstallAddons();
					if (uninstallAddons.IsAnyAddonInstalled())
					{
						// Answering No here uninstalls every add-on through a fresh
						// cUninstallAddons instance. Answering Yes leaves the add-ons in place,
						// and the method goes straight on to exit.
						if (DialogResult.No == MessageBox.Show(this, StringLoader.GetString("IDS_UNINSTALL_CURRENT_VERSION"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						{
							uninstallAddons = new cUninstallAddons();
							uninstallAddons.UninstallAllAddon();
						}
					}
					else if (DialogResult.No == MessageBox.Show(this, StringLoader.GetString("IDS_CONFIRM_UNINSTALL_DIALOG"), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
					{
						// No on the confirmation sets exit code 1, so the process ends with a
						// nonzero status. Yes leaves the exit code unchanged.
						Environment.ExitCode = 1;
					}
				}
				catch (Exception ex)
				{
					GlobalObjects.AppLogger.LogException("ShowUninstallOffer :", ex);
				}
				// Runs even after the inner catch has logged an exception, so every path that gets
				// this far terminates the process.
				Environment.Exit(Environment.ExitCode);
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("ShowUninstallOffer (Exit) :", ex);
			}
		}

		private void SetActivateNowOrVersion()
		{
			try
			{
				// Both the ACTIVATE command-line switch and a Registered license produce true. Any
				// other registration state produces false.
				bool bIsShowVersion = true;
				if (GlobalObjects.GetCommandLineParams().Contains("ACTIVATE"))
				{
					bIsShowVersion = true;
				}
				else if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
				{
					bIsShowVersion = true;
				}
				else
				{
					bIsShowVersion = false;
				}
				ControlExtensions.UIThread(webMainContainer, delegate
				{
					// A null Document means the page is not loaded yet, so the switch is skipped
					// rather than invoked on nothing.
					if (webMainContainer.Document != null)
					{
						webMainContainer.Document.InvokeScript("SwitchActivateNow", new object[]
						{
							bIsShowVersion
						});
					}
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("SetActivateNowOrVersion :", ex);
			}
		}

		private void TimerDownloadExtensions_Tick(object sender, EventArgs e)
		{
			try
			{
				// Stopping first makes this tick start the download only once, since a second
				// RunWorkerAsync on a busy worker would throw.
				TimerDownloadExtensions.Stop();
				bgDownloadExtensions.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerDownloadExtensions_Tick :", ex);
			}
		}

		/// <summary>
		/// Acts as a poll. While the app is busy or other windows are open, the timer keeps running
		/// and retries on the next tick. It stops for good once the tutorial launches, or when the
		/// run is not an install or the tutorial flag is nonzero.
		/// </summary>
		private void TimerShowTutorial_Tick(object sender, EventArgs e)
		{
			try
			{
				if (!GlobalObjects.IsAppBusy())
				{
					if (LOCAL_CURR_PARAMS.Contains("install") && GlobalObjects.GetTutorialFlag() == 0)
					{
						if (!OtherWindowsOpened(null))
						{
							TimerShowTutorial.Stop();
							LaunchTutorial(false);
						}
						else
						{
							GlobalObjects.AppLogger.WriteLogVerbose("OtherWindowsOpened!", new object[0]);
						}
					}
					else
					{
						TimerShowTutorial.Stop();
					}
				}
				else
				{
					GlobalObjects.AppLogger.WriteLogVerbose("App is Busy!!", new object[0]);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerShowTutorial_Tick :", ex);
			}
		}

		private void TimerShowAddonReminder_Tick(object sender, EventArgs e)
		{
			try
			{
				// Stopped before the reminder is shown so that ticks do not pile up while it is on
				// screen. It is restarted only while the count is under the limit.
				TimerShowAddonReminder.Stop();
				// Caps the number of reminders. With a limit of 3, ticks seen with counter values
				// 0, 1 and 2 each show a reminder and restart the timer. The fourth tick logs and
				// leaves the timer stopped.
				if (CURRENT_ADDON_NAG_COUNTER < GlobalObjects.STARTUP_MAIN_ADDON_REMINDER_COUNTER)
				{
					CURRENT_ADDON_NAG_COUNTER++;
					UIGlobalObjects.oNotificationManager.ShowAddonReminders();
					TimerShowAddonReminder.Start();
				}
				else
				{
					GlobalObjects.AppLogger.WriteLogVerbose("Maximum Counter reached for Show ShowAddonReminders", new object[0]);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerShowAddonReminder_Tick :", ex);
			}
		}

		private void TimerDownloadImages_Tick(object sender, EventArgs e)
		{
			try
			{
				// The timer is stopped only when the worker is free, so a download still in
				// progress just delays the next attempt to a later tick.
				if (!bgDownloadImages.IsBusy)
				{
					TimerDownloadImages.Stop();
					bgDownloadImages.RunWorkerAsync();
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerDownloadImages_Tick :", ex);
			}
		}

		private void TimerInstallChromeExtension_Tick(object sender, EventArgs e)
		{
			BrowserBase.InstalledBrowser installedBrowser = null;
			try
			{
				// Stopped before any checks, so this handler runs at most once for each start of
				// the timer.
				TimerInstallChromeExtension.Stop();
				// The registry flag makes the Chrome prompt one-time across runs. It also requires
				// a trial license with a positive user ID, an installed Chrome, and a Chrome
				// extension that reports NotInstalled.
				if (GlobalObjects.GetCommonRegValue<int>("chrome_ext_install_initiation", 0) != 1)
				{
					if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Trial)
					{
						if (GlobalObjects.LicManager.regDetails.nUserID > 0)
						{
							List<BrowserBase.InstalledBrowser> installedBrowsers = new BrowserBase.cInstalledBrowsers().GetInstalledBrowsers();
							installedBrowser = Enumerable.FirstOrDefault<BrowserBase.InstalledBrowser>(installedBrowsers, (BrowserBase.InstalledBrowser v) => v.BrowserType == cEnumsAll.eBaseScanType.GoogleChrome);
							if (installedBrowser != null)
							{
								cEnumsAll.eExtensionStatus eExtensionStatus = new BrowserBase.cBrowserStatus().GetChromeExtensionInstallStatus();
								if (eExtensionStatus == cEnumsAll.eExtensionStatus.NotInstalled)
								{
									UIGlobalObjects.LaunchBrowser(installedBrowser.Path, GlobalObjects.GetGoogleChromeExtensionDownloadURL());
									Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.GoogleChrome, true, false);
									// Written only after the browser has been launched and the
									// pixel fired, so a failure in either step leaves the flag
									// unset and the prompt is tried again on a later run.
									GlobalObjects.SetCommonRegValue<int>("chrome_ext_install_initiation", 1, RegistryValueKind.DWord);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerInstallChromeExtension_Tick :", ex);
			}
			finally
			{
				installedBrowser = null;
			}
		}

		private void UploadInitiated(bool Initiated)
		{
			try
			{
				// Calls ShowUploadInitiated with a fixed false, whatever value was passed in.
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowUploadInitiated(false);
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("UploadInitiated :", ex);
			}
		}

		private void UploadProgress(cEnumsAll.eBaseSubScanType oBaseSubScanType, int nCount)
		{
			try
			{
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowUploadProgress(oBaseSubScanType, nCount);
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("UploadProgress :", ex);
			}
		}

		private void oSecurityScanner_FinalizeInitialized(bool Initiated)
		{
			try
			{
				// Two separate UI-thread calls, in this order: the finalize progress display is
				// updated first, then the page is told that finalization is complete.
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowFinalizeProgress(false);
				});
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					oFixerUC.webCleaner.Document.InvokeScript("FinalizeInitializedCompleted", new object[0]);
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_FinalizeInitialized :", ex);
			}
		}

		private void oSecurityScanner_FinalizeProgress(cEnumsAll.eBaseScanType oBaseScanType)
		{
		}

		private void oSecurityScanner_FinalizeComplete(bool Success)
		{
			try
			{
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					// Builds an HTML summary from a bold count followed by the localized title and
					// subtitle. For example, nTotalBadOUCount 12 gives "<b>12 " plus the
					// IDS_CLEANER_COUNT text, then the title and subtitle in a paragraph.
					oFixerUC.webCleaner.Document.InvokeScript("CleanComplete", new object[]
					{
						"<b>" + oFixerUC.nTotalBadOUCount + " " + StringLoader.GetString("IDS_CLEANER_COUNT") + "</b><br/><p>" + StringLoader.GetString(oFixerUC.oCleanSummary.GetSummaryTitle()) + " <br /><br />" + StringLoader.GetString(oFixerUC.oCleanSummary.GetSummarySubTitle()) + "</p>"
					});
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_FinalizeComplete :", ex);
			}
		}

		private void oSecurityScanner_CleanInitiated(int nCount)
		{
			try
			{
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowCleanProgress(false);
				});
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowRemoveInitiated(false);
				});
				// Replaces the shared progress object, with the total taken from nCount and the
				// current value set to zero. oSecurityScanner_CleanProgress increments this
				// object, so it has to run before those events arrive.
				this.CurrentCleanProgress = new cProgressArgs();
				this.CurrentCleanProgress.CurrentProgressValue = 0L;
				this.CurrentCleanProgress.TotalProgressValue = nCount;
				this.CurrentCleanProgress.CurrentScanPath = string.Empty;
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_CleanInitiated :", ex);
			}
		}

		private void oSecurityScanner_CleanProgress(cEnumsAll.eBaseScanType oBaseScanType, string sPath, int nCount)
		{
			try
			{
				cEnumsAll.eBaseScanType eBaseScanType = oBaseScanType;
				switch (eBaseScanType)
				{
				case cEnumsAll.eBaseScanType.Registry:
				case cEnumsAll.eBaseScanType.Files:
				case cEnumsAll.eBaseScanType.Browser:
					ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
					{
						ShowRegistryCount(oBaseScanType, (int)sPath.ToUInt32(0));
					});
					break;
				case cEnumsAll.eBaseScanType.Addons:
					ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
					{
						if (oFixerUC.webCleaner.Document != null)
						{
							oFixerUC.webCleaner.Document.InvokeScript("AddCleanDetails", new object[]
							{
								oBaseScanType,
								sPath,
								nCount
							});
						}
						else if (oFixerUC.webCleaner.Document == null)
						{
							ShowRegistryCount(oBaseScanType, nCount);
						}
					});
					break;
				}
				// Each event adds one, whatever its scan type. With a total of 50 from
				// oSecurityScanner_CleanInitiated, ten events give 10 of 50 before
				// DisplayCleanProgress runs.
				cProgressArgs cProgressArgs = this.CurrentCleanProgress;
				cProgressArgs.CurrentProgressValue += 1L;
				this.DisplayCleanProgress();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_CleanProgress :", ex);
			}
		}

		private void oSecurityScanner_CleanCompleted(bool Success)
		{
			try
			{
				ControlExtensions.UIThread(oFixerUC.webCleaner, delegate
				{
					ShowRegistryCount(true);
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_CleanCompleted :", ex);
			}
		}

		private void oSecurityScanner_ScanSectionChanged(cEnumsAll.eBaseScanType oBaseScanType)
		{
			try
			{
				ControlExtensions.UIThread(oAnalysisUC.webScanner, delegate
				{
					NagScanSectionChangedTab(oBaseScanType, 0L);
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_ScanSectionChanged :", ex);
			}
		}

		private void oSecurityScanner_ScanSectionComplete(cEnumsAll.eBaseScanType oBaseScanType)
		{
		}

		private void oSecurityScanner_ItemsFound(cEnumsAll.eBaseScanType oBaseScanType, cEnumsAll.eBaseSubScanType oBaseSubScanType, object oFoundItem)
		{
			try
			{
				// The global count sums four scanner counters. For example, 3 passwords, 1 card, 0
				// social security and 2 telephone give 6. The per-type counter then shows 3 for a
				// Passwords event; subtypes not listed in the switch show 0.
				int nAllTracesCount = this.MAINSCANNER.oSecurityScanner.nPwCount + this.MAINSCANNER.oSecurityScanner.nCreditCardCount + this.MAINSCANNER.oSecurityScanner.nSocialSecurityCount + this.MAINSCANNER.oSecurityScanner.nTelephoneCount;
				int nIntemCount = 0;
				switch (oBaseSubScanType)
				{
				case cEnumsAll.eBaseSubScanType.Passwords:
					nIntemCount = this.MAINSCANNER.oSecurityScanner.nPwCount;
					break;
				case cEnumsAll.eBaseSubScanType.CreditCard:
					nIntemCount = this.MAINSCANNER.oSecurityScanner.nCreditCardCount;
					break;
				case cEnumsAll.eBaseSubScanType.SocialSecurity:
					nIntemCount = this.MAINSCANNER.oSecurityScanner.nSocialSecurityCount;
					break;
				case cEnumsAll.eBaseSubScanType.Telephone:
					nIntemCount = this.MAINSCANNER.oSecurityScanner.nTelephoneCount;
					break;
				}
				ControlExtensions.UIThread(oAnalysisUC.webScanner, delegate
				{
					try
					{
						if (oAnalysisUC.webScanner.Document != null)
						{
							oAnalysisUC.webScanner.Document.InvokeScript("ScanCounter", new object[]
							{
								nIntemCount
							});
							oAnalysisUC.webScanner.Document.InvokeScript("GlobalCount", new object[]
							{
								nAllTracesCount
							});
						}
					}
					catch
					{
					}
				});
				// Pumps the message queue so the queued UI updates can render while the scan keeps
				// reporting items.
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("oSecurityScanner_ItemsFound :", ex);
			}
		}

		/// <summary>
		/// Thin worker body. Any exception thrown by GetVoiceOverFile is not caught here.
		/// </summary>
		private void bgDownloadVoiceOver_DoWork(object sender, DoWorkEventArgs e)
		{
			GetVoiceOverFile();
		}

		private void bgDownloadExtensions_DoWork(object sender, DoWorkEventArgs e)
		{
			BrowserBase.cBrowserStatus cBrowserStatus = null;
			List<BrowserBase.InstalledBrowser> list = null;
			BrowserBase.InstalledBrowser installedBrowser = null;
			try
			{
				// Each flag requests one extension package. IE qualifies only at major version 11
				// or higher with its extension not installed; Firefox qualifies when it is
				// installed and its extension reports NotInstalled. A null browser list leaves
				// both flags false, but GetExtensionFiles is still called.
				bool bIEBpo = false;
				bool bFBpo = false;
				cBrowserStatus = new BrowserBase.cBrowserStatus();
				list = new BrowserBase.cInstalledBrowsers().GetInstalledBrowsers();
				if (list != null)
				{
					installedBrowser = Enumerable.FirstOrDefault<BrowserBase.InstalledBrowser>(list, (BrowserBase.InstalledBrowser v) => v.BrowserType == cEnumsAll.eBaseScanType.InternetExplorer);
					if (installedBrowser != null && installedBrowser.MajorVersion >= 11)
					{
						if (cBrowserStatus.GetIEExtensionInstallStatus() == cEnumsAll.eExtensionStatus.NotInstalled)
						{
							bIEBpo = true;
						}
					}
					installedBrowser = Enumerable.FirstOrDefault<BrowserBase.InstalledBrowser>(list, (BrowserBase.InstalledBrowser v) => v.BrowserType == cEnumsAll.eBaseScanType.Firefox);
					if (installedBrowser != null)
					{
						if (new BrowserBase.cInstallFirefoxExtension().GetExtensioStatus() == cEnumsAll.eExtensionStatus.NotInstalled)
						{
							bFBpo = true;
						}
					}
				}
				GetExtensionFiles(bIEBpo, bFBpo);
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("bgDownloadExtensions_DoWork: ", ex);
			}
			finally
			{
				cBrowserStatus = null;
				list = null;
				installedBrowser = null;
			}
		}

		private void bgDownloadLMI_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// Exceptions are logged here, so the worker finishes without handing an error to
				// any completion handler.
				DownloadLMI();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("bgDownloadLMI_DoWork: ", ex);
			}
		}

		private void bgDownloadImages_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				GetAllImages();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("bgDownloadImages_DoWork :", ex);
			}
		}

		/// <summary>
		/// Downloads the image listing named by the ImagesLocation app setting, saves it as the
		/// images INI file and reads the section for the current language's uppercased short code.
		/// Each listed image is then downloaded through DownloadImage only when it is absent
		/// locally or its hash differs. If the listing download fails, the dictionary stays null
		/// and nothing is fetched.
		/// </summary>
		private void GetAllImages()
		{
			Dictionary<string, string> dictionary = null;
			DownloadManager downloadManager = null;
			try
			{
				Action<string, string> action = new Action<string, string>(DownloadImage);
				downloadManager = new DownloadManager();
				string value = string.Empty;
				if (downloadManager.DownloadWebPage(Convert.ToString(ConfigurationManager.AppSettings["ImagesLocation"]), out value))
				{
					GlobalObjects.AppLogger.WriteToFile(value, GlobalObjects.GetImagesFileIni(), false);
					cIniReader iniFileReader = new cIniReader(GlobalObjects.GetImagesFileIni());
					dictionary = StringLoader.FetchStringsFromINIOther(iniFileReader, GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToUpper());
				}
				if (dictionary != null)
				{
					using (Dictionary<string, string>.Enumerator enumerator = dictionary.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<string, string> keyValuePair = enumerator.Current;
							// Each entry is handled in its own try block, so one bad entry is
							// logged under its key and the rest still download.
							try
							{
								string text;
								// Each value has the form "source:hash", split at the last colon
								// so that colons inside the source survive. For example, "a:b:c"
								// gives the source "a:b" and the hash "c". A value with no colon
								// is used whole as the source, with an empty hash.
								if (!keyValuePair.Value.Contains(":"))
								{
									text = keyValuePair.Value.Trim();
								}
								else
								{
									text = keyValuePair.Value.Substring(0, keyValuePair.Value.LastIndexOf(":")).Trim();
								}
								string item = text;
								string text2;
								if (!keyValuePair.Value.Contains(":"))
								{
									text2 = "";
								}
								else
								{
									text2 = keyValuePair.Value.Substring(keyValuePair.Value.LastIndexOf(":") + 1).Trim();
								}
								string value2 = text2;
								// The local file is named after the last segment of the source and
								// stored under the current language's image folder. The same name
								// listed twice targets the same file.
								string fileName = Path.GetFileName(item);
								string text3 = Path.Combine(GlobalObjects.GetCurrentLagImagePath(), fileName);
								if (File.Exists(text3))
								{
									// The MD5 comparison ignores case. An entry with an empty hash
									// never matches an existing file, so that file is downloaded
									// again on every pass.
									if (value2.ToLower() != ControlExtensions.GetMD5Hash(text3).ToLower())
									{
										action(text3, item);
									}
								}
								else
								{
									action(text3, item);
								}
							}
							catch (Exception ex)
							{
								GlobalObjects.AppLogger.LogException("GetAllImages(Key: " + keyValuePair.Key, ex);
							}
						}
					}
				}
			}
			catch (Exception ex2)
			{
				GlobalObjects.AppLogger.LogException("GetAllImages :", ex2);
			}
			finally
			{
				dictionary = null;
				downloadManager = null;
			}
		}

		private void TimerShowBkpDownload_Tick(object sender, EventArgs e)
		{
			try
			{
				// Stopped before RunWorkerAsync so that the backup-download worker is started only
				// once from this timer.
				TimerShowBkpDownload.Stop();
				bgShowBkpDownload.RunWorkerAsync();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("TimerShowBkpDownload_Tick :", ex);
			}
		}
	}
}
