/*
 * Hosts a borderless settings dialog that stays off the taskbar: a WebBrowser fills the client
 * area and a usSetting control is laid over it from y = 68 down. When a page finishes loading, the
 * handler injects style and script through UIGlobalObjects.oUIHelper and then calls the page's
 * setlocalizedStrings function with six localized labels. Htmf_CloseDlg closes the form and
 * Htmf_switchTabs selects a tab on the overlay's cTabSettings. InitializeComponent must run before
 * InitControl, because the handler is attached to the webSettings instance that
 * InitializeComponent creates.
 */
using System;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.UIClass;

namespace FenvoTo.UC
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
    public class frmSettings : Form
    {
        #region Fields

        private usSetting oSettingUC;

        private System.ComponentModel.IContainer components;

        public WebBrowser webSettings;

        #endregion

        #region Constructors

        public frmSettings()
        {
            InitializeComponent();
            usSetting uscSetting = new usSetting();
            uscSetting.Location = new System.Drawing.Point(0, 68);
            uscSetting.Size = new System.Drawing.Size(680, 400);
            oSettingUC = uscSetting;
            this.Controls.Add(oSettingUC);
            // webSettings was added to Controls first and is docked to fill, so the overlay is
            // raised in z-order to be drawn above the browser.
            oSettingUC.BringToFront();
            InitControl();
        }

        #endregion

        #region Methods

        internal void InitControl()
        {
            webSettings.DocumentCompleted += webSettings_DocumentCompleted;
        }

        void webSettings_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wbSettings = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wbSettings);
            // The string[] converts to object[], so InvokeScript passes each label as a separate
            // script argument, in the order GetlocalizedStrings builds them.
            wbSettings.Document.InvokeScript("setlocalizedStrings", GetlocalizedStrings());
        }

        /// <summary>
        /// The page reads these by position: argument one is ltSettings and argument six is
        /// ltApply, so adding or reordering entries must be matched in setlocalizedStrings.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            System.Collections.Generic.List<string> strings = null;
            try
            {

                strings = new System.Collections.Generic.List<string>();

                strings.AddRange(new string[]

            #region 
                    {
                            GalriTo.StringLoader.GetString("ltSettings"),
                            GalriTo.StringLoader.GetString("ltGeneral"),
                            GalriTo.StringLoader.GetString("ltTimer"),
                            GalriTo.StringLoader.GetString("ltCheckForUpdate"),
                            GalriTo.StringLoader.GetString("ltCancel"),
                            GalriTo.StringLoader.GetString("ltApply"),
                        }
            );
            #endregion
            }
            catch (Exception)
            {

            }
            return strings.ToArray();

        }

        public void Htmf_CloseDlg()
        {
            this.UIThread(() => { this.Close(); });
        }

        public void Htmf_switchTabs(int nTab)
        {
            // nTab is an index into the overlay's tab control, so 0 selects its first tab.
            oSettingUC.cTabSettings.SelectedIndex = nTab;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webSettings = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // webSettings
            this.webSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webSettings.IsWebBrowserContextMenuEnabled = false;
            this.webSettings.Location = new System.Drawing.Point(0, 0);
            this.webSettings.MinimumSize = new System.Drawing.Size(20, 20);
            this.webSettings.Name = "webSettings";
            this.webSettings.ScrollBarsEnabled = false;
            this.webSettings.Size = new System.Drawing.Size(680, 450);
            this.webSettings.TabIndex = 1;
            this.webSettings.WebBrowserShortcutsEnabled = false;
            // frmSettings
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ClientSize = new System.Drawing.Size(680, 450);
            this.Controls.Add(this.webSettings);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
