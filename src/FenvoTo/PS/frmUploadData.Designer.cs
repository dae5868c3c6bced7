using System.Windows.Forms;

namespace FenvoTo.PS
{
    partial class frmUploadData
    {
        private System.Windows.Forms.Timer CloseTimer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public WebBrowser webUploadData;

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
            this.webUploadData = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webUploadData
            // 
            this.webUploadData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webUploadData.IsWebBrowserContextMenuEnabled = false;
            this.webUploadData.Location = new System.Drawing.Point(0, 0);
            this.webUploadData.MinimumSize = new System.Drawing.Size(20, 20);
            this.webUploadData.Name = "webUploadData";
            this.webUploadData.ScrollBarsEnabled = false;
            this.webUploadData.Size = new System.Drawing.Size(708, 400);
            this.webUploadData.TabIndex = 17;
            this.webUploadData.WebBrowserShortcutsEnabled = false;
            // 
            // frmUploadData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(708, 400);
            this.Controls.Add(this.webUploadData);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmUploadData";
            this.ShowInTaskbar = false;
            this.Text = "frmUploadData";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
