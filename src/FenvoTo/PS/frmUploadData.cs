/*
 * Shows a borderless, rounded 708x400 window whose content is an embedded HTML page, and closes it
 * by itself. The constructor clips the window shape and loads the page resource into the browser.
 * When the page has finished loading, the completion handler injects style sheets and scripts,
 * hands the localized title and detail text to the page's GetLocalizedString function, and only
 * then starts a one-shot 10-second close timer. Each step logs and swallows its own exceptions, so
 * a failure leaves the form open rather than crashing the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalriTo;
using FenvoTo.Properties;
using FenvoTo.UIClass;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using GalriTo.Helper;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Text;
using System.Threading;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace FenvoTo.PS
{
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class frmUploadData : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmUploadData()
        {
            InitializeComponent();
            // The region uses the size set by InitializeComponent, so it must come after that
            // call; 7x7 is the corner ellipse of the rounded outline.
            this.Region = Region.FromHrgn(NativeWin32Calls.CreateRoundRectRgn(0, 0, this.Width, this.Height, 7, 7));
            InitControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitControl()
        {
            try
            {
                // The handler is attached before the content is set so that the completion of this
                // load is not missed.
                webUploadData.DocumentCompleted += webUploadData_DocumentCompleted;
                UIGlobalObjects.oUIHelper.SetBrowserContent(ref webUploadData, Resources.UploadData, this);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmUploadData.InitControl I LS200", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void webUploadData_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                var wb = sender as WebBrowser;
                UIGlobalObjects.oUIHelper.InsertStyleSheetAndJavaScript(ref wb);
                // InvokeScript spreads the array as separate script arguments, so the title must
                // stay first and the detail second.
                wb.Document.InvokeScript("GetLocalizedString", GetlocalizedStrings());
                // The close timer is started only from here, so a page that never completes
                // loading leaves the form open.
                InitializeTimer();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmUploadData.webUploadData_DocumentCompleted I LS202", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private String[] GetlocalizedStrings()
        {
            List<String> oList = null;
            try
            {
                oList = new List<string>();
                oList.AddRange(new[]
                    {
                        StringLoader.GetString("Step3lbltitle"),
                        StringLoader.GetString("Step3lblDetail")
                    });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmUploadData.GetlocalizedStrings I LS203", ex);
            }
            return oList.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeTimer()
        {
            try
            {
                CloseTimer = new System.Windows.Forms.Timer();
                CloseTimer.Tick += CloseTimer_Tick;
                // 10000 ms gives the page ten seconds on screen before the form closes.
                CloseTimer.Interval = 10000;
                CloseTimer.Start();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmUploadData.InitializeTimer I LS205", ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the tick fire once, so Close is requested only one time.
                CloseTimer.Stop();
                this.UIThread(() => Close());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("frmUploadData.CloseTimer_Tick I LS206", ex);
            }
        }
    }
}
