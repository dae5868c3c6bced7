using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoTo
{
    /// <summary>
    /// The start-up splash: a borderless window with the product name, run on the thread that
    /// calls ShowSplashScreen (frmOuterFrame starts one for it) until the main page has loaded
    /// and CloseSplashScreen is called.
    /// </summary>
    internal static class SplashScreen
    {
        private static Form oSplash;

        internal static void ShowSplashScreen()
        {
            Form frm = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                Size = new Size(400, 200),
                Text = Application.ProductName
            };
            frm.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = Application.ProductName });
            oSplash = frm;
            Application.Run(frm);
        }

        internal static void CloseSplashScreen()
        {
            Form frm = oSplash;
            oSplash = null;
            if (frm != null && frm.IsHandleCreated)
            {
                frm.Invoke(new Action(frm.Close));
            }
        }
    }
}
