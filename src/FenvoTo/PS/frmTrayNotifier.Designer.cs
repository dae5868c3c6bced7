using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using GalriTo;
namespace FenvoTo.PS
{
    /// <summary>
    /// This class handle the tray notifier, this will slide up above the right end of the tray bar
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class frmTrayNotifier : UIClass.BaseNotificationForm
    {
        System.Windows.Forms.Timer timer;
        int startPosX, startPosY;
        #region Construtor/Load/Internal Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmTrayNotifier()
        {
            InitializeComponent();
            InitControl();

            this.TopMost = true;
            this.ShowInTaskbar = false;

            timer = new System.Windows.Forms.Timer();
            timer.Interval = 10;
            timer.Tick += new EventHandler(timer_Tick);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            startPosX = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            startPosY = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            this.SetDesktopLocation(startPosX, startPosY);
            base.OnLoad(e);

            timer.Start();
        }

        /// <summary>
        /// animating up the window 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                startPosY -= 5; // this is the speed; decrease to go slower
                if (startPosY < System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height)
                {
                    timer.Stop();
                    UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webAlert);
                }
                else
                {
                    this.SetDesktopLocation(startPosX, startPosY);

                }

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Initializes the control and settings
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            this.webAlert.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webAlert_DocumentCompleted);
            UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAlert, global::FenvoTo.Properties.Resources.trronotifiernew, (Form)this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webAlert_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            System.Windows.Forms.WebBrowser browser = sender as System.Windows.Forms.WebBrowser;

            UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref browser);
            browser.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(2570, 10, 15), GetlocalizedStrings());
            browser.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(2960, 10, 15), GetYearString());
            browser.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(1934, 10, 15), new object[]{GalriTo.GlobalObjects.bIsHideAllSeal});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetYearString()
        {
            List<string> Years = null;
            try
            {
                Years = new List<string> { };
                int CurrentYear = DateTime.Now.Year;
                Years.Add((CurrentYear - 3).ToString());
                Years.Add((CurrentYear - 2).ToString());
                Years.Add((CurrentYear - 1).ToString());
                Years.Add(CurrentYear.ToString());

            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Main - GetYearString ( ).", ex);
            }

            return Years.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            GalriTo.Settings.cLastScanSettings objLast_Settings = GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> strReturn = null;
            try
            {

                string strTotal;
                if (!String.IsNullOrEmpty(GalriTo.GlobalObjects.LicManager.regDetails.sUserName))
                    strTotal = string.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2589, 10, 15)), StringObfuscation.XorStrings.UnXor(1339, 10, 15) + GalriTo.GlobalObjects.LicManager.regDetails.sUserName, objLast_Settings.TotalTraceCount);
                else
                    strTotal = string.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2589, 10, 15)), "", objLast_Settings.TotalTraceCount);

                int PasswordsCount = objLast_Settings.PasswordTraceCount;

                int CreditCardCount = objLast_Settings.CreditCardCount;

                int SocialSecurityCount = objLast_Settings.SocialSecuritCount;

                int TelephoneCount = objLast_Settings.TelephoneCount;

                strReturn = new List<string> { };
                strReturn.Add(GalriTo.GlobalObjects.GetProductNameDesc());
                strReturn.Add(strTotal);
                strReturn.Add(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2623, 10, 15)));
                strReturn.Add(String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2657, 10, 15)).Replace(StringObfuscation.XorStrings.UnXor(596, 10, 15), ""), String.Format(StringObfuscation.XorStrings.UnXor(5856, 10, 15) + (PasswordsCount <= 0 ? StringObfuscation.XorStrings.UnXor(49735, 10, 15) : StringObfuscation.XorStrings.UnXor(49853, 10, 15)) + StringObfuscation.XorStrings.UnXor(1141, 10, 15), PasswordsCount)));

                strReturn.Add(String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2695, 10, 15)).Replace(StringObfuscation.XorStrings.UnXor(596, 10, 15), ""), String.Format(StringObfuscation.XorStrings.UnXor(5856, 10, 15) + (CreditCardCount <= 0 ? StringObfuscation.XorStrings.UnXor(49735, 10, 15) : StringObfuscation.XorStrings.UnXor(49853, 10, 15)) + StringObfuscation.XorStrings.UnXor(1141, 10, 15), CreditCardCount)));
                strReturn.Add(String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2729, 10, 15)).Replace(StringObfuscation.XorStrings.UnXor(596, 10, 15), ""), String.Format(StringObfuscation.XorStrings.UnXor(5856, 10, 15) + (SocialSecurityCount <= 0 ? StringObfuscation.XorStrings.UnXor(49735, 10, 15) : StringObfuscation.XorStrings.UnXor(49853, 10, 15)) + StringObfuscation.XorStrings.UnXor(1141, 10, 15), SocialSecurityCount)));
                strReturn.Add(String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2759, 10, 15)).Replace(StringObfuscation.XorStrings.UnXor(596, 10, 15), ""), String.Format(StringObfuscation.XorStrings.UnXor(5856, 10, 15) + (TelephoneCount <= 0 ? StringObfuscation.XorStrings.UnXor(49735, 10, 15) : StringObfuscation.XorStrings.UnXor(49853, 10, 15)) + StringObfuscation.XorStrings.UnXor(1141, 10, 15), TelephoneCount)));
                strReturn.Add(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(13230, 10, 15)));
                strReturn.Add(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(14019, 10, 15)));
                strReturn.Add(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(13959, 10, 15)));
                strReturn.Add(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2791, 10, 15)));
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(String.Format(StringObfuscation.XorStrings.UnXor(2846, 10, 15), this), ex);
            }
            return strReturn.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_CloseDlg()
        {
            this.UIThread(new Action(delCloseDlg));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_SwitchScreensResult()
        {
            try
            {
                Htmf_CloseDlg();
                Program.oMainfrmRef.CloseOtherWindows("", null);
                Program.oMainfrmRef.Htmf_ChangeScreens(2, 2, false, false);
                Program.oMainfrmRef.ShowMainWindow();
                if (!GalriTo.GlobalObjects.SCAN_RUNNING)
                {
                    Program.oMainfrmRef.ShowResultScreen();
                }

            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(String.Format(StringObfuscation.XorStrings.UnXor(3003, 10, 15), this), ex);
            }

        }
        #endregion Construtor/Load/Internal Functions

        #region IDialogEx Members

        /// <summary>
        /// Perform window closing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void delCloseDlg()
        {
            this.Close();
        }
        #endregion IDialogEx Members

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webAlert = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webAlert
            // 
            this.webAlert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webAlert.IsWebBrowserContextMenuEnabled = false;
            this.webAlert.Location = new System.Drawing.Point(0, 0);
            this.webAlert.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAlert.Name = StringObfuscation.XorStrings.UnXor(3029, 10, 15);
            this.webAlert.ScrollBarsEnabled = false;
            this.webAlert.Size = new System.Drawing.Size(612, 385);
            this.webAlert.TabIndex = 0;
            // 
            // frmTrayNotifier
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(612, 385);
            this.ControlBox = false;
            this.Controls.Add(this.webAlert);
            this.Font = new System.Drawing.Font(StringObfuscation.XorStrings.UnXor(7397, 10, 15), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = StringObfuscation.XorStrings.UnXor(3138, 10, 15);
            this.Text = StringObfuscation.XorStrings.UnXor(3195, 10, 15);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webAlert;



        

    }
}
