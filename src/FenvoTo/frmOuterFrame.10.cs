/*
 * Drives the form's embedded web pages and small UI tasks by calling named script functions
 * through HtmlDocument.InvokeScript. Captions and labels are fetched with StringLoader.GetString
 * before they go to a page. Small nested state classes hold an owner form plus the values that
 * their parameterless methods pass to the page, so their fields must be set before those methods
 * run. Static one-line predicates and projections read or set flags on scan result items, and
 * other helpers restore the window from the tray, fetch remote content and set upgrade save paths.
 */
using GalriTo;
using GalriTo.Base;
using GalriTo.Upgrader;
using FenvoTo.UIClass;
using PRyNfW6mjuaTGj2S0j;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace FenvoTo
{
    public partial class frmOuterFrame : Form
    {
        /// <summary>
        /// Thread-pool callback: res is the URL to ping. Only whether the request succeeds
        /// matters, because the body is never read. Any failure is logged together with the URL
        /// and never rethrown, so a dead URL cannot crash the calling thread.
        /// </summary>
        private void cbb(object res)
        {
            // The cast is outside the try, so an argument that is not a string throws
            // InvalidCastException instead of being logged.
            string sUrl = (string)res;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(sUrl);
                // HttpWebRequest.GetResponse throws WebException for error status codes as well as
                // for network failures, so a 404 reaches the catch just as a refused connection
                // does.
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                Stream responseStream = httpWebResponse.GetResponseStream();
                responseStream.Dispose();
            }
            catch (Exception ex)
            {
                // sUrl is passed as the first format argument, so the log entry can name the
                // address that failed.
                GlobalObjects.AppLogger.LogException(string.Format(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(99286), sUrl), ex);
            }
        }

        /// <summary>
        /// Holds a flag and the owning form for ShowVersion, which reads both when called. owner
        /// must be set, and webMainContainer must have a loaded Document, or the call throws
        /// NullReferenceException.
        /// </summary>
        private sealed class VersionDisplayState
        {
            public bool bIsShowVersion;

            public frmOuterFrame owner;

            public void ShowVersion()
            {
                HtmlDocument document = this.owner.webMainContainer.Document;
                string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180768);
                object[] array = new object[1];
                // The bool is boxed into the argument array and InvokeScript hands it to the page
                // script as a boolean.
                array[0] = this.bIsShowVersion;
                document.InvokeScript(scriptName, array);
            }
        }

        /// <summary>
        /// Sends three arguments to the cleaner page: a localized caption, the localized title of
        /// the sub-scan type and a localized count text. ShowRegistryCount and
        /// ScanProgressState.ReportPath use the same script-name key with a different caption key,
        /// so this and they share one display area on the page.
        /// </summary>
        private void ShowUploadProgress(cEnumsAll.eBaseSubScanType oBaseSubScanType, int nCount)
        {
            HtmlDocument document = this.oFixerUC.webCleaner.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(114670);
            object[] array = new object[3];
            array[0] = StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180802));
            // The value from EnumHelper.TitleOf is used as a lookup key for
            // StringLoader.GetString, not shown directly.
            array[1] = StringLoader.GetString(EnumHelper.TitleOf(oBaseSubScanType));
            // The localized template is filled with nCount as argument {0}; for a template holding
            // {0} and nCount 12, the page gets that text with 12 in place of {0}.
            array[2] = string.Format(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180830)), nCount);
            document.InvokeScript(scriptName, array);
        }

        /// <summary>
        /// Same three-argument shape as ShowUploadProgress but for a base scan type, with its own
        /// caption and count-template keys.
        /// </summary>
        private void ShowRegistryCount(cEnumsAll.eBaseScanType oBaseScanType, int nCount)
        {
            HtmlDocument document = this.oFixerUC.webCleaner.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(114670);
            object[] array = new object[3];
            array[0] = StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(171080));
            array[1] = StringLoader.GetString(EnumHelper.TitleOf(oBaseScanType));
            array[2] = string.Format(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(170964)), nCount);
            document.InvokeScript(scriptName, array);
        }

        /// <summary>
        /// Carries the values that ReportPath sends. owner, sPath and nCount must all be assigned
        /// first, because ReportPath takes no parameters.
        /// </summary>
        private sealed class ScanProgressState
        {
            public frmOuterFrame owner;

            public cEnumsAll.eBaseScanType oBaseScanType;

            public string sPath;

            public int nCount;

            /// <summary>
            /// ReportPath calls the same script with the same caption as ShowRegistryCount. Each
            /// call overwrites what the other last showed.
            /// </summary>
            public void ReportPath()
            {
                HtmlDocument document = this.owner.oFixerUC.webCleaner.Document;
                string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(114670);
                object[] array = new object[3];
                array[0] = StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(171080));
                // The path goes through UIGlobalObjects.EllipseString instead of StringLoader, so
                // it is passed as text rather than looked up as a resource key.
                array[1] = UIGlobalObjects.EllipseString(this.sPath);
                array[2] = string.Format(StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(170964)), this.nCount);
                document.InvokeScript(scriptName, array);
            }
        }

        /// <summary>
        /// Shows the scan section that has just started on the scanner page. nCount is not shown.
        /// </summary>
        private void NagScanSectionChangedTab(cEnumsAll.eBaseScanType oBaseScanType, long nCount)
        {
            // Writes to oAnalysisUC's scanner page rather than the cleaner page used by the count
            // methods above.
            HtmlDocument document = this.oAnalysisUC.webScanner.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180874);
            object[] array = new object[2];
            array[0] = StringLoader.GetString(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(171902));
            array[1] = StringLoader.GetString(EnumHelper.TitleOf(oBaseScanType));
            document.InvokeScript(scriptName, array);
        }

        /// <summary>
        /// Holds the owner and sub-scan type that SubScanCountState reaches through its subScan
        /// field.
        /// </summary>
        private sealed class SubScanState
        {
            public frmOuterFrame owner;

            public cEnumsAll.eBaseSubScanType oBaseSubScanType;
        }

        /// <summary>
        /// ReportCounts reaches the form only through subScan.owner, so subScan must be assigned,
        /// with its owner set, before the call.
        /// </summary>
        private sealed class SubScanCountState
        {
            public frmOuterFrame.SubScanState subScan;

            public int nAllTracesCount;

            public int nIntemCount;

            public void ReportCounts()
            {
                HtmlDocument document = this.subScan.owner.oAnalysisUC.webScanner.Document;
                string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(180920);
                object[] array = new object[3];
                array[0] = this.nAllTracesCount;
                array[1] = this.nIntemCount;
                // The enum goes to the page as its integer value, so the page script depends on
                // the numeric values of eBaseSubScanType members; reordering them changes what the
                // page receives.
                array[2] = (int)this.subScan.oBaseSubScanType;
                document.InvokeScript(scriptName, array);
            }
        }

        /// <summary>
        /// GetAllImages' download step: fetches sUrl into sLocalPath.
        /// </summary>
        private void DownloadImage(string sLocalPath, string sUrl)
        {
            // The parameter order is local path then URL, while DownloadFile takes URL then local
            // path. A new DownloadManager is created for each call.
            new DownloadManager().DownloadFile(sUrl, sLocalPath);
        }

        /// <summary>
        /// Projects a telephone entry into a pair keyed by its sGuid and holding its Outlook
        /// result. GetEntryGuid and GetPairKey return the same part of such a pair, as do
        /// GetEntryResult and GetPairValue.
        /// </summary>
        private static KeyValuePair<string, cOutlookResult> ToOutlookEntry(cTelephone X)
        {
            return new KeyValuePair<string, cOutlookResult>(X.sGuid, X.oOutlookResult);
        }

        private static string GetEntryGuid(KeyValuePair<string, cOutlookResult> kvp)
        {
            return kvp.Key;
        }

        private static cOutlookResult GetEntryResult(KeyValuePair<string, cOutlookResult> kvp)
        {
            return kvp.Value;
        }

        private static string GetPairKey(KeyValuePair<string, cOutlookResult> kvp)
        {
            return kvp.Key;
        }

        private static cOutlookResult GetPairValue(KeyValuePair<string, cOutlookResult> kvp)
        {
            return kvp.Value;
        }

        private static bool IsPasswordSelected1(cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Sets the flag and then returns true, so wherever a bool-returning delegate is expected
        /// it both marks the item and lets it pass. The numbered variants for passwords, credit
        /// cards, social security entries and telephones all have this same body.
        /// </summary>
        private static bool MarkPasswordSecured1(cPassword Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkPasswordSecured2(cPassword Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkPasswordSecured3(cPassword Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkPasswordSecured4(cPassword Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkPasswordSecured5(cPassword Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool IsCreditCardSelected1(cCreditCard X)
        {
            return X.bIsSelected;
        }

        private static bool MarkCreditCardSecured1(cCreditCard Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkCreditCardSecured2(cCreditCard Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkCreditCardSecured3(cCreditCard Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool IsSocialSecuritySelected1(cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        private static bool MarkSocialSecuritySecured1(cSocialSecurity Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkSocialSecuritySecured2(cSocialSecurity Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool IsTelephoneSelected1(cTelephone X)
        {
            return X.bIsSelected;
        }

        private static bool MarkTelephoneSecured1(cTelephone Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkTelephoneSecured2(cTelephone Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        private static bool MarkTelephoneSecured3(cTelephone Y)
        {
            Y.bIsSecured = true;
            return true;
        }

        /// <summary>
        /// HasSecScanType and HasNoSecScanType are exact complements, so each ScanResult satisfies
        /// exactly one of them.
        /// </summary>
        private static bool HasSecScanType(ScanResult x)
        {
            return x.secScanType != GalriTo.SecBase.eSecScanType.None;
        }

        private static bool HasNoSecScanType(ScanResult x)
        {
            return x.secScanType == GalriTo.SecBase.eSecScanType.None;
        }

        private void UpdateCleanProgress()
        {
            HtmlDocument document = this.oFixerUC.webCleaner.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115940);
            object[] array = new object[1];
            // CurrentCleanProgress must be non-null here. Only its percent value reaches the page.
            array[0] = this.CurrentCleanProgress.CurrentProgressPercent;
            document.InvokeScript(scriptName, array);
        }

        private void ToggleMinimized()
        {
            // Minimized becomes Normal, and Normal or Maximized becomes Minimized, so a maximized
            // window that is toggled twice comes back as Normal rather than Maximized.
            this.WindowState = ((this.WindowState != FormWindowState.Minimized) ? FormWindowState.Minimized : FormWindowState.Normal);
        }

        private void ApplyCategoryPreset1()
        {
            // A string[] is assigned to object[] through array covariance. The four
            // ApplyCategoryPreset methods call one script and differ only in the single string key
            // they pass.
            object[] args = new string[]
            {
                x2e4SAFyXo7xT4t2H1.x18ZyIKtY(11200)
            };
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115690);
            document.InvokeScript(scriptName, args);
        }

        private void ApplyCategoryPreset2()
        {
            object[] args = new string[]
            {
                x2e4SAFyXo7xT4t2H1.x18ZyIKtY(37738)
            };
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115690);
            document.InvokeScript(scriptName, args);
        }

        private void ApplyCategoryPreset3()
        {
            object[] args = new string[]
            {
                x2e4SAFyXo7xT4t2H1.x18ZyIKtY(37758)
            };
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115690);
            document.InvokeScript(scriptName, args);
        }

        private void ShowMyAccount()
        {
            // Details are loaded before the control is made visible and brought forward, so it
            // does not appear first with its previous contents.
            this.oMyAccountUC.LoadDetails();
            this.oMyAccountUC.Visible = true;
            this.oMyAccountUC.BringToFront();
        }

        private void ApplyCategoryPreset4()
        {
            object[] args = new string[]
            {
                x2e4SAFyXo7xT4t2H1.x18ZyIKtY(65572)
            };
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115690);
            document.InvokeScript(scriptName, args);
        }

        /// <summary>
        /// Leaves silent mode and puts the form back in the taskbar. It restores the window when it
        /// was hidden in the tray or minimized, and otherwise only raises it. Both paths make the
        /// tray icon visible and refresh its text.
        /// </summary>
        private void Default_BringToFront()
        {
            GlobalObjects.SILENT_APP = false;
            base.ShowInTaskbar = true;
            if (this.AppMinimizedToShellTray || this.WindowState == FormWindowState.Minimized)
            {
                if (!this.notifyIconShellTray.Visible)
                {
                    this.notifyIconShellTray.Visible = true;
                }
                this.notifyIconShellTray.Text = GlobalObjects.GetProductNameDesc();
                // Setting TopMost on and then off around Show lifts the window above others
                // without leaving it pinned on top.
                base.TopMost = true;
                base.Show();
                // The state is set to Normal after Show, so a form hidden in the tray first
                // becomes visible and is then restored.
                this.WindowState = FormWindowState.Normal;
                this.AppMinimizedToShellTray = false;
                base.TopMost = false;
                // CloseOtherWindows is called only on the restore path, with an empty string and
                // null.
                this.CloseOtherWindows("", null);
            }
            else
            {
                base.TopMost = true;
                base.Show();
                base.TopMost = false;
                if (!this.notifyIconShellTray.Visible)
                {
                    this.notifyIconShellTray.Visible = true;
                }
                this.notifyIconShellTray.Text = GlobalObjects.GetProductNameDesc();
            }
            // Processes pending window messages so that the show and restore take effect before
            // the method returns.
            Application.DoEvents();
        }

        /// <summary>
        /// EnableMainOptionA and DisableMainOptionA call the same script with true and false. The B
        /// pair does the same with another script name.
        /// </summary>
        private void EnableMainOptionA()
        {
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115966);
            object[] array = new object[1];
            array[0] = true;
            document.InvokeScript(scriptName, array);
        }

        private void EnableMainOptionB()
        {
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(116010);
            object[] array = new object[1];
            array[0] = true;
            document.InvokeScript(scriptName, array);
        }

        private void DisableMainOptionA()
        {
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(115966);
            object[] array = new object[1];
            array[0] = false;
            document.InvokeScript(scriptName, array);
        }

        private void DisableMainOptionB()
        {
            HtmlDocument document = this.webMainContainer.Document;
            string scriptName = x2e4SAFyXo7xT4t2H1.x18ZyIKtY(116010);
            object[] array = new object[1];
            array[0] = false;
            document.InvokeScript(scriptName, array);
        }

        private static void SetUpgradeSavePath1(cUpgrade x)
        {
            // The file name is built from seven looked-up pieces and does not use x, so every
            // cUpgrade passed to it gets the same LocalSavePath under GetOfferSavePath.
            // SetUpgradeSavePath2 builds exactly the same path.
            x.LocalSavePath = Path.Combine(GlobalObjects.GetOfferSavePath(), new StringBuilder().Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42384)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42390)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42384)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(14906)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42346)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42396)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42346)).ToString());
        }

        private static void SetUpgradeSavePath2(cUpgrade x)
        {
            x.LocalSavePath = Path.Combine(GlobalObjects.GetOfferSavePath(), new StringBuilder().Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42384)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42390)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42384)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(14906)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42346)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42396)).Append(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(42346)).ToString());
        }

        private static bool IsCurrentLanguage(LanguageSettings x)
        {
            // Compares the enum's integer value with the stored LangID, so it matches only when
            // the eLangId numbering equals the IDs kept in GENERAL_SETTINGS.
            return (int)x.eLangId == GlobalObjects.GENERAL_SETTINGS.LangID;
        }
    }
}
