using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using GalriTo;
using GalriTo.Helper;

namespace FenvoTo.FRMS
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
    public class frmSupportSlider : System.Windows.Forms.Form
    {
        #region Declaration

        #region imports

        [DllImport("user32")]
        private static extern bool AnimateWindow(IntPtr hwnd, int time, int flags);
        public const int AW_ACTIVATE = 0x20000;
        #endregion

        #region members
        public bool isOpned = false;
        cResourceExt ores = new cResourceExt();

        public bool _UseSlideAnimation = true;
        #endregion
        #endregion

        #region Constructors
        public frmSupportSlider()
        {
            InitializeComponent();
            this.Region = System.Drawing.Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 1, this.Width, this.Height, 11, 11));
            this.ShowInTaskbar = false;
            int width, height=0;
            int left=0, top=0;
            width = 22;
            height = 16;
            
            rbUS.Image = ores.cropImage(FenvoTo.Properties.Resources.big_glag, new Rectangle(left, top, width, height));
            rbUK.Image = ores.cropImage(FenvoTo.Properties.Resources.big_glag, new Rectangle(left += width, top, width, height));
            rbAUS.Image = ores.cropImage(FenvoTo.Properties.Resources.big_glag, new Rectangle(left += width, top, width, height));
            GetlocalizedStrings();
            InitControl();
        }
        #endregion

        #region Initialisation
        internal void InitControl()
        {
            this.webAlert.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webAlert_DocumentCompleted);
            UIClass.UIGlobalObjects.oUIHelper.SetBrowserContent(ref this.webAlert, FenvoTo.Properties.Resources.Live_Support, this);
        }

        private void webAlert_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser webBrowserNative = sender as WebBrowser;
            UIClass.UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref webBrowserNative);
        }
        #endregion

        #region Functionality Methods


        private void GetlocalizedStrings()
        {
            lblTop.Text = "" + StringLoader.GetString("txtAmazingDeal");
            lblMiddleTitle.Text = StringLoader.GetString("txtFREEMasterservice");
            lblMiddleDesc.Text = StringLoader.GetString("txtSupportLiveSliderMiddleDescr").Replace("< FREE >", "").Replace("< ENDS >", "");
            lblSupportEmail.Text = StringLoader.GetString("lblSupportEmail");
            lblPhone.Text = GlobalObjects.GetPhoneNo();
            lblAdditionalOffer.Text = StringLoader.GetString("txtAdditionalOffrer");
            rbAUS.Visible = rbUK.Visible = rbUS.Visible = true;
            if (GlobalObjects.GetCountryCode() == "US")
            {
                rbUS.Checked = true;
            }
            else if (GlobalObjects.GetCountryCode() == "GB")
            {
                rbUK.Checked = true;
            }
            else if (GlobalObjects.GetCountryCode() == "AU")
            {
                rbAUS.Checked = true;
            }
            else
            {
                rbAUS.Visible = rbUK.Visible = rbUS.Visible = false;
            }
            lblSupportEmail.Visible = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.eLangId == cEnumsAll.LangId.English;

        }
        private bool isLiveChatLangauge()
        {
            return false;
            
        }
        protected override void OnLoad(EventArgs e)
        {
            isOpned=true;
            int x = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Width;
            int h = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Height;
            int y;
            int x2;
            x2 = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Location.X;
            y = 45 + Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Location.Y;
            this.Location = new Point(x2 + x - 3, y);
            AnimateWindow(this.Handle, 700, 0x40000 | 0x1);
        }
        public void ShowAnimated()
        {
            isOpned=true;
            int x = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Width;
            int h = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Height;
            int y;
            int x2;
            x2 = Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Location.X;
            y = 45 + Application.OpenForms[GlobalObjects.FRM_MAIN_NAME].Location.Y;
            this.Location = new Point(x2 + x - 3, y);
            AnimateWindow(this.Handle, 700, AW_ACTIVATE | 0x40000 | 0x1);
        }
        public void CloseForm()
        {
        }
        #endregion
        #region overrides
        public void HideForm(bool bAnimate = true)
        {
            this.Focus();
            if (bAnimate)
            {
                IntPtr handle = this.Handle;
                int time = 1000;
                int flags = 0x10000 | (_UseSlideAnimation ? 0x40000 | 0x2 : 0x80000);
                AnimateWindow(handle, time, flags);
            }
            this.Hide();
            isOpned = false;
        }

        #endregion

        

        #region Events
        internal void button1_Click(object sender, EventArgs e)
        {
            HideForm();
        }

        private void rbUS_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton rb = sender as RadioButton;
                rb.Font = new System.Drawing.Font(rbUS.Font, (sender as RadioButton).Checked ? FontStyle.Bold : FontStyle.Regular);
                if (rbUS.Checked)
                {
                    lblPhone.Text = GalriTo.GlobalObjects.GetPhoneNo_US();
                }
                else if (rbUK.Checked)
                {
                    lblPhone.Text = GalriTo.GlobalObjects.GetPhoneNo_UK();
                }
                else
                {
                    lblPhone.Text = GalriTo.GlobalObjects.GetPhoneNo_AU();
                }
            }
            catch (Exception)
            {
            	
            }
        }
        #endregion
        internal void ResetPhoneNo()
        {
            try
            {
                lblPhone.Text = GalriTo.GlobalObjects.GetPhoneNo();
            }
            catch (Exception)
            {
            }
        }

        #region Clean Up
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void InitializeComponent()
        {
            this.webAlert = new System.Windows.Forms.WebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSupportEmail = new System.Windows.Forms.Label();
            this.lblAdditionalOffer = new System.Windows.Forms.Label();
            this.cButton1 = new System.Windows.Forms.cStyleTabButton();
            this.lblMiddleDesc = new System.Windows.Forms.Label();
            this.lblMiddleTitle = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.rbAUS = new System.Windows.Forms.RadioButton();
            this.rbUK = new System.Windows.Forms.RadioButton();
            this.rbUS = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // webAlert
            // 
            this.webAlert.IsWebBrowserContextMenuEnabled = false;
            this.webAlert.Location = new System.Drawing.Point(132, 373);
            this.webAlert.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAlert.Name = "webAlert";
            this.webAlert.ScrollBarsEnabled = false;
            this.webAlert.Size = new System.Drawing.Size(72, 20);
            this.webAlert.TabIndex = 1;
            this.webAlert.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::FenvoTo.Properties.Resources.ls_frame_full;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Controls.Add(this.lblSupportEmail);
            this.panel1.Controls.Add(this.lblAdditionalOffer);
            this.panel1.Controls.Add(this.cButton1);
            this.panel1.Controls.Add(this.lblMiddleDesc);
            this.panel1.Controls.Add(this.lblMiddleTitle);
            this.panel1.Controls.Add(this.lblTop);
            this.panel1.Controls.Add(this.lblPhone);
            this.panel1.Controls.Add(this.rbAUS);
            this.panel1.Controls.Add(this.rbUK);
            this.panel1.Controls.Add(this.rbUS);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 530);
            this.panel1.TabIndex = 2;
            // 
            // lblSupportEmail
            // 
            this.lblSupportEmail.AutoEllipsis = true;
            this.lblSupportEmail.BackColor = System.Drawing.Color.Transparent;
            this.lblSupportEmail.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSupportEmail.ForeColor = System.Drawing.Color.Black;
            this.lblSupportEmail.Location = new System.Drawing.Point(7, 359);
            this.lblSupportEmail.Name = "lblSupportEmail";
            this.lblSupportEmail.Size = new System.Drawing.Size(197, 23);
            this.lblSupportEmail.TabIndex = 10;
            this.lblSupportEmail.Text = "lblSupportEmail";
            this.lblSupportEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAdditionalOffer
            // 
            this.lblAdditionalOffer.BackColor = System.Drawing.Color.Transparent;
            this.lblAdditionalOffer.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblAdditionalOffer.ForeColor = System.Drawing.Color.Black;
            this.lblAdditionalOffer.Location = new System.Drawing.Point(4, 501);
            this.lblAdditionalOffer.Name = "lblAdditionalOffer";
            this.lblAdditionalOffer.Size = new System.Drawing.Size(207, 18);
            this.lblAdditionalOffer.TabIndex = 9;
            this.lblAdditionalOffer.Text = "***Additional special offer***";
            this.lblAdditionalOffer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cButton1
            // 
            this.cButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cButton1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cButton1.DisabledFont = null;
            this.cButton1.DisabledForeColor = System.Drawing.Color.Empty;
            this.cButton1.DisabledIcon = null;
            this.cButton1.DisabledImage = null;
            this.cButton1.DownFont = null;
            this.cButton1.DownForeColor = System.Drawing.Color.Empty;
            this.cButton1.DownIcon = null;
            this.cButton1.DownImage = null;
            this.cButton1.HoverFont = null;
            this.cButton1.HoverForeColor = System.Drawing.Color.Empty;
            this.cButton1.HoverIcon = null;
            this.cButton1.HoverImage = null;
            this.cButton1.IconLeft = 0F;
            this.cButton1.IconTop = 0F;
            this.cButton1.Location = new System.Drawing.Point(184, 12);
            this.cButton1.Name = "cButton1";
            this.cButton1.NormalFont = null;
            this.cButton1.NormalForeColor = System.Drawing.Color.Empty;
            this.cButton1.NormalIcon = null;
            this.cButton1.NormalImage = global::FenvoTo.Properties.Resources.collapse;
            this.cButton1.Size = new System.Drawing.Size(20, 20);
            this.cButton1.TabIndex = 5;
            this.cButton1.TabStop = false;
            this.cButton1.TextLeft = 0F;
            this.cButton1.TextTop = 0F;
            this.cButton1.UseIconLeft = false;
            this.cButton1.UseIconTop = false;
            this.cButton1.UseTextLeft = false;
            this.cButton1.UseTextTop = false;
            this.cButton1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblMiddleDesc
            // 
            this.lblMiddleDesc.BackColor = System.Drawing.Color.Transparent;
            this.lblMiddleDesc.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMiddleDesc.ForeColor = System.Drawing.Color.Black;
            this.lblMiddleDesc.Location = new System.Drawing.Point(12, 301);
            this.lblMiddleDesc.Name = "lblMiddleDesc";
            this.lblMiddleDesc.Size = new System.Drawing.Size(192, 55);
            this.lblMiddleDesc.TabIndex = 8;
            this.lblMiddleDesc.Text = "On Registration TIGER will fix your all Errors free and will warn you about your " +
                "all threats.";
            // 
            // lblMiddleTitle
            // 
            this.lblMiddleTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMiddleTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblMiddleTitle.ForeColor = System.Drawing.Color.Black;
            this.lblMiddleTitle.Location = new System.Drawing.Point(11, 274);
            this.lblMiddleTitle.Name = "lblMiddleTitle";
            this.lblMiddleTitle.Size = new System.Drawing.Size(190, 19);
            this.lblMiddleTitle.TabIndex = 7;
            this.lblMiddleTitle.Text = "On Registration TIGER will fix your all Errors free and will warn you about your " +
                "all threats.";
            this.lblMiddleTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblTop
            // 
            this.lblTop.BackColor = System.Drawing.Color.Transparent;
            this.lblTop.Font = new System.Drawing.Font("Verdana", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTop.ForeColor = System.Drawing.Color.White;
            this.lblTop.Location = new System.Drawing.Point(11, 10);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(167, 37);
            this.lblTop.TabIndex = 6;
            this.lblTop.Text = "On Registration TIGER will fix your all Errors free and will warn you about your " +
                "all threats.";
            this.lblTop.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPhone
            // 
            this.lblPhone.BackColor = System.Drawing.Color.Transparent;
            this.lblPhone.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblPhone.Location = new System.Drawing.Point(5, 406);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(200, 21);
            this.lblPhone.TabIndex = 4;
            this.lblPhone.Text = "1-555-010-0199";
            this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rbAUS
            // 
            this.rbAUS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbAUS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rbAUS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbAUS.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbAUS.Location = new System.Drawing.Point(136, 443);
            this.rbAUS.Name = "rbAUS";
            this.rbAUS.Size = new System.Drawing.Size(37, 53);
            this.rbAUS.TabIndex = 3;
            this.rbAUS.TabStop = true;
            this.rbAUS.Text = "AUS";
            this.rbAUS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbAUS.UseVisualStyleBackColor = true;
            this.rbAUS.CheckedChanged += new System.EventHandler(this.rbUS_CheckedChanged);
            // 
            // rbUK
            // 
            this.rbUK.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbUK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rbUK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbUK.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbUK.Location = new System.Drawing.Point(77, 443);
            this.rbUK.Name = "rbUK";
            this.rbUK.Size = new System.Drawing.Size(37, 53);
            this.rbUK.TabIndex = 2;
            this.rbUK.TabStop = true;
            this.rbUK.Text = "UK";
            this.rbUK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbUK.UseVisualStyleBackColor = true;
            this.rbUK.CheckedChanged += new System.EventHandler(this.rbUS_CheckedChanged);
            // 
            // rbUS
            // 
            this.rbUS.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbUS.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.rbUS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rbUS.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.rbUS.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.rbUS.Location = new System.Drawing.Point(26, 443);
            this.rbUS.Name = "rbUS";
            this.rbUS.Size = new System.Drawing.Size(37, 53);
            this.rbUS.TabIndex = 1;
            this.rbUS.TabStop = true;
            this.rbUS.Text = "US";
            this.rbUS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.rbUS.UseVisualStyleBackColor = true;
            this.rbUS.CheckedChanged += new System.EventHandler(this.rbUS_CheckedChanged);
            // 
            // frmSupportSlider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(216, 530);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.webAlert);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSupportSlider";
            this.Text = "frmSupportSlider";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cButton1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Variables

        private WebBrowser webAlert;

        private IContainer components;
        private RadioButton rbUS;
        private RadioButton rbAUS;
        private RadioButton rbUK;
        private Label lblPhone;
        private cStyleTabButton cButton1;
        private Label lblTop;
        private Label lblMiddleDesc;
        private Label lblMiddleTitle;
        private Panel panel1;
        private Label lblAdditionalOffer;
        private Label lblSupportEmail;
        #endregion
    }
}
