/*
 * Shows a borderless, round-cornered dialog whose whole face is a WebBrowser rendering an HTML
 * resource, and lets that page drive the dialog. The constructor builds the controls, then
 * InitControl attaches the load handler and hands the HTML and the form to SetBrowserContent. When
 * loading finishes, the handler injects style and script and calls the page's InitControl function
 * with the localized strings. The page calls back into the public Htmf_ methods, which the
 * ComVisible attribute exposes to COM, and each path that closes the dialog runs Close through
 * UIThread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using GalriTo;
using GalriTo.Helper;
using FenvoTo.UIClass;

namespace FenvoTo.PS
{
    [ComVisible(true)]
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class frmUnisNotifier_NPh : BaseNotificationForm
    {
        private IContainer components;
        private WebBrowser webUninstall;

        public frmUnisNotifier_NPh()
        {         
            // Any exception during setup is swallowed, so a failure leaves a partly built form
            // instead of reaching the caller.
            try
            {
                InitializeComponent();
                InitControl();
                // Width and height get 1 added because a GDI round-rect region leaves out its
                // right and bottom edges; the 8, 8 sets the width and height of the ellipse that
                // rounds each corner.
                this.Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width + 1, this.Height + 1, 8, 8));
            }
            catch { }
        }

        #region "PRIVATE MEMBERS "

        internal void InitControl()
        {
            try
            {
                // The handler is attached before the content is set, so it is already in place
                // when the page finishes loading.
                webUninstall.DocumentCompleted += webUninstall_DocumentCompleted;
                UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref webUninstall, FenvoTo.Properties.Resources.uninstall_noph, this);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("(1)err:UI.UninstallProtectionOptions.InitControl", ex);
            }
        }

        private void webUninstall_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser oWebBrowser = sender as WebBrowser;

                UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);
                // The strings become the script function's arguments in array order, so their
                // order must match the parameters the page expects.
                oWebBrowser.Document.InvokeScript("InitControl", GetlocalizedStrings());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("(2)err:UI.UninstallProtectionOptions.InitControl", ex);
            }
        }

        /// <summary>
        /// Builds fourteen strings in a fixed order, two of them format strings filled with 75, the
        /// same value Htmf_BuyNow sets as the discount. The array is built before AddRange, so if
        /// any lookup throws, nothing is added and an empty array is returned.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            GlobalObjects.GENERAL_SETTINGS.GetLastScanDetails();
            List<string> ltrings = null;
            try
            {
                ltrings = new List<string>();
                ltrings.AddRange(new string[] {   
                    StringLoader.GetString("Text183"),
                    StringLoader.GetString("Text181"),
                    string.Format(StringLoader.GetString("Text186"), 75),
                    StringLoader.GetString("Text185"),
                    StringLoader.GetString("Text187"),
                    StringLoader.GetString("Text182"),
                    StringLoader.GetString("Text195"),
                    StringLoader.GetString("Text192"),
                    StringLoader.GetString("Text193"),
                    StringLoader.GetString("Text191"),
                    StringLoader.GetString("Text190"),
                    StringLoader.GetString("Text188"),
                    StringLoader.GetString("Text189"),
                    string.Format(StringLoader.GetString("Text194"), 75)});
                    
              
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format(@"Error while getting localized strings....... {0}", this), ex);
            }

            return ltrings.ToArray();
        }

        /// <summary>
        /// Records Cancel before closing, so code reading NotifierResult sees the dialog as
        /// dismissed.
        /// </summary>
        public void Htmf_CloseDlg()
        {
            this.NotifierResult = eNotifierDlgResult.Cancel;
            this.UIThread(cyx);	
        }

        public void Htmf_CancelDlg()
        {
            this.NotifierResult = eNotifierDlgResult.Cancel;
            this.UIThread(cyy);	            
        }

        //This function is called by html on Buy Now link clicked
        public void Htmf_BuyNow()
        {
            try
            {
                // Set before the exit call, matching the 75 given to the page text.
                DiscountInPercent = 75;
                Htmf_OnClickBuyNowExit("buynow");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(@"Error in sunInstalledSoftwareFound Htmf_BuyNow function", ex);
            }
        }

        //This function is called by html on Uninstall link clicked
        public void Htmf_Uninstall()
        {
            // Unlike the other closing paths, this leaves NotifierResult at whatever value it
            // already held.
            this.UIThread(cyz);	            
        }

        #endregion

        #region "COMPONENT DESIGNER GENERATED CODE"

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
            this.webUninstall = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webUninstall
            // 
            this.webUninstall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webUninstall.IsWebBrowserContextMenuEnabled = false;
            this.webUninstall.Location = new System.Drawing.Point(0, 0);
            this.webUninstall.MinimumSize = new System.Drawing.Size(20, 20);
            this.webUninstall.Name = "webUninstall";
            this.webUninstall.ScrollBarsEnabled = false;
            this.webUninstall.Size = new System.Drawing.Size(690, 531);
            this.webUninstall.TabIndex = 0;
            // 
            // frmUninstallProtection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(690, 531);
            this.Controls.Add(this.webUninstall);
            this.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUninstallProtection";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }

        #endregion "COMPONENT DESIGNER GENERATED CODE"

        #region "DELEGATERS..."

        /// <summary>
        /// These run on the form's thread through UIThread, whichever thread the page's call
        /// arrived on.
        /// </summary>
        private void cyx()
        { this.Close();	}

        private void cyy()
        {this.Close();	}

        private void cyz()
        { this.Close(); }

        #endregion
    }
}
