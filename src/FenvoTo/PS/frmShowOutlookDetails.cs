/*
 * Shows one found value from a mail message in a borderless, read-only dialog, along with the
 * message's account, folder, subject, sender, receivers, received date and attachment name. The
 * constructor builds the controls and loads localized label texts. The caller then calls
 * UpdateDetails, which fills the mail fields and branches on the scan type to set the title, the
 * identity label and how the value is displayed. For passwords and credit cards, an eye picture
 * box toggles between masked and plain display, driven by the shared fields bIsPw, bEyeState and
 * sCardNumber. The dialog closes through the header control's close event, the OK button, or
 * Escape.
 */
using GalriTo;
using GalriTo.Base;
using FenvoTo.Properties;
using FenvoTo.UC;
using PRyNfW6mjuaTGj2S0j;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FenvoTo.PS
{
	public class frmShowOutlookDetails : Form
	{
		/// <summary>
		/// Created once and reused, so each AddToolTip call replaces the eye picture's tooltip text
		/// rather than stacking another.
		/// </summary>
		private ToolTip oToolTip;

		/// <summary>
		/// Chooses the branch pbEye_Click takes: true masks through PasswordChar, false rewrites
		/// the text itself from sCardNumber.
		/// </summary>
		private bool bIsPw;

		/// <summary>
		/// True while the identity value is masked; it is always paired with the eyeopen image and
		/// AddToolTip(true).
		/// </summary>
		private bool bEyeState;

		/// <summary>
		/// Holds the unmasked card number so the credit card toggle can restore it after showing
		/// the hidden form; it stays empty until CreditCardDetails runs.
		/// </summary>
		private string sCardNumber;

		private System.ComponentModel.IContainer components;

		private TextBox txtSender;

		private TextBox txtIdentity;

		private TextBox txtFolderName;

		private cLabel lblIdentity;

		private cLabel lblSender;

		private cLabel lblFolderName;

		private Button btnOk;

		private ucBaseUIControl ucBaseUIControl1;

		private TextBox txtReceiver;

		private cLabel lblReceiver;

		private TextBox txtSubject;

		private cLabel lblSubject;

		private TextBox txtReceivedDate;

		private cLabel lblReceivedDate;

		private TextBox txtAttachmentFileName;

		private cLabel lblAttachmentFileName;

		private PictureBox pbEye;

		private TextBox txtAccountName;

		private cLabel lblAccountName;

		public frmShowOutlookDetails()
		{
			LOES243EbYKmKmg9PG.GnrIWmdSCJyrvlrpKd.RDnbSsLz5CpKw();
			sCardNumber = "";
			InitializeComponent();
			// Subscribed only after InitializeComponent, because ucBaseUIControl1 is created there
			// and is null before it.
			ucBaseUIControl1.OnCloseClick += ucBaseUIControl1_OnCloseClick;
			ucBaseUIControl1.panelBotom.Height = 35;
			// Must follow InitializeComponent so the labels exist; it overwrites the designer
			// placeholder texts.
			GetlocalizedStrings();
			oToolTip = new ToolTip();
		}

		private void ucBaseUIControl1_OnCloseClick(object sender, EventArgs e)
		{
			try
			{
				// Close runs through UIThread, and any exception is logged instead of escaping the
				// event handler.
				this.UIThread(delegate
				{
					Close();
				});
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86176), ex);
			}
		}

		private void GetlocalizedStrings()
		{
			try
			{
				// These title and identity label texts are defaults; the Passwords path reloads
				// the same keys and the other scan types replace them.
				ucBaseUIControl1.TitleText = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86284));
				lblIdentity.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20594));
				lblAccountName.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86328));
				lblFolderName.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86380));
				lblSubject.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86430));
				lblSender.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86472));
				lblReceiver.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86512));
				lblReceivedDate.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86556));
				lblAttachmentFileName.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86610));
				btnOk.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86678));
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86694), ex);
			}
		}

		/// <summary>
		/// Each mail field gets its trimmed value, or an empty string when the source is null or
		/// empty, so a missing field shows blank instead of throwing on Trim. The identity box
		/// first receives the raw value, which the scan-type branch may then replace; an unlisted
		/// scan type keeps the raw value and default title. bIsOpenEye sets the starting mask only
		/// for passwords and cards. A null oOutlookResult is caught and logged, leaving only the
		/// identity box filled.
		/// </summary>
		public void UpdateDetails(cEnumsAll.eBaseSubScanType oBaseSubScanType, string sIdentity, cOutlookResult oOutlookResult, bool bIsOpenEye = true)
		{
			try
			{
				txtIdentity.Text = sIdentity;
				txtAccountName.Text = ((!string.IsNullOrEmpty(oOutlookResult.sAccountName)) ? oOutlookResult.sAccountName.Trim() : "");
				txtFolderName.Text = ((!string.IsNullOrEmpty(oOutlookResult.sMailFolderName)) ? oOutlookResult.sMailFolderName.Trim() : "");
				txtSubject.Text = ((!string.IsNullOrEmpty(oOutlookResult.sMailSubject)) ? oOutlookResult.sMailSubject.Trim() : "");
				txtSender.Text = ((!string.IsNullOrEmpty(oOutlookResult.sMailFrom)) ? oOutlookResult.sMailFrom.Trim() : "");
				// Receivers are not trimmed; instead, every match of the loaded pattern is removed
				// from the text.
				txtReceiver.Text = ((!string.IsNullOrEmpty(oOutlookResult.sMailTo)) ? Regex.Replace(oOutlookResult.sMailTo, PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(22866), "") : "");
				txtReceivedDate.Text = ((!string.IsNullOrEmpty(Convert.ToString(oOutlookResult.dtMailReceivedDate))) ? Convert.ToString(oOutlookResult.dtMailReceivedDate) : "");
				txtAttachmentFileName.Text = ((!string.IsNullOrEmpty(oOutlookResult.sAttachFileName)) ? oOutlookResult.sAttachFileName.Trim() : "");
				switch (oBaseSubScanType)
				{
				case cEnumsAll.eBaseSubScanType.Passwords:
					// Set before PasswordDetails so a later eye click takes the PasswordChar
					// branch.
					bIsPw = true;
					PasswordDetails(sIdentity, bIsOpenEye);
					break;
				case cEnumsAll.eBaseSubScanType.CreditCard:
					CreditCardDetails(sIdentity, bIsOpenEye);
					break;
				case cEnumsAll.eBaseSubScanType.SocialSecurity:
					SocialSecurityDetails(sIdentity);
					break;
				case cEnumsAll.eBaseSubScanType.Telephone:
					TelephoneDetails(sIdentity);
					break;
				}
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86694), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void btnOk_Click(object sender, EventArgs e)
		{
			try
			{
				this.UIThread(delegate
				{
					Close();
				});
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86694), ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbEye_Click(object sender, EventArgs e)
		{
			try
			{
				// Example: a password opened masked has bEyeState true and '*'. A click clears
				// PasswordChar to show plain text, swaps to eyeclose and sets bEyeState false; a
				// second click masks it again.
				if (bIsPw)
				{
					if (bEyeState)
					{
						txtIdentity.PasswordChar = '\0';
						pbEye.Image = Resources.textbox_eyeclose;
						bEyeState = false;
						AddToolTip(bIsShow: false);
					}
					else
					{
						txtIdentity.PasswordChar = '*';
						pbEye.Image = Resources.textbox_eyeopen;
						bEyeState = true;
						AddToolTip(bIsShow: true);
					}
					return;
				}
				// In the card branch, masking never uses PasswordChar; the text is swapped between
				// sCardNumber and FormateCreditCardForHide(sCardNumber).
				txtIdentity.PasswordChar = '\0';
				if (bEyeState)
				{
					txtIdentity.Text = sCardNumber;
					pbEye.Image = Resources.textbox_eyeclose;
					bEyeState = false;
					AddToolTip(bIsShow: false);
				}
				else
				{
					pbEye.Image = Resources.textbox_eyeopen;
					txtIdentity.Text = GalriTo.GlobalObjects.FormateCreditCardForHide(sCardNumber);
					bEyeState = true;
					AddToolTip(bIsShow: true);
				}
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86782), ex);
			}
		}

		/// <summary>
		/// bIsShow picks between two localized tooltip strings; every caller passes true exactly
		/// when the value is currently masked.
		/// </summary>
		private void AddToolTip(bool bIsShow)
		{
			try
			{
				oToolTip.SetToolTip(pbEye, (!bIsShow) ? StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86854)) : StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86886)));
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86918), ex);
			}
		}

		private void PasswordDetails(string sIdentity, bool bIsOpenEye)
		{
			try
			{
				// Mirrors the initial mask so the first click unmasks when bIsOpenEye is true.
				bEyeState = bIsOpenEye;
				ucBaseUIControl1.TitleText = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86284));
				lblIdentity.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20594));
				// Width 531 leaves room for the 20-pixel eye picture at x 554; the types that hide
				// the eye use 550, matching the other full-width fields.
				txtIdentity.Size = new Size(531, 21);
				pbEye.Visible = true;
				if (bIsOpenEye)
				{
					txtIdentity.PasswordChar = '*';
					pbEye.Image = Resources.textbox_eyeopen;
					AddToolTip(bIsShow: true);
				}
				else
				{
					txtIdentity.PasswordChar = '\0';
					pbEye.Image = Resources.textbox_eyeclose;
					AddToolTip(bIsShow: false);
				}
				txtIdentity.Text = sIdentity;
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(86988), ex);
			}
		}

		private void CreditCardDetails(string sIdentity, bool bIsOpenEye)
		{
			try
			{
				bEyeState = bIsOpenEye;
				// Stored before formatting so later toggles can restore the full number.
				sCardNumber = sIdentity;
				ucBaseUIControl1.TitleText = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87068));
				lblIdentity.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87118));
				txtIdentity.Size = new Size(531, 21);
				pbEye.Visible = true;
				// Clears any '*' left from an earlier password display on this form, since card
				// masking works through the text itself.
				txtIdentity.PasswordChar = '\0';
				if (bIsOpenEye)
				{
					pbEye.Image = Resources.textbox_eyeopen;
					txtIdentity.Text = GalriTo.GlobalObjects.FormateCreditCardForHide(sCardNumber);
					AddToolTip(bIsShow: true);
				}
				else
				{
					pbEye.Image = Resources.textbox_eyeclose;
					txtIdentity.Text = sIdentity;
					AddToolTip(bIsShow: false);
				}
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87152), ex);
			}
		}

		private void SocialSecurityDetails(string sIdentity)
		{
			try
			{
				bIsPw = true;
				ucBaseUIControl1.TitleText = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87236));
				lblIdentity.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20804));
				// The eye is hidden for this type, so the box is widened to the full 550 and the
				// value is always shown plain.
				txtIdentity.Size = new Size(550, 21);
				pbEye.Visible = false;
				txtIdentity.Text = sIdentity;
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87294), ex);
			}
		}

		private void TelephoneDetails(string sIdentity)
		{
			try
			{
				ucBaseUIControl1.TitleText = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87386));
				lblIdentity.Text = StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(20890));
				txtIdentity.Size = new Size(550, 21);
				pbEye.Visible = false;
				txtIdentity.Text = sIdentity;
			}
			catch (Exception ex)
			{
				GalriTo.GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87294), ex);
			}
		}

		/// <summary>
		/// Disposes designer-owned components before the base form releases its controls.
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
		/// Fonts are set in pixels and AutoScaleMode is None, so positions and sizes stay unscaled.
		/// ucBaseUIControl1 fills the form and is added last, which places it behind the fields in
		/// z-order. CancelButton set to btnOk makes Escape fire btnOk_Click.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtSender = new System.Windows.Forms.TextBox();
			this.txtIdentity = new System.Windows.Forms.TextBox();
			this.txtFolderName = new System.Windows.Forms.TextBox();
			this.lblIdentity = new System.Windows.Forms.cLabel();
			this.lblSender = new System.Windows.Forms.cLabel();
			this.lblFolderName = new System.Windows.Forms.cLabel();
			this.btnOk = new System.Windows.Forms.Button();
			this.ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
			this.txtReceiver = new System.Windows.Forms.TextBox();
			this.lblReceiver = new System.Windows.Forms.cLabel();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.cLabel();
			this.txtReceivedDate = new System.Windows.Forms.TextBox();
			this.lblReceivedDate = new System.Windows.Forms.cLabel();
			this.txtAttachmentFileName = new System.Windows.Forms.TextBox();
			this.lblAttachmentFileName = new System.Windows.Forms.cLabel();
			this.pbEye = new System.Windows.Forms.PictureBox();
			this.txtAccountName = new System.Windows.Forms.TextBox();
			this.lblAccountName = new System.Windows.Forms.cLabel();
			((System.ComponentModel.ISupportInitialize)(this.pbEye)).BeginInit();
			this.SuspendLayout();
			this.txtSender.BackColor = System.Drawing.Color.White;
			this.txtSender.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtSender.Location = new System.Drawing.Point(25, 246);
			this.txtSender.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87432);
			this.txtSender.ReadOnly = true;
			this.txtSender.Size = new System.Drawing.Size(259, 21);
			this.txtSender.TabIndex = 66;
			this.txtIdentity.BackColor = System.Drawing.Color.White;
			this.txtIdentity.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtIdentity.Location = new System.Drawing.Point(25, 58);
			this.txtIdentity.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87454);
			this.txtIdentity.ReadOnly = true;
			this.txtIdentity.Size = new System.Drawing.Size(531, 21);
			this.txtIdentity.TabIndex = 64;
			this.txtFolderName.BackColor = System.Drawing.Color.White;
			this.txtFolderName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtFolderName.Location = new System.Drawing.Point(25, 154);
			this.txtFolderName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87480);
			this.txtFolderName.ReadOnly = true;
			this.txtFolderName.Size = new System.Drawing.Size(550, 21);
			this.txtFolderName.TabIndex = 58;
			this.lblIdentity.AlternateFont = null;
			this.lblIdentity.AutoSize = true;
			this.lblIdentity.BackColor = System.Drawing.Color.White;
			this.lblIdentity.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblIdentity.Location = new System.Drawing.Point(23, 37);
			this.lblIdentity.MainFont = null;
			this.lblIdentity.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87510);
			this.lblIdentity.Size = new System.Drawing.Size(48, 15);
			this.lblIdentity.TabIndex = 56;
			this.lblIdentity.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87536);
			this.lblSender.AlternateFont = null;
			this.lblSender.AutoSize = true;
			this.lblSender.BackColor = System.Drawing.Color.White;
			this.lblSender.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblSender.Location = new System.Drawing.Point(23, 227);
			this.lblSender.MainFont = null;
			this.lblSender.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87556);
			this.lblSender.Size = new System.Drawing.Size(48, 15);
			this.lblSender.TabIndex = 51;
			this.lblSender.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87578);
			this.lblFolderName.AlternateFont = null;
			this.lblFolderName.AutoSize = true;
			this.lblFolderName.BackColor = System.Drawing.Color.White;
			this.lblFolderName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblFolderName.Location = new System.Drawing.Point(24, 134);
			this.lblFolderName.MainFont = null;
			this.lblFolderName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87594);
			this.lblFolderName.Size = new System.Drawing.Size(78, 15);
			this.lblFolderName.TabIndex = 49;
			this.lblFolderName.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87624);
			this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnOk.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnOk.Location = new System.Drawing.Point(500, 336);
			this.btnOk.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87650);
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 48;
			this.btnOk.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87664);
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(btnOk_Click);
			this.ucBaseUIControl1.BackColor = System.Drawing.Color.White;
			this.ucBaseUIControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ucBaseUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ucBaseUIControl1.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.ucBaseUIControl1.Location = new System.Drawing.Point(0, 0);
			this.ucBaseUIControl1.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87672);
			this.ucBaseUIControl1.Size = new System.Drawing.Size(597, 366);
			this.ucBaseUIControl1.TabIndex = 47;
			this.ucBaseUIControl1.TitleText = null;
			this.txtReceiver.BackColor = System.Drawing.Color.White;
			this.txtReceiver.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtReceiver.Location = new System.Drawing.Point(316, 245);
			this.txtReceiver.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87708);
			this.txtReceiver.ReadOnly = true;
			this.txtReceiver.Size = new System.Drawing.Size(259, 21);
			this.txtReceiver.TabIndex = 68;
			this.lblReceiver.AlternateFont = null;
			this.lblReceiver.AutoSize = true;
			this.lblReceiver.BackColor = System.Drawing.Color.White;
			this.lblReceiver.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblReceiver.Location = new System.Drawing.Point(309, 227);
			this.lblReceiver.MainFont = null;
			this.lblReceiver.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87734);
			this.lblReceiver.Size = new System.Drawing.Size(57, 15);
			this.lblReceiver.TabIndex = 67;
			this.lblReceiver.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87760);
			this.txtSubject.BackColor = System.Drawing.Color.White;
			this.txtSubject.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtSubject.Location = new System.Drawing.Point(24, 199);
			this.txtSubject.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87780);
			this.txtSubject.ReadOnly = true;
			this.txtSubject.Size = new System.Drawing.Size(550, 21);
			this.txtSubject.TabIndex = 70;
			this.lblSubject.AlternateFont = null;
			this.lblSubject.AutoSize = true;
			this.lblSubject.BackColor = System.Drawing.Color.White;
			this.lblSubject.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblSubject.Location = new System.Drawing.Point(22, 180);
			this.lblSubject.MainFont = null;
			this.lblSubject.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87804);
			this.lblSubject.Size = new System.Drawing.Size(50, 15);
			this.lblSubject.TabIndex = 69;
			this.lblSubject.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87828);
			this.txtReceivedDate.BackColor = System.Drawing.Color.White;
			this.txtReceivedDate.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtReceivedDate.Location = new System.Drawing.Point(24, 292);
			this.txtReceivedDate.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87846);
			this.txtReceivedDate.ReadOnly = true;
			this.txtReceivedDate.Size = new System.Drawing.Size(259, 21);
			this.txtReceivedDate.TabIndex = 72;
			this.lblReceivedDate.AlternateFont = null;
			this.lblReceivedDate.AutoSize = true;
			this.lblReceivedDate.BackColor = System.Drawing.Color.White;
			this.lblReceivedDate.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblReceivedDate.Location = new System.Drawing.Point(22, 273);
			this.lblReceivedDate.MainFont = null;
			this.lblReceivedDate.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87880);
			this.lblReceivedDate.Size = new System.Drawing.Size(88, 15);
			this.lblReceivedDate.TabIndex = 71;
			this.lblReceivedDate.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87914);
			this.txtAttachmentFileName.BackColor = System.Drawing.Color.White;
			this.txtAttachmentFileName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtAttachmentFileName.Location = new System.Drawing.Point(315, 292);
			this.txtAttachmentFileName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87944);
			this.txtAttachmentFileName.ReadOnly = true;
			this.txtAttachmentFileName.Size = new System.Drawing.Size(259, 21);
			this.txtAttachmentFileName.TabIndex = 74;
			this.lblAttachmentFileName.AlternateFont = null;
			this.lblAttachmentFileName.AutoSize = true;
			this.lblAttachmentFileName.BackColor = System.Drawing.Color.White;
			this.lblAttachmentFileName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblAttachmentFileName.Location = new System.Drawing.Point(309, 273);
			this.lblAttachmentFileName.MainFont = null;
			this.lblAttachmentFileName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87990);
			this.lblAttachmentFileName.Size = new System.Drawing.Size(131, 15);
			this.lblAttachmentFileName.TabIndex = 73;
			this.lblAttachmentFileName.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88036);
			this.pbEye.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose;
			this.pbEye.Location = new System.Drawing.Point(554, 58);
			this.pbEye.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88080);
			this.pbEye.Size = new System.Drawing.Size(20, 21);
			this.pbEye.TabIndex = 75;
			this.pbEye.TabStop = false;
			this.pbEye.Click += new System.EventHandler(pbEye_Click);
			this.txtAccountName.BackColor = System.Drawing.Color.White;
			this.txtAccountName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.txtAccountName.Location = new System.Drawing.Point(24, 107);
			this.txtAccountName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88094);
			this.txtAccountName.ReadOnly = true;
			this.txtAccountName.Size = new System.Drawing.Size(550, 21);
			this.txtAccountName.TabIndex = 77;
			this.lblAccountName.AlternateFont = null;
			this.lblAccountName.AutoSize = true;
			this.lblAccountName.BackColor = System.Drawing.Color.White;
			this.lblAccountName.Font = new System.Drawing.Font(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(38012), 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
			this.lblAccountName.Location = new System.Drawing.Point(23, 87);
			this.lblAccountName.MainFont = null;
			this.lblAccountName.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88126);
			this.lblAccountName.Size = new System.Drawing.Size(78, 15);
			this.lblAccountName.TabIndex = 76;
			this.lblAccountName.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87624);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			base.CancelButton = this.btnOk;
			base.ClientSize = new System.Drawing.Size(597, 366);
			base.Controls.Add(this.txtAccountName);
			base.Controls.Add(this.lblAccountName);
			base.Controls.Add(this.pbEye);
			base.Controls.Add(this.txtAttachmentFileName);
			base.Controls.Add(this.lblAttachmentFileName);
			base.Controls.Add(this.txtReceivedDate);
			base.Controls.Add(this.lblReceivedDate);
			base.Controls.Add(this.txtSubject);
			base.Controls.Add(this.lblSubject);
			base.Controls.Add(this.txtReceiver);
			base.Controls.Add(this.lblReceiver);
			base.Controls.Add(this.txtSender);
			base.Controls.Add(this.txtIdentity);
			base.Controls.Add(this.txtFolderName);
			base.Controls.Add(this.lblIdentity);
			base.Controls.Add(this.lblSender);
			base.Controls.Add(this.lblFolderName);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.ucBaseUIControl1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88158);
			base.ShowInTaskbar = false;
			this.Text = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(88158);
			((System.ComponentModel.ISupportInitialize)(this.pbEye)).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
