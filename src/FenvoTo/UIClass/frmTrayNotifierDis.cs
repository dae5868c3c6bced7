/*
 * A borderless, topmost discount notice whose body is an HTML page hosted in a WebBrowser. It
 * slides up into the bottom-right corner of the primary screen's working area. When the page
 * finishes loading, three page script functions receive, in turn, an array of localized texts, the
 * current year with the three before it, and a hide flag. The form is ComVisible and is handed
 * over with the page content. Its public Htmf_ methods close it or start the buy-now exit.
 */
using GalriTo;
using GalriTo.Settings;
using FenvoTo.Properties;
using FenvoTo.UIClass;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace FenvoTo.UIClass
{
	[ComVisible(true), PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
	public class frmTrayNotifierDis : BaseNotificationForm
	{
		private Timer timer;

		private int startPosX;

		private int startPosY;

		private IContainer components = null;

		private WebBrowser webViewer;

		public frmTrayNotifierDis(eDiscount discount)
		{
			// The discount is stored before the controls are built, so DiscountInPercent already
			// holds it when the page texts are formatted.
			this.SetDiscount(discount);
			this.InitializeComponent();
			// Some languages get a wider window than the designer's 559: 579 for either of the
			// first two language codes and 619 for the third. All other languages keep the default
			// width.
			bool flag = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToLower() == cLangTrans.TranslateGUIString(104760) || GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToLower() == cLangTrans.TranslateGUIString(105056);
			if (flag)
			{
				base.Width = 579;
			}
			else
			{
				bool flag2 = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.ShortNameAbv.ToLower() == cLangTrans.TranslateGUIString(105486);
				if (flag2)
				{
					base.Width = 619;
				}
			}
			this.InitControl();
			this.TopMost = true;
			this.ShowInTaskbar = false;
			this.timer = new Timer();
			// Each 10 ms tick moves the window up by 2 pixels.
			this.timer.Interval = 10;
			this.timer.Tick += new EventHandler(this.timer_Tick);
		}

		/// <summary>
		/// The parameterless form shows the notice with eDiscount.None.
		/// </summary>
		public frmTrayNotifierDis() : this(eDiscount.None)
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			// The window starts with its right edge on the working area's right edge and its top
			// at the working area's height, just below the visible area. The timer starts only
			// after base.OnLoad.
			this.startPosX = Screen.PrimaryScreen.WorkingArea.Width - base.Width;
			this.startPosY = Screen.PrimaryScreen.WorkingArea.Height;
			base.SetDesktopLocation(this.startPosX, this.startPosY);
			base.OnLoad(e);
			this.timer.Start();
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			this.startPosY -= 2;
			// Take a working area 1040 high and a form 370 high. Ticks set y to 1038, 1036 and so
			// on, down to 670. The next tick computes 668, which is below 670, so the timer stops
			// without moving the window. The form therefore rests bottom-aligned at 670.
			bool flag = this.startPosY < Screen.PrimaryScreen.WorkingArea.Height - base.Height;
			if (flag)
			{
				this.timer.Stop();
				// Once the slide ends, the stylesheet and script are inserted into the page again.
				UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref this.webViewer);
			}
			else
			{
				base.SetDesktopLocation(this.startPosX, this.startPosY);
			}
		}

		internal void InitControl()
		{
			this.webViewer.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webViewer_DocumentCompleted);
			UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webViewer, Resources.traynotifier_dis, this);
		}

		private void webViewer_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			WebBrowser webBrowser = sender as WebBrowser;
			// Styles and script are inserted before any InvokeScript call, so the functions being
			// called exist in the page.
			UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);
			// InvokeScript takes object[]. A string[] passes as that array itself, so each string
			// becomes a separate script argument rather than one array argument.
			webBrowser.Document.InvokeScript(cLangTrans.TranslateGUIString(76640), this.GetlocalizedStrings());
			webBrowser.Document.InvokeScript(cLangTrans.TranslateGUIString(117972), this.GetYearString());
			webBrowser.Document.InvokeScript(cLangTrans.TranslateGUIString(79024), new object[]
			{
				GlobalObjects.bIsHideAllSeal
			});
		}

		private string[] GetYearString()
		{
			List<string> list = null;
			try
			{
				list = new List<string>();
				int year = DateTime.Now.Year;
				// The years are added oldest first: Y-3, Y-2, Y-1, then Y.
				list.Add((year - 3).ToString());
				list.Add((year - 2).ToString());
				list.Add((year - 1).ToString());
				list.Add(year.ToString());
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(cLangTrans.TranslateGUIString(159782), ex);
			}
			return list.ToArray();
		}

		private string[] GetlocalizedStrings()
		{
			cLastScanSettings lastScanDetails = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
			List<string> result = null;
			try
			{
				bool flag = !string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sUserName);
				if (flag)
				{
					string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88310)), cLangTrans.TranslateGUIString(46342) + GlobalObjects.LicManager.regDetails.sUserName, lastScanDetails.TotalTraceCount);
				}
				else
				{
					string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88310)), "", lastScanDetails.TotalTraceCount);
				}
				// Page script reads this list by position, so entry order must not change. It
				// holds 14 entries. The discount percentage is used in entries 2, 5 and 12.
				result = new List<string>();
				int passwordTraceCount = lastScanDetails.PasswordTraceCount;
				int creditCardCount = lastScanDetails.CreditCardCount;
				int socialSecuritCount = lastScanDetails.SocialSecuritCount;
				int telephoneCount = lastScanDetails.TelephoneCount;
				result.Add(GlobalObjects.GetProductNameDesc());
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(89210)), this.DiscountInPercent));
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(89308)), lastScanDetails.TotalTraceCount));
				result.Add(StringLoader.GetString(cLangTrans.TranslateGUIString(89260)));
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(89352)), this.DiscountInPercent));
				// Each of the four count rows builds its number text from a shared prefix and
				// suffix. The middle fragment depends on whether the count is zero or less, or
				// positive. A placeholder text is first removed from the localized row template.
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88428)).Replace(cLangTrans.TranslateGUIString(15286), ""), string.Format(cLangTrans.TranslateGUIString(88458) + ((passwordTraceCount <= 0) ? cLangTrans.TranslateGUIString(88488) : cLangTrans.TranslateGUIString(88512)) + cLangTrans.TranslateGUIString(88538), passwordTraceCount)));
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88566)).Replace(cLangTrans.TranslateGUIString(15286), ""), string.Format(cLangTrans.TranslateGUIString(88458) + ((creditCardCount <= 0) ? cLangTrans.TranslateGUIString(88488) : cLangTrans.TranslateGUIString(88512)) + cLangTrans.TranslateGUIString(88538), creditCardCount)));
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88596)).Replace(cLangTrans.TranslateGUIString(15286), ""), string.Format(cLangTrans.TranslateGUIString(88458) + ((socialSecuritCount <= 0) ? cLangTrans.TranslateGUIString(88488) : cLangTrans.TranslateGUIString(88512)) + cLangTrans.TranslateGUIString(88538), socialSecuritCount)));
				result.Add(string.Format(StringLoader.GetString(cLangTrans.TranslateGUIString(88626)).Replace(cLangTrans.TranslateGUIString(15286), ""), string.Format(cLangTrans.TranslateGUIString(88458) + ((telephoneCount <= 0) ? cLangTrans.TranslateGUIString(88488) : cLangTrans.TranslateGUIString(88512)) + cLangTrans.TranslateGUIString(88538), telephoneCount)));
				result.Add(StringLoader.GetString(cLangTrans.TranslateGUIString(158616)));
				result.Add(StringLoader.GetString(cLangTrans.TranslateGUIString(158686)));
				result.Add(Convert.ToString(this.DiscountInPercent));
				result.Add(StringLoader.GetString(cLangTrans.TranslateGUIString(88658)));
				result.Add(StringLoader.GetString(cLangTrans.TranslateGUIString(159850)));
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(string.Format(cLangTrans.TranslateGUIString(89496), this), ex);
			}
			return result.ToArray();
		}

		public void Htmf_CloseDlg()
		{
			this.UIThread(delegate
			{
				this.Close();
			});
		}

		public void Htmf_BuyNow()
		{
			// Any failure is logged and not rethrown, so page script that calls this never sees an
			// exception.
			try
			{
				this.Htmf_OnClickBuyNowExit(cLangTrans.TranslateGUIString(11200));
			}
			catch (Exception ex)
			{
				GlobalObjects.AppLogger.LogException(cLangTrans.TranslateGUIString(89604), ex);
			}
		}

		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.webViewer = new WebBrowser();
			base.SuspendLayout();
			this.webViewer.Dock = DockStyle.Fill;
			this.webViewer.IsWebBrowserContextMenuEnabled = false;
			this.webViewer.Location = new Point(0, 0);
			this.webViewer.MinimumSize = new Size(20, 20);
			this.webViewer.Name = cLangTrans.TranslateGUIString(89658);
			this.webViewer.ScrollBarsEnabled = false;
			this.webViewer.Size = new Size(559, 370);
			this.webViewer.TabIndex = 0;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(559, 370);
			base.Controls.Add(this.webViewer);
			this.Font = new Font(cLangTrans.TranslateGUIString(38012), 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = cLangTrans.TranslateGUIString(89680);
			base.ResumeLayout(false);
		}
	}
}
