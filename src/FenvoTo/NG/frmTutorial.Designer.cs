using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoTo.UIClass;
using System.Security.Permissions;
using GalriTo;

namespace FenvoTo.NG
{
    partial class frmTutorial
    {
        
        
        
        private System.ComponentModel.IContainer components;
        public WebBrowser webTutorial;
        
        
        
        
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        private void InitializeComponent()
        {
            webTutorial = new WebBrowser();
            this.SuspendLayout();
            // 
            // webTutorial
            // 
            webTutorial.Dock = DockStyle.Fill;
            webTutorial.IsWebBrowserContextMenuEnabled = false;
            webTutorial.Location = new System.Drawing.Point(0, 0);
            webTutorial.MinimumSize = new System.Drawing.Size(20, 20);
            webTutorial.Name = "webTutorial";
            webTutorial.ScrollBarsEnabled = false;
            webTutorial.Size = new System.Drawing.Size(737, 460);
            webTutorial.TabIndex = 2;
            webTutorial.WebBrowserShortcutsEnabled = false;
            // 
            // frmTutorial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 460);
            this.Controls.Add(webTutorial);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmTutorial";
            this.ShowInTaskbar = false;
            this.Text = "frmTutorial";
            this.ResumeLayout(false);
        }
    }
}
