using System;
using System.Drawing;
using System.Windows.Forms;
using GalriTo;

namespace FenvoTo
{
    /// <summary>
    /// A translucent backdrop laid over the whole owner window while a dialog or a message is
    /// shown in front of it (frmOuterFrame.SHOW_DIALOG_FADED_BG).
    /// </summary>
    public class frmTransBackGround : Form
    {
        private Label lblMessage;

        public frmTransBackGround()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.Black;
            ForeColor = Color.White;
            Opacity = 0.5;
            lblMessage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lblMessage);
        }

        /// <summary>
        /// Shows the backdrop over owner and frm in front of it: modal when bShowDlg (this returns
        /// when frm closes), else modeless.
        /// </summary>
        public void Show(Form owner, ref Form frm, bool bShowDlg)
        {
            Location = owner.Location;
            Show(owner);
            if (bShowDlg)
            {
                frm.ShowDialog(this);
            }
            else
            {
                frm.Show(this);
            }
        }

        /// <summary>
        /// Shows the backdrop over owner with sMessage in its middle, modal when bShowDlg (until
        /// CloseFadeInDialogue).
        /// </summary>
        public void Show(Form owner, bool bShowDlg, string sMessage)
        {
            Location = owner.Location;
            lblMessage.Text = sMessage;
            if (bShowDlg)
            {
                ShowDialog(owner);
            }
            else
            {
                Show(owner);
            }
        }

        public void CloseFadeInDialogue()
        {
            this.UIThread(Close);
        }
    }
}
