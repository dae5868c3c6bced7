namespace FenvoTo.PS
{
    partial class frmShowFileSystemDetails
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbEye = new System.Windows.Forms.PictureBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.txtItem = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblLocation = new System.Windows.Forms.cLabel();
            this.lblItem = new System.Windows.Forms.cLabel();
            this.ucBaseUIControl1 = new FenvoTo.UC.ucBaseUIControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbEye)).BeginInit();
            this.SuspendLayout();
            // 
            // pbEye
            // 
            this.pbEye.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbEye.Image = global::FenvoTo.Properties.Resources.textbox_eyeclose;
            this.pbEye.Location = new System.Drawing.Point(421, 109);
            this.pbEye.Name = "pbEye";
            this.pbEye.Size = new System.Drawing.Size(20, 21);
            this.pbEye.TabIndex = 31;
            this.pbEye.TabStop = false;
            this.pbEye.Click += new System.EventHandler(this.pbEye_Click);
            // 
            // txtLocation
            // 
            this.txtLocation.BackColor = System.Drawing.Color.White;
            this.txtLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtLocation.Location = new System.Drawing.Point(22, 59);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(419, 21);
            this.txtLocation.TabIndex = 29;
            // 
            // txtItem
            // 
            this.txtItem.BackColor = System.Drawing.Color.White;
            this.txtItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtItem.Location = new System.Drawing.Point(22, 109);
            this.txtItem.Name = "txtItem";
            this.txtItem.ReadOnly = true;
            this.txtItem.Size = new System.Drawing.Size(400, 21);
            this.txtItem.TabIndex = 27;
            // 
            // btnOk
            // 
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOk.Location = new System.Drawing.Point(366, 151);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 26;
            this.btnOk.Text = global::GalriTo.StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(87664));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblLocation
            // 
            this.lblLocation.AlternateFont = null;
            this.lblLocation.AutoSize = true;
            this.lblLocation.BackColor = System.Drawing.Color.White;
            this.lblLocation.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblLocation.Location = new System.Drawing.Point(20, 39);
            this.lblLocation.MainFont = null;
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(56, 15);
            this.lblLocation.TabIndex = 30;
            this.lblLocation.Text = "Location";
            // 
            // lblItem
            // 
            this.lblItem.AlternateFont = null;
            this.lblItem.AutoSize = true;
            this.lblItem.BackColor = System.Drawing.Color.White;
            this.lblItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblItem.Location = new System.Drawing.Point(20, 89);
            this.lblItem.MainFont = null;
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(65, 15);
            this.lblItem.TabIndex = 28;
            this.lblItem.Text = "Password";
            // 
            // ucBaseUIControl1
            // 
            this.ucBaseUIControl1.BackColor = System.Drawing.Color.White;
            this.ucBaseUIControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucBaseUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBaseUIControl1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ucBaseUIControl1.Location = new System.Drawing.Point(0, 0);
            this.ucBaseUIControl1.Name = "ucBaseUIControl1";
            this.ucBaseUIControl1.Size = new System.Drawing.Size(460, 181);
            this.ucBaseUIControl1.TabIndex = 2;
            this.ucBaseUIControl1.TitleText = null;
            // 
            // frmShowFileSystemDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(460, 181);
            this.Controls.Add(this.pbEye);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.txtItem);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ucBaseUIControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmShowFileSystemDetails";
            this.ShowInTaskbar = false;
            this.Text = "frmShowFileSystemDetails";
            ((System.ComponentModel.ISupportInitialize)(this.pbEye)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UC.ucBaseUIControl ucBaseUIControl1;
        private System.Windows.Forms.PictureBox pbEye;
        private System.Windows.Forms.cLabel lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.cLabel lblItem;
        private System.Windows.Forms.TextBox txtItem;
        private System.Windows.Forms.Button btnOk;
    }
}
