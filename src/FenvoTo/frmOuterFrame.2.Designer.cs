namespace FenvoTo {
    using System.Web;
    using GalriTo;
    using GalriTo.Base;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoTo.UC;
    using System.Web.Script.Serialization;
    using GalriTo.Upgrader;
    using GalriTo.Cleaner;
    using FenvoTo.PS;
    using FenvoTo.FRMS;
    using System.ServiceModel;

    using System.ComponentModel;

    public partial class frmOuterFrame : Form {
        #region Designer  
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(frmOuterFrame));
            this.webMainContainer = 
                new System.Windows.Forms.WebBrowser();
            this.notifyIconShellTray = 
                new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuShellTray = 
                new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ConMenuItemshowApp = 
                new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = 
                new System.Windows.Forms.ToolStripSeparator();
            this.ConMenuItemExit = 
                new System.Windows.Forms.ToolStripMenuItem();
            this.bgCleaner = 
                new System.ComponentModel.BackgroundWorker();
            this.ctHelpMenu = 
                new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator2 = 
                new System.Windows.Forms.ToolStripSeparator();
            this.bgCheckForUpdate = 
                new System.ComponentModel.BackgroundWorker();
            this.ctLangs = 
                new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripSeparator3 = 
                new System.Windows.Forms.ToolStripSeparator();
            this.transparentLabel1 = 
                new System.Windows.Forms.TransparentLabel();
            this.contextMenuShellTray.SuspendLayout();
            this.ctHelpMenu.SuspendLayout();
            this.ctLangs.SuspendLayout();
            this.SuspendLayout();
            this.webMainContainer.Dock = ((System.Windows.Forms.DockStyle)

            (System.Windows.Forms.DockStyle.Fill));
            this.webMainContainer.IsWebBrowserContextMenuEnabled = ((bool)

            (false));
            this.webMainContainer.Location = new System.Drawing.Point(0, 0);
            this.webMainContainer.Margin = new System.Windows.Forms.Padding(0);
            this.webMainContainer.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMainContainer.Name = ("webMainContainer");
            this.webMainContainer.ScrollBarsEnabled = ((bool)

            (false));
            this.webMainContainer.Size = new System.Drawing.Size(785, 604);
            this.webMainContainer.TabIndex = 0;
            this.webMainContainer.WebBrowserShortcutsEnabled = ((bool)

            (false));
            this.notifyIconShellTray.ContextMenuStrip = this.
            contextMenuShellTray;
            this.notifyIconShellTray.
            Text = ("Fabrikam Internet Optimizer");
            this.notifyIconShellTray.Visible = ((bool)(true));
            this.notifyIconShellTray.BalloonTipClicked += 
            new System.EventHandler(this.notifyIconShellTray_Click);
            this.notifyIconShellTray.DoubleClick += 
            new System.EventHandler(this.notifyIconShellTray_Click);
            this.contextMenuShellTray.Items.AddRange(new

             System.Windows.Forms.ToolStripItem[] {
            this.ConMenuItemshowApp,
            this.toolStripSeparator1,
            this.ConMenuItemExit});
            this.contextMenuShellTray.Name = ("ctHelpMenu");
            this.contextMenuShellTray.Size = new System.Drawing.Size(192, 54);
            this.ConMenuItemshowApp.Name = ("ConMenuItemshowApp");
            this.ConMenuItemshowApp.Size = new System.Drawing.Size(191, 22);
            this.ConMenuItemshowApp.Text = ("Show Fabrikam Internet"+
                    "Optimizer");
            this.ConMenuItemshowApp.Click += 
            new System.EventHandler(this.ConMenuItemshowApp_Click);
            this.toolStripSeparator1.Name = ("toolStripSeparator1");
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            this.ConMenuItemExit.Name = ("ConMenuItemExit");
            this.ConMenuItemExit.Size = new System.Drawing.Size(191, 22);
            this.ConMenuItemExit.Text = ("Exit");
            this.ConMenuItemExit.Click += 
            new System.EventHandler(this.ConMenuItemExit_Click);
            this.bgCleaner.WorkerSupportsCancellation = ((bool)(true));
            this.bgCleaner.DoWork += 
            new System.ComponentModel.DoWorkEventHandler(this.
            bgCleaner_DoWork);
            this.bgCleaner.
            RunWorkerCompleted += 
            new System.ComponentModel.RunWorkerCompletedEventHandler(this.
            bgCleaner_RunWorkerCompleted);
            this.ctHelpMenu.Items.AddRange(new

             System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2});
            this.ctHelpMenu.Name = ("ctHelpMenu");
            this.ctHelpMenu.Size = new System.Drawing.Size(61, 10);
            this.ctHelpMenu.ItemClicked += 
            new System.Windows.Forms.ToolStripItemClickedEventHandler(this.
            ctHelpMenu_ItemClicked);
            this.toolStripSeparator2.Name = ("toolStripSeparator2");
            this.toolStripSeparator2.Size = new System.Drawing.Size(57, 6);
            this.ctLangs.Font = new System.Drawing.Font(("Arial"), 12F, 
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ctLangs.ImageScalingSize = new System.Drawing.Size(14, 11);
            this.ctLangs.Items.AddRange(new

             System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3});
            this.ctLangs.Name = ("ctHelpMenu");
            this.ctLangs.Size = new System.Drawing.Size(61, 10);
            this.ctLangs.ItemClicked += 
            new System.Windows.Forms.ToolStripItemClickedEventHandler(this.
            ctLangs_ItemClicked);
            this.toolStripSeparator3.Name = ("toolStripSeparator3");
            this.toolStripSeparator3.Size = new System.Drawing.Size(57, 6);
            this.transparentLabel1.Location = new System.Drawing.Point(4, 1);
            this.transparentLabel1.Name = ("transparentLabel1");
            this.transparentLabel1.Size = new System.Drawing.Size(426, 26);
            this.transparentLabel1.TabIndex = 1;
            this.transparentLabel1.TabStop = false;
            this.transparentLabel1.
            MouseDown += 
            new System.Windows.Forms.MouseEventHandler(this.
            transparentLabel1_MouseDown);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(785, 604);
            this.Controls.Add(this.transparentLabel1);
            this.Controls.Add(this.webMainContainer);
            this.DoubleBuffered = ((bool)(true));
            this.Font = new System.Drawing.Font(("Arial"), 11F, 
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = ("frmOuterFrame");
            this.StartPosition = System.Windows.Forms.FormStartPosition.
            CenterScreen;
            this.Text = ("Fabrikam Internet Optimizer");
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Move += new System.EventHandler(this.ParentForm_Move);
            this.contextMenuShellTray.ResumeLayout(false);
            this.ctHelpMenu.ResumeLayout(false);
            this.ctLangs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        
        #endregion
    }
}
