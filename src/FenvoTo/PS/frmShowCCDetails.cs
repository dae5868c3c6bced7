/*
 * Shows one credit card's number, holder name and expiry in a borderless window built on a shared
 * base control. A picture box toggles the number between its raw text and the text from
 * GlobalObjects.FormateCreditCardForHide. A caller builds the form, then calls UpdateDetails,
 * which stores the raw number and the starting toggle state that pbEye_Click later flips. The base
 * control's close icon and the OK button both close the form through UIThread, and each handler
 * logs errors instead of throwing them.
 */
namespace FenvoTo.PS
{
    using GalriTo;
    using GalriTo.Base;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmShowCCDetails : Form
    {
        private IContainer components;
        private ToolTip oToolTip;
        /// <summary>
        /// True while the number box shows the FormateCreditCardForHide result with the open-eye
        /// image, and false while it shows the raw number.
        /// </summary>
        private bool bEyeState;
        /// <summary>
        /// Raw number kept so each toggle can rebuild either view; it stays empty until
        /// UpdateDetails runs.
        /// </summary>
        private string sCardNumber;

        public frmShowCCDetails()
        {
            sCardNumber = string.Empty;
            // InitializeComponent must run first because the event hook and GetlocalizedStrings
            // use the controls it creates.
            InitializeComponent();
            ucBaseUIControl1.OnCloseClick += ucBaseUIControl1_OnCloseClick;
            ucBaseUIControl1.panelBotom.Height = 35;
            GetlocalizedStrings();
            oToolTip = new ToolTip();
        }

        void ucBaseUIControl1_OnCloseClick(object sender, System.EventArgs e)
        {
            try
            {
                this.UIThread(() =>
                   {
                       this.Close();

                   });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in Medication Authorisation setting", ex);
            }
        }

        private void GetlocalizedStrings()
        {
            try
            {
                ucBaseUIControl1.TitleText = FenvoTo.Properties.Resources.frmShowCCDetails_Title;
                lblCreditCardNumber.Text = FenvoTo.Properties.Resources.lblCreditCardNumber_Text;
                lblNameOnCard.Text = FenvoTo.Properties.Resources.lblNameOnCard_Text;
                lblExpirationDate.Text = FenvoTo.Properties.Resources.lblExpirationDate_Text;
                btnOk.Text = FenvoTo.Properties.Resources.Button_Ok;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in GetlocalizedStrings in frmShowCCDetails", ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.UIThread(() =>
                   {
                       this.Close();
                   });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error during click event of btnOk", ex);
            }
        }

        public void UpdateDetails(cCreditCard oCreditCard, bool bIsOpenEye)
        {
            try
            {

                bEyeState = bIsOpenEye;
                // A null oCreditCard throws here after bEyeState is already set; the exception is
                // logged and the boxes keep their text.
                sCardNumber = oCreditCard.sCreditCardNumber;

                if (bIsOpenEye)
                {
                    pbEye.Image = FenvoTo.Properties.Resources.textbox_eyeopen;
                    txtCardNumber.Text = GlobalObjects.FormateCreditCardForHide(sCardNumber);
                    AddToolTip(true);
                }
                else
                {
                    pbEye.Image = FenvoTo.Properties.Resources.textbox_eyeclose;
                    txtCardNumber.Text = sCardNumber;
                    AddToolTip(false);
                }

                txtNameOnCard.Text = oCreditCard.sCardHolderName;
                // Joining the two parts only tests whether either is non-empty, since C# treats
                // null as empty when joining strings. Month "04" with year "2027" gives "04/2027",
                // and "04" with an empty year gives "04/".
                txtExpirationDate.Text = (oCreditCard.sExpiryMonth + oCreditCard.sExpiryYear).Length > 0 ? string.Format("{0}/{1}", oCreditCard.sExpiryMonth, oCreditCard.sExpiryYear) : "";
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in GetlocalizedStrings in frmShowCCDetails", ex);
            }
        }

        private void pbEye_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirrors UpdateDetails with the state inverted, so the image, text, flag and
                // tooltip change together.
                if (bEyeState)
                {
                    pbEye.Image = FenvoTo.Properties.Resources.textbox_eyeclose;
                    txtCardNumber.Text = sCardNumber;
                    bEyeState = false;
                    AddToolTip(false);
                }
                else
                {
                    pbEye.Image = FenvoTo.Properties.Resources.textbox_eyeopen;
                    txtCardNumber.Text = GlobalObjects.FormateCreditCardForHide(sCardNumber);
                    bEyeState = true;
                    AddToolTip(true);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in eye button event of frmShowCCDetails", ex);
            }
        }

        private void AddToolTip(bool bIsShow)
        {
            try
            {
                // True selects the "lsFrm_LogView_Maked" string and false selects
                // "lsFrm_LogView_Show", looked up again on every call.
                oToolTip.SetToolTip(pbEye, !bIsShow ? StringLoader.GetString("lsFrm_LogView_Show") : StringLoader.GetString("lsFrm_LogView_Maked"));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in AddToolTip of frmShowCCDetails", ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk is also the CancelButton, so Escape clicks it. ucBaseUIControl1 is added last,
        /// which puts it behind the fields because it fills the form.
        /// </summary>
        private void InitializeComponent()
        {
            txtCardNumber = new TextBox();
            txtNameOnCard = new TextBox();
            txtExpirationDate = new TextBox();
            btnOk = new Button();
            pbEye = new PictureBox();
            lblCreditCardNumber = new cLabel();
            lblNameOnCard = new cLabel();
            lblExpirationDate = new cLabel();
            ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
            ((ISupportInitialize)(pbEye)).BeginInit();
            SuspendLayout();
            // 
            // txtCardNumber
            // 
            txtCardNumber.BackColor = Color.White;
            txtCardNumber.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtCardNumber.ForeColor = SystemColors.WindowText;
            txtCardNumber.Location = new Point(23, 58);
            txtCardNumber.Name = "txtCardNumber";
            txtCardNumber.ReadOnly = true;
            txtCardNumber.Size = new Size(403, 21);
            txtCardNumber.TabIndex = 24;
            // 
            // txtNameOnCard
            // 
            txtNameOnCard.BackColor = Color.White;
            txtNameOnCard.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtNameOnCard.ForeColor = SystemColors.WindowText;
            txtNameOnCard.Location = new Point(23, 103);
            txtNameOnCard.Name = "txtNameOnCard";
            txtNameOnCard.ReadOnly = true;
            txtNameOnCard.Size = new Size(422, 21);
            txtNameOnCard.TabIndex = 22;
            // 
            // txtExpirationDate
            // 
            txtExpirationDate.BackColor = Color.White;
            txtExpirationDate.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtExpirationDate.ForeColor = SystemColors.WindowText;
            txtExpirationDate.Location = new Point(24, 152);
            txtExpirationDate.Name = "txtExpirationDate";
            txtExpirationDate.ReadOnly = true;
            txtExpirationDate.Size = new Size(421, 21);
            txtExpirationDate.TabIndex = 20;
            // 
            // btnOk
            // 
            btnOk.Cursor = Cursors.Hand;
            btnOk.DialogResult = DialogResult.Cancel;
            btnOk.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnOk.Location = new Point(367, 195);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 19;
            btnOk.Text = FenvoTo.Properties.Resources.Button_Ok;
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // pbEye
            // 
            pbEye.Cursor = Cursors.Hand;
            pbEye.Image = FenvoTo.Properties.Resources.textbox_eyeclose;
            pbEye.Location = new Point(425, 58);
            pbEye.Name = "pbEye";
            pbEye.Size = new Size(20, 21);
            pbEye.TabIndex = 26;
            pbEye.TabStop = false;
            pbEye.Click += new EventHandler(pbEye_Click);
            // 
            // lblCreditCardNumber
            // 
            lblCreditCardNumber.AlternateFont = null;
            lblCreditCardNumber.AutoSize = true;
            lblCreditCardNumber.BackColor = Color.White;
            lblCreditCardNumber.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblCreditCardNumber.Location = new Point(19, 38);
            lblCreditCardNumber.MainFont = null;
            lblCreditCardNumber.Name = "lblCreditCardNumber";
            lblCreditCardNumber.Size = new Size(119, 15);
            lblCreditCardNumber.TabIndex = 25;
            lblCreditCardNumber.Text = "Credit Card Number:";
            // 
            // lblNameOnCard
            // 
            lblNameOnCard.AlternateFont = null;
            lblNameOnCard.AutoSize = true;
            lblNameOnCard.BackColor = Color.White;
            lblNameOnCard.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblNameOnCard.Location = new Point(19, 85);
            lblNameOnCard.MainFont = null;
            lblNameOnCard.Name = "lblNameOnCard";
            lblNameOnCard.Size = new Size(89, 15);
            lblNameOnCard.TabIndex = 23;
            lblNameOnCard.Text = "Name On Card:";
            // 
            // lblExpirationDate
            // 
            lblExpirationDate.AlternateFont = null;
            lblExpirationDate.AutoSize = true;
            lblExpirationDate.BackColor = Color.White;
            lblExpirationDate.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblExpirationDate.Location = new Point(19, 130);
            lblExpirationDate.MainFont = null;
            lblExpirationDate.Name = "lblExpirationDate";
            lblExpirationDate.Size = new Size(167, 15);
            lblExpirationDate.TabIndex = 21;
            lblExpirationDate.Text = "Expiration Date (mm/yyyy):";
            // 
            // ucBaseUIControl1
            // 
            ucBaseUIControl1.BackColor = Color.White;
            ucBaseUIControl1.BorderStyle = BorderStyle.FixedSingle;
            ucBaseUIControl1.Dock = DockStyle.Fill;
            ucBaseUIControl1.Font = new Font("Arial", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            ucBaseUIControl1.Location = new Point(0, 0);
            ucBaseUIControl1.Name = "ucBaseUIControl1";
            ucBaseUIControl1.Size = new Size(460, 227);
            ucBaseUIControl1.TabIndex = 2;
            ucBaseUIControl1.TitleText = null;
            // 
            // frmShowCCDetails
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnOk;
            ClientSize = new Size(460, 227);
            Controls.Add(pbEye);
            Controls.Add(lblCreditCardNumber);
            Controls.Add(txtCardNumber);
            Controls.Add(lblNameOnCard);
            Controls.Add(txtNameOnCard);
            Controls.Add(lblExpirationDate);
            Controls.Add(txtExpirationDate);
            Controls.Add(btnOk);
            Controls.Add(ucBaseUIControl1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmShowCCDetails";
            ShowInTaskbar = false;
            Text = "frmShowCCDetails";
            ((ISupportInitialize)(pbEye)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        private FenvoTo.UC.ucBaseUIControl ucBaseUIControl1;
        private TextBox txtCardNumber;
        private TextBox txtNameOnCard;
        private TextBox txtExpirationDate;
        private Button btnOk;
        private cLabel lblCreditCardNumber;
        private cLabel lblNameOnCard;
        private cLabel lblExpirationDate;
        private PictureBox pbEye;
    }
}
