using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Upgrader;

namespace FenvoTo.UIClass
{
    /// <summary>
    /// Tray notifier for an online offer (an update entry of type OfferNotification): shows the
    /// offer's page at the size the offer gives, in the bottom-right corner of the screen. The
    /// page reaches Htmf_CloseDlg and Htmf_OnClickOffer through window.external.
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisible(true)]
    public class frmTrayNotifierWeb : BaseNotificationForm
    {
        private WebBrowser webOffer;

        private cUpgrade oOffer;

        public frmTrayNotifierWeb(cUpgrade oOfferUpdateDetails)
        {
            this.oOffer = oOfferUpdateDetails;
            this.webOffer = new WebBrowser();
            this.webOffer.Dock = DockStyle.Fill;
            this.webOffer.IsWebBrowserContextMenuEnabled = false;
            this.webOffer.ScrollBarsEnabled = false;
            this.webOffer.ObjectForScripting = this;
            this.Controls.Add(this.webOffer);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            if (this.oOffer.Notification != null && this.oOffer.Notification.Width > 0 && this.oOffer.Notification.Height > 0)
            {
                this.ClientSize = new Size(this.oOffer.Notification.Width, this.oOffer.Notification.Height);
            }
            this.webOffer.Navigate(this.oOffer.UpgradeUrl);
        }

        protected override void OnLoad(EventArgs e)
        {
            Rectangle rArea = Screen.PrimaryScreen.WorkingArea;
            this.SetDesktopLocation(rArea.Right - this.Width, rArea.Bottom - this.Height);
            base.OnLoad(e);
        }

        public void Htmf_CloseDlg()
        {
            this.UIThread(delegate
            {
                this.Close();
            });
        }

        public void Htmf_OnClickOffer()
        {
            UIGlobalObjects.LaunchBrowser(this.oOffer.Notification?.OfferUrlOnClick, "");
            this.Htmf_CloseDlg();
        }
    }
}
