/*
 * Shows one detected item and where it was found, in a borderless dialog whose title, label, field
 * width and eye toggle change with the scan type. Callers build the form and then call
 * UpdateDetails, which writes the location and hands the item to one of four per-type helpers.
 * Three fields link the helpers to pbEye_Click: bIsPw picks the masking style, bEyeState says
 * whether the value is hidden, and sCardNumber keeps the raw card value for re-showing. The OK
 * button and the frame's close button both close the form through UIThread. Exceptions are logged,
 * not thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriTo;

namespace FenvoTo.PS
{
    public partial class frmShowFileSystemDetails :  Form
    {
        /// <summary>
        /// Picks the pbEye_Click branch: true masks with PasswordChar, false swaps the card text.
        /// Only the password and social security paths set it, and nothing in this class sets it
        /// back to false.
        /// </summary>
        bool bIsPw;
        /// <summary>
        /// True while the value is hidden (masked or formatted) and the eyeopen image shows; false
        /// while the full value and the eyeclose image show. Each eye click flips it.
        /// </summary>
        bool bEyeState;

        //CSTN#569
        string sCardNumber;
        /// <summary>
        /// A single ToolTip is kept, so each SetToolTip call in AddToolTip replaces the earlier
        /// hint on pbEye.
        /// </summary>
        ToolTip oToolTip;

        public frmShowFileSystemDetails()
        {
            // Stays empty until CreditCardDetails stores the raw card value.
            sCardNumber = "";
            // Must run before the lines below, which use ucBaseUIControl1 and the labels that it
            // creates.
            InitializeComponent();
            this.ucBaseUIControl1.OnCloseClick += new FenvoTo.UC.ucBaseUIControl.delCloseMain(this.ucBaseUIControl1_OnCloseClick);
            this.ucBaseUIControl1.panelBotom.Height = 35;
            // Loads the password-style defaults; UpdateDetails overwrites title and label for the
            // other types.
            GetlocalizedStrings();
            oToolTip = new ToolTip();
        }

        private void ucBaseUIControl1_OnCloseClick(object sender, EventArgs e)
        {
            // Close goes through UIThread, the same way as in btnOk_Click.
            this.UIThread(delegate
           {
               Close();
           });
        }

        /// <summary>
        /// To get localized strings
        /// </summary>
        private void GetlocalizedStrings()
        {
            // If one lookup throws, the texts after it keep their designer values and the error is
            // logged.
            try
            {
                ucBaseUIControl1.TitleText = StringLoader.GetString(86284);
                lblLocation.Text = StringLoader.GetString(20470);
                lblItem.Text = StringLoader.GetString(20594);
                btnOk.Text = StringLoader.GetString(86678);
            }
            catch (Exception ee)
            {
                GlobalObjects.AppLogger.LogException(150914, ee);
            }
        }

        /// <summary>
        /// To update the details
        /// </summary>
        /// <param name="oBaseSubScanType"></param>
        /// <param name="sLocation"></param>
        /// <param name="sItem"></param>
        /// <param name="bIsOpenEye"></param>
        public void UpdateDetails(cEnumsAll.eBaseSubScanType oBaseSubScanType,string sLocation,string sItem,bool bIsOpenEye = true)
        {
            try
            {
                // Written before the switch, so the location shows even for None or for a type
                // with no case. Those leave the item field as it was.
                txtLocation.Text = sLocation;
                switch (oBaseSubScanType)
                {
                    case cEnumsAll.eBaseSubScanType.None:
                        break;
                    case cEnumsAll.eBaseSubScanType.Passwords:
                        // Set before PasswordDetails so that later eye clicks take the
                        // PasswordChar branch.
                        bIsPw = true;
                        PasswordDetails(sItem, bIsOpenEye);
                        break;
                    case cEnumsAll.eBaseSubScanType.CreditCard:
                        // bIsPw is not touched here, so clicks use the card branch unless an
                        // earlier call on this form set it.
                        CreditCardDetails(sItem, bIsOpenEye);
                        break; 
                    case cEnumsAll.eBaseSubScanType.SocialSecurity:
                        SocialSecurityDetails(sItem);
                        break;
                    case cEnumsAll.eBaseSubScanType.Telephone:
                        TelephoneDetails(sItem);
                        break;
                }
            }
            catch (Exception e)
            {
                // On failure the dialog stays open with whatever fields were already set.
                GlobalObjects.AppLogger.LogException(150914, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.UIThread(delegate
                {
                    this.Close();
                });
            }
            catch (Exception ee)
            {
                GlobalObjects.AppLogger.LogException(151008, ee);
            }
        }

        private void pbEye_Click(object sender, EventArgs e)
        {
            try
            {
                if (bIsPw)
                {
                    if (bEyeState)
                    {
                        // Example: UpdateDetails with the default bIsOpenEye true masks with '*'
                        // and sets bEyeState true. The first click lands here, clears the mask to
                        // reveal the text and shows eyeclose. The second click masks again.
                        txtItem.PasswordChar = '\0';
                        pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose;
                        bEyeState = false;

                        //CSTN#569
                        AddToolTip(false);
                    }
                    else
                    {
                        txtItem.PasswordChar = '*';
                        pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeopen;
                        bEyeState = true;

                        //CSTN#569
                        AddToolTip(true);
                    }
                }
                else //CC
                {
                    // Cards never use PasswordChar. Hiding replaces Text, and revealing copies the
                    // stored raw number back.
                    txtItem.PasswordChar = '\0';
                    if (bEyeState)
                    {
                        txtItem.Text = sCardNumber;
                        pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose; 
                        bEyeState = false;
                        AddToolTip(false);
                    }
                    else
                    {                        
                        pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeopen;
                        // The hidden form is always built from the raw number, not from the
                        // current Text, so repeated toggles do not stack formatting.
                        txtItem.Text = GlobalObjects.FormateCreditCardForHide(sCardNumber);
                        bEyeState = true;
                        AddToolTip(true);
                    }
                }
            }
            catch (Exception ee)
            {
                GlobalObjects.AppLogger.LogException(151086, ee);
            }
        }

        /// <summary>
        /// To update UI for Passwords
        /// </summary>
        /// <param name="sItem"></param>
        /// <param name="bIsOpenEye"></param>
        void PasswordDetails(string sItem,bool bIsOpenEye)
        {
            try
            {
                // The starting state comes from the caller; the UpdateDetails default of true
                // opens the password masked.
                bEyeState = bIsOpenEye;

                ucBaseUIControl1.TitleText = StringLoader.GetString(86284);
                lblItem.Text = StringLoader.GetString(20594);

                // The width of 400 leaves room for the 20-pixel eye at x 421. The types without
                // the eye widen the field to 419.
                txtItem.Size = new System.Drawing.Size(400, 21);                
                pbEye.Visible = true;

                if (bIsOpenEye)
                {
                    txtItem.PasswordChar = '*';
                    pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeopen;
                    AddToolTip(true);
                }
                else
                {
                    txtItem.PasswordChar = '\0';
                    pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose;
                    AddToolTip(false);
                }
                txtItem.Text = sItem;
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(151164, e);
            }
        }

        /// <summary>
        /// To update UI for CC
        /// </summary>
        /// <param name="sItem"></param>
        /// <param name="bIsOpenEye"></param>
        void CreditCardDetails(string sItem, bool bIsOpenEye)
        {
            try
            {
                // The raw value is stored before display so that pbEye_Click can restore it later.
                bEyeState = bIsOpenEye;

                //CSTN#569
                sCardNumber = sItem;

                ucBaseUIControl1.TitleText = StringLoader.GetString(87068);
                lblItem.Text = StringLoader.GetString(87118);

                txtItem.Size = new System.Drawing.Size(400, 21);
                
                pbEye.Visible = true;
                // Clears any '*' left by an earlier password display on this form, since cards are
                // hidden by text swapping.
                txtItem.PasswordChar = '\0';

                if (bIsOpenEye)
                {
                    pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeopen;

                    //CSTN#569
                    txtItem.Text = GlobalObjects.FormateCreditCardForHide(sCardNumber);
                    AddToolTip(true);
                }
                else
                {
                    pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose;

                    //CSTN#569
                    txtItem.Text = sItem;
                    AddToolTip(false);
                }
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(151250, e);
            }
        }

        /// <summary>
        /// To update UI for SS
        /// </summary>
        /// <param name="sItem"></param>
        void SocialSecurityDetails(string sItem)
        {
            try
            {
                // Marks the value as password-like, but pbEye is hidden below, so the user cannot
                // click the eye.
                bIsPw = true;
                ucBaseUIControl1.TitleText = StringLoader.GetString(87236);
                lblItem.Text = StringLoader.GetString(20804);

                // 419 matches txtLocation's width and fills the space that the hidden eye would
                // take.
                txtItem.Size = new System.Drawing.Size(419, 21);
                
                pbEye.Visible = false;
                txtItem.Text = sItem;
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(151340, e);
            }
        }

        /// <summary>
        /// To update UI for Phone
        /// </summary>
        /// <param name="sItem"></param>
        void TelephoneDetails(string sItem)
        {
            try
            {
                // Unlike the social security path, this one leaves bIsPw unchanged.
                ucBaseUIControl1.TitleText = StringLoader.GetString(87386);
                lblItem.Text = StringLoader.GetString(20890);

                txtItem.Size = new System.Drawing.Size(419, 21);
                
                pbEye.Visible = false;
                txtItem.Text = sItem;
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(151340, e);
            }
        }

        /// <summary>
        /// To add hint options for eye buttons
        /// </summary>
        /// <param name="bIsShow"></param>
        void AddToolTip(bool bIsShow)
        {
            try
            {
                // true goes with the hidden state and the eyeopen image, false with the shown
                // state and the eyeclose image. Each picks its own localized string.
                oToolTip.SetToolTip(pbEye, bIsShow ? StringLoader.GetString(86886) : StringLoader.GetString(86854));
            }
            catch (Exception e)
            {
                GlobalObjects.AppLogger.LogException(151438, e);
            }
        }
    }
}
