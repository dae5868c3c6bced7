/*
 * A borderless dialog that lets the user add a manual exclusion entry or edit an existing one by
 * choosing one of four data types and typing the value to exclude. The constructor that is used
 * sets bIsUpdate, which then decides the title and button captions, whether Load pre-fills the
 * controls, and whether the OK click changes the given item or builds a new one. Load binds the
 * type list. Each type change resets the value box and turns masking on or off. The OK click trims
 * the value, checks it against rules for its type and hands it to the shared exclusion store, and
 * the dialog closes with OK only when the store reports ItemAdded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using FenvoTo.UC;

namespace FenvoTo.PS
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class frmManualExclusion : Form
    {
        /// <summary>
        /// True only when the form was built with an existing item; GetlocalizedStrings, the Load
        /// handler and btnAdd_Click read it to pick update behaviour over add behaviour.
        /// </summary>
        private bool bIsUpdate;
        /// <summary>
        /// In update mode this is the item passed in, and OK changes it in place; in add mode it
        /// stays null until btnAdd_Click creates a new item.
        /// </summary>
        private GalriTo.Settings.cExclusionItem oExclusionItem;
        /// <summary>
        /// Tooltip for the eye icon, created at the end of each constructor; AddToolTip first runs
        /// only once Load binds the type list, so it always finds this set.
        /// </summary>
        private ToolTip oToolTip;
        private IContainer components;
        private cLabel lblSelectType;
        private ComboBox cboType;
        private TextBox txtTypeValue;
        private Button btnAdd;
        private cLabel lblEnterType;
        private ucBaseUIControl ucBaseUIControl1;
        private PictureBox pbEye;

        #region Constructor

        public frmManualExclusion()
        {
            InitializeComponent();
            bIsUpdate = false;
            // Clips the form to a rectangle with rounded corners of radius 15, sized from the
            // 460x202 client area that InitializeComponent sets; the region is computed once, so a
            // later resize does not update it.
            Region = Region.FromHrgn(GalriTo.Helper.NativeWin32Calls.CreateRoundRectRgn(0, 0, Width + 1, Height + 1, 15, 15));
            // Must run after bIsUpdate is assigned, because the title and button captions depend
            // on it.
            GetlocalizedStrings();
            // Subscribed before Load binds the data source, so the first selection made by binding
            // also sets the label, masking and eye icon.
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            ucBaseUIControl1.OnCloseClick += ucBaseUIControl1_OnCloseClick;
            oToolTip = new ToolTip();
        }

        public frmManualExclusion(GalriTo.Settings.cExclusionItem oExclusionItem)
        {
            InitializeComponent();
            bIsUpdate = true;
            // Stored before GetlocalizedStrings and Load run, because Load reads its type and
            // value to fill the controls.
            this.oExclusionItem = oExclusionItem;
            Region = Region.FromHrgn(GalriTo.Helper.NativeWin32Calls.CreateRoundRectRgn(0, 0, Width + 1, Height + 1, 15, 15));
            GetlocalizedStrings();
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            ucBaseUIControl1.OnCloseClick += ucBaseUIControl1_OnCloseClick;
            oToolTip = new ToolTip();
        }

        void GetlocalizedStrings()
        {
            try
            {
                lblSelectType.Text = GalriTo.StringLoader.GetString(0x28D2);//"Select Type:"
                lblEnterType.Text = GalriTo.StringLoader.GetString(0x28EC);//"Enter Type Value:"
                if (bIsUpdate == true)
                {
                    ucBaseUIControl1.TitleText = GalriTo.StringLoader.GetString(0x2908);//"Update Exclusion Item"
                    btnAdd.Text = GalriTo.StringLoader.GetString(0x291A);// "Update Item";
                }
                else
                {
                    ucBaseUIControl1.TitleText = GalriTo.StringLoader.GetString(0x2940);// "Add Exclusion Item";
                    btnAdd.Text = GalriTo.StringLoader.GetString(0x2954);//"Add Item";
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged, which leaves the default texts set in
                // InitializeComponent.
                GalriTo.GlobalObjects.AppLogger.LogException("GetlocalizedStrings-->", ex);
            }
        }

        #endregion // Constructor

        #region Eventhandlers

        void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string> oCboData = (KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>)cboType.SelectedItem;
                // Rebuilds the prompt by formatting the enter-value string with the lowercased
                // localized name of the chosen type, which is the same lookup Load uses in
                // uppercase for the list entries.
                lblEnterType.Text = string.Format(GalriTo.StringLoader.GetString(0x28EC), GalriTo.StringLoader.GetString(GalriTo.EnumHelper.URLOf(oCboData.Key)).ToLower());

                // For the two masked types the text box is narrowed from 420 to 401 to leave room
                // for the eye icon at x 418, and input starts hidden with the open-eye image and
                // the tooltip for the hidden state.
                if (oCboData.Key == GalriTo.cEnumsAll.eBaseSubScanType.Passwords || oCboData.Key == GalriTo.cEnumsAll.eBaseSubScanType.CreditCard)
                {
                    pbEye.Image = Properties.Resources.textbox_eyeopen;
                    txtTypeValue.Size = new Size(401, 21);
                    pbEye.Visible = true;
                    txtTypeValue.PasswordChar = '*';
                    AddToolTip(true);
                }
                else
                {
                    // All other types hide the eye, widen the box to the full combo width of 420
                    // and show plain text.
                    pbEye.Visible = false;
                    txtTypeValue.Size = new Size(420, 23);
                    txtTypeValue.PasswordChar = '\0';
                }
                // Clears the value on every type change, including the change raised when Load
                // binds the list.
                txtTypeValue.Text = "";
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one shows the exception text in a message box
                // instead of logging it.
                MessageBox.Show(ex.ToString());
            }
        }

        public void Htmf_Close()
        {
            try
            {
                GalriTo.ControlExtensions.UIThread(this, () =>
                {
                    Close();
                });
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_Close-->", ex);
            }
        }

        /// <summary>
        /// The header control's close button closes the form through the same UIThread helper as
        /// Htmf_Close, but without the try/catch logging.
        /// </summary>
        void ucBaseUIControl1_OnCloseClick(object sender, EventArgs e)
        {
            GalriTo.ControlExtensions.UIThread(this, () =>
            {
                Close();
            });
        }

        public void Htmf_AddEntry()
        {
            try
            {
                MessageBox.Show("Method is Hided");
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("Htmf_AddEntry item details are not found in  exception=", ex);
            }
        }

        private void frmAddExclusion_Load(object sender, EventArgs e)
        {
            try
            {
                // The list holds the four choices, keyed by enum with uppercase localized names,
                // and their order sets the combo order; Passwords is first, so a new entry starts
                // with it selected.
                List<KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>> oLstSource = new List<KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>>();
                oLstSource.Add(new KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>(GalriTo.cEnumsAll.eBaseSubScanType.Passwords, GalriTo.StringLoader.GetString(GalriTo.EnumHelper.URLOf(GalriTo.cEnumsAll.eBaseSubScanType.Passwords)).ToUpper()));
                oLstSource.Add(new KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>(GalriTo.cEnumsAll.eBaseSubScanType.CreditCard, GalriTo.StringLoader.GetString(GalriTo.EnumHelper.URLOf(GalriTo.cEnumsAll.eBaseSubScanType.CreditCard)).ToUpper()));
                oLstSource.Add(new KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>(GalriTo.cEnumsAll.eBaseSubScanType.SocialSecurity, GalriTo.StringLoader.GetString(GalriTo.EnumHelper.URLOf(GalriTo.cEnumsAll.eBaseSubScanType.SocialSecurity)).ToUpper()));
                oLstSource.Add(new KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>(GalriTo.cEnumsAll.eBaseSubScanType.Telephone, GalriTo.StringLoader.GetString(GalriTo.EnumHelper.URLOf(GalriTo.cEnumsAll.eBaseSubScanType.Telephone)).ToUpper()));
                // Set before DataSource so binding uses Key as the value, which lets the update
                // branch assign the enum straight to SelectedValue.
                cboType.ValueMember = "Key";
                cboType.DisplayMember = "Value";
                cboType.DataSource = oLstSource;
                if (bIsUpdate == true)
                {
                    // The text is assigned after SelectedValue because changing the selection
                    // raises cboType_SelectedIndexChanged, which empties the text box.
                    cboType.SelectedValue = oExclusionItem.oExclusionType;
                    txtTypeValue.Text = oExclusionItem.sTypeValue;
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("frmAddExclusion_Load -->", ex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast holds because DataSource is a list of these pairs; if nothing is
                // selected, unboxing null throws, and the catch below logs it.
                KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string> oCboData = (KeyValuePair<GalriTo.cEnumsAll.eBaseSubScanType, string>)cboType.SelectedItem;
                // The trimmed value is both checked and stored, so input made only of whitespace
                // counts as empty and triggers the warning below.
                string sTypeValue = txtTypeValue.Text.Trim();
                if (string.IsNullOrEmpty(sTypeValue))
                {
                    MessageBox.Show(this, GalriTo.StringLoader.GetString(0x292A), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // IsValidInputTypeValue shows its own warning when it fails, so a false result
                // simply leaves the dialog open.
                if (IsValidInputTypeValue(oCboData.Key, sTypeValue) == true)
                {
                    GalriTo.Settings.ExlusionStatus oStatus;
                    if (bIsUpdate == true)
                    {
                        // In update mode the existing item gets the new type and value before it
                        // is sent to UpdateItemInExclusion.
                        oExclusionItem.oExclusionType = oCboData.Key;
                        oExclusionItem.sTypeValue = sTypeValue;
                        oStatus = GalriTo.GlobalObjects.oExclusion.UpdateItemInExclusion(oExclusionItem);
                    }
                    else
                    {
                        // New entries are marked isManual, while the update path leaves that flag
                        // as it was.
                        oExclusionItem = new GalriTo.Settings.cExclusionItem();
                        oExclusionItem.oExclusionType = oCboData.Key;
                        oExclusionItem.sTypeValue = sTypeValue;
                        oExclusionItem.isManual = true;
                        oStatus = GalriTo.GlobalObjects.oExclusion.AddItemToExclusion(oExclusionItem);
                    }
                    // Both paths set DialogResult to OK only for ItemAdded, which closes a form
                    // shown modally; the two warning cases keep the dialog open, and any other
                    // status does nothing.
                    switch (oStatus)
                    {
                        case GalriTo.Settings.ExlusionStatus.ItemAdded:
                            this.DialogResult = DialogResult.OK;
                            break;
                        case GalriTo.Settings.ExlusionStatus.ItemAlreadyExists:
                            MessageBox.Show(this, GalriTo.StringLoader.GetString(0x292C), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case GalriTo.Settings.ExlusionStatus.Error:
                            MessageBox.Show(this, GalriTo.StringLoader.GetString(0x2938), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("btnAdd_Click -->", ex);
            }
        }

        private void pbEye_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles based on the current mask character: revealing shows the closed-eye
                // image, and hiding again restores the open-eye image, with the tooltip following
                // each state.
                if (txtTypeValue.PasswordChar == '*')
                {
                    txtTypeValue.PasswordChar = '\0';
                    pbEye.Image = Properties.Resources.textbox_eyeclose;
                    AddToolTip(false);
                }
                else
                {
                    txtTypeValue.PasswordChar = '*';
                    pbEye.Image = Properties.Resources.textbox_eyeopen;
                    AddToolTip(true);
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("pbEye_Click-->", ex);
            }
        }
        #endregion // Eventhandlers

        #region Privates

        /// <summary>
        /// Returns true only when the value passes the check for its type. Each failing branch
        /// shows its own localized warning, while None, any unlisted type and any exception return
        /// false with no message.
        /// </summary>
        private bool IsValidInputTypeValue(GalriTo.cEnumsAll.eBaseSubScanType oBaseSubScanType, string sValue)
        {
            bool bIsValid = false;
            try
            {
                System.Text.RegularExpressions.Match oRegxMatch = null;
                switch (oBaseSubScanType)
                {
                    case GalriTo.cEnumsAll.eBaseSubScanType.None:
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.Passwords:
                        bIsValid = true;
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.CreditCard:
                        // IsMatch accepts a match anywhere in the value, and
                        // ccreader.IsValidCreditCard must then pass as well; both failure branches
                        // show the same message.
                        if (System.Text.RegularExpressions.Regex.IsMatch(sValue, GalriTo.GlobalObjects.GetCreditCardRegx()))
                        {
                            if (ccreader.IsValidCreditCard(sValue))
                            {
                                bIsValid = true;
                            }
                            else
                            {
                                MessageBox.Show(this, GalriTo.StringLoader.GetString(0x2968), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, GalriTo.StringLoader.GetString(0x2968), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.SocialSecurity:
                        oRegxMatch = System.Text.RegularExpressions.Regex.Match(sValue, GalriTo.GlobalObjects.GetSocialSecurityRegex());
                        // Comparing sValue with the match Value requires the first match to cover
                        // the whole input, because a match on only part of it yields a shorter
                        // Value and fails; the fixed reject list is checked after that.
                        if (oRegxMatch.Success && sValue == oRegxMatch.Value && IsValidSocialSecurity(sValue))
                        {
                            bIsValid = true;
                        }
                        else
                        {
                            MessageBox.Show(this, GalriTo.StringLoader.GetString(0x2992), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.Telephone:
                        oRegxMatch = System.Text.RegularExpressions.Regex.Match(sValue, GalriTo.GlobalObjects.GetPhoneRegex());
                        // The same whole-input match rule applies, followed by IsValidTelephone.
                        if (oRegxMatch.Success && sValue == oRegxMatch.Value && IsValidTelephone(sValue))
                        {
                            bIsValid = true;
                        }
                        else
                        {
                            MessageBox.Show(this, GalriTo.StringLoader.GetString(0x29BE), GalriTo.GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("IsValidInputTypeValue-->-", ex);
            }
            return bIsValid;
        }

        /// <summary>
        /// Returns false for the fixed set of nine-digit strings below and true for any other
        /// input; the comparison is on the exact whole string, so input that contains separators
        /// never equals a listed entry.
        /// </summary>
        private bool IsValidSocialSecurity(string sSSN)
        {
            bool isValidSSN = false;
            try
            {
                switch (sSSN)
                {
                    case "078051120":
                    case "219099999":
                    case "457555462":
                    case "000000000":
                    case "123456789":
                    case "111111111":
                    case "222222222":
                    case "333333333":
                    case "444444444":
                    case "555555555":
                        break;
                    default:
                        isValidSSN = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("IsValidSocialSecurity-->", ex);
            }

            return isValidSSN;
        }

        private bool IsValidTelephone(string sTelephone)
        {
            bool isValid = false;
            try
            {
                // Only plus signs and dashes are removed before the length is measured, so spaces,
                // parentheses and other characters still count.
                string sDigitsOnly = sTelephone.Replace("+", "").Replace("-", "");
                if (sDigitsOnly.Length != 8)
                {
                    isValid = true;
                }
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("IsValidSocialSecurity-->", ex);
            }

            return isValid;
        }

        /// <summary>
        /// Callers pass true while the value is hidden and false while it is shown, so the tooltip
        /// text follows the eye state.
        /// </summary>
        private void AddToolTip(bool bIsShow)
        {
            try
            {
                oToolTip.SetToolTip(pbEye, bIsShow == false ? GalriTo.StringLoader.GetString(0x14FBE) : GalriTo.StringLoader.GetString(0x14FDE));
            }
            catch (Exception ex)
            {
                GalriTo.GlobalObjects.AppLogger.LogException("AddToolTip-->", ex);
            }
        }

        #endregion // Privates

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fonts are fixed in pixels and AutoScaleMode is None, so the layout keeps its pixel
        /// positions; MaxLength caps the value at 25 characters, and ucBaseUIControl1 is added last
        /// and docked Fill, which keeps it behind the other controls.
        /// </summary>
        private void InitializeComponent()
        {
            cboType = new ComboBox();
            txtTypeValue = new TextBox();
            btnAdd = new Button();
            pbEye = new PictureBox();
            lblEnterType = new cLabel();
            lblSelectType = new cLabel();
            ucBaseUIControl1 = new ucBaseUIControl();
            ((ISupportInitialize)pbEye).BeginInit();
            SuspendLayout();
            // 
            // cboType
            // 
            cboType.BackColor = Color.White;
            cboType.CausesValidation = false;
            cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboType.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            cboType.FormattingEnabled = true;
            cboType.Location = new Point(18, 64);
            cboType.Name = "cboType";
            cboType.Size = new Size(420, 23);
            cboType.TabIndex = 1;
            // 
            // txtTypeValue
            // 
            txtTypeValue.BackColor = Color.White;
            txtTypeValue.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            txtTypeValue.Location = new Point(18, 121);
            txtTypeValue.MaxLength = 25;
            txtTypeValue.Name = "txtTypeValue";
            txtTypeValue.Size = new Size(401, 21);
            txtTypeValue.TabIndex = 2;
            // 
            // btnAdd
            // 
            btnAdd.BackColor = Color.Transparent;
            btnAdd.FlatAppearance.BorderColor = Color.FromArgb(229, 232, 234);
            btnAdd.FlatAppearance.BorderSize = 0;
            btnAdd.FlatAppearance.MouseDownBackColor = Color.FromArgb(229, 232, 234);
            btnAdd.FlatAppearance.MouseOverBackColor = Color.FromArgb(229, 232, 234);
            btnAdd.Font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Regular, GraphicsUnit.Pixel);
            btnAdd.Location = new Point(314, 169);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(124, 25);
            btnAdd.TabIndex = 0;
            btnAdd.Text = "Add Item";
            btnAdd.UseVisualStyleBackColor = false;
            btnAdd.Click += btnAdd_Click;
            // 
            // pbEye
            // 
            pbEye.Cursor = Cursors.Hand;
            pbEye.Image = Properties.Resources.textbox_eyeclose;
            pbEye.Location = new Point(418, 121);
            pbEye.Name = "pbEye";
            pbEye.Size = new Size(20, 21);
            pbEye.TabIndex = 26;
            pbEye.TabStop = false;
            pbEye.Click += pbEye_Click;
            // 
            // lblEnterType
            // 
            lblEnterType.AlternateFont = null;
            lblEnterType.AutoSize = true;
            lblEnterType.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            lblEnterType.Location = new Point(17, 100);
            lblEnterType.MainFont = null;
            lblEnterType.Name = "lblEnterType";
            lblEnterType.Size = new Size(98, 15);
            lblEnterType.TabIndex = 8;
            lblEnterType.Text = "Enter Type Value:";
            // 
            // lblSelectType
            // 
            lblSelectType.AlternateFont = null;
            lblSelectType.AutoSize = true;
            lblSelectType.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            lblSelectType.Location = new Point(17, 44);
            lblSelectType.MainFont = null;
            lblSelectType.Name = "lblSelectType";
            lblSelectType.Size = new Size(97, 15);
            lblSelectType.TabIndex = 0;
            lblSelectType.Text = "Select Type:";
            // 
            // ucBaseUIControl1
            // 
            ucBaseUIControl1.BackColor = Color.White;
            ucBaseUIControl1.BorderStyle = BorderStyle.FixedSingle;
            ucBaseUIControl1.Dock = DockStyle.Fill;
            ucBaseUIControl1.Location = new Point(0, 0);
            ucBaseUIControl1.Name = "ucBaseUIControl1";
            ucBaseUIControl1.Size = new Size(460, 202);
            ucBaseUIControl1.TabIndex = 9;
            ucBaseUIControl1.TitleText = null;
            // 
            // frmManualExclusion
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(460, 202);
            Controls.Add(pbEye);
            Controls.Add(btnAdd);
            Controls.Add(lblEnterType);
            Controls.Add(txtTypeValue);
            Controls.Add(cboType);
            Controls.Add(lblSelectType);
            Controls.Add(ucBaseUIControl1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "frmManualExclusion";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add Exclusion Item";
            Load += frmAddExclusion_Load;
            ((ISupportInitialize)pbEye).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion // Designer
    }
}
