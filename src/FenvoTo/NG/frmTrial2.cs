/*
 * Shows a borderless trial reminder window whose whole surface is a WebBrowser filled with page
 * content held in the project resources. The constructor builds the layout first and then wires
 * the browser, because wiring needs the browser control to exist. When the page finishes loading,
 * styles and scripts are inserted and two page functions receive the localized text and the phone
 * details. The remaining public methods act on the form, open purchase or refund pages, or rank
 * the main scanner's results, and they log their failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.Properties;
using FenvoTo.UIClass;

namespace FenvoTo.NG
{
	/// <summary>
	/// ComVisible lets the public members of this form be reached from page script when the form
	/// serves as the browser's scripting object, which is why the handlers below are public.
	/// </summary>
	[ComVisible(true)]
	[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
	public class frmTrial2 : BaseNotificationForm
	{
		/// <summary>
		/// Designer container; InitializeComponent never assigns it, so it stays null and Dispose
		/// skips it.
		/// </summary>
		private IContainer components = null;
		/// <summary>
		/// The only child control, docked to fill the form.
		/// </summary>
		private WebBrowser webTrial;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public frmTrial2()
		{
			LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
			this.InitializeComponent();
			// Must run after InitializeComponent, because it uses webTrial, which
			// InitializeComponent creates.
			this.InitControl();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitControl()
		{
			// Subscribing before the content is set ensures the completion of the first load is
			// not missed.
			this.webTrial.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webTrial_DocumentCompleted);
			// Passed by ref, so the helper may replace the webTrial field itself; the form is
			// passed along with the resource page.
			UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webTrial, Resources.clean_ontrial_nag, this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void webTrial_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// Any failure in this handler is logged, including a sender that is not a WebBrowser,
			// which leaves wb null.
			try
			{
				WebBrowser wb = sender as WebBrowser;
				// wb is a local copy of the reference, so a reassignment by the helper does not
				// change the webTrial field.
				UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
				// A string[] converts to object[] through array covariance, so each localized
				// string arrives as a separate positional argument to the script function.
				wb.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77848), this.GetlocalizedStrings());
				// The second script call gets exactly two arguments in this order: phone display
				// status, then phone number.
				wb.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77866), new object[]
				{
					GlobalObjects.GetPhoneDisplayStatus(),
					GlobalObjects.GetPhoneNo()
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77888), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] GetlocalizedStrings()
		{
			List<string> strList = null;
			try
			{
				GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
				strList = new List<string>();
				// The order is part of the contract with the page script, which reads these 14
				// values by position. Entry 1 is formatted with the last scan's total trace count,
				// entry 9 is the raw phone number, and entry 13 is formatted with the integer 60.
				strList.AddRange(new string[]
				{
					string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77962)), GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78018)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78084)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78132)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78166)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78200)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78234)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78270)),
					GlobalObjects.GetPhoneNo(),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78310)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78326)),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78362)),
					string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78406)), 60),
					StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78448))
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78484), this), ex);
			}
			return strList.ToArray();
		}

		/// <summary>
		/// Forwards to the same base-class handler as Htmf_OuterAlreadyPurchased.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AlreadyPurchased()
		{
			this.OnAlreadyPurchased();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTraceLevel()
		{
			try
			{
				if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.Count() <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.Count() <= 0 && (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.Count() > 0 ? (!Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) || Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Count > 0 || Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Count > 0 || Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Count <= 0) : (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.Count() > 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords) && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Count <= 0 && Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Count > 0)))
				{
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78578), this), ex);
			}
		}

		/// <summary>
		/// Returns 0 to 3, and returns 0 when the scanner has no data or the calculation throws
		/// before a value is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetThreatLevel()
		{
			int iThreat = 0;
			try
			{
				// Maps a count to a level: 0 or a negative value gives 0, 1 to 10 gives 1, 11 to
				// 20 gives 2, and 21 or more gives 3.
				Func<int, int> getThreatValue = delegate(int input)
				{
					int val = 0;
					if (input >= 1 && input <= 10)
					{
						val = 1;
					}
					else if (input >= 11 && input <= 20)
					{
						val = 2;
					}
					else if (input > 20)
					{
						val = 3;
					}
					return val;
				};
				if (Program.oMainfrmRef.MAINSCANNER.Data != null)
				{
					// Any result with a security scan type other than None sets the maximum level
					// at once, and the category counts are skipped.
					if (Program.oMainfrmRef.MAINSCANNER.Data.Count((ScanResult x) => x.secScanType != GalriTo.SecBase.eSecScanType.None) > 0)
					{
						iThreat = 3;
					}
					else
					{
						List<int> list = new List<int>();
						// Joins each result to its category relations by SubCategory and keeps
						// those whose main category is credit card. Distinct stops a result that
						// matches several relation rows from being counted more than once.
						list.Add(getThreatValue.Invoke((from result in Program.oMainfrmRef.MAINSCANNER.Data
							join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
							select new
							{
								result,
								master
							} into a
							where a.master.MainCatagory == eBaseSections.CreditCard
							select a.result).Distinct<ScanResult>().Count<ScanResult>()));
						list.Add(getThreatValue.Invoke((from result in Program.oMainfrmRef.MAINSCANNER.Data
							join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
							select new
							{
								result,
								master
							} into a
							where a.master.MainCatagory == eBaseSections.SocialSecurity
							select a.result).Distinct<ScanResult>().Count<ScanResult>()));
						list.Add(getThreatValue.Invoke((from result in Program.oMainfrmRef.MAINSCANNER.Data
							join master in Program.oMainfrmRef.MAINSCANNER.LsCatagory_Relations on result.SubCategory equals master.SubCatagory
							select new
							{
								result,
								master
							} into a
							where a.master.MainCatagory == eBaseSections.Telephone
							select a.result).Distinct<ScanResult>().Count<ScanResult>()));
						// The highest of the three levels wins. For example, 12 credit card, 3
						// social security and 0 telephone results give the levels 2, 1 and 0, so
						// the result is 2.
						iThreat = list.Max();
					}
				}
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78680), ex);
			}
			return iThreat;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_CloseDlg()
		{
			try
			{
				// Close is passed as a delegate to UIThread, and any exception from that call is
				// logged.
				this.UIThread(delegate
				{
					this.Close();
				});
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78730), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_OuterAlreadyPurchased()
		{
			this.OnAlreadyPurchased();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void clickActivateNowUrl()
		{
			try
			{
				// Opens the purchase page with no discount and no content type.
				UIGlobalObjects.OpenBuyNowUrl("", eDiscount.None, eUtmContentType.None);
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78778), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Htmf_OnClickMoneyBack()
		{
			try
			{
				UIGlobalObjects.OpenMoneyBackURL();
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78838), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a fixed 665 by 403 pixel window with no border and no taskbar entry, filled by a
		/// browser with its scroll bars off. With AutoScaleMode set to None, the size is not
		/// rescaled for DPI, and layout stays suspended until every property has been set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.webTrial = new WebBrowser();
			base.SuspendLayout();
			this.webTrial.Dock = DockStyle.Fill;
			this.webTrial.Location = new Point(0, 0);
			this.webTrial.MinimumSize = new Size(20, 20);
			this.webTrial.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78902);
			this.webTrial.ScrollBarsEnabled = false;
			this.webTrial.Size = new Size(665, 403);
			this.webTrial.TabIndex = 0;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(665, 403);
			base.Controls.Add(this.webTrial);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78922);
			base.ShowInTaskbar = false;
			this.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(78922);
			base.ResumeLayout(false);
		}
	}
}
