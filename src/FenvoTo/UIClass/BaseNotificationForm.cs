/*
 * Base form for notification dialogs: it holds the values the pages work with (discount, content
 * type and the NotifierResult read by whoever showed the dialog). With the parameterless
 * constructor, it closes itself after an hour. Its page-callable handlers record a result and
 * either close the form or open purchase and learn-more URLs.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;

namespace FenvoTo.UIClass
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class BaseNotificationForm : Form
    {
        public eUtmContentType UtmContentType { get; set; }
        public bool ShowDiscount { get; set; }
        public int DiscountInPercent { get; set; }
        public eNotifierDlgResult NotifierResult { get; set; }
        public bool AnimateWindow { get; set; }
        public int AutoCloseDelay { get; set; }

        public bool AutoClose { get; set; } = true;

        /// <summary>
        /// 3,600,000 ms; the bool constructor copies it into AutoCloseDelay, and the parameterless
        /// constructor then copies it into the timer once.
        /// </summary>
        public int NOTIFIER_AUTOCLOSE_TIME = 60 * 60 * 1000; // 60 mins
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread; only the parameterless constructor
        /// configures it.
        /// </summary>
        Timer TimerClose = new Timer();

        #region "Events"

        /// <summary>
        /// Runs the bool constructor first, so AutoCloseDelay is 3,600,000 and AutoClose is true
        /// when the timer is set; later changes to either property do not reach the timer.
        /// </summary>
        public BaseNotificationForm()
            : this(true)
        {
            ShowDiscount = false;
            DiscountInPercent = 0;
            UtmContentType = eUtmContentType.None;
            TimerClose.Interval = AutoCloseDelay;
            TimerClose.Enabled = AutoClose;
            TimerClose.Tick += new EventHandler(TimerClose_Tick);
        }
        /// <summary>
        /// Used on its own, this sets the properties but never configures the timer or attaches
        /// Tick, so no auto-close happens.
        /// </summary>
        public BaseNotificationForm(bool autoClose = true)
        {
            AutoClose = autoClose;
            AutoCloseDelay = NOTIFIER_AUTOCLOSE_TIME;
        }
        private void TimerClose_Tick(object sender, EventArgs e)
        {
            // Keeps the timer from closing the form while it is open in the designer.
            if (!DesignMode)
            {
                this.UIThread(delegate
                {
                    this.Close();
                });
            }
        }
        #endregion

        #region "Internal Functions"
        /// <summary>
        /// Stores the enum's underlying integer; Htmf_OnClickBuyNow casts it back to eDiscount.
        /// </summary>
        public void SetDiscount(eDiscount DisPercentage = eDiscount.None)
        {
            DiscountInPercent = (int)DisPercentage;
        }
        #endregion


        #region "HTML5 Events from JS"

        /// <summary>
        /// The result is set before closing so the owner reads AlreadyPurchased after the form
        /// closes.
        /// </summary>
        public void OnAlreadyPurchased()
        {
            try
            {
                NotifierResult = eNotifierDlgResult.AlreadyPurchased;
                this.UIThread(delegate
                {
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("OnClickBuyNowExit(): ", ex);
            }
        }

        /// <summary>
        /// Records BuyNow but leaves the form open; the button id, discount and content type go to
        /// the URL helper.
        /// </summary>
        public void Htmf_OnClickBuyNow(string oButtonId = "")
        {
            try
            {
                NotifierResult = eNotifierDlgResult.BuyNow;
                UIGlobalObjects.OpenBuyNowUrl(oButtonId, (eDiscount)this.DiscountInPercent, this.UtmContentType);
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_OnClickBuyNow(): ", ex);
            }
        }

        public void Htmf_OnClickBuyNowExit(string oButtonId = "")
        {
            try
            {
                // Exceptions from opening the URL are caught inside Htmf_OnClickBuyNow, so the
                // form still closes with BuyNow as its result.
                Htmf_OnClickBuyNow(oButtonId);
                this.UIThread(delegate
                {
                    this.Close();
                });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_OnClickBuyNowExit(): ", ex);
            }
        }

        /// <summary>
        /// Opens the learn-more URL without changing NotifierResult or closing the form.
        /// </summary>
        public void OnClickLearnMore()
        {
            try
            {
                UIGlobalObjects.OpenLearnMoreUrl();
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("UI: 9169494; OnClickLearnMore(): ", ex);
            }
        }

        #endregion //"HTML5 Events from JS"

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "BaseNotificationForm";
            this.ResumeLayout(false);
        }

    }//End - class
}//End - namespace
