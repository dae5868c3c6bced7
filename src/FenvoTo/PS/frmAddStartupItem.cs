/*
 * A borderless dialog that takes a program location, a name and two drop-down choices. The Browse
 * button fills the location box from a file picker. Visible captions are set from localized
 * strings once layout is built. Both the title-bar close event and Cancel close the form through
 * UIThread.
 */
using GalriTo;
using GalriTo.Settings;
using FenvoTo.UC;
using FenvoTo.UIClass;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoTo.PS
{
	public class frmAddStartupItem : Form
	{
		private IContainer components = null;

		private ucBaseUIControl ucBaseUIControl1;

		private Label lblLocation;

		private OpenFileDialog openFileDialog1;

		private TextBox txtLocation;

		private Button btnBrowse;

		private Label lblName;

		private TextBox txtName;

		private Label lblProgSettings;

		private ComboBox comboBox1;

		private ComboBox comboBox2;

		private Button btnCancel;

		private Button btnOk;

		public frmAddStartupItem()
		{
			this.InitializeComponent();
			// This must run after InitializeComponent, because the controls it writes to are
			// created there. It replaces the designer captions with localized ones.
			this.GetlocalizedStrings();
			// The title-bar control raises its own close event. Without this subscription, its
			// close button would do nothing.
			this.ucBaseUIControl1.OnCloseClick += new ucBaseUIControl.delCloseMain(this.ucBaseUIControl1_OnCloseClick);
		}

		private void ucBaseUIControl1_OnCloseClick(object sender, EventArgs e)
		{
			this.UIThread(delegate
			{
				this.Close();
			});
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Only an OK result copies the chosen path into txtLocation. Cancelling the picker
			// leaves any typed location unchanged.
			DialogResult dialogResult = this.openFileDialog1.ShowDialog();
			bool flag = dialogResult == DialogResult.OK;
			if (flag)
			{
				string fileName = this.openFileDialog1.FileName;
				try
				{
					this.txtLocation.Text = fileName;
				}
				catch (Exception)
				{
				}
			}
		}

		public void GetlocalizedStrings()
		{
			// TitleText is set to null in InitializeComponent and receives its text only here.
			this.ucBaseUIControl1.TitleText = StringLoader.GetString(cLangTrans.TranslateGUIString(159372));
			this.lblLocation.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(20470));
			this.lblName.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(159412));
			this.lblProgSettings.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(159432));
			this.btnBrowse.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(159470));
			this.btnCancel.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(156346));
			this.btnOk.Text = StringLoader.GetString(cLangTrans.TranslateGUIString(86678));
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.UIThread(delegate
			{
				this.Close();
			});
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so in practice only the base disposal
			// runs.
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The controls are stacked at x=15. ucBaseUIControl1 fills the whole 502x290 client area.
		/// Because it is added last, it sits behind every other control in z-order, so they stay
		/// visible on top of it.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblLocation = new Label();
			this.openFileDialog1 = new OpenFileDialog();
			this.txtLocation = new TextBox();
			this.btnBrowse = new Button();
			this.lblName = new Label();
			this.txtName = new TextBox();
			this.lblProgSettings = new Label();
			this.comboBox1 = new ComboBox();
			this.comboBox2 = new ComboBox();
			this.btnCancel = new Button();
			this.btnOk = new Button();
			this.ucBaseUIControl1 = new ucBaseUIControl();
			base.SuspendLayout();
			this.lblLocation.AutoSize = true;
			this.lblLocation.BackColor = Color.White;
			this.lblLocation.Font = new Font(cLangTrans.TranslateGUIString(38012), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lblLocation.Location = new Point(15, 36);
			this.lblLocation.Name = cLangTrans.TranslateGUIString(151558);
			this.lblLocation.Size = new Size(57, 15);
			this.lblLocation.TabIndex = 1;
			this.lblLocation.Text = cLangTrans.TranslateGUIString(159494);
			this.openFileDialog1.FileName = cLangTrans.TranslateGUIString(159516);
			this.txtLocation.Location = new Point(15, 58);
			this.txtLocation.Name = cLangTrans.TranslateGUIString(151514);
			this.txtLocation.Size = new Size(388, 20);
			this.txtLocation.TabIndex = 2;
			this.btnBrowse.Location = new Point(411, 55);
			this.btnBrowse.Name = cLangTrans.TranslateGUIString(159550);
			this.btnBrowse.Size = new Size(75, 23);
			this.btnBrowse.TabIndex = 3;
			this.btnBrowse.Text = cLangTrans.TranslateGUIString(159572);
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
			this.lblName.AutoSize = true;
			this.lblName.BackColor = Color.White;
			this.lblName.Location = new Point(15, 82);
			this.lblName.Name = cLangTrans.TranslateGUIString(152722);
			this.lblName.Size = new Size(38, 13);
			this.lblName.TabIndex = 4;
			this.lblName.Text = cLangTrans.TranslateGUIString(159594);
			this.txtName.Location = new Point(15, 102);
			this.txtName.Name = cLangTrans.TranslateGUIString(152138);
			this.txtName.Size = new Size(469, 20);
			this.txtName.TabIndex = 5;
			this.lblProgSettings.AutoSize = true;
			this.lblProgSettings.BackColor = Color.White;
			this.lblProgSettings.Location = new Point(15, 146);
			this.lblProgSettings.Name = cLangTrans.TranslateGUIString(159608);
			this.lblProgSettings.Size = new Size(87, 13);
			this.lblProgSettings.TabIndex = 6;
			this.lblProgSettings.Text = cLangTrans.TranslateGUIString(159642);
			this.comboBox1.FormattingEnabled = true;
			this.comboBox1.Location = new Point(15, 169);
			this.comboBox1.Name = cLangTrans.TranslateGUIString(159678);
			this.comboBox1.Size = new Size(469, 21);
			this.comboBox1.TabIndex = 8;
			this.comboBox2.FormattingEnabled = true;
			this.comboBox2.Location = new Point(15, 207);
			this.comboBox2.Name = cLangTrans.TranslateGUIString(159700);
			this.comboBox2.Size = new Size(469, 21);
			this.comboBox2.TabIndex = 9;
			this.btnCancel.Font = new Font(cLangTrans.TranslateGUIString(38012), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnCancel.Location = new Point(409, 257);
			this.btnCancel.Name = cLangTrans.TranslateGUIString(159722);
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = cLangTrans.TranslateGUIString(156904);
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnOk.Font = new Font(cLangTrans.TranslateGUIString(38012), 12f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnOk.Location = new Point(328, 257);
			this.btnOk.Name = cLangTrans.TranslateGUIString(87650);
			this.btnOk.Size = new Size(75, 23);
			this.btnOk.TabIndex = 11;
			this.btnOk.Text = cLangTrans.TranslateGUIString(87664);
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.ucBaseUIControl1.BackColor = Color.White;
			this.ucBaseUIControl1.BorderStyle = BorderStyle.FixedSingle;
			this.ucBaseUIControl1.Dock = DockStyle.Fill;
			this.ucBaseUIControl1.Font = new Font(cLangTrans.TranslateGUIString(38012), 11f, FontStyle.Regular, GraphicsUnit.Pixel);
			this.ucBaseUIControl1.Location = new Point(0, 0);
			this.ucBaseUIControl1.Name = cLangTrans.TranslateGUIString(87672);
			this.ucBaseUIControl1.Size = new Size(502, 290);
			this.ucBaseUIControl1.TabIndex = 0;
			this.ucBaseUIControl1.TitleText = null;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(502, 290);
			base.Controls.Add(this.btnOk);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.comboBox2);
			base.Controls.Add(this.comboBox1);
			base.Controls.Add(this.lblProgSettings);
			base.Controls.Add(this.txtName);
			base.Controls.Add(this.lblName);
			base.Controls.Add(this.btnBrowse);
			base.Controls.Add(this.txtLocation);
			base.Controls.Add(this.lblLocation);
			base.Controls.Add(this.ucBaseUIControl1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = cLangTrans.TranslateGUIString(159744);
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = cLangTrans.TranslateGUIString(159744);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
