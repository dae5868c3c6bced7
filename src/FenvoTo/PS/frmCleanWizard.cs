/*
 * Runs a borderless setup wizard whose screens are an HTML page hosted in a WebBrowser, with the
 * form exposed to that page's script through its public Htmf_ methods. Once the page loads, the
 * form pushes localized strings and account status into it, then checks the sign-in, sign-up,
 * browser-extension and clean requests the page sends back. Network sign-in and sign-up run on
 * bgCredential and read the credential fields that the Htmf_ validators stored. Extension installs
 * run on bgExtension or bgManualAddon and report through the UIThread helper, because those
 * handlers run off the UI thread. Browser flags set by GetBrowserAndExtensioStatus are shared
 * state: IsSkipNextScreen, bgExtension_DoWork and Htmf_InstallChromeExtension read them later.
 */
using FenvoTo.APMCore.Utility;
using GalriTo;
using GalriTo.Base;
using GalriTo.Base.BrowserBase;
using GalriTo.Cleaner;
using GalriTo.Helper;
using GalriTo.ServiceHelper;
using GalriTo.Settings;
using LOES243EbYKmKmg9PG;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace FenvoTo.PS
{
	/// <summary>
	/// ComVisible(true) is the condition WebBrowser places on an object that page script may call,
	/// and this form is handed to SetBrowserContent as that object.
	/// </summary>
	[ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class frmCleanWizard : Form
	{
		/// <summary>
		/// Public so the form can pass it by ref to the UI helper. Every script call in this class
		/// goes through its Document, so it must have finished loading before any Htmf_ handler or
		/// worker touches it.
		/// </summary>
		public WebBrowser webCleanWizard;

		private IContainer components;

		private BackgroundWorker bgExtension;

		private BackgroundWorker bgCredential;

		private BackgroundWorker bgManualAddon;

		/// <summary>
		/// Created lazily by AsyncSignIn or AsyncSignUp on the bgCredential thread, then reused for
		/// later attempts.
		/// </summary>
		private APMServiceManager oAPMServiceManager;

		/// <summary>
		/// Set when the page asks for the Chrome extension, even if no Chrome path is known yet.
		/// </summary>
		private bool bIsUserClickOnChromeLink;

		/// <summary>
		/// Set true only when GetBrowserAndExtensioStatus finds a Firefox entry; IsSkipNextScreen
		/// treats false as "nothing to install".
		/// </summary>
		private bool bIsFirefoxInstalled;

		/// <summary>
		/// Cleared when no Chrome entry is found and set when one is found, so it reflects the last
		/// LoadNexScreen pass.
		/// </summary>
		private bool bIsGoogleChromeInstalled;

		private bool bIsInternetExplorerInstalled;

		/// <summary>
		/// Filled from the detected Chrome entry's path; while empty, Htmf_InstallChromeExtension's
		/// File.Exists check fails and nothing is launched.
		/// </summary>
		private string sChromeExePath = "";

		/// <summary>
		/// True when the IE 11+ check found the extension present; bgExtension_DoWork installs only
		/// when this is false.
		/// </summary>
		private bool bIsInstalledIEExtionsion;

		/// <summary>
		/// Only ever set to true, and only for IE major version 11 or later. Once set it stays set
		/// for the life of the form.
		/// </summary>
		private bool bIsCompitableIE;

		private bool bIsInstalledFirefoxExtionsion;

		private bool bIsInstalledChromeExtionsion;

		/// <summary>
		/// Created on first use by GetBrowserAndExtensioStatus or bgExtension_DoWork. The install
		/// methods call it without creating it, so one of those two must run first.
		/// </summary>
		private cBrowserStatus oBrowserStatus;

		/// <summary>
		/// Tells bgManualAddon_DoWork which browser to install for. Set before RunWorkerAsync and
		/// reset to Unknown when the worker completes.
		/// </summary>
		private frmCleanWizard.eBrowserAddon oBrowserAddon;

		/// <summary>
		/// Public so the owner can read it after the wizard closes; Htmf_Next sets it just before
		/// closing on an unregistered SignInUpAndActivate flow.
		/// </summary>
		public bool bIsShowTrialNag;

		/// <summary>
		/// Chooses the path bgCredential_DoWork takes and which error slot and button the
		/// completion handler updates. Htmf_SignIn sets it true and Htmf_CreateMyAccount sets it
		/// false, each before starting the worker.
		/// </summary>
		public bool bIsSignIn;

		/// <summary>
		/// First name produced by ParseName in Htmf_CheckPasswordStrength; sent by AsyncSignUp.
		/// </summary>
		private string sFirstName = "";

		private string sLastName = "";

		/// <summary>
		/// Trimmed email read from whichever form the user submitted last; used by both sign-in and
		/// sign-up.
		/// </summary>
		private string sEmail = "";

		/// <summary>
		/// Password taken untrimmed, so spaces at either end are kept and count in the confirm
		/// comparison.
		/// </summary>
		private string sMasterPw = "";

		private string sConfirmPw = "";

		/// <summary>
		/// State of the acceptance checkbox; Htmf_CreateMyAccount refuses to start sign-up while it
		/// is false.
		/// </summary>
		private bool bAccept;

		/// <summary>
		/// Read from a checkbox on either form. GetBrowserAndExtensioStatus and LoadNexScreen use
		/// it to choose between installing automatically and only offering the install.
		/// </summary>
		private bool bInstallAddons;

		/// <summary>
		/// Always set to the email, because Htmf_CheckPasswordStrength copies sEmail into it;
		/// AsyncSignUp sends it along.
		/// </summary>
		private string sPwHint = "";

		public frmCleanWizard()
		{
			// Called first, before any control exists.
			GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
			
			this.InitializeComponent();
			// Must follow InitializeComponent, which sets the 712x552 borderless size. The region
			// is built from that size with 7-pixel corner ellipses, and anything outside it is
			// neither drawn nor clickable.
			base.Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, base.Width, base.Height, 7, 7));
			this.InitControl();
			// The wizard starts in sign-up mode until Htmf_SignIn switches it.
			this.bIsSignIn = false;
		}

		/// <summary>
		/// The DocumentCompleted handler is attached before the content is set, so the handler sees
		/// the first load.
		/// </summary>
		internal void InitControl()
		{
			try
			{
				this.webCleanWizard.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webCleanWizard_DocumentCompleted);
				// Passes the form itself with the page content; the Htmf_ methods become callable
				// only through this hand-off.
				FenvoTo.UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webCleanWizard, FenvoTo.Properties.Resources.CleanWizard, this);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(90824), exception);
			}
		}

		/// <summary>
		/// The steps run in a fixed order: the helper scripts are injected first, because every
		/// InvokeScript after it calls functions they define. WebBrowser may raise
		/// DocumentCompleted more than once, and each time the whole sequence runs again.
		/// </summary>
		private void webCleanWizard_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
				// The sender is the hosted browser; it is re-read here so the ref call to the
				// helper gets a local.
				WebBrowser webBrowser = sender as WebBrowser;
				FenvoTo.UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77848), this.GetlocalizedStrings());
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(90882), this.GetToolTiplocalizedStrings());
				// Runs only after the localized strings are in place, so the screen it picks
				// already shows its text.
				this.SetScreenAccordingToStatus();
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79024), new object[] { GlobalObjects.bIsHideAllSeal });
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(90914), exception);
			}
		}

		/// <summary>
		/// The first call tells the page whether any installed browser can take an extension. After
		/// that, both RegStatus branches do the same thing, so only nUserID decides the outcome: a
		/// value of 0 or less gets one screen call, and a positive value gets another plus the
		/// stored email.
		/// </summary>
		private void SetScreenAccordingToStatus()
		{
			try
			{
				// cInstalledBrowsers is created fresh here, so the answer reflects the machine at
				// load time.
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96602), new object[] { (new cInstalledBrowsers()).CanInstallAnyExtension() }));
				if (GlobalObjects.LicManager.regDetails.RegStatus == eRegStats.Registered)
				{
					if (GlobalObjects.LicManager.regDetails.nUserID <= 0)
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96718)));
					}
					else
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96656)));
						// Sent as a one-element string array, which is how InvokeScript passes the
						// email as the script function's single argument.
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96692), new string[] { GlobalObjects.LicManager.regDetails.sUserEmailId }));
					}
				}
				else if (GlobalObjects.LicManager.regDetails.nUserID <= 0)
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96718)));
				}
				else
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96656)));
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96692), new string[] { GlobalObjects.LicManager.regDetails.sUserEmailId }));
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91014), exception);
			}
		}

		/// <summary>
		/// Returns eight tooltip strings whose order the page relies on. Five are format strings
		/// filled with fixed numbers: 6, 20 and then 1 for each of the next four.
		/// </summary>
		private string[] GetToolTiplocalizedStrings()
		{
			List<string> str = null;
			try
			{
				// The list exists before any lookup, so if StringLoader throws, the array is never
				// added and the method returns an empty array rather than null.
				str = new List<string>();
				List<string> strs = str;
				// The number next to each format key fills that string's {0}. For example, the
				// second entry is its localized text with 6 substituted.
				string[] item = new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91102)), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91130)), 6), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91170)), 20), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91210)), 1), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91250)), 1), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91290)), 1), string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91330)), 1), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91370)) };
				strs.AddRange(item);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91410), exception);
			}
			return str.ToArray();
		}

		/// <summary>
		/// Builds the positional string table the page reads by index. Index 0 is the product name
		/// and the next 35 come from StringLoader, which makes 36 in all. The same key appears at
		/// indexes 7 and 27.
		/// </summary>
		private string[] GetlocalizedStrings()
		{
			List<string> str = null;
			try
			{
				str = new List<string>();
				List<string> strs = str;
				// Several of these keys are looked up again by the validators and compared with
				// field values. A field that still holds exactly that localized text counts as
				// empty.
				string[] productName = new string[] { GlobalObjects.GetProductName(), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91498)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91540)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91586)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91634)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91688)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91752)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91808)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91846)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91900)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91968)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92028)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92088)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92134)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92184)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92234)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92294)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92320)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(81840)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92342)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92396)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92442)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92494)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92542)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92590)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92624)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92668)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91808)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92712)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92750)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92818)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92848)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92880)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92922)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92966)), StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93004)) };
				strs.AddRange(productName);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93060), exception);
			}
			// As with the tooltips, a failed lookup returns an empty array, not a partial one.
			return str.ToArray();
		}

		/// <summary>
		/// Closing goes through CloseCleanWizard, so it is marshalled to the UI thread.
		/// </summary>
		public void Htmf_Close()
		{
			try
			{
				this.CloseCleanWizard();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93134), exception);
			}
		}

		/// <summary>
		/// Despite its name, this is the sign-up form validator: it checks name, email and password
		/// in that order, and stores sFirstName, sLastName, sEmail, sMasterPw and sPwHint for
		/// Htmf_CreateMyAccount and AsyncSignUp. It does nothing while a credential request is
		/// running, so the worker never reads fields that are changing.
		/// </summary>
		public void Htmf_CheckPasswordStrength()
		{
		    try
			{
                if (!bgCredential.IsBusy)
                {
                    // Sends an empty string to the error function to clear any earlier message
                    // before the checks run.
                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { "" }));
                    // Full-name field value, trimmed. The attribute key read here is the same one
                    // used for the email and password fields.
                    string str = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93400)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086))).Trim();
                    this.sEmail = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93436)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086))).Trim();
                    this.sMasterPw = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93466)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
                    // The name must be non-empty and differ from its localized text; this
                    // comparison is case-sensitive.
                    if (!string.IsNullOrEmpty(str) && string.Compare(str, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92818)), false) != 0)
                    {
                        if (!string.IsNullOrEmpty(this.sEmail) && string.Compare(this.sEmail, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92848)), false) != 0)
                        {
                            // The character check runs before the format check, so an address with
                            // non-English characters always gets that specific message.
                            if (!GlobalObjects.EmailInEnglish(this.sEmail))
                            {
                                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96834)) }));
                            }
                            else if (GlobalObjects.EmailIsValid(this.sEmail))
                            {
                                try
                                {
                                    string str1 = "";
                                    string str2 = "";
                                    string str3 = "";
                                    string empty = "";
                                    string str4 = "";
                                    // ParseName fills five outputs. Only the third and fourth feed
                                    // the first name and only the fifth feeds the last name.
                                    ControlExtensions.ParseName(str, out str1, out str3, out empty, out str4, out str2);
                                    // The first name combines two parsed parts through a format
                                    // string and is then trimmed, so a missing part leaves no
                                    // stray space.
                                    this.sFirstName = string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(74140), str3, empty).Trim();
                                    this.sLastName = str4.Trim();
                                    // When both parts are empty, nothing is stored beyond this
                                    // point and the method returns before the password check.
                                    if (string.IsNullOrEmpty(this.sFirstName + this.sLastName))
                                    {
                                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97068)) }));
                                        return;
                                    }
                                    else if (string.IsNullOrEmpty(this.sFirstName))
                                    {
                                        this.sFirstName = this.sLastName;
                                        this.sLastName = "";
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // A parsing failure shows an error, but execution still falls
                                    // through to set the hint and check the password. The earlier
                                    // name values remain.
                                    GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93502), exception);
                                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97114) }));
                                }
                                // The password hint is always the email.
                                this.sPwHint = this.sEmail;
                                if (!string.IsNullOrEmpty(this.sMasterPw) && string.Compare(this.sMasterPw, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93004)), false) != 0)
                                {
                                    // Called with no arguments; this is the only path that reports
                                    // success to the page.
                                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97164)));
                                }
                                else
                                {
                                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96970)) }));
                                }
                            }
                            else
                            {
                                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96910)) }));
                            }
                        }
                        else
                        {
                            webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96786)) }));
                        }
                    }
                    else
                    {
                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97068)) }));
                    }
                }
			}
			catch (Exception exception1)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93618), exception1);
			}
		}

		/// <summary>
		/// Second step of sign-up, and it relies on Htmf_CheckPasswordStrength having stored the
		/// email, names and sMasterPw first. It reads the confirm field and two checkboxes, then
		/// checks in this order: passwords match, terms accepted, connection available.
		/// </summary>
		public void Htmf_CreateMyAccount()
		{
			try
			{
                if (!bgCredential.IsBusy)
                {
                    sConfirmPw = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93706)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
                    // Convert.ToBoolean accepts only "true" or "false", ignoring case. Any other
                    // attribute text throws, and the outer catch only logs it.
                    bAccept = Convert.ToBoolean(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93756)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
                    bInstallAddons = Convert.ToBoolean(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93788)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
                    // An ordinal, case-sensitive comparison with the password stored by the
                    // validator, so "Abc" and "abc" do not match.
                    if (!sMasterPw.Equals(sConfirmPw))
                    {
                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97210)) }));
                    }
                    else if (!bAccept)
                    {
                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97274)) }));
                    }
                    else if (NativeWin32Calls.IsConnectionAvailable())
                    {
                        // Must be false before the worker starts, so that DoWork calls AsyncSignUp
                        // and the completion handler reports into the sign-up error slot.
                        bIsSignIn = false;
                        // Passing false disables the sign-up action on the page. The finally block
                        // of bgCredential_RunWorkerCompleted passes true to turn it back on.
                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97330), new object[] { false }));
                        bgCredential.RunWorkerAsync();
                    }
                    else
                    {
                        webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(74756)) }));
                    }
                }
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93820), exception);
			}
		}

		public void Htmf_ForgotPassword()
		{
			try
			{
				FenvoTo.UIClass.UIGlobalObjects.OpenForgotPasswordURL();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93950), exception);
			}
		}

		/// <summary>
		/// Chrome is the only browser not installed through a worker: the store page is opened in
		/// Chrome itself. The path comes from the last GetBrowserAndExtensioStatus pass, so before
		/// LoadNexScreen runs, this does nothing.
		/// </summary>
		public void Htmf_InstallChromeExtension()
		{
			try
			{
				this.bIsUserClickOnChromeLink = true;
				if (File.Exists(this.sChromeExePath))
				{
					FenvoTo.UIClass.UIGlobalObjects.LaunchBrowser(this.sChromeExePath, GlobalObjects.GetGoogleChromeExtensionDownloadURL());
					// The add-on event is sent only after the browser has been launched.
					Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.GoogleChrome, true, false);
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94534), exception);
			}
		}

		/// <summary>
		/// The IsBusy guard matters because RunWorkerAsync throws InvalidOperationException while
		/// the worker is running. A second click during an install is ignored, not queued.
		/// </summary>
		public void Htmf_InstallFirefoxExtension()
		{
			try
			{
				if (!this.bgManualAddon.IsBusy)
				{
					// Must be set before RunWorkerAsync, because DoWork reads it on the worker
					// thread.
					this.oBrowserAddon = frmCleanWizard.eBrowserAddon.Firefox;
					Trace.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94624));
					this.bgManualAddon.RunWorkerAsync();
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94534), exception);
			}
		}

		/// <summary>
		/// Same pattern as the Firefox entry point: choose the target, then start bgManualAddon if
		/// it is idle.
		/// </summary>
		public void Htmf_InstallIEExtension()
		{
			try
			{
				if (!this.bgManualAddon.IsBusy)
				{
					this.oBrowserAddon = frmCleanWizard.eBrowserAddon.InternetExplorer;
					Trace.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94624));
					this.bgManualAddon.RunWorkerAsync();
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94636), exception);
			}
		}

		public void Htmf_LicenseAgreement()
		{
			try
			{
				FenvoTo.UIClass.UIGlobalObjects.LaunchBrowser(GlobalObjects.GetLicenseAggrementURL(), "");
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94718), exception);
			}
		}

		/// <summary>
		/// Runs after a successful sign-in or sign-up. It detects installed browsers, fills the
		/// per-browser status rows, and then either moves on, shows the screen, or starts the
		/// automatic IE install.
		/// </summary>
		private void LoadNexScreen()
		{
			 try
            {
                // Called first, before the browser scan, so the page switches screens before the
                // slower detection runs.
                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97408)));
                InstalledBrowser oIEExtension = null;
                InstalledBrowser oFirefoxExtension = null;
                InstalledBrowser oChromeExtension = null;
                // A null list leaves all three entries null, and each row is then reported as not
                // installed.
                List<InstalledBrowser> installedBrowsers = (new cInstalledBrowsers()).GetInstalledBrowsers();
                if (installedBrowsers != null)
                {
                    // Each match is the first entry whose lower-cased path contains that browser's
                    // executable name. Additional installs of the same browser are ignored.
                    oIEExtension = installedBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.IEExeName())).FirstOrDefault();
                    oChromeExtension = installedBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.ChromeExeName())).FirstOrDefault();
                    oFirefoxExtension = installedBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault();
                }
                // These three calls are what set the bIs* flags. They must run before
                // IsSkipNextScreen and the branches below, which read those flags.
                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180362), GetBrowserAndExtensioStatus(oIEExtension, cEnumsAll.eBaseScanType.InternetExplorer)));
                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180402), GetBrowserAndExtensioStatus(oFirefoxExtension, cEnumsAll.eBaseScanType.Firefox)));
                webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180452), GetBrowserAndExtensioStatus(oChromeExtension, cEnumsAll.eBaseScanType.GoogleChrome)));
                // The skip check comes first. When the extension is already present, busy
                // indicators are turned off. If bInstallAddons is set, bgExtension installs IE
                // without asking. Otherwise both indicators are cleared and the page offers the
                // installs manually.
                if (IsSkipNextScreen())
                {
                    Htmf_Next();
                }
                else if (bIsInstalledIEExtionsion)
                {
                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { false }));
                }
                else if (bInstallAddons)
                {
                    bgExtension.RunWorkerAsync();
                }
                else
                {
                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { false }));
                    webCleanWizard.UIThread(() => webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97504), new object[] { false }));
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94112), exception);
            }

		}

		/// <summary>
		/// The result works out to flag1 &amp;&amp; flag2, since the second condition is true
		/// whenever the first is, and Firefox has no effect. For example, IE 11 with the extension,
		/// no Chrome, and Firefox without the extension gives true.
		/// </summary>
		private bool IsSkipNextScreen()
		{
            bool flag = false;
            try
            {
                // An IE below 11 or with no IE entry counts as satisfied, because bIsCompitableIE
                // is set only for version 11 or later.
                bool flag1 = (!this.bIsCompitableIE ? true : this.bIsInstalledIEExtionsion);
                bool flag2 = (!this.bIsGoogleChromeInstalled ? true : this.bIsInstalledChromeExtionsion);
                bool flag3 = (!this.bIsFirefoxInstalled ? true : this.bIsInstalledFirefoxExtionsion);
                if ((!flag1 ? false : flag2 && flag3))
                {
                    flag = true;
                }
                else if ((!flag1 ? false : flag2))
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94174), exception);
            }
			return flag;
		}

		/// <summary>
		/// Builds a row for the page: [code, status text, browser label]. The codes are 1 for not
		/// found, 2 for extension present, 3 for missing with an install planned (Chrome always), 4
		/// for IE below 11, and 5 for missing with no install chosen. As side effects it sets the
		/// flags the other methods read.
		/// </summary>
		private object[] GetBrowserAndExtensioStatus(InstalledBrowser oInstalledBrowser, cEnumsAll.eBaseScanType oBaseScanType)
		{
			List<object> objs = null;
			try
			{
				if (this.oBrowserStatus == null)
				{
					this.oBrowserStatus = new cBrowserStatus();
				}
				int num = 1;
				objs = new List<object>();
				string sInstalledBrowser = "";
				// Not found gives [1, a shared status string, the localized browser name]. For
				// Firefox this clears the extension flag rather than bIsFirefoxInstalled.
				if (oInstalledBrowser == null)
				{
					switch (oBaseScanType)
					{
						case cEnumsAll.eBaseScanType.InternetExplorer:
						{
							this.bIsInstalledIEExtionsion = false;
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(8010));
							break;
						}
						case cEnumsAll.eBaseScanType.Firefox:
						{
							this.bIsInstalledFirefoxExtionsion = false;
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33738));
							break;
						}
						case cEnumsAll.eBaseScanType.GoogleChrome:
						{
							this.bIsGoogleChromeInstalled = false;
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7880));
							break;
						}
						default:
						{
							break;
						}
					}
					num = 1;
					objs.Add(num);
					objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94242)));
					objs.Add(sInstalledBrowser);
				}
				else
				{
					switch (oBaseScanType)
					{
						case cEnumsAll.eBaseScanType.InternetExplorer:
						{
							this.bIsInternetExplorerInstalled = true;
							// Only IE 11 or later is checked for the extension and marked
							// compatible. An older version gets code 4 and leaves bIsCompitableIE
							// unchanged.
							if (oInstalledBrowser.MajorVersion >= 11)
							{
								this.bIsInstalledIEExtionsion = this.oBrowserStatus.IsInternetExplrerExtensionInstalled();
								if (!this.bIsInstalledIEExtionsion)
								{
									// bInstallAddons decides whether the page is told the
									// extension will be installed (3) or only offered (5).
									if (!this.bInstallAddons)
									{
										num = 5;
										objs.Add(num);
										objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(91540)));
									}
									else
									{
										num = 3;
										objs.Add(num);
										objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94292)));
									}
								}
								else
								{
									num = 2;
									objs.Add(num);
									objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94262)));
								}
								this.bIsCompitableIE = true;
							}
							else
							{
								num = 4;
								objs.Add(num);
								objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94324)));
							}
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(8010));
							break;
						}
						case cEnumsAll.eBaseScanType.Firefox:
						{
							this.bIsFirefoxInstalled = true;
							this.bIsInstalledFirefoxExtionsion = this.oBrowserStatus.IsFirefoxExtensionInstalled();
							if (!this.bIsInstalledFirefoxExtionsion)
							{
								// Both Firefox branches use the same status string, so only the
								// code tells the page whether an install is planned.
								if (!this.bInstallAddons)
								{
									num = 5;
									objs.Add(num);
									objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94366)));
								}
								else
								{
									num = 3;
									objs.Add(num);
									objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94366)));
								}
							}
							else
							{
								num = 2;
								objs.Add(num);
								objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94262)));
							}
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33738));
							break;
						}
						case cEnumsAll.eBaseScanType.GoogleChrome:
						{
							this.bIsGoogleChromeInstalled = true;
							// The path is stored so that Htmf_InstallChromeExtension can launch
							// this exact executable.
							this.sChromeExePath = oInstalledBrowser.Path;
							this.bIsInstalledChromeExtionsion = this.oBrowserStatus.IsGoogleChromeExtensionInstalled();
							// Chrome never receives code 5: a missing extension is always reported
							// as 3, whatever bInstallAddons says.
							if (!this.bIsInstalledChromeExtionsion)
							{
								num = 3;
								objs.Add(num);
								objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94400)));
							}
							else
							{
								num = 2;
								objs.Add(num);
								objs.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94262)));
							}
							sInstalledBrowser = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7880));
							break;
						}
						default:
						{
							break;
						}
					}
					List<object> item = objs;
					string str = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(74140);
					// The label uses the detected Name, falling back to the localized browser name
					// when Name is empty, and is formatted together with the version. For example,
					// an empty Name with Version "11.0" combines the localized IE name with
					// "11.0".
					object[] name = new object[] { (!string.IsNullOrEmpty(oInstalledBrowser.Name) ? oInstalledBrowser.Name : sInstalledBrowser), oInstalledBrowser.Version };
					item.Add(string.Format(str, name));
				}
			}
			catch (Exception exception)
			{
				// An exception after the list is created returns whatever has been added so far,
				// which can be a row shorter than three items.
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94444), exception);
			}
			return objs.ToArray();
		}

		/// <summary>
		/// Runs on the worker thread, so every page update goes through UIThread. It turns both
		/// busy indicators on, and only IE is installed here, and only when it is compatible and
		/// missing its extension.
		/// </summary>
		private void bgExtension_DoWork(object sender, DoWorkEventArgs e)
		{
			 try
            {
                this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { true }));
                this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97504), new object[] { true }));
                // oBrowserStatus is created here if LoadNexScreen has not created it, because
                // InstallingInternetExplorerExtension calls it afterwards.
                if (this.oBrowserStatus == null)
                {
                    this.oBrowserStatus = new cBrowserStatus();
                }
                if (this.bIsCompitableIE)
                {
                    if (!this.bIsInstalledIEExtionsion)
                    {
                        this.InstallingInternetExplorerExtension(true);
                    }
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95168), exception);
            }
		}

		/// <summary>
		/// Turns off both busy indicators that DoWork turned on. It runs whether or not the install
		/// succeeded.
		/// </summary>
		private void bgExtension_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { false }));
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97504), new object[] { false }));
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95240), exception);
			}
		}

		/// <summary>
		/// Restores editing keys that would otherwise do nothing, because InitializeComponent turns
		/// off WebBrowser shortcuts. With no modifier only Delete (KeyValue 46) is handled. With
		/// Control, A, C, V and X are handled on one element type. With Shift, only Insert is
		/// handled, and Control+Shift also lands in that branch.
		/// </summary>
		private void webCleanWizard_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			try
			{
				if (!e.Shift)
				{
					if (!e.Control)
					{
						HtmlElement activeElement = this.webCleanWizard.Document.ActiveElement;
						if (e.KeyValue == 46)
						{
							// The command receives the focused element's attribute value as its
							// argument.
							this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(48556), true, activeElement.GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
						}
						activeElement = null;
					}
					else
					{
						HtmlElement htmlElement = this.webCleanWizard.Document.ActiveElement;
						// The TagName match limits the Control shortcuts to one element type.
						// Other focused elements get no Control handling.
						if (htmlElement.TagName == PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95350))
						{
							switch (e.KeyCode)
							{
								case Keys.A:
								{
									this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95364), true, htmlElement.GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
									break;
								}
								case Keys.C:
								{
									this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95386), true, htmlElement.GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
									break;
								}
								case Keys.V:
								{
									// Control+V and Shift+Insert both run the same command with
									// the current clipboard text. Clipboard access works here
									// because the handler runs on the UI thread.
									this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95336), true, Convert.ToString(Clipboard.GetText()));
									break;
								}
								case Keys.X:
								{
									this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95398), true, htmlElement.GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
									break;
								}
								default:
								{
									break;
								}
							}
						}
						htmlElement = null;
					}
				}
				else
				{
					Keys keys = e.KeyCode;
					if (keys == Keys.Insert)
					{
						this.webCleanWizard.Document.ExecCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95336), true, Convert.ToString(Clipboard.GetText()));
					}
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95408), exception);
			}
		}

		/// <summary>
		/// Dispatches on bIsSignIn, which the caller sets before RunWorkerAsync. If this throws,
		/// Result stays null and the completion handler fails on its null check, which that
		/// handler's catch then logs.
		/// </summary>
		private void bgCredential_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				if (this.bIsSignIn)
				{
					e.Result = this.AsyncSignIn();
				}
				else
				{
					e.Result = this.AsyncSignUp();
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95502), exception);
			}
		}

		/// <summary>
		/// Back on the UI thread, it reads the cProfile result. The sign-in and sign-up branches
		/// have the same shape: an exception flag first, then code 200 for success, then 19 for a
		/// message box, then any other code. Sign-in also requires a positive user id. Errors go to
		/// each screen's own error function.
		/// </summary>
		private void bgCredential_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			cProfile oProfile = null;
			try
			{
				oProfile = (cProfile)e.Result;
				// A service method code of 0 or less uses a generic message. A positive code
				// builds a resource key by formatting that number, so code 7 looks up the message
				// keyed by 7, and each code needs its own entry.
				string sErrorMessage = (oProfile.nServiceMethodeCode <= 0 ? StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95576)) : StringLoader.GetString(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95614), oProfile.nServiceMethodeCode)));
				if (this.bIsSignIn)
				{
					if (oProfile.bIsException)
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { sErrorMessage }));
					}
					else if (200 == oProfile.nErrorCode)
					{
						if (oProfile.nUserId > 0)
						{
							// The next screen loads only if the license details were saved. If
							// saving fails, nothing else is shown.
							if (this.UpdateLicenseDetails(oProfile, false))
							{
								this.LoadNexScreen();
							}
						}
						else
						{
							this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { sErrorMessage }));
						}
					}
					else if (19 == oProfile.nErrorCode)
					{
						// Code 19 shows a modal box instead of an inline error. One of two
						// templates is chosen by the phone display setting and filled with the
						// server's own message text.
						this.UIThread(() => MessageBox.Show(this, string.Format(StringLoader.GetString(GlobalObjects.GetPhoneDisplayStatus() ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180572) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180500)), oProfile.sErrorMessage), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
					}
					else
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { sErrorMessage }));
					}
				}
				else if (oProfile.bIsException)
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { sErrorMessage }));
				}
				else if (200 == oProfile.nErrorCode)
				{
					// Sign-up success does not check nUserId before saving the profile.
					if (this.UpdateLicenseDetails(oProfile, true))
					{
						this.LoadNexScreen();
					}
				}
				else if (19 == oProfile.nErrorCode)
				{
					this.UIThread(() => MessageBox.Show(this, string.Format(StringLoader.GetString(GlobalObjects.GetPhoneDisplayStatus() ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180706) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180634)), oProfile.sErrorMessage), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation));
				}
				else
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97036), new string[] { sErrorMessage }));
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95652), exception);
			}
			finally
			{
				if (this.bIsSignIn)
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93300), new object[] { true }));
				}
				else
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97330), new object[] { true }));
				}
				oProfile = null;
			}
		}

		/// <summary>
		/// Advances according to the global activation flow. Non does nothing. ActivateAndSignInUp
		/// always moves on. SignInUpAndActivate closes the wizard and requests the trial nag when
		/// the product is unregistered, and moves on otherwise.
		/// </summary>
		public void Htmf_Next()
		{
			try
			{
				cEnumsAll.eActivationFlow eActivationFlow = GlobalObjects.oActivationFlow;
				switch (eActivationFlow)
				{
					case cEnumsAll.eActivationFlow.Non:
					{
						break;
					}
					case cEnumsAll.eActivationFlow.ActivateAndSignInUp:
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97372)));
						break;
					}
					case cEnumsAll.eActivationFlow.SignInUpAndActivate:
					{
						if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
						{
							this.bIsShowTrialNag = true;
							// bIsShowTrialNag is set before the close request, so the owner can
							// read it once the form has closed.
							this.CloseCleanWizard();
						}
						else
						{
							this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97372)));
						}
						break;
					}
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93896), exception);
			}
		}

		/// <summary>
		/// Asks Yes/No/Cancel before a clean. Yes closes each browser or mail client whose items
		/// are selected in the main scanner. No returns true without closing anything. Cancel or an
		/// exception returns false.
		/// </summary>
		private bool GetCloseForCleanStatus()
		{
			bool flag = true;
			try
			{
				cBrowserStatus _cBrowserStatu = new cBrowserStatus();
				DialogResult cancel = DialogResult.Cancel;
				cancel = MessageBox.Show(this, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94868)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
				if (DialogResult.Yes == cancel)
				{
					if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.IsInternetExplorerItemSelected())
					{
						_cBrowserStatu.CloseInternetExplorer();
						// Runs on the UI thread, so each 100 ms pause blocks the form. With every
						// item selected that adds up to 500 ms.
						Thread.Sleep(100);
					}
					if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.IsGoogleChromeItemSelected())
					{
						// Chrome is closed twice, with a pause after each call.
						_cBrowserStatu.CloseGoogleChrome();
						Thread.Sleep(100);
						_cBrowserStatu.CloseGoogleChrome();
						Thread.Sleep(100);
					}
					if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.IsFirefoxItemSelected())
					{
						_cBrowserStatu.CloseFirefox();
						Thread.Sleep(100);
					}
					if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.isAnyOutlookItemSelected())
					{
						// The mail client is ended by process name through the shared helper, not
						// through cBrowserStatus.
						GlobalObjects.oHelper.KillProcess(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94926));
						Thread.Sleep(100);
					}
				}
				else if (DialogResult.Cancel == cancel)
				{
					flag = false;
				}
			}
			catch (Exception exception)
			{
				flag = false;
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94944), exception);
			}
			return flag;
		}

		/// <summary>
		/// Opens the download location through RunPrc with empty arguments. Failures are only
		/// logged.
		/// </summary>
		public void Htmf_UpgradeIE()
		{
			try
			{
				GlobalObjects.oHelper.RunPrc(GlobalObjects.GetInternetExplorerDownloadURL(), "");
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95750), exception);
			}
		}

		public void Htmf_AutoSyncInfo()
		{
			try
			{
				GlobalObjects.oHelper.RunPrc(GlobalObjects.GetBrowserAutoSyncInfoURL(), "");
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95814), exception);
			}
		}

		/// <summary>
		/// Runs on the bgCredential thread. A registered copy signs in with its activation key plus
		/// the credentials; an unregistered one uses the credentials only. If the service call
		/// throws, null is returned.
		/// </summary>
		private cProfile AsyncSignIn()
		{
			cProfile str = null;
			cProfile oKeyFromConfig;
			try
			{
				try
				{
					if (this.oAPMServiceManager == null)
					{
						this.oAPMServiceManager = new FenvoTo.APMCore.Utility.APMServiceManager();
					}
					if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
					{
						str = this.oAPMServiceManager.SignIn(this.sEmail, this.sMasterPw);
					}
					else
					{
						str = this.oAPMServiceManager.SignInWithKey(GlobalObjects.LicManager.regDetails.ActivationKey, this.sEmail, this.sMasterPw);
					}
					// The result is copied to the return variable before the finally block clears
					// str, so clearing str does not change what is returned.
					oKeyFromConfig = str;
				}
				catch (Exception exception)
				{
					GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95884), exception);
					oKeyFromConfig = str;
				}
			}
			finally
			{
				str = null;
			}
			return oKeyFromConfig;
		}

		/// <summary>
		/// Mirrors AsyncSignIn, but SignUpWithKey takes the same arguments as SignUp. Registration
		/// status only chooses which service method runs.
		/// </summary>
		private cProfile AsyncSignUp()
		{
			cProfile str = null;
			cProfile oKeyFromConfig;
			try
			{
				try
				{
					if (this.oAPMServiceManager == null)
					{
						this.oAPMServiceManager = new FenvoTo.APMCore.Utility.APMServiceManager();
					}
					if (GlobalObjects.LicManager.regDetails.RegStatus != eRegStats.Registered)
					{
						str = this.oAPMServiceManager.SignUp(this.sFirstName, this.sLastName, this.sEmail, this.sMasterPw, this.sPwHint);
					}
					else
					{
						str = this.oAPMServiceManager.SignUpWithKey(this.sFirstName, this.sLastName, this.sEmail, this.sMasterPw, this.sPwHint);
					}
					oKeyFromConfig = str;
				}
				catch (Exception exception)
				{
					GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95942), exception);
					oKeyFromConfig = str;
				}
			}
			finally
			{
				str = null;
			}
			return oKeyFromConfig;
		}

		/// <summary>
		/// Installs the browser chosen in oBrowserAddon on the worker thread. Unknown and
		/// GoogleChrome do nothing, because Chrome is handled by opening its own browser instead.
		/// </summary>
		private void bgManualAddon_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { true }));
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97504), new object[] { true }));
				eBrowserAddon eBrowserAddon = this.oBrowserAddon;
				switch (eBrowserAddon)
				{
					case frmCleanWizard.eBrowserAddon.Unknown:
					{
						break;
					}
					case frmCleanWizard.eBrowserAddon.InternetExplorer:
					{
						this.InstallingInternetExplorerExtension(true);
						break;
					}
					case frmCleanWizard.eBrowserAddon.Firefox:
					{
						this.InstallingFirefoxExtension(true);
						break;
					}
					case frmCleanWizard.eBrowserAddon.GoogleChrome:
					{
						break;
					}
					default:
					{
						break;
					}
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96000), exception);
			}
		}

		/// <summary>
		/// Resets the target to Unknown so a stale choice is not reused, then turns off the busy
		/// indicators.
		/// </summary>
		private void bgManualAddon_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				this.oBrowserAddon = frmCleanWizard.eBrowserAddon.Unknown;
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97460), new object[] { false }));
				this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97504), new object[] { false }));
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96076), exception);
			}
		}

		/// <summary>
		/// Shows an installing status, runs the Firefox install, and then checks whether the
		/// extension is now present. The page is told the result of that check, not of the install
		/// call. Both callers pass true.
		/// </summary>
		private void InstallingFirefoxExtension(bool bIsInstallManual = false)
		{
			InstalledBrowser _InstalledBrowser = null;
			List<InstalledBrowser> installedBrowsers = null;
			try
			{
				if (bIsInstallManual)
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97544), new object[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94292)) }));
				}
				// The installed-browser list is read again here, because the install can run after
				// the status rows were built.
				installedBrowsers = (new cInstalledBrowsers()).GetInstalledBrowsers();
				if (installedBrowsers != null)
				{
					_InstalledBrowser = installedBrowsers.Where(X => X.Path.ToLower().Contains(GlobalObjects.FirefoxExeName())).FirstOrDefault();
				}
				string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(74140), _InstalledBrowser.Name, _InstalledBrowser.Version);
				cDownloadAndInstall _cDownloadAndInstall = new cDownloadAndInstall();
				_cDownloadAndInstall.InstallFirefoxExtension("", false, false);
				// Uses oBrowserStatus, which GetBrowserAndExtensioStatus creates first in the
				// normal flow.
				if (this.oBrowserStatus.IsFirefoxExtensionInstalled())
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97606), new object[] { true, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94262)) }));
				}
				else
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97606), new object[] { false, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94242)) }));
				}
				// The add-on event is sent whether or not the check found the extension.
				Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.Firefox, true, false);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96176), exception);
			}
		}

		/// <summary>
		/// Downloads the IE add-on installer from a configured URL into a local path, returned
		/// through ref str. With .NET Framework present it installs now and verifies. Otherwise it
		/// schedules the downloaded file to run at logon and reports success with a different
		/// message.
		/// </summary>
		private void InstallingInternetExplorerExtension(bool bIsInstallManual = true)
		{
			cDownloadAndInstall _cDownloadAndInstall;
			string str;
			bool flag;
			cTaskScheduleSettngs _cTaskScheduleSettng;
			_cDownloadAndInstall = null;
			try
			{
				_cDownloadAndInstall = new cDownloadAndInstall();
				str = "";
				if (bIsInstallManual)
				{
					this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97660), new object[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94292)) }));
				}
				(new cDownloadAndInstall()).DownloadUpdate(GlobalObjects.GetKeyFromConfig<string>(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(35744)), ref str);
				// Checks that the framework the installer needs is present before installing;
				// without it the install is deferred to the logon task.
				flag = GlobalObjects.IsNetFrameworkInstalled();
				if (flag)
				{
					// Runs the downloaded file; the page then gets the result of the extension
					// check, not of this call.
					_cDownloadAndInstall.InstallApplication(str, true, true);
					if (this.oBrowserStatus.IsInternetExplrerExtensionInstalled())
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97712), new object[] { true, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94262)) }));
					}
					else
					{
						this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97712), new object[] { false, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94242)) }));
					}
				}
				else
				{
                    TaskScheduler oTaskScheduler = GlobalObjects.oTaskScheduler;
                    // The scheduled task reuses the downloaded file path and a fixed schedule name
                    // and arguments, with a logon trigger.
                    _cTaskScheduleSettng = new cTaskScheduleSettngs()
					{
						ScheduleName = GlobalObjects.GetIEExtensionLogonScheduleName(),
						FileName = str,
						Args = GlobalObjects.GetIEExtensionLogonScheduleArgumanetName(),
						oScheduleType = Microsoft.Win32.TaskScheduler.TaskTriggerType.Logon
					};
					oTaskScheduler.SetSchedule(_cTaskScheduleSettng);
                    this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97712), new object[] { true, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(97756)) }));
				}
				Program.oMainfrmRef.FireAdddonPixel(cEnumsAll.eBaseScanType.InternetExplorer, true, false);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96264), exception);
			}
		}

		/// <summary>
		/// Forwards to the UIGlobalObjects helper of the same name; failures are only logged.
		/// </summary>
		public void Htmf_OpenMcAfeeSecureLink()
		{
			try
			{
				FenvoTo.UIClass.UIGlobalObjects.OpenMcAfeeSecureLink();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96370), exception);
			}
		}

		/// <summary>
		/// Forwards to the UIGlobalObjects helper of the same name; failures are only logged.
		/// </summary>
		public void Htmf_OpenNortonSecureLink()
		{
			try
			{
				FenvoTo.UIClass.UIGlobalObjects.OpenNortonSecureLink();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96454), exception);
			}
		}

		public void Htmf_PrivacyPolicy()
		{
			try
			{
				FenvoTo.UIClass.UIGlobalObjects.LaunchBrowser(GlobalObjects.GetPrivacyPolicyURL(), "");
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94796), exception);
			}
		}

		/// <summary>
		/// Reads three clean-type checkboxes. The second takes priority and starts a SecureOnly
		/// clean with no confirmation. Otherwise, if either of the others is checked and
		/// GetCloseForCleanStatus agrees, it starts a clean of type 1 for the first box or 3 for
		/// the third. With nothing checked it does nothing.
		/// </summary>
		public void Htmf_Secure()
		{
			try
			{
				bool flag = Convert.ToBoolean(this.webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94024)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
				bool flag1 = Convert.ToBoolean(this.webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94056)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
				bool flag2 = Convert.ToBoolean(this.webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(94084)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
				if (flag1)
				{
					Program.oMainfrmRef.oCleanType = cEnumsAll.eCleanType.SecureOnly;
					// The close is queued through UIThread before the main form's cleaner worker
					// starts, so the wizard does not stay open during the clean.
					this.CloseCleanWizard();
					Program.oMainfrmRef.bgCleaner.RunWorkerAsync();
				}
				else if ((flag || flag2) && this.GetCloseForCleanStatus())
				{
					frmOuterFrame oMainfrmRef = Program.oMainfrmRef;
					// The first checkbox wins over the third when both are checked; the number is
					// cast straight to eCleanType.
					int num = (flag ? 1 : 3);
					oMainfrmRef.oCleanType = (cEnumsAll.eCleanType)num;
					this.CloseCleanWizard();
					Program.oMainfrmRef.bgCleaner.RunWorkerAsync();
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93950), exception);
			}
		}

		/// <summary>
		/// Sign-in validator and starter. It checks the email for presence, characters and format,
		/// then the password for presence, then connectivity. Each failure goes to the sign-in
		/// error function, and only after all checks pass does it start bgCredential.
		/// </summary>
		public void Htmf_SignIn()
		{
			try
			{
                if (!bgCredential.IsBusy)
                {
                    this.sEmail = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93190)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086))).Trim();
                    this.sMasterPw = Convert.ToString(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93220)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(33086)));
                    // The add-on choice on this form also feeds bInstallAddons, which
                    // LoadNexScreen uses after a successful sign-in.
                    this.bInstallAddons = Convert.ToBoolean(webCleanWizard.Document.GetElementById(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93256)).GetAttribute(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(85552)));
                    if (string.IsNullOrEmpty(this.sEmail) || string.Compare(this.sEmail, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92848)), false) == 0)
                    {
                        this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96786)) }));
                    }
                    else if (!GlobalObjects.EmailInEnglish(this.sEmail))
                    {
                        this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96834)) }));
                    }
                    else if (!GlobalObjects.EmailIsValid(this.sEmail))
                    {
                        this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96910)) }));
                    }
                    else if (string.IsNullOrEmpty(this.sMasterPw) || string.Compare(this.sMasterPw, StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(92880)), false) == 0)
                    {
                        this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96970)) }));
                    }
                    else if (NativeWin32Calls.IsConnectionAvailable())
                    {
                        // Must be true before the worker starts, so that DoWork calls AsyncSignIn.
                        this.bIsSignIn = true;
                        // Called directly, without UIThread, because this handler is entered from
                        // page script on the UI thread.
                        this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93300), new object[] { false });
                        this.bgCredential.RunWorkerAsync();
                    }
                    else
                    {
                        this.webCleanWizard.UIThread(() => this.webCleanWizard.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96754), new string[] { StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(74756)) }));
                    }
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(93342), exception);
            }
		}

		/// <summary>
		/// Copies the returned profile into the global registration details and saves them. The
		/// return value is the save result. The menu is refreshed either way, and an exception
		/// returns false.
		/// </summary>
		private bool UpdateLicenseDetails(GalriTo.ServiceHelper.cProfile oProfile, bool nIsSignUp = false)
		{
			bool flag = false;
			try
			{
				// The creation date is set only when it has never been set, so a later sign-in
				// keeps the first date.
				if (GlobalObjects.LicManager.regDetails.AccountCreatelDate == DateTime.MinValue)
				{
					GlobalObjects.LicManager.regDetails.AccountCreatelDate = DateTime.Now;
				}
				GlobalObjects.LicManager.regDetails.nUserID = oProfile.nUserId;
				GlobalObjects.LicManager.regDetails.sUserEmailId = oProfile.sEmail;
				GlobalObjects.LicManager.regDetails.sMasterPw = oProfile.sPasword;
				// The display name falls back from sUserName to sFirstName to sEmail. For example,
				// empty user and first names give the email.
				GlobalObjects.LicManager.regDetails.sUserName = (!string.IsNullOrEmpty(oProfile.sUserName) ? oProfile.sUserName : (!string.IsNullOrEmpty(oProfile.sFirstName) ? oProfile.sFirstName : oProfile.sEmail));
				GlobalObjects.LicManager.regDetails.sFirstName = (!string.IsNullOrEmpty(oProfile.sFirstName) ? oProfile.sFirstName : oProfile.sEmail);
				GlobalObjects.LicManager.regDetails.sLastName = oProfile.sLastName;
				flag = GlobalObjects.LicManager.SetActivationDetailsFromReg(GlobalObjects.LicManager.regDetails);
				Program.oMainfrmRef.SetSignInOutMenu();
			}
			catch (Exception exception)
			{
				flag = false;
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95024), exception);
			}
			return flag;
		}

		/// <summary>
		/// Close is marshalled through UIThread, so this is callable from worker callbacks and from
		/// script handlers.
		/// </summary>
		private void CloseCleanWizard()
		{
			try
			{
				this.UIThread(() => this.Close());
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(95100), exception);
			}
		}

		/// <summary>
		/// Standard designer disposal: the components container is disposed only on an explicit
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if ((!disposing ? false : this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the browser and the three workers and wires their events. The browser gets no
		/// scroll bars, context menu or shortcuts, the form has no border, and both use the 712x552
		/// size that the constructor's rounded region is built from.
		/// </summary>
		private void InitializeComponent()
		{
			this.webCleanWizard = new WebBrowser();
			this.bgExtension = new BackgroundWorker();
			this.bgCredential = new BackgroundWorker();
			this.bgManualAddon = new BackgroundWorker();
			base.SuspendLayout();
			this.webCleanWizard.Dock = DockStyle.Fill;
			this.webCleanWizard.IsWebBrowserContextMenuEnabled = false;
			this.webCleanWizard.Location = new Point(0, 0);
			this.webCleanWizard.MinimumSize = new Size(20, 20);
			this.webCleanWizard.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96538);
			this.webCleanWizard.ScrollBarsEnabled = false;
			this.webCleanWizard.Size = new Size(712, 552);
			this.webCleanWizard.TabIndex = 16;
			this.webCleanWizard.WebBrowserShortcutsEnabled = false;
			this.webCleanWizard.PreviewKeyDown += new PreviewKeyDownEventHandler(this.webCleanWizard_PreviewKeyDown);
			this.bgExtension.DoWork += new DoWorkEventHandler(this.bgExtension_DoWork);
			this.bgExtension.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgExtension_RunWorkerCompleted);
			this.bgCredential.DoWork += new DoWorkEventHandler(this.bgCredential_DoWork);
			this.bgCredential.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgCredential_RunWorkerCompleted);
			this.bgManualAddon.DoWork += new DoWorkEventHandler(this.bgManualAddon_DoWork);
			this.bgManualAddon.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgManualAddon_RunWorkerCompleted);
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(712, 552);
			base.Controls.Add(this.webCleanWizard);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96570);
			base.ShowInTaskbar = false;
			this.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(96570);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Selects the bgManualAddon target. Unknown is the default value and the value it is reset
		/// to after each run.
		/// </summary>
		public enum eBrowserAddon
		{
			Unknown,
			InternetExplorer,
			Firefox,
			GoogleChrome
		}
	}
}
