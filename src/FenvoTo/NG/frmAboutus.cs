/*
 * Shows an About dialog whose whole surface is a WebBrowser filled from the About resource page.
 * The constructor builds the controls, clips the form to a rounded rectangle and starts loading
 * the page. Once the document completes, the handler injects shared styles and script, then calls
 * page functions to fill in localized text and to set seal visibility. The public Htmf_ methods
 * and clickSupprtEmail are COM-visible entry points that open a mail link or an external page, or
 * close the dialog, and each logs failures instead of rethrowing them.
 */
using System;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Helper;
using System.Collections.Generic;
using FenvoTo.UIClass;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenvoTo.NG
{
    /// <summary>
    /// ComVisible exposes the public methods to COM, which a WebBrowser requires of an object whose
    /// methods page script calls; the FullTrust demand requires callers to hold full trust.
    /// </summary>
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmAboutus : BaseNotificationForm
    {
        private System.ComponentModel.IContainer components;
        private WebBrowser webAboutUs;

        public frmAboutus()
        {
            InitializeComponent();
            // Must follow InitializeComponent so that Width and Height are the 650 by 422 size set
            // there; CreateRoundRectRgn builds a region with 10 by 10 pixel corner ellipses, so
            // the borderless form shows rounded corners.
            this.Region = System.Drawing.Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width, this.Height, 10, 10));
            InitControl();
        }

        internal void InitControl()
        {
            // The handler is attached before the content is set so that the completion of this
            // load reaches it.
            webAboutUs.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webAboutUs_DocumentCompleted);
            UIGlobalObjects.oUIHelper.SetBrowserContent(ref webAboutUs, Properties.Resources.About, this); 
        }

        private void webAboutUs_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser oWebBrowser = sender as WebBrowser;
            UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref oWebBrowser);
            // Each string in the array becomes one script argument, in order, so localizeDocument
            // receives the values by position; the string[] can be passed as object[] through
            // array covariance.
            oWebBrowser.Document.InvokeScript("localizeDocument", GetlocalizedStrings() as object[]);
            
            HtmlDocument oDoc = oWebBrowser.Document;
            // Passes the hide flag as the single script argument.
            oDoc.InvokeScript("HideAllSeal", new object[1] { GlobalObjects.bIsHideAllSeal });
            
        }

        /// <summary>
        /// Builds the ordered argument list for localizeDocument, mixing resource lookups with
        /// runtime values such as the version, the email address and the web URL. Reordering the
        /// Add calls changes which position each value arrives in. If any lookup throws, the
        /// exception is logged and only the strings added before it are returned, so the page gets
        /// a shorter list.
        /// </summary>
        private string[] GetlocalizedStrings()
        {
            List<string> sLocalizedStrings = null;
            try
            {
                sLocalizedStrings = new List<string>();

                sLocalizedStrings.Add(StringLoader.GetString("Title_About"));
                sLocalizedStrings.Add(StringLoader.GetString("Header_About"));
                sLocalizedStrings.Add(StringLoader.GetString("Version"));
                sLocalizedStrings.Add(GlobalObjects.GetApplicationVersion());
                sLocalizedStrings.Add(StringLoader.GetString("Head_Licensed_To"));
                sLocalizedStrings.Add(StringLoader.GetString(EnumHelper.TitleOf(GlobalObjects.LicManager.regDetails.RegStatus)));
                sLocalizedStrings.Add(StringLoader.GetString("Support_Email"));
                sLocalizedStrings.Add(GlobalObjects.GetURLEmail());
                sLocalizedStrings.Add(StringLoader.GetString("Head_Copyright"));
                sLocalizedStrings.Add(StringLoader.GetString("Copyright__Info").Replace(GlobalObjects.GetProductName(), GlobalObjects.GetCopyrightDetails()));
                sLocalizedStrings.Add(GlobalObjects.GetURLWeb());
                // Adds the same Support_Email string a second time, at a later position in the
                // argument list.
                sLocalizedStrings.Add(StringLoader.GetString("Support_Email")); //Support email
                sLocalizedStrings.Add(StringLoader.GetString("Data_Protection_Declaration"));
                sLocalizedStrings.Add(StringLoader.GetString("Link_License_Agreement"));
                sLocalizedStrings.Add(StringLoader.GetString("Link_Uninstall_Instructions"));
                sLocalizedStrings.Add(StringLoader.GetString("Footer_About"));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(string.Format("Exception in {0}", this), ex);
            }

            return sLocalizedStrings.ToArray();
        }

        /// <summary>
        /// Closes through cdu passed to UIThread instead of calling Close here.
        /// </summary>
        public void Htmf_CloseDlg()
        {
            this.UIThread(cdu);
        }

        private void cdu()
        {
            this.Close();
        }

        /// <summary>
        /// Starts the mailto link for the support address through RunPrc, logging and swallowing
        /// any failure; the body matches Htmf_ClickSupprtEmail apart from the log text.
        /// </summary>
        public void clickSupprtEmail()
        {
            try
            {
                GlobalObjects.oHelper.RunPrc(@"mailto:" + GlobalObjects.GetURLEmail(), "", false, true, false);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in clickSupprtEmail", ex);
            }
        }

        public void Htmf_ClickSupprtEmail()
        {
            try
            {
                GlobalObjects.oHelper.RunPrc(@"mailto:" + GlobalObjects.GetURLEmail(), "", false, true, false);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_ClickSupprtEmail", ex);
            }
        }

        //Open Company URL 
        public void Htmf_clickCompanyWeb()
        {
            try
            {
                UIGlobalObjects.OpenCompanyUrl();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_clickCompanyWeb() in frmAboutus;", ex);
            }

        }

        //Open License agreement webpage in browser
        public void Htmf_LicenseAgreement()
        {
            try
            {
                UIGlobalObjects.OpenEULALink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_LicenseAgreement() in frmAboutus", ex);
            }
        }

        //Open Privacy policy in browser
        public void Htmf_PrivacyPolicy()
        {
            try
            {
                UIGlobalObjects.OpenPrivacyPolicyLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_PrivacyPolicy()  in frmAboutus", ex);
            }
        }

        //Open uninstall instruction in browser
        public void Htmf_UninstallInstructions()
        {
            try
            {
                UIGlobalObjects.OpenUninstallInstructionLink();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Exception in Htmf_UninstallInstructions()  in frmAboutus", ex);
            }
        }

        /// <summary>
        /// Disposes components only on explicit disposal, then always lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless 650 by 422 form that is hidden from the taskbar, with the browser
        /// filling it and its scroll bars and context menu turned off; layout is suspended while
        /// the properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.webAboutUs = new WebBrowser();
            this.SuspendLayout();
            this.webAboutUs.Dock = DockStyle.Fill;
            this.webAboutUs.IsWebBrowserContextMenuEnabled = false;
            this.webAboutUs.Location = new System.Drawing.Point(0, 0);
            this.webAboutUs.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAboutUs.Name = "webAboutUs";
            this.webAboutUs.ScrollBarsEnabled = false;
            this.webAboutUs.Size = new System.Drawing.Size(650, 422);
            this.webAboutUs.TabIndex = 0;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(650, 422);
            this.Controls.Add(this.webAboutUs);
            this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmAboutus";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
