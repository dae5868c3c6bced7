/*
 * Extends TabControl with double buffering, ClearType text, blocking of the Left, Right, Home and
 * End keys, and an optional HideTabs mode. ProcessCmdKey swallows those four keys only when the
 * message targets this control's own handle, so child controls still get them. With HideTabs set
 * and outside design mode, WndProc answers window message 0x1328 with result 1 instead of the base
 * handling; all other messages go to the base. Exceptions in WndProc and OnPaint are caught and
 * shown in a message box with a numbered prefix.
 */
using System.ComponentModel;
using System.Security.Permissions;

namespace System.Windows.Forms
{
    /// <summary>
    /// Component derivado de <see cref="TabControl"/>
    /// </summary>
    public class cTabControl : TabControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private bool _hideTabs;
        #endregion

        #region Properties

        /// <summary>
        /// Setting this only stores the flag. It takes effect the next time WndProc receives
        /// message 0x1328, because nothing here forces a relayout.
        /// </summary>
        public bool HideTabs
        {
            get
            {
                return _hideTabs;
            }
            set
            {
                _hideTabs = value;
            }
        }

        #endregion

        #region Constructors Methods

        public cTabControl()
            : base()
        {
            //doble buffer
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();

        }

        #endregion

        #region Methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // WParam holds the virtual key code without modifiers, so Shift+Home or Ctrl+Left
            // matches here too.
            if (msg.WParam.ToInt32() == (int)Keys.Left ||
                msg.WParam.ToInt32() == (int)Keys.Right ||
                msg.WParam.ToInt32() == (int)Keys.Home ||
                msg.WParam.ToInt32() == (int)Keys.End)
            {
                if (Handle.Equals(msg.HWnd)) return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void WndProc(ref Message _Message)
        {
            try
            {
                if (_hideTabs)
                {
                    // The designer always gets base handling, so tabs stay visible while the form
                    // is being edited.
                    if (_Message.Msg == 0x1328 && !this.DesignMode)
                    {
                        _Message.Result = (IntPtr)1;
                    }
                    else
                    {
                        base.WndProc(ref _Message);
                    }

                }
                else
                {
                    base.WndProc(ref _Message);
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so after a failure the message keeps whatever
                // Result it had and the control keeps running.
                System.Windows.Forms.MessageBox.Show("Error 003 Msg:" + ex.Message);
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // The hint is set before base.OnPaint so that the base drawing of the tab text
                // uses it.
                e.Graphics.TextRenderingHint = Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error 004 Msg:" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // cTabControl
            this.Name = "CTabControl";
            this.Size = new System.Drawing.Size(239, 224);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
