/*
 * Two borderless WinForms notification forms each host a WebBrowser, load an embedded HTML
 * resource into it, and act once the page raises DocumentCompleted. At that point they insert the
 * shared stylesheet and script, then call two page functions: one gets a positional array of
 * localized strings built from the last scan summary, the other gets the global hide-seal flag.
 * frmPPINag is a centered, topmost dialog listing the total, password, credit card, social
 * security and telephone trace counts; it can close itself or hand control to the main form's
 * result screen. frmTrayNotifierDis2 slides up from the bottom-right of the primary screen on a
 * timer and shows discount text with buy and close actions. In both forms the DocumentCompleted
 * handler is attached before the content is set, and the scan details are read only when the page
 * finishes loading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Settings;
using FenvoTo.Properties;
using FenvoTo.UIClass;

namespace FenvoTo.PS
{
    /// <summary>
    /// Callers must have full trust, and ComVisible(true) exposes the public members through COM,
    /// which WebBrowser.ObjectForScripting requires of a scripting object.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmPPINag : BaseNotificationForm
    {
        private IContainer components;
        private WebBrowser webAlert;

        /// <summary>
        /// Order matters: the designer code must create webAlert before InitControl hooks its event
        /// and loads the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmPPINag()
        {
            LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
            InitializeComponent();
            InitControl();
        }

        /// <summary>
        /// A failure while hooking the event or setting the content is logged and not rethrown, so
        /// construction still completes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            try
            {
                // Subscribing before the content is set ensures the handler is already in place
                // when that load completes.
                this.webAlert.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webAlert_DocumentCompleted);
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webAlert, Resources.ppi, (Form) this);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88204), ex);
            }
        }

        /// <summary>
        /// The stylesheet and script are inserted before the InvokeScript calls, so those calls run
        /// against the document with the inserted script present; any failure is logged and not
        /// rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webAlert_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser oBrowser = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oBrowser);
                // InvokeScript passes each array element as a separate argument, so the order
                // built in GetlocalizedStrings is the contract with the page function; the
                // string[] passes as object[] through array covariance.
                oBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77848), (object[]) this.GetlocalizedStrings());
                oBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79024), new object[1]
                {
          (object) GlobalObjects.bIsHideAllSeal
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88252), ex);
            }
        }

        /// <summary>
        /// Builds fourteen entries in a fixed order: index 0 plain, 1 the total line, 2 plain, 3 to
        /// 6 the password, credit card, social security and telephone lines, 7 plain, 8 the bare
        /// total count, 9 to 13 plain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            cLastScanSettings cLastScanSettings = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            // If an exception is thrown after the list is created, it is logged and the entries
            // added so far are returned, so the page gets fewer than fourteen arguments.
            List<string> stringList = (List<string>) null;
            try
            {
                // With a non-empty registered user name, argument {0} of the template is a fixed
                // prefix joined to that name; otherwise it is empty. Argument {1} is
                // TotalTraceCount in both cases.
                string format = !string.IsNullOrEmpty(GlobalObjects.LicManager.regDetails.sUserName) ? string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88310)), (object) (PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(46342) + GlobalObjects.LicManager.regDetails.sUserName), (object) cLastScanSettings.TotalTraceCount) : string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88310)), (object) "", (object) cLastScanSettings.TotalTraceCount);
                int passwordTraceCount = cLastScanSettings.PasswordTraceCount;
                int creditCardCount = cLastScanSettings.CreditCardCount;
                int socialSecuritCount = cLastScanSettings.SocialSecuritCount;
                int telephoneCount = cLastScanSettings.TelephoneCount;
                stringList = new List<string>();
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88358)));
                stringList.Add(format);
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88394)));

                // Each category line is built the same way: a substring is removed from the loaded
                // template, the count is formatted into a small pattern, and that text becomes
                // argument {0} of the template.
                string passwordFormat = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88428)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
                // The pattern's middle piece is chosen by the count: 0 or less takes one piece and
                // any positive value the other, so counts of 0 and 3 render through different
                // patterns with the same outer pieces.
                string passwordCountFormat = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458) + (passwordTraceCount <= 0 ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512)) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538);
                stringList.Add(string.Format(passwordFormat, (object) string.Format(passwordCountFormat, (object) passwordTraceCount)));

                string creditCardFormat = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88566)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
                string creditCardCountFormat = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458) + (creditCardCount <= 0 ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512)) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538);
                stringList.Add(string.Format(creditCardFormat, (object) string.Format(creditCardCountFormat, (object) creditCardCount)));

                string socialSecurityFormat = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88596)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
                string socialSecurityCountFormat = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458) + (socialSecuritCount <= 0 ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512)) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538);
                stringList.Add(string.Format(socialSecurityFormat, (object) string.Format(socialSecurityCountFormat, (object) socialSecuritCount)));

                string telephoneFormat = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88626)).Replace(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(15286), "");
                string telephoneCountFormat = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88458) + (telephoneCount <= 0 ? PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88488) : PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88512)) + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88538);
                stringList.Add(string.Format(telephoneFormat, (object) string.Format(telephoneCountFormat, (object) telephoneCount)));

                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88658)));
                // The total is also sent on its own as the integer's ToString, separate from the
                // formatted total line at index 1.
                stringList.Add(cLastScanSettings.TotalTraceCount.ToString());
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88710)));
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88758)));
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88778)));
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88804)));
                stringList.Add(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88852)));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88896), (object) this), ex);
            }
            return stringList.ToArray();
        }

        /// <summary>
        /// Close is routed through UIThread rather than called directly; anything thrown is logged
        /// and not rethrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_CloseDlg()
        {
            try
            {
                this.UIThread((Action) (() => this.Close()));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88996), ex);
            }
        }

        /// <summary>
        /// Closes this dialog first, then has the main form close its other windows, change screens
        /// with arguments 2, 2, false, false, and show itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_SwitchScreensResult()
        {
            try
            {
                this.Htmf_CloseDlg();
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens(2, 2, false, false);
                Program.oMainfrmRef.ShowMainWindow();
                // While a scan is running, the main window stays on the screen just selected and
                // the result screen is not opened.
                if (GlobalObjects.SCAN_RUNNING)
                    return;
                Program.oMainfrmRef.ShowResultScreen();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89048), ex);
            }
        }

        /// <summary>
        /// Releases the components container when one exists, then lets the base form dispose its
        /// child controls, including the browser.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills a fixed 625 by 360 client area with its context menu and scroll bars
        /// off; AutoScaleMode.None keeps these sizes in pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webAlert = new WebBrowser();
            this.SuspendLayout();
            this.webAlert.Dock = DockStyle.Fill;
            this.webAlert.IsWebBrowserContextMenuEnabled = false;
            this.webAlert.Location = new Point(0, 0);
            this.webAlert.MinimumSize = new Size(20, 20);
            this.webAlert.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89122);
            this.webAlert.ScrollBarsEnabled = false;
            this.webAlert.Size = new Size(625, 360);
            this.webAlert.TabIndex = 1;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Control;
            this.ClientSize = new Size(625, 360);
            this.ControlBox = false;
            this.Controls.Add((Control) this.webAlert);
            this.Font = new Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 11f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89142);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89164);
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Same attributes as frmPPINag, giving the same COM exposure of the public Htmf_ members.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmTrayNotifierDis2 : BaseNotificationForm
    {
        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread and can move the form directly.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Current position of the slide animation; startPosY drops by 2 pixels on each tick.
        /// </summary>
        private int startPosX;
        private int startPosY;
        private IContainer components;
        private WebBrowser webViewer;

        /// <summary>
        /// SetDiscount runs before the page is loaded, ahead of the DocumentCompleted handler that
        /// reads DiscountInPercent; the timer is created here but started only in OnLoad.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmTrayNotifierDis2(eDiscount discount)
        {
            LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
            this.SetDiscount(discount);
            this.InitializeComponent();
            this.InitControl();
            this.TopMost = true;
            this.ShowInTaskbar = false;
            this.timer = new Timer();
            // A 10 ms interval is requested; the real tick rate is limited by the system timer
            // resolution.
            this.timer.Interval = 10;
            this.timer.Tick += new EventHandler(this.timer_Tick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmTrayNotifierDis2()
            : this(eDiscount.None)
        {
            LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
        }

        /// <summary>
        /// Places the form flush with the right of the primary working area, with its top at the
        /// working area's bottom, then starts the slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            this.startPosX = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            this.startPosY = Screen.PrimaryScreen.WorkingArea.Height;
            this.SetDesktopLocation(this.startPosX, this.startPosY);
            base.OnLoad(e);
            this.timer.Start();
        }

        /// <summary>
        /// Example: with a working-area height of 1040 and a form height of 330, Y starts at 1040
        /// and drops 2 per tick. At 710 the value is not below 1040 - 330, so the form is placed
        /// there. At 708 it is below, so the timer stops with the form's bottom edge on the working
        /// area's bottom after 165 moves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void timer_Tick(object sender, EventArgs e)
        {
            this.startPosY -= 2;
            if (this.startPosY < Screen.PrimaryScreen.WorkingArea.Height - this.Height)
            {
                this.timer.Stop();
            }
            else
            {
                this.SetDesktopLocation(this.startPosX, this.startPosY);
            }
        }

        /// <summary>
        /// No try/catch here, so a failure hooking the event or loading the content propagates out
        /// of the constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            this.webViewer.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webViewer_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webViewer, Resources.traynotifier_dis, (Form) this);
        }

        /// <summary>
        /// Same injection and two script calls as in frmPPINag, but errors propagate out of the
        /// handler instead of being logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webViewer_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser oBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oBrowser);
            oBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(77848), (object[]) this.GetlocalizedStrings());
            oBrowser.Document.InvokeScript(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(79024), new object[1]
            {
         (object) GlobalObjects.bIsHideAllSeal
            });
        }

        /// <summary>
        /// Seven entries in fixed order: indexes 0 and 3 take DiscountInPercent as argument {0},
        /// index 2 takes TotalTraceCount, and the rest are plain localized strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            cLastScanSettings cLastScanSettings = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> stringList = (List<string>) null;
            try
            {
                stringList = new List<string>();
                // The array is fully built before AddRange, so if any lookup or format fails the
                // list stays empty and the page receives no arguments.
                stringList.AddRange((IEnumerable<string>) new string[7]
                {
           string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89210)), (object) this.DiscountInPercent),
           StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89260)),
           string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89308)), (object) cLastScanSettings.TotalTraceCount),
           string.Format(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89352)), (object) this.DiscountInPercent),
           StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89400)),
           StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89426)),
           StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89474))
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89496), (object) this), ex);
            }
            return stringList.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_CloseDlg()
        {
            this.UIThread((Action) (() => this.Close()));
        }

        /// <summary>
        /// Delegates to the inherited Htmf_OnClickBuyNowExit with a fixed key string, logging
        /// anything it throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_BuyNow()
        {
            try
            {
                this.Htmf_OnClickBuyNowExit(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(11200));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89604), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The browser fills a 498 by 330 client area; TopMost and ShowInTaskbar are set in the
        /// constructor, and the start position comes from OnLoad.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webViewer = new WebBrowser();
            this.SuspendLayout();
            this.webViewer.Dock = DockStyle.Fill;
            this.webViewer.IsWebBrowserContextMenuEnabled = false;
            this.webViewer.Location = new Point(0, 0);
            this.webViewer.MinimumSize = new Size(20, 20);
            this.webViewer.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89658);
            this.webViewer.ScrollBarsEnabled = false;
            this.webViewer.Size = new Size(498, 330);
            this.webViewer.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(498, 330);
            this.Controls.Add((Control) this.webViewer);
            this.Font = new Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 11f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(89680);
            this.ResumeLayout(false);
        }
    }
}
