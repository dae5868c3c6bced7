namespace FenvoTo.PS
{
    using GalriTo;
    using GalriTo.Base;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Details of a telephone number found in a browser store: the number, and the name and
    /// e-mail stored with it. Built like frmShowCCDetails.
    /// </summary>
    public class frmShowPhoneDetails : Form
    {
        private IContainer components;

        public frmShowPhoneDetails()
        {
            InitializeComponent();
            ucBaseUIControl1.OnCloseClick += ucBaseUIControl1_OnCloseClick;
            ucBaseUIControl1.panelBotom.Height = 35;
            GetlocalizedStrings();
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
                GlobalObjects.AppLogger.LogException("Error in close of frmShowPhoneDetails", ex);
            }
        }

        private void GetlocalizedStrings()
        {
            try
            {
                ucBaseUIControl1.TitleText = FenvoTo.Properties.Resources.frmShowPhoneDetails_Title;
                lblTelephoneNumber.Text = FenvoTo.Properties.Resources.lblTelephoneNumber_Text;
                lblName.Text = FenvoTo.Properties.Resources.lblName_Text;
                lblEmail.Text = FenvoTo.Properties.Resources.lblEmail_Text;
                btnOk.Text = FenvoTo.Properties.Resources.Button_Ok;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in GetlocalizedStrings in frmShowPhoneDetails", ex);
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

        public void UpdateDetails(cTelephone oTelephone)
        {
            try
            {
                txtTelephoneNumber.Text = oTelephone.sTelephoneNumber;
                txtName.Text = oTelephone.sName;
                txtEmail.Text = oTelephone.sEmail;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in UpdateDetails in frmShowPhoneDetails", ex);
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

        private void InitializeComponent()
        {
            txtTelephoneNumber = new TextBox();
            txtName = new TextBox();
            txtEmail = new TextBox();
            btnOk = new Button();
            lblTelephoneNumber = new cLabel();
            lblName = new cLabel();
            lblEmail = new cLabel();
            ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
            SuspendLayout();
            // 
            // txtTelephoneNumber
            // 
            txtTelephoneNumber.BackColor = Color.White;
            txtTelephoneNumber.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtTelephoneNumber.Location = new Point(23, 58);
            txtTelephoneNumber.Name = "txtTelephoneNumber";
            txtTelephoneNumber.ReadOnly = true;
            txtTelephoneNumber.Size = new Size(422, 21);
            txtTelephoneNumber.TabIndex = 24;
            // 
            // txtName
            // 
            txtName.BackColor = Color.White;
            txtName.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtName.Location = new Point(23, 103);
            txtName.Name = "txtName";
            txtName.ReadOnly = true;
            txtName.Size = new Size(422, 21);
            txtName.TabIndex = 22;
            // 
            // txtEmail
            // 
            txtEmail.BackColor = Color.White;
            txtEmail.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtEmail.Location = new Point(23, 152);
            txtEmail.Name = "txtEmail";
            txtEmail.ReadOnly = true;
            txtEmail.Size = new Size(422, 21);
            txtEmail.TabIndex = 20;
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
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // lblTelephoneNumber
            // 
            lblTelephoneNumber.AutoSize = true;
            lblTelephoneNumber.BackColor = Color.White;
            lblTelephoneNumber.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblTelephoneNumber.Location = new Point(19, 38);
            lblTelephoneNumber.Name = "lblTelephoneNumber";
            lblTelephoneNumber.TabIndex = 25;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.BackColor = Color.White;
            lblName.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblName.Location = new Point(19, 85);
            lblName.Name = "lblName";
            lblName.TabIndex = 23;
            // 
            // lblEmail
            // 
            lblEmail.AutoSize = true;
            lblEmail.BackColor = Color.White;
            lblEmail.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblEmail.Location = new Point(19, 130);
            lblEmail.Name = "lblEmail";
            lblEmail.TabIndex = 21;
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
            // 
            // frmShowPhoneDetails
            // 
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnOk;
            ClientSize = new Size(460, 227);
            Controls.Add(lblTelephoneNumber);
            Controls.Add(txtTelephoneNumber);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(lblEmail);
            Controls.Add(txtEmail);
            Controls.Add(btnOk);
            Controls.Add(ucBaseUIControl1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmShowPhoneDetails";
            ShowInTaskbar = false;
            Text = "frmShowPhoneDetails";
            ResumeLayout(false);
            PerformLayout();
        }

        private FenvoTo.UC.ucBaseUIControl ucBaseUIControl1;
        private TextBox txtTelephoneNumber;
        private TextBox txtName;
        private TextBox txtEmail;
        private Button btnOk;
        private cLabel lblTelephoneNumber;
        private cLabel lblName;
        private cLabel lblEmail;
    }
}
