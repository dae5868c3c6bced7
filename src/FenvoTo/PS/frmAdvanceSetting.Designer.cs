namespace FenvoTo.PS
{
    partial class frmAdvanceSetting
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.webAdvancedSetting = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webAdvancedSetting
            // 
            this.webAdvancedSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webAdvancedSetting.IsWebBrowserContextMenuEnabled = false;
            this.webAdvancedSetting.Location = new System.Drawing.Point(0, 0);
            this.webAdvancedSetting.MinimumSize = new System.Drawing.Size(20, 20);
            this.webAdvancedSetting.Name = "webAdvancedSetting";
            this.webAdvancedSetting.ScrollBarsEnabled = false;
            this.webAdvancedSetting.Size = new System.Drawing.Size(730, 482);
            this.webAdvancedSetting.TabIndex = 18;
            this.webAdvancedSetting.WebBrowserShortcutsEnabled = false;
            // 
            // frmAdvanceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(730, 482);
            this.Controls.Add(this.webAdvancedSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAdvanceSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmAdvanceSetting";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.WebBrowser webAdvancedSetting;
    }
}
