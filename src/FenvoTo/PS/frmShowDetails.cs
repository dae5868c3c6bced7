namespace FenvoTo.PS
{
    using GalriTo;
    using GalriTo.Base;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Details of a password found in a browser store: site, user name and the password, masked
    /// while the eye is open. Built like frmShowCCDetails.
    /// </summary>
    public class frmShowDetails : Form
    {
        private IContainer components;
        private ToolTip oToolTip;
        private bool bEyeState;

        public frmShowDetails()
        {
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
                GlobalObjects.AppLogger.LogException("Error in close of frmShowDetails", ex);
            }
        }

        private void GetlocalizedStrings()
        {
            try
            {
                ucBaseUIControl1.TitleText = FenvoTo.Properties.Resources.frmShowDetails_Title;
                lblWebsite.Text = FenvoTo.Properties.Resources.lblWebsite_Text;
                lblUserName.Text = FenvoTo.Properties.Resources.lblUserName_Text;
                lblPassword.Text = FenvoTo.Properties.Resources.lblPassword_Text;
                btnOk.Text = FenvoTo.Properties.Resources.Button_Ok;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in GetlocalizedStrings in frmShowDetails", ex);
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

        public void UpdateDetails(cPassword oPassword, bool bIsOpenEye)
        {
            try
            {
                bEyeState = bIsOpenEye;
                txtPassword.PasswordChar = bIsOpenEye ? '*' : '\0';
                pbEye.Image = bIsOpenEye ? FenvoTo.Properties.Resources.textbox_eyeopen : FenvoTo.Properties.Resources.textbox_eyeclose;
                AddToolTip(bIsOpenEye);
                txtWebsite.Text = oPassword.sFileOrSite;
                txtUserName.Text = oPassword.sUserName;
                txtPassword.Text = oPassword.sPw;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in UpdateDetails in frmShowDetails", ex);
            }
        }

        private void pbEye_Click(object sender, EventArgs e)
        {
            try
            {
                bEyeState = !bEyeState;
                txtPassword.PasswordChar = bEyeState ? '*' : '\0';
                pbEye.Image = bEyeState ? FenvoTo.Properties.Resources.textbox_eyeopen : FenvoTo.Properties.Resources.textbox_eyeclose;
                AddToolTip(bEyeState);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in eye button event of frmShowDetails", ex);
            }
        }

        private void AddToolTip(bool bIsShow)
        {
            try
            {
                oToolTip.SetToolTip(pbEye, !bIsShow ? StringLoader.GetString("lsFrm_LogView_Show") : StringLoader.GetString("lsFrm_LogView_Maked"));
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error in AddToolTip of frmShowDetails", ex);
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
            txtWebsite = new TextBox();
            txtUserName = new TextBox();
            txtPassword = new TextBox();
            btnOk = new Button();
            pbEye = new PictureBox();
            lblWebsite = new cLabel();
            lblUserName = new cLabel();
            lblPassword = new cLabel();
            ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
            ((ISupportInitialize)(pbEye)).BeginInit();
            SuspendLayout();
            // 
            // txtWebsite
            // 
            txtWebsite.BackColor = Color.White;
            txtWebsite.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtWebsite.Location = new Point(23, 58);
            txtWebsite.Name = "txtWebsite";
            txtWebsite.ReadOnly = true;
            txtWebsite.Size = new Size(422, 21);
            txtWebsite.TabIndex = 24;
            // 
            // txtUserName
            // 
            txtUserName.BackColor = Color.White;
            txtUserName.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtUserName.Location = new Point(23, 103);
            txtUserName.Name = "txtUserName";
            txtUserName.ReadOnly = true;
            txtUserName.Size = new Size(422, 21);
            txtUserName.TabIndex = 22;
            // 
            // txtPassword
            // 
            txtPassword.BackColor = Color.White;
            txtPassword.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            txtPassword.Location = new Point(23, 152);
            txtPassword.Name = "txtPassword";
            txtPassword.ReadOnly = true;
            txtPassword.Size = new Size(403, 21);
            txtPassword.TabIndex = 20;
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
            // pbEye
            // 
            pbEye.Cursor = Cursors.Hand;
            pbEye.Location = new Point(425, 152);
            pbEye.Name = "pbEye";
            pbEye.Size = new Size(20, 21);
            pbEye.TabIndex = 26;
            pbEye.TabStop = false;
            pbEye.Click += new EventHandler(pbEye_Click);
            // 
            // lblWebsite
            // 
            lblWebsite.AutoSize = true;
            lblWebsite.BackColor = Color.White;
            lblWebsite.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblWebsite.Location = new Point(19, 38);
            lblWebsite.Name = "lblWebsite";
            lblWebsite.TabIndex = 25;
            // 
            // lblUserName
            // 
            lblUserName.AutoSize = true;
            lblUserName.BackColor = Color.White;
            lblUserName.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblUserName.Location = new Point(19, 85);
            lblUserName.Name = "lblUserName";
            lblUserName.TabIndex = 23;
            // 
            // lblPassword
            // 
            lblPassword.AutoSize = true;
            lblPassword.BackColor = Color.White;
            lblPassword.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            lblPassword.Location = new Point(19, 130);
            lblPassword.Name = "lblPassword";
            lblPassword.TabIndex = 21;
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
            // frmShowDetails
            // 
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = btnOk;
            ClientSize = new Size(460, 227);
            Controls.Add(pbEye);
            Controls.Add(lblWebsite);
            Controls.Add(txtWebsite);
            Controls.Add(lblUserName);
            Controls.Add(txtUserName);
            Controls.Add(lblPassword);
            Controls.Add(txtPassword);
            Controls.Add(btnOk);
            Controls.Add(ucBaseUIControl1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmShowDetails";
            ShowInTaskbar = false;
            Text = "frmShowDetails";
            ((ISupportInitialize)(pbEye)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private FenvoTo.UC.ucBaseUIControl ucBaseUIControl1;
        private TextBox txtWebsite;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnOk;
        private cLabel lblWebsite;
        private cLabel lblUserName;
        private cLabel lblPassword;
        private PictureBox pbEye;
    }
}
