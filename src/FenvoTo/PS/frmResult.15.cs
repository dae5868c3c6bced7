/*
 * Bridges the result form's scan data and the script running in the embedded results page. Each
 * method hands its work to the UI thread and calls a named page script with its arguments. The
 * four Clean…WhenMainHrefClicked methods share one flow. They wait until none of the four clean
 * flags is set, drop the clicked item and every entry for its file or site, and then either clear
 * the category or deselect what remains through the matching WrapResults method. The WrapResults
 * methods spread a selection state from the items Data9 returns to every item that shares their
 * file or site.
 */
namespace FenvoTo.PS
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using FenvoTo.Controls;
    using GalriTo;
    using GalriTo.Base;
    using cEnum = GalriTo.cEnumsAll;
    using APMCM.GLOBAL;
    using FenvoTo.Properties;
    using GalriTo.Forensics;
    using GalriTo.Logger;
    using GalriTo.Products;
    using FenvoTo.Forms;
    using FenvoTo.Forms.Compare;
    using FenvoTo.Forms.Histories;
    using FenvoTo.Forms.Overview;
    using CM_SHARED;
    using FenvoTo.Forms.Clean;
    using GalriTo.Products.Credentials;
    using FenvoTo.Forms.Vault;
    using GalriTo.Hierarchal;

    public partial class frmResult : Form
    {
        #region["Private Methods Web Overview Management"]
        private void ScanOverviewCounts()
        {
            // All six counters start at zero and nothing here changes them, so the script gets
            // zeros and the total label always takes the text keyed "9".
            int nTotalTraces = 0, nInternetExplorerTraces = 0,
            nGoogleChromeTraces = 0, nMozilaFirefoxTraces = 0,
            nFileFolderTraces = 0, nOutlookTraces = 0;


            this.UIThread(() =>
            {

                HtmlDocument oDoc = webResults.Document;

                // The argument order is five counts, the total label, four per-category labels,
                // then the Outlook count and its label, twelve values in all.
                oDoc.InvokeScript("__getScanCount",
                    new object[] 
                    {
                        nTotalTraces, nInternetExplorerTraces, nGoogleChromeTraces,
                        nMozilaFirefoxTraces, nFileFolderTraces,
                          nTotalTraces <= 0 ? StringLoader.GetString("9") : string.Format(StringLoader.GetString("2"), nTotalTraces),
                        string.Format(StringLoader.GetString("21"), nInternetExplorerTraces),
                        string.Format(StringLoader.GetString("21"), nGoogleChromeTraces),
                        string.Format(StringLoader.GetString("21"), nMozilaFirefoxTraces),
                        string.Format(StringLoader.GetString("21"), nFileFolderTraces), nOutlookTraces, string.Format(StringLoader.GetString("21"), nOutlookTraces) });


            });

        }
        /// <summary>
        /// Repaints one table's count on the page only when the database reports at least one
        /// result; a count of zero or less leaves the page untouched.
        /// </summary>
        void GetScanCounts(string sTableName)
        {
            // The using block disposes the database manager once the count has been read and the
            // page call has been queued.
            using (var db = new DataBaseManager(StringLoader.GetString("1056_new")))
            {

                int nValue = db.GetEachScanResultCount(sTableName);

                if (nValue > 0)
                {

                    // The result rows are pushed to the page before the count, so the count script
                    // runs after the data is in place.
                    SHOW_DATA_ON_WEB_SCAN_RESULTS(sTableName);

                    this.UIThread(() =>
                    {

                        HtmlDocument oDoc = webResults.Document;

                        oDoc.InvokeScript("ScanResultCount", new object[] { sTableName, StringLoader.GetString("5"), nValue });
                    });
                }
            }
        }
        /// <summary>
        /// Reads the eye element's attribute and parses it with Convert.ToBoolean, which accepts
        /// "True" or "False" in any case and throws FormatException for any other text.
        /// </summary>
        void DisabledShowMore(string sTableName, bool bIsOpenEye)
        {
            this.UIThread(() =>
            {
                bIsOpenEye = Convert.ToBoolean(webResults.Document.GetElementById("EYE_ELEMENT_ID").GetAttribute("EYE_ATTRIBUTE"));
            });

        }
        /// <summary>
        /// Does the same attribute read as DisabledShowMore, with the same parsing rules.
        /// </summary>
        void ScanResultShowMoreHtml(string sTableName, bool bIsOpenEye)
        {
            this.UIThread(() =>
            {
                bIsOpenEye = Convert.ToBoolean(webResults.Document.GetElementById("EYE_ELEMENT_ID").GetAttribute("EYE_ATTRIBUTE"));
            });
        }
        /// <summary>
        /// This overload always passes true, so it can only switch the loading indicator on; use
        /// the two-argument overload to turn it off.
        /// </summary>
        void OverviewResultLoading(string X)
        {
            this.UIThread(() =>
            {

                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Scan_ShowLoadingResult",
                       new object[] { X, true }
                       );
            });

        }
        void OverviewResultLoading(string sTableName, bool bIsShowLoading)
        {
            this.UIThread(() =>
            {
                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Scan_ShowLoadingResult",
                       new object[] { sTableName, bIsShowLoading }
                       );
            });

        }

        /// <summary>
        /// Passwords, credit cards, social security numbers and telephones all use this same
        /// "Cleaned_Pw" script, keyed only by the item's sGuid.
        /// </summary>
        void PasswordIconClicked(cPassword Y)
        {
            this.UIThread(() =>
            {
                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Cleaned_Pw",
                       new object[] { Y.sGuid }
                       );
            });
        }
        void CreditCardIconClicked(cCreditCard Y)
        {
            this.UIThread(() =>
            {
                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Cleaned_Pw",
                       new object[] { Y.sGuid }
                       );
            });
        }
        void SocialSecurityIconClicked(cSocialSecurity Y)
        {
            this.UIThread(() =>
            {
                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Cleaned_Pw",
                       new object[] { Y.sGuid }
                       );
            });
        }
        void TelephoneIconClicked(cTelephone Y)
        {
            this.UIThread(() =>
            {
                HtmlDocument oDoc = webResults.Document;

                oDoc.InvokeScript("Cleaned_Pw",
                       new object[] { Y.sGuid }
                       );
            });
        }

        /// <summary>
        /// Busy-waits on the calling thread until none of the four category clean flags is set, so
        /// a clean in any category holds up this one.
        /// </summary>
        void CleanPasswordWhenMainHrefClicked(string sGuid)
        {
            while (_clean_pw || _clean_Cc || _clean_ssn || _clean_phone)
            {
                //WAIT
            }

            // If no checked password has this guid, both lists stay as they are, but the
            // empty-list check below still runs.
            cPassword oPassword = lstCheckedScanCountOnPasswords.Find(X => X.sGuid == sGuid);
            if (oPassword != null)
            {
                string sFilePath = oPassword.sFileOrSite;
                lstCheckedScanCountOnPasswords.Remove(oPassword);
                // Removes every entry for the same file or site, comparing paths lower-cased, so
                // "C:\A.txt" and "c:\a.txt" count as one source.
                lstFilesSitesScanCountOnPasswords.RemoveAll(X => X.sFileOrSite.ToLower() == sFilePath.ToLower());
            }

            // When no file or site entries remain, the category's result text is cleared, its
            // files are removed and its table count is fetched again; otherwise the remaining
            // items are deselected.
            if (lstFilesSitesScanCountOnPasswords.Count <= 0)
            { // IF ALL GOT REMOVED THEN.. REMOVE SHOWING.

                oMainSubPasswords.sScanResult = string.Empty;
                RemoveFilesbNull(cEnum.eBaseSubScanType.Passwords);
                GetScanCounts(cEnum.sTableFiles[cEnum.eBaseSubScanType.Passwords]);
            }
            else
            {
                // Passing false, false deselects the items Data9 returns and every item sharing
                // their file or site, and leaves the overview checkbox alone.
                WrapResultsPasswords(IsFirstScan: false, IsClicked: false);
            }
        }

        /// <summary>
        /// Credit-card version of the password flow: wait on the shared clean flags, remove by guid
        /// and by path, then clear or deselect.
        /// </summary>
        void CleanCreditCardWhenMainHrefClicked(string sGuid)
        {
            while (_clean_pw || _clean_Cc || _clean_ssn || _clean_phone)
            {
                //WAIT
            }

            cCreditCard oCreditCard = lstCheckedScanCountOnCc.Find(X => X.sGuid == sGuid);
            if (oCreditCard != null)
            {
                string sFilePath = oCreditCard.sFileOrSite;
                lstCheckedScanCountOnCc.Remove(oCreditCard);
                lstFilesSitesScanCountOnCc.RemoveAll(X => X.sFileOrSite.ToLower() == sFilePath.ToLower());
            }

            if (lstFilesSitesScanCountOnCc.Count <= 0)
            { // IF ALL GOT REMOVED THEN.. REMOVE SHOWING.

                oMainSubCreditCard.sScanResult = string.Empty;
                RemoveFilesbNull(cEnum.eBaseSubScanType.CreditCard);
                GetScanCounts(cEnum.sTableFiles[cEnum.eBaseSubScanType.CreditCard]);
            }
            else
            {
                WrapResultsCreditCard(IsFirstScan: false, IsClicked: false);
            }
        }
        /// <summary>
        /// Social-security version of the same flow, using the Ss lists and oMainSubSocialSecurity.
        /// </summary>
        void CleanSocialSecurityWhenMainHrefClicked(string sGuid)
        {
            while (_clean_pw || _clean_Cc || _clean_ssn || _clean_phone)
            {
                //WAIT
            }
            cSocialSecurity oSocialSecurity = lstCheckedScanCountOnSs.Find(X => X.sGuid == sGuid);
            if (oSocialSecurity != null)
            {
                string sFilePath = oSocialSecurity.sFileOrSite;
                lstCheckedScanCountOnSs.Remove(oSocialSecurity);
                lstFilesSitesScanCountOnSs.RemoveAll(X => X.sFileOrSite.ToLower() == sFilePath.ToLower());
            }

            if (lstFilesSitesScanCountOnSs.Count <= 0)
            { // IF ALL GOT REMOVED THEN.. REMOVE SHOWING.
                oMainSubSocialSecurity.sScanResult = string.Empty;
                RemoveFilesbNull(cEnum.eBaseSubScanType.SocialSecurity);
                GetScanCounts(cEnum.sTableFiles[cEnum.eBaseSubScanType.SocialSecurity]);
            }
            else
            {
                WrapResultsSs(IsFirstScan: false, IsClicked: false);
            }
        }
        /// <summary>
        /// Telephone version of the same flow, using the telephone lists and oMainSubTelephone.
        /// </summary>
        void CleanTelephoneWhenMainHrefClicked(string sGuid)
        {
            while (_clean_pw || _clean_Cc || _clean_ssn || _clean_phone)
            {
                //WAIT
            }
            cTelephone oTelephone = lstCheckedScanCountOnTelephone.Find(X => X.sGuid == sGuid);
            if (oTelephone != null)
            {
                string sFilePath = oTelephone.sFileOrSite;
                lstCheckedScanCountOnTelephone.Remove(oTelephone);
                lstFilesSitesScanCountOnTelephone.RemoveAll(X => X.sFileOrSite.ToLower() == sFilePath.ToLower());
            }
            if (lstFilesSitesScanCountOnTelephone.Count <= 0)
            { // IF ALL GOT REMOVED THEN.. REMOVE SHOWING.
                oMainSubTelephone.sScanResult = string.Empty;
                RemoveFilesbNull(cEnum.eBaseSubScanType.Telephone);
                GetScanCounts(cEnum.sTableFiles[cEnum.eBaseSubScanType.Telephone]);
            }
            else
            {
                WrapResultsTelephone(IsFirstScan: false, IsClicked: false);
            }
        }

        /// <summary>
        /// With the defaults (true, true) it marks the category clicked and selects items; the
        /// clean methods pass false, false to deselect without touching the checkbox.
        /// </summary>
        void WrapResultsPasswords(bool IsFirstScan = true, bool IsClicked = true)
        {
            List<string> lstFiles = new List<string>();
            // Data9 gives the items whose guids seed the selection. Only their guids are kept
            // here, and they are matched against oMainSubPasswords below.
            List<string> lstGuilds = Data9(cEnum.eBaseSubScanType.Passwords).Select(x => x.sGuid).ToList();

            if (IsClicked)
            {
                // The category counts as clicked only when it holds at least one item, but the
                // overview checkbox is set either way.
                oMainSubPasswords.IsClicked = oMainSubPasswords.Count > 0;
                GetScanOverviewCheckBox.Checked = true;
            }

            // All is used only to run a side effect on each matching item. Every lambda returns
            // true, so it never stops early.
            oMainSubPasswords.Where(y => lstGuilds.Contains(y.sGuid))
            .All(y =>
            {
                lstFiles.Add(y.sFileOrSite.ToLower()); return true;
            });

            bool bStat = IsFirstScan;
            // The state spreads by file or site. If Data9 returns g1 from "C:\A.txt", and g2
            // shares that path while g3 comes from B.txt, then g1 and g2 get bIsSelected =
            // IsFirstScan and g3 is untouched.
            oMainSubPasswords.Where(y => lstFiles.Contains(y.sFileOrSite.ToLower()))
             .All(y =>
            {
                y.bIsSelected = bStat;

                // The page is updated only when the password view is the one shown, one UI call
                // per item; in any other view only the in-memory flags change.
                if (oInnerMainSubScan == cEnum.eBaseSubScanType.Passwords) // NOT THE BEST WAY BUT DOES THE JOB.
                    webResults.UIThread(() => { WebLoadMainFileGuids_HtmlOptionsPasswords(y.sFileOrSite, y.bIsSelected); });
                return true;
            });

        }
        /// <summary>
        /// Credit-card twin of WrapResultsPasswords, working on oMainSubCreditCard.
        /// </summary>
        void WrapResultsCreditCard(bool IsFirstScan = true, bool IsClicked = true)
        {

            List<string> lstFiles = new List<string>();
            List<string> lstGuilds = Data9(cEnum.eBaseSubScanType.CreditCard).Select(x => x.sGuid).ToList();

            if (IsClicked)
            {
                // As with passwords, the clicked flag depends on the item count, while the
                // checkbox is always checked.
                oMainSubCreditCard.IsClicked = oMainSubCreditCard.Count > 0;
                GetScanOverviewCheckBox.Checked = true;
            }

            // Paths are lower-cased so the match below ignores case; a path can appear more than
            // once, which Contains tolerates.
            oMainSubCreditCard.Where(y => lstGuilds.Contains(y.sGuid))
           .All(y =>
           {
               lstFiles.Add(y.sFileOrSite.ToLower()); return true;
           });

            bool bStat = IsFirstScan;
            oMainSubCreditCard.Where(y => lstFiles.Contains(y.sFileOrSite.ToLower()))
           .All(y =>
           {
               y.bIsSelected = bStat;

               // The page is refreshed only while the credit-card view is showing.
               if (oInnerMainSubScan == cEnum.eBaseSubScanType.CreditCard)
                   webResults.UIThread(() => { WebLoadMainFileGuids_HtmlOptionsCreditCard(y.sFileOrSite, y.bIsSelected); });

               return true;
           });

        }
        /// <summary>
        /// Social-security twin of WrapResultsPasswords, working on oMainSubSocialSecurity.
        /// </summary>
        void WrapResultsSs(bool IsFirstScan = true, bool IsClicked = true)
        {
            List<string> lstFiles = new List<string>();
            List<string> lstGuilds = Data9(cEnum.eBaseSubScanType.SocialSecurity).Select(x => x.sGuid).ToList();

            if (IsClicked)
            {
                oMainSubSocialSecurity.IsClicked = oMainSubSocialSecurity.Count > 0;
                GetScanOverviewCheckBox.Checked = true;
            }

            // Collects the lower-cased file or site of each item Data9 returned for this category.
            oMainSubSocialSecurity.Where(y => lstGuilds.Contains(y.sGuid))
           .All(y =>
           {
               lstFiles.Add(y.sFileOrSite.ToLower()); return true;
           });

            bool bStat = IsFirstScan;
            // Selection or deselection applies to every item from a collected file or site, not
            // just the returned guids.
            oMainSubSocialSecurity.Where(y => lstFiles.Contains(y.sFileOrSite.ToLower()))
           .All(y =>
           {
               y.bIsSelected = bStat;

               // The page is refreshed only while the social-security view is showing.
               if (oInnerMainSubScan == cEnum.eBaseSubScanType.SocialSecurity)
                   webResults.UIThread(() => { WebLoadMainFileGuids_HtmlOptionsSocialSecurity(y.sFileOrSite, y.bIsSelected); });

               return true;
           });

        }
        /// <summary>
        /// Telephone twin of WrapResultsPasswords, working on oMainSubTelephone.
        /// </summary>
        void WrapResultsTelephone(bool IsFirstScan = true, bool IsClicked = true)
        {
            List<string> lstFiles = new List<string>();
            List<string> lstGuilds = Data9(cEnum.eBaseSubScanType.Telephone).Select(x => x.sGuid).ToList();

            if (IsClicked)
            {
                oMainSubTelephone.IsClicked = oMainSubTelephone.Count > 0;
                GetScanOverviewCheckBox.Checked = true;
            }

            // Collects the lower-cased file or site of each telephone item whose guid Data9
            // returned.
            oMainSubTelephone.Where(y => lstGuilds.Contains(y.sGuid))
            .All(y =>
            {
                lstFiles.Add(y.sFileOrSite.ToLower()); return true;
            });

            bool bStat = IsFirstScan;
            // Every telephone item from one of those sources takes the IsFirstScan value as its
            // selection.
            oMainSubTelephone.Where(y => lstFiles.Contains(y.sFileOrSite.ToLower()))
            .All(y =>
            {
                y.bIsSelected = bStat;

                // The page is refreshed only while the telephone view is showing.
                if (oInnerMainSubScan == cEnum.eBaseSubScanType.Telephone)
                    webResults.UIThread(() => { WebLoadMainFileGuids_HtmlOptionsTelephone(y.sFileOrSite, y.bIsSelected); });

                return true;
            });

        }
        #endregion

    }
}
