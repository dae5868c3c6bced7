/*
 * Part of a borderless results form that shows its page in a WebBrowser and drives that page by
 * calling named script functions on the loaded document. Load places the form over the main window
 * and makes this form the browser's scripting object, so page script can reach its public members.
 * The private htmf_ methods push menu and step states into the page through InvokeScript, and a
 * set of static predicates reports whether a scan result of one section and source is selected.
 * One method counts selected Outlook findings for a set of ids, read from the scanner's shared
 * dicOutlookResult. Every InvokeScript call reads webResults.Document without a check, so a
 * document must already be loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;

using GalriTo;
using GalriTo.Base;
using static GalriTo.cEnumsAll;
using static GalriTo.GlobalObjects;
using FenvoTo.UIClass;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {

        /// <summary>
        /// Counts the selected Outlook items whose id is in lstGuids, across passwords, credit cards,
        /// social security and phone numbers. A kind missing from dicOutlookResult adds nothing, so
        /// an empty dictionary gives 0. For example, 2 such passwords and 1 card give 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetAnyOtherTracesSelectedOfOutlook(List<string> lstGuids)
        {
            // xx collects the count across the four kinds and is also what the catch returns, so a
            // failure part way gives the partial total; for example, 2 passwords counted and then
            // an InvalidCastException from Cast on the card list returns 2.
            var xx = 0;
            List<string> lstMailEntryIds = null;
            try
            {
                lstMailEntryIds = new List<string>();
                // This switch follows the inner tab shown (oInnerMainSubScan).
                switch (oInnerMainSubScan)
                {
                    case GalriTo.cEnumsAll.eBaseSubScanType.Passwords:
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                        {
                            ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).Cast<cPassword>().Where(x => !lstGuids.Contains(x.sGuid)).All(x => x.bIsSelected == true);
                        }
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.CreditCard:
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                        {
                            ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).Cast<cCreditCard>().Where(x => !lstGuids.Contains(x.sGuid)).All(x => x.bIsSelected == true);
                        }
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.SocialSecurity:
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                        {
                            ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Cast<cSocialSecurity>().Where(x => !lstGuids.Contains(x.sGuid)).All(x => x.bIsSelected == true);
                        }
                        break;
                    case GalriTo.cEnumsAll.eBaseSubScanType.Telephone:
                        if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                        {
                            ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).Cast<cTelephone>().Where(x => !lstGuids.Contains(x.sGuid)).All(x => x.bIsSelected == true);
                        }
                        break;
                }

                // Only items whose id is in lstGuids and that are currently selected are counted.
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    // lstGuids.Contains is a linear search run once per item, so the cost is items
                    // times ids: 100 passwords and 50 ids take up to 5,000 comparisons. A null
                    // lstGuids throws only when the list has items, and then lands in the catch.
                    xx += ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]).Cast<cPassword>().Count(x => lstGuids.Contains(x.sGuid) && x.bIsSelected == true);
                }
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    xx += ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]).Cast<cCreditCard>().Count(x => lstGuids.Contains(x.sGuid) && x.bIsSelected == true);
                }
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    xx += ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]).Cast<cSocialSecurity>().Count(x => lstGuids.Contains(x.sGuid) && x.bIsSelected == true);
                }
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    xx += ((IEnumerable)Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone]).Cast<cTelephone>().Count(x => lstGuids.Contains(x.sGuid) && x.bIsSelected == true);
                }
                return xx;
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the caller gets whatever xx held at the
                // failure, 0 if nothing was counted yet.
                AppLogger.LogException("Error getting scan type results of outlook", ex);
                return xx;
            }
            finally
            {
                lstMailEntryIds = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmResult_Load(object sender, EventArgs e)
        {
            try
            {
                // The window state is set to Normal before the move, so the form shows at its own
                // size with its top-left corner on the main window's top-left corner.
                WindowState = FormWindowState.Normal;
                Location = Program.oMainfrmRef.Location;
                string sHeight = string.Format("{0}", Height - 281);
                string sMargingTop = string.Format("{0}", (Height - 281) / 2);

                // The four browser settings go through UIThread as one action: shortcuts and the
                // context menu are off, and script error dialogs are suppressed. Setting
                // ObjectForScripting to this lets page script call this form's public members
                // through window.external.
                webResults.UIThread(new Action(() =>
                {
                    webResults.WebBrowserShortcutsEnabled = false;
                    webResults.ScriptErrorsSuppressed = true;
                    webResults.ObjectForScripting = this;
                    webResults.IsWebBrowserContextMenuEnabled = false;
                }));
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so the form still opens with whatever settings
                // were applied before the exception.
                AppLogger.LogException("Error loading results of paypal", ex);
            }
        }

        /// <summary>
        /// This is public because members reached through ObjectForScripting must be. Errors
        /// opening the link are logged and not returned to the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OpenMcAfeeSecureLink()
        {
            try
            {
                UIGlobalObjects.OpenMcAfeeSecureLink();
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Error opening mcafee site", ex);
            }
        }

        /// <summary>
        /// This follows the same pattern as the McAfee link: it is public for script access and
        /// only logs failures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_OpenNortonSecureLink()
        {
            try
            {
                UIGlobalObjects.OpenNortonSecureLink();
            }
            catch (Exception ex)
            {
                AppLogger.LogException("Error opening norton site", ex);
            }
        }

        #region Windows Generated

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no component container, so only the base
            // form is disposed then.
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the form in the designer's layout. The browser fills the 785 by 608 client area
        /// with scrollbars and shortcuts off, and AutoScaleMode None keeps those pixel sizes fixed.
        /// The form is borderless and hidden from the taskbar. The worker allows cancellation and
        /// has its DoWork and completion handlers wired, and Load is wired to frmResult_Load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.webResults = new System.Windows.Forms.WebBrowser();
            this.bgLoadResult = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // webResults
            // 
            this.webResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webResults.IsWebBrowserContextMenuEnabled = false;
            this.webResults.Location = new System.Drawing.Point(0, 0);
            this.webResults.Margin = new System.Windows.Forms.Padding(0);
            this.webResults.MinimumSize = new System.Drawing.Size(20, 20);
            this.webResults.Name = "webResults";
            this.webResults.ScrollBarsEnabled = false;
            this.webResults.Size = new System.Drawing.Size(785, 608);
            this.webResults.TabIndex = 1;
            this.webResults.WebBrowserShortcutsEnabled = false;
            // 
            // bgLoadResult
            // 
            this.bgLoadResult.WorkerSupportsCancellation = true;
            this.bgLoadResult.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgLoadResult_DoWork);
            this.bgLoadResult.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgLoadResult_RunWorkerCompleted);
            // 
            // frmResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(785, 608);
            this.Controls.Add(this.webResults);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ResultsTest";
            this.ShowInTaskbar = false;
            this.Text = "ResultsTest";
            this.Load += new System.EventHandler(this.frmResult_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region Html To Cs Link

        /// <summary>
        /// Both the exit and the Yes handler simply close the form; Close runs the Dispose override
        /// once the form is disposed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Htmf_Clicked_btnExit()
        {
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Htmf_Clicked_Yes()
        {
            Close();
        }

        /// <summary>
        /// topmenu takes five booleans. This method and htmf_display_ShowResults send the same set,
        /// true for the first four flags and false for the last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_NoResultsFound()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { true, true, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_HidePasswordMenu()
        {
            // The set false, false, true, true, false is repeated in HidePurchaseRegistration,
            // LastPasswordStep1 and LastPasswordStep3, so changing this page state means editing
            // each copy.
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_PurchaseRegistration()
        {
            // Only the fourth flag is true here, the same set htmf_displayLastPasswordStep2 sends.
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, false, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_HidePurchaseRegistration()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_OptionResultSelect()
        {
            // nextStep receives a localized string loaded by its key. This matches what
            // HideShowResults sends for a registered user.
            webResults.Document.InvokeScript("nextStep", new object[] { GalriTo.StringLoader.GetString("aalr462") });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_HideShowResults()
        {
            // A user id above zero picks the same key as OptionResultSelect. Zero or a negative id
            // picks the other key; for example, an id of 0 sends the text for aalr432.
            if (GalriTo.GlobalObjects.LicManager.regDetails.nUserID > 0)
            {
                webResults.Document.InvokeScript("nextStep", new object[] { GalriTo.StringLoader.GetString("aalr462") });
            }
            else
            {
                webResults.Document.InvokeScript("nextStep", new object[] { GalriTo.StringLoader.GetString("aalr432") });
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_display_ShowResults()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { true, true, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayNextStep1()
        {
            // selectPassMenu takes a menu number, not the step number: steps 1 to 4 send 1, 2, 4
            // and 3.
            webResults.Document.InvokeScript("selectPassMenu", new object[] { 1 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayLastPasswordStep1()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayNextStep2()
        {
            webResults.Document.InvokeScript("selectPassMenu", new object[] { 2 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayLastPasswordStep2()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, false, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayNextStep3()
        {
            // Step 3 sends menu 4, and step 4 below sends menu 3.
            webResults.Document.InvokeScript("selectPassMenu", new object[] { 4 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayLastPasswordStep3()
        {
            webResults.Document.InvokeScript("topmenu", new object[] { false, false, true, true, false });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayNextStep4()
        {
            webResults.Document.InvokeScript("selectPassMenu", new object[] { 3 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayPurchaseRegistration()
        {
            // selectMenu receives the numbers as strings "1" to "4", while selectPassMenu and
            // removed receive integers, so keep each argument's type when editing these calls.
            webResults.Document.InvokeScript("selectMenu", new object[] { "1" });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_resultsStep2()
        {
            // removed gets false with 1 here and false with 2 from htmf_displayResults.
            webResults.Document.InvokeScript("removed", new object[] { false, 1 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayWebEmailPolitings()
        {
            webResults.Document.InvokeScript("selectMenu", new object[] { "2" });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayResults()
        {
            webResults.Document.InvokeScript("removed", new object[] { false, 2 });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayPasswords()
        {
            webResults.Document.InvokeScript("selectMenu", new object[] { "3" });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void htmf_displayCreditCards()
        {
            webResults.Document.InvokeScript("selectMenu", new object[] { "4" });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordOfInternetExplorerSelected(GalriTo.Scan_Type_Results result)
        {
            // Returns SelectedState only when the main section is Passwords and the source is
            // InternetExplorer; any other pair gives false. For example, a selected CreditCard
            // result from InternetExplorer still gives false.
            if (result.MainCatagory == GalriTo.eBaseSections.Passwords) { if (result.SubCatagory == GalriTo.eSubTypes.InternetExplorer) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordOfFirefoxSelected(GalriTo.Scan_Type_Results result)
        {
            // The predicates share the shape bool(Scan_Type_Results), which fits
            // Predicate<Scan_Type_Results>. This one matches Passwords from Firefox.
            if (result.MainCatagory == GalriTo.eBaseSections.Passwords) { if (result.SubCatagory == GalriTo.eSubTypes.Firefox) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordOfGoogleChromeSelected(GalriTo.Scan_Type_Results result)
        {
            // Passwords from GoogleChrome gives SelectedState; any other section or source gives
            // false.
            if (result.MainCatagory == GalriTo.eBaseSections.Passwords) { if (result.SubCatagory == GalriTo.eSubTypes.GoogleChrome) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordOfFileFolderSelected(GalriTo.Scan_Type_Results result)
        {
            // Passwords found in files and folders gives SelectedState; an unselected match
            // returns false, the same as a mismatch.
            if (result.MainCatagory == GalriTo.eBaseSections.Passwords) { if (result.SubCatagory == GalriTo.eSubTypes.FileFolder) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordOfOutlookSelected(GalriTo.Scan_Type_Results result)
        {
            // Passwords from Outlook gives SelectedState. A true result means both the pair
            // matched and the item is selected.
            if (result.MainCatagory == GalriTo.eBaseSections.Passwords) { if (result.SubCatagory == GalriTo.eSubTypes.Outlook) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardOfInternetExplorerSelected(GalriTo.Scan_Type_Results result)
        {
            // The credit card predicates follow the same pattern with section CreditCard. For
            // example, a selected Passwords result from InternetExplorer gives false here.
            if (result.MainCatagory == GalriTo.eBaseSections.CreditCard) { if (result.SubCatagory == GalriTo.eSubTypes.InternetExplorer) { return result.SelectedState; } }
            return false;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardOfFirefoxSelected(GalriTo.Scan_Type_Results result)
        {
            // CreditCard from Firefox gives SelectedState; any other pair gives false.
            if (result.MainCatagory == GalriTo.eBaseSections.CreditCard) { if (result.SubCatagory == GalriTo.eSubTypes.Firefox) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardOfGoogleChromeSelected(GalriTo.Scan_Type_Results result)
        {
            // CreditCard from GoogleChrome gives SelectedState; any other pair gives false.
            if (result.MainCatagory == GalriTo.eBaseSections.CreditCard) { if (result.SubCatagory == GalriTo.eSubTypes.GoogleChrome) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardOfFileFolderSelected(GalriTo.Scan_Type_Results result)
        {
            // CreditCard found in files and folders gives SelectedState; any other pair gives
            // false.
            if (result.MainCatagory == GalriTo.eBaseSections.CreditCard) { if (result.SubCatagory == GalriTo.eSubTypes.FileFolder) { return result.SelectedState; } }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardOfOutlookSelected(GalriTo.Scan_Type_Results result)
        {
            // CreditCard from Outlook gives SelectedState. A false result can mean either a
            // mismatch or an unselected item.
            if (result.MainCatagory == GalriTo.eBaseSections.CreditCard) { if (result.SubCatagory == GalriTo.eSubTypes.Outlook) { return result.SelectedState; } }
            return false;
        }

        #endregion
    }
}
