/*
 * The application's main outer window, which keeps its tab controls, tray icon, timers and
 * background workers as fields and controls its own visibility. The window can start hidden: it
 * becomes visible only after ReallyVisible is set to true, and until then SetVisibleCore keeps it
 * hidden and loads the main page itself. The constructor that takes arguments keeps the
 * command-line arguments for later use. Two startup helpers read shared registry values: one can
 * hold the calling thread for a set number of minutes, and the other reports a silent install
 * through a pixel URL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

using FenvoTo.UC;
using System.ServiceProcess;
using System.Timers;
using GalriTo;
using GalriTo.Base;
using GalriTo.Cleaner;
using GalriTo.Upgrader;
using GalriTo.Helper;
using Newtonsoft.Json;
using FenvoTo.FRMS;
using Timer = System.Windows.Forms.Timer;


namespace FenvoTo
{
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public partial class frmOuterFrame : Form
	{
		private int tag;
		private int _IconImage;
		private int CURRENT_ADDON_NAG_COUNTER;
		private System.Timers.Timer oShellTrayAnimaton_Timer;
		private FRMS.frmSupportSlider child;
		bool updatingChildPosition;
		Point childFormOffset = new Point();
		/// <summary>
		/// Starts unsignaled (false), so anything that waits on it blocks until it is set.
		/// </summary>
		System.Threading.ManualResetEvent oResetEvent = new System.Threading.ManualResetEvent(false);
		public bool bLogAllScannedPaths;
		private static object lockObject = new object();
		bool DisplayedOnce = false;
        /// <summary>
        /// The argument-taking constructor replaces this empty list with a copy of the startup
        /// arguments.
        /// </summary>
        internal List<string> LOCAL_CURR_PARAMS = new List<string>();
		bool AppMinimizedToShellTray = false;

		frmTransBackGround oFadeInBasefrom;

		
		GalriTo.Base.cProgressArgs CurrentScanProgress = new cProgressArgs();
		GalriTo.Base.cProgressArgs CurrentCleanProgress = new cProgressArgs();
		bool bShowWindowOnScanComplete;
		internal MainScanner MAINSCANNER;

		eMainScreen CurrentSelectedTab = eMainScreen.Overview;

		eChildTabs CurrentChildTab = eChildTabs.APM_Home;

		/// <summary>
		/// indicates the type of scan being performed.
		/// </summary>
		/// <remarks></remarks>
		public cEnumsAll.eCleanType oCleanType;
		bool bIsItemFound;
		bool bCalledUpdateFromUI = false;


		internal FenvoTo.UC.ucOverview oOverviewUC = new FenvoTo.UC.ucOverview();
		internal FenvoTo.UC.ucAnalysis oAnalysisUC = new FenvoTo.UC.ucAnalysis();
		internal FenvoTo.UC.ucFixer oFixerUC = new FenvoTo.UC.ucFixer();
		internal FenvoTo.UC.ucFinalize oFinishUC = new FenvoTo.UC.ucFinalize();
		internal FenvoTo.UC.usSetting oSettingUC = new FenvoTo.UC.usSetting();
        internal FenvoTo.UC.ucMyAccount oMyAccountUC = new FenvoTo.UC.ucMyAccount();



		#region "Timers "

		Timer TimerResToaster;
		Timer TimerCheckForUpdate;
		Timer TimerShowNotification;
		Timer TimerShowBkpDownload;
		Timer TimerShowAddonReminder;
		Timer TimerShowTutorial;
		Timer TimerDownloadExtensions;
		Timer TimerDownloadImages;
		#endregion

		Timer TimerInstallChromeExtension;

		System.ComponentModel.BackgroundWorker bgCheckActivation;
		System.ComponentModel.BackgroundWorker bgShowNotification;
		System.ComponentModel.BackgroundWorker bgShowBkpDownload;
		System.ComponentModel.BackgroundWorker bgDownloadVoiceOver;
		System.ComponentModel.BackgroundWorker bgDownloadExtensions;
		System.ComponentModel.BackgroundWorker bgDownloadImages;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.WebBrowser webMainContainer;
		private System.Windows.Forms.NotifyIcon notifyIconShellTray;
		private System.Windows.Forms.ContextMenuStrip contextMenuShellTray;
		private System.Windows.Forms.ToolStripMenuItem ConMenuItemshowApp;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem ConMenuItemExit;
		private System.Windows.Forms.TransparentLabel transparentLabel1;
		public System.ComponentModel.BackgroundWorker bgCleaner;
		private System.Windows.Forms.ContextMenuStrip ctHelpMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.ComponentModel.BackgroundWorker bgCheckForUpdate;
		private System.Windows.Forms.ContextMenuStrip ctLangs;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;


		private bool Show_Splash { get; set; }


		public UpgradeManager updateManager;

		bool mAllowVisible;

		/// <summary>
		/// Setting this to false only clears the flag and does not hide a window that is already
		/// shown. Setting it to true also assigns Visible, which runs SetVisibleCore again with the
		/// flag now set, so the window can actually appear.
		/// </summary>
		internal bool ReallyVisible
		{
			get { return mAllowVisible; }
			set
			{
				mAllowVisible = value;
				if (value)
				{
					Visible = true;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void SetVisibleCore(bool value)
		{
			try
			{

				// The base call runs inside UIThread. Exceptions that reach this method are logged
				// and swallowed, so a failed show or hide leaves the window as it was. While the
				// form is not really visible (silent start) it stays hidden and the main page,
				// timers and checks are loaded from here, since Load does not fire.
				this.UIThread(delegate {
					// Creates the handle only when showing, so a hidden start does not create one
					// here.
					if (value && !IsHandleCreated)
					{
						CreateHandle();
					}
					if (!ReallyVisible)
					{
						// Turns a show request into a hide while ReallyVisible is false.
						value = false;
						LoadMainDlg();
					}
					base.SetVisibleCore(value);

				});

			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmOuterFrame->SetVisibleCore", ex);
			}
		}

        GalriTo.Upgrader.cParamManager oParamManager;



		int nCounter = 0;

		#region  "Constructors"
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public frmOuterFrame(string[] args)
			: this()
		{
			//in case of notifications keep the args incase things go bad
			Utils.AppendFrmStartLog();
			// Copies the array into a new list, so later changes to the list do not alter the
			// caller's array.
			LOCAL_CURR_PARAMS = new List<string>(args);


		}
		#endregion
		#region "Methodes"
		#region "Initial Load"
		#endregion


		#region "Events"

		#region "Timers"
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetDelay()
		{
			try
			{
			
				// A missing value defaults to 0, which means no delay.
				int nDelayInMins = GlobalObjects.GetCommonRegValue<int>("DelayInMins", 0);

				if(nDelayInMins > 0)
				{
					GlobalObjects.AppLogger.WriteLogVerbose("Delaying startup for {0} mins.", nDelayInMins);
					// Blocks the calling thread for the whole delay. For example, 2 minutes gives
					// 2 * 1000 * 60 = 120000 ms. If this runs on the UI thread, the window stops
					// responding until the delay ends.
					System.Threading.Thread.Sleep(nDelayInMins * 1000 * 60);
				}

			}
			catch(Exception ex)
			{
                GlobalObjects.AppLogger.LogException("frmOuterFrame->SetDelay", ex);
			}
			
		}

		

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TrackInstallForSilent()
		{
			try
			{
				GlobalObjects.AppLogger.WriteLogVerbose("Track Install for silent enter");
				// A flag value of 0 means the install has not yet been reported. Any other value
				// skips the pixel.
				int nInstallSilent = GlobalObjects.GetCommonRegValue<int>("Installesilent", 0);
				string strPixelUrl = GlobalObjects.GetCommonRegValue<string>("InstallePixelurl", "") ;
				GlobalObjects.AppLogger.WriteLogVerbose("Inside Track Install for silent "+ strPixelUrl);
				// The pixel fires only when a URL is configured and the flag is still 0.
				if (!string.IsNullOrEmpty(strPixelUrl) && nInstallSilent == 0)
				{
					// The configured URL is passed through BuildUrl before it is fired, rather
					// than used as stored.
					strPixelUrl = GlobalObjects.BuildUrl(strPixelUrl, false, 0, "YOUR_APP_ID", "", false);
					FirePixelInWeb(strPixelUrl, true);
					GlobalObjects.AppLogger.WriteLogVerbose("inside Track Install for silent firing URL to track " + strPixelUrl);
				}
				// The flag is set to 1 even when no URL is configured, so the report is tried at
				// most once. If BuildUrl or FirePixelInWeb throws, this line is skipped and the
				// flag stays 0, so the next run tries again.
				GlobalObjects.SetCommonRegValue<int>("Installesilent", 1,Microsoft.Win32.RegistryValueKind.DWord);
			}
			catch(Exception ex)
			{
				GlobalObjects.AppLogger.LogException("frmOuterFrame->TrackInstallForSilent", ex);
			}
			
		}
		
		#endregion
		#endregion

		#endregion
	}
}
