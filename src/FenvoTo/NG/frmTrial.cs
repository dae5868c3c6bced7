/*
 * Shows a borderless trial-reminder window whose whole surface is a WebBrowser filled with HTML
 * from resources; page script calls back into the form's public methods. The constructor builds
 * the control, then InitControl hooks DocumentCompleted before loading content, so the handler
 * sees the first load. When the page finishes, the handler injects styles and script, then calls
 * named script functions in turn. It passes localized texts built from the last scan's counts,
 * phone display data, a four-year list and a seal flag. The remaining public methods open links,
 * close the window or raise the already-purchased path, logging any exception instead of throwing
 * it back to the page.
 */
using GalriTo;
using GalriTo.Settings;
using FenvoTo.Properties;
using FenvoTo.UIClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FenvoTo.NG
{
	/// <summary>
	/// ComVisible makes the form's public members reachable through COM, which WebBrowser requires
	/// of any object exposed to page script; the FullTrust demand limits who may create it.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class frmTrial : BaseNotificationForm
	{
		private IContainer components;

		/// <summary>
		/// The single child control; it docks to fill the form, so the page is the entire UI.
		/// </summary>
		private WebBrowser webTrial;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmTrial()
		{
			// This runs before InitializeComponent, so it cannot touch webTrial or any other
			// control.
			LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
			// Must precede InitControl, which dereferences webTrial; the reverse order would throw
			// a NullReferenceException.
			InitializeComponent();
			InitControl();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitControl()
		{
			// Subscribed before content is set so the completion event of that first load is not
			// missed.
			webTrial.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webTrial_DocumentCompleted);
			UIGlobalObjects.oUIHelper.SetBrowserContent(ref webTrial, Resources.befCleanNg, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void webTrial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Any failure stops the remaining InvokeScript calls, so later page functions receive
			// nothing; the exception is only logged.
			try
			{
				WebBrowser webBrowser = sender as WebBrowser;
				// Styles and script are injected before any InvokeScript call, since the functions
				// invoked below are expected to exist in the document by then.
				UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);
				string invokeString = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(76640);
				// The array order is positional, so the script reads each text by index;
				// reordering GetlocalizedStrings changes what the page shows.
				object[] localizedStrings = GetlocalizedStrings();
				webBrowser.Document.InvokeScript(invokeString, localizedStrings);
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77866), new object[2]
				{
					GlobalObjects.GetPhoneDisplayStatus(),
					GlobalObjects.GetPhoneNo()
				});
				// The string[] is used directly as the object[] argument list through array
				// covariance, so each year becomes a separate script argument.
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(117972), GetYearString());
				webBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79024), new object[1]
				{
					GlobalObjects.bIsHideAllSeal
				});
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77888), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] GetYearString()
		{
			// Left null until the try block assigns it, so the catch returns whatever was added
			// before the failure.
			List<string> list = null;
			try
			{
				list = new List<string>();
				// If the current year is N, the result is the strings N-3, N-2, N-1 and N, in
				// ascending order.
				int num = DateTime.Now.Year;
				list.Add((num - 3).ToString());
				list.Add((num - 2).ToString());
				list.Add((num - 1).ToString());
				list.Add(num.ToString());
				return list.ToArray();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(117998), exception);
				return list.ToArray();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] GetlocalizedStrings()
		{
			// If GetLastScanDetails throws, list is still null here when the catch uses it.
			List<string> list = null;
			try
			{
				// All counts come from the stored last-scan record, not from the live scanner data
				// used by GetThreatLevel.
				cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
				list = new List<string>();
				int passwordTraceCount = lastScanDetails.PasswordTraceCount;
				int creditCardCount = lastScanDetails.CreditCardCount;
				int socialSecuritCount = lastScanDetails.SocialSecuritCount;
				int telephoneCount = lastScanDetails.TelephoneCount;
				// Builds 14 entries in a fixed order: a total-count line, two plain texts, four
				// count lines, then seven more texts, one formatted with 60.
				list.Add(string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118046)), lastScanDetails.TotalTraceCount));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118092)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118148)));
				// The loaded template has one substring removed, and the result becomes the outer
				// format for the count line built below.
				string str = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88428)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
				string str2 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458);
				string str3;
				// A count of zero or below picks one middle piece and any positive count picks the
				// other, so the same template shows either state.
				if (passwordTraceCount <= 0)
				{
					str3 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488);
				}
				else
				{
					str3 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512);
				}
				// The inner pattern is three pieces concatenated, then formatted with the count;
				// that text becomes argument {0} of the outer template.
				list.Add(string.Format(str, string.Format(str2 + str3 + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538), passwordTraceCount)));
				string str4 = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88566)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
				string str5 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458);
				string str6;
				if (creditCardCount <= 0)
				{
					str6 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488);
				}
				else
				{
					str6 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512);
				}
				// Same two-level formatting as the password line, driven by the credit card count.
				list.Add(string.Format(str4, string.Format(str5 + str6 + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538), creditCardCount)));
				string str7 = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88596)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
				string str8 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458);
				string str9;
				if (socialSecuritCount <= 0)
				{
					str9 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488);
				}
				else
				{
					str9 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512);
				}
				// Same pattern for the social security count.
				list.Add(string.Format(str7, string.Format(str8 + str9 + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538), socialSecuritCount)));
				string str10 = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88626)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
				string str11 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458);
				string str12;
				if (telephoneCount <= 0)
				{
					str12 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488);
				}
				else
				{
					str12 = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512);
				}
				// Same pattern for the telephone count, which completes the four count lines.
				list.Add(string.Format(str10, string.Format(str11 + str12 + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538), telephoneCount)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118194)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118252)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78326)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78362)));
				list.Add(string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78406)), 60));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78448)));
				list.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88658)));
				return list.ToArray();
			}
			catch (Exception exception)
			{
				// The form instance is formatted into the log message to show which window failed.
				GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78484), this), exception);
				return list.ToArray();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AlreadyPurchased()
		{
			// Unlike Htmf_OuterAlreadyPurchased, this lets exceptions from OnAlreadyPurchased
			// reach the caller.
			OnAlreadyPurchased();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_learmmore()
		{
			UIGlobalObjects.OpenIDTheftLearnMoreURL(cEnumsAll.eIdentityBlog.AppCleanTrialNag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTraceLevel()
		{
			try
			{
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.Count() <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.Count() <= 0)
				{
					if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.Count() > 0)
					{
						if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Count <= 0)
						{
							_ = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Count;
						}
					}
					else if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.Count() > 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count <= 0)
					{
						_ = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Count;
					}
				}
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78578), this), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetThreatLevel()
		{
			int threatLevel = 0;
			try
			{
				// Maps a count to a band: 1 to 10 gives 1, 11 to 20 gives 2, above 20 gives 3, and
				// zero or negative gives 0.
				Func<int, int> toLevel = (int input) => (input >= 1 && input <= 10) ? 1 : ((input >= 11 && input <= 20) ? 2 : ((input > 20) ? 3 : 0));
				// With no scan data the method returns 0.
				if (Program.oMainfrmRef.MAINSCANNER.Data != null)
				{
					// Any result with a security scan type other than None forces the top level
					// straight away and skips the category counts.
					if (Program.oMainfrmRef.MAINSCANNER.Data.Count((ScanResult x) => x.secScanType != GalriTo.SecBase.eSecScanType.None) > 0)
					{
						return 3;
					}
					// The join can match one result to several relation rows with the same main
					// category, and Distinct keeps that result from being counted more than once.
					int count = (from result in Program.oMainfrmRef.MAINSCANNER.Data
						join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
						where master.MainCatagory == eBaseSections.CreditCard
						select result).Distinct().Count();
					int count2 = (from result in Program.oMainfrmRef.MAINSCANNER.Data
						join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
						where master.MainCatagory == eBaseSections.SocialSecurity
						select result).Distinct().Count();
					int count3 = (from result in Program.oMainfrmRef.MAINSCANNER.Data
						join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
						where master.MainCatagory == eBaseSections.Telephone
						select result).Distinct().Count();
					List<int> list = new List<int>();
					list.Add(toLevel(count));
					list.Add(toLevel(count2));
					list.Add(toLevel(count3));
					List<int> source = list;
					// The highest band wins; for example counts 0, 12 and 5 give bands 0, 2 and 1,
					// so the level is 2.
					threatLevel = source.Max();
				}
				return threatLevel;
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78680), exception);
				// threatLevel is assigned only after every count succeeds, so a failure returns 0.
				return threatLevel;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_CloseDlg()
		{
			try
			{
				// Close is run inside the UIThread delegate, and any exception from that call is
				// logged rather than returned to the page.
				this.UIThread(delegate
				{
					Close();
				});
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78730), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_OuterAlreadyPurchased()
		{
			try
			{
				OnAlreadyPurchased();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118300), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_clickActivateNowUrl()
		{
			try
			{
				// Opens the purchase link with an empty first argument and no discount or content
				// type.
				UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78778), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_OpenMcAfeeSecureLink()
		{
			try
			{
				UIGlobalObjects.OpenMcAfeeSecureLink();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(118374), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_OnClickMoneyBack()
		{
			try
			{
				UIGlobalObjects.OpenMoneyBackURL();
			}
			catch (Exception exception)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78838), exception);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets a fixed 721 by 472 client size with AutoScaleMode None and scroll bars off, so the
		/// page must fit that area exactly; FormBorderStyle None and ShowInTaskbar false keep the
		/// window bare and out of the taskbar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			webTrial = new System.Windows.Forms.WebBrowser();
			SuspendLayout();
			webTrial.Dock = System.Windows.Forms.DockStyle.Fill;
			webTrial.Location = new System.Drawing.Point(0, 0);
			webTrial.MinimumSize = new System.Drawing.Size(20, 20);
			webTrial.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78902);
			webTrial.ScrollBarsEnabled = false;
			webTrial.Size = new System.Drawing.Size(721, 472);
			webTrial.TabIndex = 0;
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.ClientSize = new System.Drawing.Size(721, 472);
			Controls.Add(webTrial);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78922);
			base.ShowInTaskbar = false;
			Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78922);
			ResumeLayout(false);
		}
	}
}
