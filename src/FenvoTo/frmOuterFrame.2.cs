/*
 * Builds the main window and reports browser-extension events through tracking URLs. The
 * constructor creates its timers, workers and scanner, loads language settings and strings, and
 * acts on command-line switches: some exit the process, one returns early and some make the app
 * silent. It then optionally shows a splash with sound, stacks six user-control panels and wires
 * the scanner's events. It sets up disabled timers and background workers, syncs the Windows file
 * opener and deletes a startup registry value. FireAdddonPixel builds one of two URL forms and
 * hands it to FirePixelInWeb, which requests it on a pool thread or through a hidden WebBrowser.
 */
using GalriTo;
using GalriTo.Base;
using GalriTo.Helper;
using GalriTo.SecBase;
using GalriTo.Upgrader;
using FenvoTo.FRMS;
using FenvoTo.NG;
using FenvoTo.PS;
using FenvoTo.UC;
using FenvoTo.UIClass;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using NAudio.Wave;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Speech.Synthesis;
using System.Text;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace FenvoTo
{
	public partial class frmOuterFrame : Form
	{
		/// <summary>
		/// Sends a tracking request for a browser extension, either in reminder form or in install
		/// form. Exceptions are logged, never rethrown, so callers are never interrupted by a
		/// failed report.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void FireAdddonPixel(cEnumsAll.eBaseScanType oBaseScanType, bool bIsInstall, bool bIsFromReminder)
		{
			string sTrackingUrl = "";
			string sPixelUrl = "";
			StringBuilder stringBuilder = new StringBuilder();
			try
			{
				int nDays = 0;
				GlobalObjects.GetUTMSource();
				string sSource = "";
				string sChannel = "";
				string sPixel = "";
				// For scan types other than IE, Firefox and Chrome, source, channel and pixel all
				// stay empty strings.
				switch (oBaseScanType)
				{
				case cEnumsAll.eBaseScanType.IE:
					// Source and channel get the same value here; only sSource is used in the
					// reminder branch and only sChannel in the install branch.
					sChannel = (sSource = GlobalObjects.GetIEExtensionTrackingSource());
					sPixel = GlobalObjects.GetIEExtensionTrackingPixel();
					break;
				case cEnumsAll.eBaseScanType.Firefox:
					sChannel = (sSource = GlobalObjects.GetMFExtensionTrackingSource());
					sPixel = GlobalObjects.GetMFExtensionTrackingPixel();
					break;
				case cEnumsAll.eBaseScanType.Chrome:
					sChannel = (sSource = GlobalObjects.GetGCExtensionTrackingSource());
					sPixel = GlobalObjects.GetGCAddonTrackingPixel();
					break;
				}
				string sEncoded;
				if (bIsFromReminder)
				{
					// The whole query, separators included, is URL-encoded at the end, so
					// "tp=a&ct=b" becomes "tp%3da%26ct%3db" before it is appended to the tracking
					// URL.
					stringBuilder.AppendFormat("tp={0}", GlobalObjects.GetReminderTrackingPixel());
					// The reminder source is sent three times, as ct, cp and aff_code.
					stringBuilder.AppendFormat("&ct={0}", GlobalObjects.GetReminderTrackingSource());
					stringBuilder.AppendFormat("&cp={0}", GlobalObjects.GetReminderTrackingSource());
					stringBuilder.AppendFormat("&aff_code={0}", GlobalObjects.GetReminderTrackingSource());
					stringBuilder.AppendFormat("&aff_sub={0}", "");
					stringBuilder.AppendFormat("&aff_sub2={0}", "");
					stringBuilder.AppendFormat("&aff_sub3={0}", "");
					stringBuilder.AppendFormat("&utmz={0}", GlobalObjects.GetUTMSource());
					stringBuilder.AppendFormat("&source={0}", sSource);
					// DateTime.MinValue marks an unknown account creation date and is sent as
					// days=-1; otherwise the age is truncated, so 2.9 days becomes 2.
					if (GlobalObjects.LicManager.regDetails.AccountCreatelDate == DateTime.MinValue)
					{
						nDays = -1;
					}
					else
					{
						TimeSpan timeSpan = DateTime.Now - GlobalObjects.LicManager.regDetails.AccountCreatelDate;
						nDays = (int)timeSpan.TotalDays;
					}
					// bIsInstall chooses between the accept URL and the view URL; both get the
					// same query.
					if (bIsInstall)
					{
						sTrackingUrl = GlobalObjects.GetReminderAcceptTrackingURL();
					}
					else
					{
						sTrackingUrl = GlobalObjects.GetReminderViewTrackingURL();
					}
					stringBuilder.AppendFormat("&days={0}", nDays.ToString());
					sEncoded = HttpUtility.UrlEncode(stringBuilder.ToString());
					sPixelUrl = sTrackingUrl + sEncoded;
					// Passing false sends the request through the thread pool rather than through
					// a WebBrowser.
					FirePixelInWeb(sPixelUrl, false);
				}
				else
				{
					// The install form skips nDays and the encoding step, because AddQuery builds
					// each parameter onto the URI. Here c2, c3 and c4 carry the channel, c7 the
					// pixel, and c1, c5 and c6 are empty.
					sTrackingUrl = GlobalObjects.GetExtensionInstallTrackingURL();
					// A relative or malformed tracking URL makes this constructor throw; the catch
					// below logs it and nothing is sent.
					Uri uri = new Uri(sTrackingUrl);
					uri = uri.AddQuery("c1", "").AddQuery("c2", sChannel).AddQuery("c3", sChannel).AddQuery("c4", sChannel).AddQuery("c5", "")
						.AddQuery("c6", "")
						.AddQuery("c7", sPixel)
						.AddQuery("lng", GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv)
						.AddQuery("country", GlobalObjects.GetCountryCode());
					FirePixelInWeb(uri.AbsoluteUri, false);
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("FireAdddonPixel()(frmOuterFrame))", ex);
			}
			finally
			{
				// Runs on success and on failure, emptying the builder before the reference is
				// dropped.
				stringBuilder.Length = 0;
				stringBuilder = null;
			}
		}

		/// <summary>
		/// Sends a URL by one of two means. The default uses an off-screen WebBrowser, while
		/// passing false queues the work on the thread pool. Failures while starting either are
		/// logged with the URL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FirePixelInWeb(string sUrl, bool bIsWithWebBrowser = true)
		{
            try
            {
                if (bIsWithWebBrowser)
                {
                    // The browser is never added to a form. Script errors are suppressed so the
                    // loaded page cannot raise error dialogs.
                    WebBrowser oBrowser = new WebBrowser();
                    oBrowser.DocumentCompleted += oBrowser_DocumentCompleted;
                    oBrowser.ScriptErrorsSuppressed = true;
                    oBrowser.Navigate(sUrl);
                }
                else
                {
                    // The URL is handed as state to cbb on a pool thread, so this call returns
                    // without waiting for the request.
                    ThreadPool.QueueUserWorkItem(cbb, sUrl);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format("FireAddonPixel()(frmOuterFrame_FirePixelInWeb) sUrl:{0}", sUrl), ex);
            }
        }

		/// <summary>
		/// Does nothing; it exists only as the DocumentCompleted target for browsers created in
		/// FirePixelInWeb.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void oBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Sets up the form in a fixed order: field objects, designer controls and window shape,
		/// then settings, language and strings. It then handles switches, the splash, panels, event
		/// wiring, timers and system setup. An exception at any step is logged and the remaining
		/// steps are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmOuterFrame()
		{
			// These objects are created before InitializeComponent so that every field exists
			// before any designer code or event handler can touch it.
			_IconImage = 1;
			oShellTrayAnimaton_Timer = new System.Timers.Timer();
			childFormOffset = Point.Empty;
			oResetEvent = new ManualResetEvent(false);
			LOCAL_CURR_PARAMS = new List<string>();
			CurrentScanProgress = new cProgressArgs();
			CurrentCleanProgress = new cProgressArgs();
			MAINSCANNER = new MainScanner();
			TimerResToaster = new System.Windows.Forms.Timer();
			TimerCheckForUpdate = new System.Windows.Forms.Timer();
			TimerShowNotification = new System.Windows.Forms.Timer();
			TimerShowBkpDownload = new System.Windows.Forms.Timer();
			TimerShowAddonReminder = new System.Windows.Forms.Timer();
			TimerShowTutorial = new System.Windows.Forms.Timer();
			TimerDownloadExtensions = new System.Windows.Forms.Timer();
			TimerDownloadImages = new System.Windows.Forms.Timer();
			TimerInstallChromeExtension = new System.Windows.Forms.Timer();
			bgCheckActivation = new BackgroundWorker();
			bgShowNotification = new BackgroundWorker();
			bgShowBkpDownload = new BackgroundWorker();
			bgDownloadVoiceOver = new BackgroundWorker();
			bgDownloadExtensions = new BackgroundWorker();
			bgDownloadImages = new BackgroundWorker();
			updateManager = new UpgradeManager();
			oParamManager = new cParamManager();
			mAllowVisible = true;
			try
			{
				InitializeComponent();
				// Clips the window to a rectangle with 7-pixel rounded corners, one pixel wider
				// than the form.
				Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, base.Width + 1, base.Height, 7, 7));
				// Publishes this instance through Program so other code can reach the main form.
				Program.oMainfrmRef = this;
				Show_Splash = true;
				GlobalObjects.SILENT_APP = false;
				bShowWindowOnScanComplete = false;
				Text = GlobalObjects.GetProductNameDesc();
				// Languages and settings load before the language is chosen. A saved abbreviation
				// is matched first, then "en", and FirstOrDefault leaves CurrentLanguage null if
				// nothing matches.
				LoadLanguages();
				GlobalObjects.GENERAL_SETTINGS.GetAllSettings();
				GlobalObjects.bIsHideAllSeal = GlobalObjects.GetCommonRegValue<bool>(ProductKey.PROGRAM_NAME + ProductKey.RegApmRemoveDataBridgeSeal, false);
				if (!string.IsNullOrEmpty(GlobalObjects.GENERAL_SETTINGS.LangAbv))
				{
					GlobalObjects.GENERAL_SETTINGS.CurrentLanguage = GlobalObjects.GENERAL_SETTINGS.LanguageSettings.FirstOrDefault((LanguageSettings ls) => ls.ShortNameAbv == GlobalObjects.GENERAL_SETTINGS.LangAbv);
				}
				else
				{
					GlobalObjects.GENERAL_SETTINGS.CurrentLanguage = GlobalObjects.GENERAL_SETTINGS.LanguageSettings.FirstOrDefault((LanguageSettings ls) => ls.ShortNameAbv == "en");
				}
				// Strings are loaded after the language is chosen and before the
				// StringLoader.GetString calls below.
				StringLoader stringLoader = new StringLoader();
				stringLoader.GetStringsFromDb();
				// When this registry value is 1, every popup and dialog is shown one after
				// another, each dialog modal. The first three popups are followed by 5-second
				// pauses, and all of this blocks the constructor.
				if (GlobalObjects.GetCommonRegValue<int>(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99358), 0) == 1)
				{
					UIClass.UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.TrayNotifier, eDiscount.None);
					Thread.Sleep(5000);
					UIClass.UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.TrayNotiferDis, eDiscount.Dis_25);
					Thread.Sleep(5000);
					UIClass.UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.TrayNotiferDis, eDiscount.Dis_50);
					Thread.Sleep(5000);
					UIClass.UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.Uninstall, eDiscount.None);
					UIClass.UIGlobalObjects.oNotificationManager.ShowPopup(cNotificationManager.ePopupType.UninstallNoPhone, eDiscount.Dis_75);
					new NG.frmAboutus
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.ActivateNow
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new PS.frmExitScreen
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmTrial
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmGCRem(cEnumsAll.eExtensionStatus.NotInstalled)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmGCRem(cEnumsAll.eExtensionStatus.InstalledDisable)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmIERem(cEnumsAll.eExtensionStatus.NotInstalled)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmIERem(cEnumsAll.eExtensionStatus.InstalledDisable)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmFFRem(cEnumsAll.eExtensionStatus.NotInstalled)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmFFRem(cEnumsAll.eExtensionStatus.InstalledDisable)
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new PS.frmUploadData
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new PS.frmCleanWizard
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new PS.frmSignInUp
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
					new NG.frmTutorial
					{
						StartPosition = FormStartPosition.CenterScreen
					}.ShowDialog();
				}
				// Only the first matching switch in this else-if chain runs. Three branches end
				// the process with exit code 1 before the form is shown, and the uninstall-offer
				// branch returns, leaving all later setup undone.
				if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99376)))
				{
					new cParamManager().SetCountryCodeAndPhoneFromWeb();
					Environment.Exit(1);
				}
				else if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99396)))
				{
					// Silent start: no splash, and the form is kept invisible.
					GlobalObjects.SILENT_APP = true;
					Show_Splash = false;
					ReallyVisible = false;
				}
				else if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99422)))
				{
					ShowUninstallOffer();
					return;
				}
				else if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99450)))
				{
					UIClass.UIGlobalObjects.OpenBuyNowUrl("");
					Environment.Exit(1);
				}
				else if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99472)))
				{
					new cParamManager().DownloadAllRuntimeParams();
					Environment.Exit(1);
				}
				else if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99490)))
				{
					GlobalObjects.SILENT_APP = true;
					Show_Splash = false;
					ReallyVisible = false;
				}
				// This check stands apart from the chain above, so switch 99490 sets silent mode
				// there and also reaches this block, as does 99506.
				if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99490)) || GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99506)))
				{
					TrackInstallForSilent();
					SetDelay();
				}
				// The form is hidden and the tray menu disabled while a background thread plays a
				// sound and shows the splash. The constructor waits one second before continuing.
				if (Show_Splash)
				{
					Hide();
					contextMenuShellTray.Enabled = false;
					new Thread(delegate()
					{
                        try
                        {
                            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                            Stream manifestResourceStream = assembly.GetManifestResourceStream("FenvoTo.DEV.audio.connecting.wav");
                            // The sound is copied to a random temp file because AudioFileReader
                            // reads from a path; the file is deleted when playback stops.
                            string temp = Path.GetTempPath() + Path.GetRandomFileName() + ".wav";
                            FileStream fileStream = new FileStream(temp, FileMode.Create, FileAccess.Write);
                            byte[] array = new byte[manifestResourceStream.Length];
                            // The whole resource is read in one call, with its length cast to int.
                            manifestResourceStream.Read(array, 0, (int)manifestResourceStream.Length);
                            fileStream.Write(array, 0, array.Length);
                            fileStream.Close();
                            WaveOut wave_out = new WaveOut();
                            AudioFileReader stream = new AudioFileReader(temp);
                            wave_out.Init(stream);
                            wave_out.Play();
                            wave_out.PlaybackStopped += delegate (object sender, StoppedEventArgs EventArgs)
                            {
                                File.Delete(temp);
                            };
                            manifestResourceStream.Close();
                            UIGlobalObjects.ShowSplashForm();
                        }
                        catch (Exception)
                        {
                        }

                    })
					{
						// As a background thread it does not keep the process alive on exit, and
						// any exception inside it is swallowed.
						IsBackground = true
					}.Start();
					Thread.Sleep(1000);
				}
				// Tray menu labels come from string ids "822" and "823", which need the strings
				// loaded earlier.
				CreateHelpMenu();
				ConMenuItemshowApp.Text = StringLoader.GetString("822");
				ConMenuItemExit.Text = StringLoader.GetString("823");
				notifyIconShellTray.Text = GlobalObjects.GetProductNameDesc();
				// The form starts minimized whatever the splash setting is.
				WindowState = FormWindowState.Minimized;
				webMainContainer.DocumentCompleted += webMainContainer_DocumentCompleted;
				// All six panels take the overview panel's location (6,111) and size 773x460, so
				// they occupy the same rectangle inside the form.
				oOverviewUC = new ucOverview();
				oOverviewUC.Location = new Point(6, 111);
				oOverviewUC.Size = new Size(773, 460);
				oAnalysisUC = new ucAnalysis
				{
					Location = oOverviewUC.Location,
					Size = oOverviewUC.Size
				};
				oMyAccountUC = new ucMyAccount
				{
					Location = oOverviewUC.Location,
					Size = oOverviewUC.Size
				};
				oFixerUC = new ucFixer
				{
					Location = oOverviewUC.Location,
					Size = oOverviewUC.Size
				};
				oFinishUC = new ucFinalize
				{
					Location = oOverviewUC.Location,
					Size = oOverviewUC.Size
				};
				oSettingUC = new usSetting
				{
					Location = oOverviewUC.Location,
					Size = oOverviewUC.Size
				};
				Controls.Add(oOverviewUC);
				Controls.Add(oAnalysisUC);
				Controls.Add(oMyAccountUC);
				Controls.Add(oFixerUC);
				Controls.Add(oFinishUC);
				Controls.Add(oSettingUC);
				// The support slider's Move event is handled by child_Move.
				child = new frmSupportSlider();
				child.Move += child_Move;
				// Scanner and security-scanner events are wired to this form's handlers once,
				// here, so each event reaches its handler a single time.
				MAINSCANNER.KeyCount += oMainScannner_KeyCount;
				MAINSCANNER.LabelChange += oMainScannner_LabelChange;
				MAINSCANNER.MatchItem += oMainScannner_MatchItem;
				MAINSCANNER.ProcessChange += oMainScannner_ProcessChange;
				MAINSCANNER.ProcessCompleted += oMainScannner_ProcessCompleted;
				MAINSCANNER.CurrentPath += oMainScannner_CurrentPath;
				MAINSCANNER.ScanComplete += oMainScannner_ScanComplete;
				MAINSCANNER.SubScanComplete += oMainScannner_SubScanComplete;
				MAINSCANNER.ScanCount += oMainScannner_ScanCount;
				MAINSCANNER.oSecurityScanner.FinalizeInitialized += oSecurityScanner_FinalizeInitialized;
				MAINSCANNER.oSecurityScanner.FinalizeProgress += oSecurityScanner_FinalizeProgress;
				MAINSCANNER.oSecurityScanner.FinalizeComplete += oSecurityScanner_FinalizeComplete;
				MAINSCANNER.oSecurityScanner.CleanInitiated += oSecurityScanner_CleanInitiated;
				MAINSCANNER.oSecurityScanner.CleanProgress += oSecurityScanner_CleanProgress;
				MAINSCANNER.oSecurityScanner.CleanCompleted += oSecurityScanner_CleanCompleted;
				MAINSCANNER.oSecurityScanner.ScanInitiated += oSecurityScanner_ScanInitiated;
				MAINSCANNER.oSecurityScanner.ScanProgress += oSecurityScanner_ScanProgress;
				MAINSCANNER.oSecurityScanner.ScanSectionChanged += oSecurityScanner_ScanSectionChanged;
				MAINSCANNER.oSecurityScanner.ScanSectionComplete += oSecurityScanner_ScanSectionComplete;
				MAINSCANNER.oSecurityScanner.ItemsFound += oSecurityScanner_ItemsFound;
				InitializeShellTrayForAnimation();
				// Every timer starts disabled. Intervals are in milliseconds: 600000 is 10
				// minutes, 10800000 is 3 hours, 7200000 is 2 hours, 3600000 is 1 hour, 300000 is 5
				// minutes and 1800000 is 30 minutes.
				TimerResToaster.Tick += TimerResToaster_Tick;
				TimerResToaster.Enabled = false;
				TimerResToaster.Tag = 0;
				TimerResToaster.Interval = 600000;
				// Only DoWork handlers are attached; none of the workers is started in this
				// constructor.
				bgCheckActivation.DoWork += bgCheckActivation_DoWork;
				bgCheckForUpdate.DoWork += bgCheckForUpdate_DoWork;
				bgShowNotification.DoWork += bgShowNotification_DoWork;
				bgShowBkpDownload.DoWork += bgShowBkpDownload_DoWork;
				bgDownloadVoiceOver.DoWork += bgDownloadVoiceOver_DoWork;
				bgDownloadExtensions.DoWork += bgDownloadExtensions_DoWork;
				bgDownloadImages.DoWork += bgDownloadImages_DoWork;
				TimerCheckForUpdate.Tick += TimerCheckForUpdate_Tick;
				TimerCheckForUpdate.Enabled = false;
				TimerCheckForUpdate.Interval = 10800000;
				TimerShowNotification.Tick += TimerShowNotification_Tick;
				TimerShowNotification.Enabled = false;
				TimerShowNotification.Interval = 7200000;
				TimerShowBkpDownload.Tick += TimerShowBkpDownload_Tick;
				TimerShowBkpDownload.Enabled = false;
				TimerShowBkpDownload.Interval = 3600000;
				TimerShowAddonReminder.Tick += TimerShowAddonReminder_Tick;
				TimerShowAddonReminder.Enabled = false;
				TimerShowAddonReminder.Interval = 7200000;
				TimerShowTutorial.Tick += TimerShowTutorial_Tick;
				TimerShowTutorial.Enabled = false;
				TimerShowTutorial.Interval = 300000;
				TimerDownloadExtensions.Tick += TimerDownloadExtensions_Tick;
				TimerDownloadExtensions.Enabled = false;
				TimerDownloadExtensions.Interval = 300000;
				TimerDownloadImages.Tick += TimerDownloadImages_Tick;
				TimerDownloadImages.Enabled = false;
				TimerDownloadImages.Interval = 1800000;
				TimerInstallChromeExtension.Tick += TimerInstallChromeExtension_Tick;
				TimerInstallChromeExtension.Enabled = false;
				TimerInstallChromeExtension.Interval = 600000;
				// Keeps the Windows file opener in line with the setting. It attaches only when
				// enabled, compatible and not yet attached, and detaches only when disabled,
				// compatible and still attached.
				FileOpener fileOpener = new FileOpener();
				if (GlobalObjects.LoadWindowsFileOpener())
				{
					if (fileOpener.IsComptible() && !fileOpener.IsOpenerAlreadyAttached())
					{
						fileOpener.AttachWindowsFileOpener();
					}
				}
				else if (fileOpener.IsComptible() && fileOpener.IsOpenerAlreadyAttached())
				{
					fileOpener.DettachWindowsFileOpener();
				}
				fileOpener = null;
				// Hardware details are gathered once and kept in GlobalObjects, so an existing
				// value is reused.
				if (GlobalObjects.oHardwareDetails == null)
				{
					GlobalObjects.oHardwareDetails = new cHardwareManager().GetAllSystemDetails();
				}
				// Both flags are true only when the config value equals 1; any other number gives
				// false.
				bLogAllScannedPaths = UIGlobalObjects.GetKeyFromConfig<int>(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99576)) == 1;
				GlobalObjects.SkipNotifierIfVM = UIGlobalObjects.GetKeyFromConfig<int>("SkipNotifierIfVm") == 1;
				// This switch also puts the constructor to sleep for 5 seconds.
				if (GlobalObjects.GetCommandLineParams().Contains(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99396)))
				{
					Thread.Sleep(5000);
				}
				// On Windows XP the constructor returns here, so the registry cleanup below never
				// runs.
				if (GlobalObjects.oHelper.IsWindowsXp())
				{
					return;
				}
				try
				{
					// The subkey under HKEY_LOCAL_MACHINE is opened writable, which can throw
					// without enough rights. DeleteValue with false does not throw when the value
					// is already absent, and both failures land in the inner catch.
					RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99606), true);
					if (registryKey != null)
					{
						registryKey.DeleteValue(GlobalObjects.GetLogonScheduleName(), false);
					}
				}
				catch (Exception ex)
				{
					GlobalObjects.AppLogger.LogException("Unable to remove startup entity from registry", ex);
				}
			}
			catch (Exception ex2)
			{
				// Catches failures from any earlier step, logging them so construction completes
				// instead of throwing to the caller.
				GlobalObjects.AppLogger.LogException("Page Load exception", ex2);
			}
		}
	}
}
