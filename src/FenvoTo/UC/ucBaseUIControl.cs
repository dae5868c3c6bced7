/*
 * Builds a bordered container with a dark title strip docked at the top and a grey strip docked at
 * the bottom. The title strip holds a header label, which TitleText sets, and a close picture
 * whose clicks are forwarded to OnCloseClick subscribers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using FenvoTo.Properties;

namespace FenvoTo.UC
{
    public class ucBaseUIControl : UserControl
    {
        public delegate void delCloseMain(object sender, EventArgs e);

        public event ucBaseUIControl.delCloseMain OnCloseClick;

        private string _titleText;

        private IContainer components;

        public CustomPanel panelTop;

        public Label lblTitle;

        public CustomPanel panelBotom;

        public PictureBox pictureBoxClose;

        [Description("Test to show control header"), Category("Base user control")]
        public string TitleText
        {
            get
            {
                return this._titleText;
            }
            set
            {
                // The value is stored in the field and also copied to lblTitle, so the getter
                // returns what was last set here, not the label's current text.
                this._titleText = value;
                this.lblTitle.Text = value;
            }
        }

        public ucBaseUIControl()
        {
            this.InitializeComponent();
        }

        private void pictureBoxClose_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing; the picture box, not this control, is
            // passed on as the sender.
            bool flag = this.OnCloseClick != null;
            if (flag)
            {
                this.OnCloseClick(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            bool flag = disposing && this.components != null;
            if (flag)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The close picture is anchored top-right, so it stays at the header's right edge when the
        /// control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelBotom = new CustomPanel();
            this.panelTop = new CustomPanel();
            this.pictureBoxClose = new PictureBox();
            this.lblTitle = new Label();
            this.panelTop.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxClose).BeginInit();
            base.SuspendLayout();
            this.panelBotom.BackColor = Color.FromArgb(229, 232, 234);
            this.panelBotom.Curvature = 3;
            this.panelBotom.CurveMode = CornerCurveMode.TopRight_BottomLeft;
            this.panelBotom.Dock = DockStyle.Bottom;
            this.panelBotom.Location = new Point(0, 115);
            this.panelBotom.Name = "panelBotom";
            this.panelBotom.Size = new Size(386, 40);
            this.panelBotom.TabIndex = 1;
            this.panelTop.BackColor = Color.FromArgb(3, 64, 129);
            this.panelTop.BorderColor = Color.FromArgb(3, 64, 129);
            this.panelTop.BorderStyle = BorderStyle.FixedSingle;
            this.panelTop.Controls.Add(this.pictureBoxClose);
            this.panelTop.Controls.Add(this.lblTitle);
            this.panelTop.Curvature = 3;
            this.panelTop.CurveMode = CornerCurveMode.BottomLeft;
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.ForeColor = Color.White;
            this.panelTop.Location = new Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(386, 25);
            this.panelTop.TabIndex = 0;
            this.pictureBoxClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.pictureBoxClose.Cursor = Cursors.Hand;
            this.pictureBoxClose.Image = Resources.close_nag;
            this.pictureBoxClose.InitialImage = null;
            this.pictureBoxClose.Location = new Point(326, 1);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new Size(48, 22);
            this.pictureBoxClose.TabIndex = 1;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new EventHandler(this.pictureBoxClose_Click);
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("verdana", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.Location = new Point(8, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(41, 15);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Close";
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Controls.Add(this.panelBotom);
            base.Controls.Add(this.panelTop);
            base.Name = "controlMain";
            base.Size = new Size(386, 155);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((ISupportInitialize)this.pictureBoxClose).EndInit();
            base.ResumeLayout(false);
        }
    }
}
