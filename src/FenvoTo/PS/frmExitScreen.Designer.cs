using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;

using GalriTo;
namespace FenvoTo.PS
{
    /// <summary>
    /// This class handle the exit screens
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public class frmExitScreen : UIClass.BaseNotificationForm
    {
        #region Construtor/Load/Internal Functions

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmExitScreen()
        {
            InitializeComponent();
            InitControl();
        }
        /// <summary>
        /// Initializes the control and settings
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitControl()
        {
            this.webSettings.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webSettings_DocumentCompleted);
            UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref webSettings, global::FenvoTo.Properties.Resources.exitscreen, (Form)this);
        }

        /// <summary>
        /// Forms the document.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webSettings_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                System.Windows.Forms.WebBrowser browser = sender as System.Windows.Forms.WebBrowser;
                UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref browser);
                browser.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(13098, 10, 15), GetlocalizedStrings());
                webSettings.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(8896, 10, 15), new object[] { GalriTo.GlobalObjects.GetPhoneDisplayStatus(), GalriTo.GlobalObjects.GetPhoneNo() });
                browser.Document.InvokeScript(StringObfuscation.XorStrings.UnXor(1934, 10, 15), new object[] { GalriTo.GlobalObjects.bIsHideAllSeal });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(StringObfuscation.XorStrings.UnXor(8924, 10, 15), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] GetlocalizedStrings()
        {
            GalriTo.Settings.cLastScanSettings objLast_Settings = GalriTo.GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> strReturn = null;
            try
            {
                int iTotalTraceCount = GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails().TotalTraceCount;

                strReturn = new List<string> { };
                strReturn.AddRange(new string[] { GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9129, 10, 15)), String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9171, 10, 15)), iTotalTraceCount), GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2802, 10, 15)), GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2850, 10, 15)),GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9213, 10, 15)),GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2884, 10, 15)),
  GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9247, 10, 15)),GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9281, 10, 15)),String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(3124, 10, 15)),60), GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(3166, 10, 15)),
   String.Format(GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9315, 10, 15)),iTotalTraceCount), GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(2988, 10, 15)),
  GalriTo.GlobalObjects.GetPhoneNo(), GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(3080, 10, 15)),GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(3044, 10, 15)),GalriTo.StringLoader.GetString(StringObfuscation.XorStrings.UnXor(9353, 10, 15))});
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(String.Format(StringObfuscation.XorStrings.UnXor(7933, 10, 15), this), ex);
            }
            return strReturn.ToArray();
        }
        #endregion Construtor/Load/Internal Functions

        #region IDialogEx
        /// <summary>
        /// Perform window closing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_CloseDlg()
        {
            NotifierResult = FenvoTo.UIClass.eNotifierDlgResult.Close;
            this.UIThread(new Action(delCloseDlg));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OuterAlreadyPurchased()
        {
            this.OnAlreadyPurchased();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
                UIClass.UIGlobalObjects.OpenMcAfeeSecureLink();
            }
            catch (Exception exc)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(" Htmf_OnClickMcAfeeSecureLink ( ).", exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OpenNortonSecureLink()
        {
            try
            {
                UIClass.UIGlobalObjects.OpenNortonSecureLink();
            }
            catch (Exception exc)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(" Htmf_OnClickNortonSecureLink ( ).", exc);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OnClickMoneyBack()
        {
            try
            {
                UIClass.UIGlobalObjects.OpenMoneyBackURL();
            }
            catch (Exception exc)
            {
                GalriTo.GlobalObjects.AppLogger.LogException(" Htmf_OnClickMoneyBack ( ).", exc);
            }
        }

        #endregion
        #region Windows FormDesigner
        /// <summary>
        /// Perform window closing
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void delCloseDlg()
        {
            this.Close();
        }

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
            this.webSettings = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webSettings
            // 
            this.webSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSettings.IsWebBrowserContextMenuEnabled = false;
            this.webSettings.Location = new System.Drawing.Point(0, 0);
            this.webSettings.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSettings.Name = StringObfuscation.XorStrings.UnXor(3362, 10, 15);
            this.webSettings.ScrollBarsEnabled = false;
            this.webSettings.Size = new System.Drawing.Size(741, 501);
            this.webSettings.TabIndex = 1;
            this.webSettings.WebBrowserShortcutsEnabled = false;
            // 
            // frmExitScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(741, 501);
            this.Controls.Add(this.webSettings);
            this.Font = new System.Drawing.Font(StringObfuscation.XorStrings.UnXor(7397, 10, 15), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = StringObfuscation.XorStrings.UnXor(9392, 10, 15);
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion Windows FormDesigner

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webSettings;




    }
}
