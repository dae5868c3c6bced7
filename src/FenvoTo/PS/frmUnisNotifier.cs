/*
 * Shows a borderless, round-cornered notification form whose whole surface is a WebBrowser
 * displaying an embedded uninstall HTML resource. The constructor builds the controls, clips the
 * window to a rounded region and then loads the page, passing the form itself to the helper. When
 * the page finishes loading, style sheet and script are injected and the page's SetDisplayText
 * function receives the localized texts. The public Htmf_ methods end the dialog; two of them
 * record a Cancel result first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Helper;
using FenvoTo.UIClass;
using System.Security.Permissions;

namespace FenvoTo.PS
{
    [PermissionSet(SecurityAction.Demand,Name = "FullTrust"),ComVisible(true)]
    public class frmUnisNotifier : BaseNotificationForm
    {
        private System.ComponentModel.IContainer components;
        private WebBrowser webUninstall;

        #region Constructor

        public frmUnisNotifier()
        {
            InitializeComponent();

            // Runs after InitializeComponent so Width and Height already hold the 690 x 464 size;
            // the +1 widens the region because CreateRoundRectRgn leaves out its right and bottom
            // edges, and 8, 8 gives the corner ellipse size.
            Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0,
              Width + 1, Height + 1, 8, 8));
            
            InitControl();
        }

        internal void InitControl()
        {
            try
            {
                // The handler is attached before the content is set so the first DocumentCompleted
                // is not missed.
                webUninstall.DocumentCompleted += webUninstall_DocumentCompleted;                

                UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref webUninstall, FenvoTo.Properties.Resources.uninstall, this);

            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException( "UnisNotifier.HtmlControl", ex);
            }
        }        


        /// <summary>
        /// UnisStarterScreen document completed event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void webUninstall_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                // If the sender is not a WebBrowser, the later member access throws and the catch
                // only logs it, so no text is shown.
                var webBrowser = sender as WebBrowser;
                
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowser);

                // Localized content to the browser

                webBrowser.Document.InvokeScript("SetDisplayText", GetlocalizedStrings());

            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException( "UnisNotifier.webBrowser_DocumentCompleted", ex);
            }
        }

        /// <summary>
        /// Get localized strings
        /// </summary>
        /// <returns></returns>
        private string[] GetlocalizedStrings()
        {
            GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();

            List<string> strLocalizedStrings = null;
            try
            {
                strLocalizedStrings = new List<string>();
                // The order is positional: the page receives these 13 texts as arguments in this
                // sequence, so inserting or reordering entries shifts which text lands in which
                // slot.
                strLocalizedStrings.AddRange(new string[]
                {                    
                    StringLoader.GetString("XmlBasedUninstall_msg"),
                    StringLoader.GetString("UninstallHeading_lbl"),
                    StringLoader.GetString("UninstallLblYes_btn"),
                    StringLoader.GetString("UninstallLblNo_btn"),
                    StringLoader.GetString("UninstallLblOK_btn"),
                    StringLoader.GetString("UninstallLblCancel_btn"),
                    StringLoader.GetString("UninstallSettingsMsgOne"),
                    StringLoader.GetString("UninstallSettingsMsgTwo"),
                    StringLoader.GetString("UninstallbtnRemove_lbl"),
                    StringLoader.GetString("RepairHeading_lbl"),
                    StringLoader.GetString("RepairbtnRepair_lbl"),
                    StringLoader.GetString("RepairChangeSettingMsg_lbl"),
                    StringLoader.GetString("RepairRefeshbtnRepair_lbl"),                                        
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException( String.Format("ScanToCleanDlg.GetlocalizedStrings - {0}",this), ex);                
            }
            // The list is allocated before any string is loaded, so a failure while loading
            // returns an empty array here rather than throwing.
            return strLocalizedStrings.ToArray();
        }

        public void Htmf_CloseDlg()
        {
            // Both close paths set Cancel before closing so the result is in place once the form
            // has closed.
            NotifierResult = eNotifierDlgResult.Cancel;

            this.UIThread(delegate
            {
                this.Close();                
            });
        }

        public void Htmf_CancelDlg()
        {
            NotifierResult = eNotifierDlgResult.Cancel;

            this.UIThread(delegate { this.Close(); });

        }

        /// <summary>
        /// Unlike the two methods above, this leaves NotifierResult unchanged before closing.
        /// </summary>
        public void Htmf_Uninstall()
        {
            this.UIThread(delegate
            {
                this.Close();                
            });
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.webUninstall = new WebBrowser();
            this.SuspendLayout();
            // 
            // webUninstall
            // 
            this.webUninstall.Dock = DockStyle.Fill;
            this.webUninstall.IsWebBrowserContextMenuEnabled = false;
            this.webUninstall.Location = new Point(0, 0);
            this.webUninstall.MinimumSize = new Size(20, 20);
            this.webUninstall.Name = "webUninstall";
            this.webUninstall.ScrollBarsEnabled = false;
            this.webUninstall.Size = new Size(690, 464);
            this.webUninstall.TabIndex = 0;
            // 
            // frmUnisNotifier
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(690, 464);
            this.Controls.Add(this.webUninstall);
            this.Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmUnisNotifier";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmUnisNotifier";
            this.ResumeLayout(false);
        }
    }
}
