/*
 * Works out whether the "select all" checkbox in the results web page should be ticked for the
 * category currently shown, and sends that state to the page. The fields oLeftMainScan and
 * oInnerMainSubScan pick a source (Internet Explorer, Firefox, Chrome, files and folders, or
 * Outlook) and a kind of finding (passwords, credit cards, social security numbers or telephone
 * numbers). The matching list is read from the result dictionaries on
 * Program.oMainfrmRef.MAINSCANNER.oSecurityScanner. The page's doSetCheckBox script then receives
 * a checkbox id and a boolean. Any exception along the way is logged and the page is not updated.
 */
using System;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

using GalriTo;
using GalriTo.Base;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, so it always runs as
        /// its own call with its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetToCheckBoxStatus()
        {
            // The whole body, including the LINQ casts and the script call, sits inside this try,
            // so a failure anywhere ends in the log call at the bottom instead of reaching the
            // caller.
            try
            {
                // Starts unticked and is only ever set to true. It stays false when no case
                // matches, when the result dictionary has no entry for the category, or when at
                // least one item is unselected.
                bool bStatus = false;
                // This default id is what gets sent when oLeftMainScan or oInnerMainSubScan
                // matches none of the cases below. In that case the page is told to untick the
                // passwords checkbox.
                string sCheckBoxId = "checkFilteredIE-Passwords";
                // The outer switch chooses which result dictionary to read, one per scan source.
                // The inner switches choose the dictionary key and the element type used in Cast.
                switch (oLeftMainScan)
                {
                    // Internet Explorer results come from dicInternetExplorerResult.
                    case cEnumsAll.eBaseScanType.InternetExplorer:
                        // Each inner case sets the checkbox id before checking the dictionary, so
                        // the id is sent even when the key is missing and bStatus stays false.
                        switch (oInnerMainSubScan)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                // The id is chosen only by the sub-scan type. The same four ids
                                // appear under every scan source below.
                                sCheckBoxId = "checkFilteredIE-Passwords";
                                // Checking ContainsKey first avoids a KeyNotFoundException from
                                // the indexer. A missing key leaves the box unticked, while a
                                // present but empty list ticks it.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    // Ticks only when every item in the list is selected. With 3
                                    // items of which 2 are selected, 3 != 2 and the box stays
                                    // unticked. An empty list gives 0 == 0, so a category with no
                                    // findings is ticked. Every case below uses this same rule.
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(oPassword => oPassword.bIsSelected))
                                    {
                                        // Reached only when the total count equals the selected
                                        // count for this list.
                                        bStatus = true;
                                    }
                                }
                                // Leaves the inner switch only; the outer case still ends with its
                                // own break.
                                break;
                            // Credit card findings follow the same all-selected rule, using
                            // cCreditCard items.
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                // Sent whether or not the dictionary holds a credit card entry.
                                sCheckBoxId = "checkFilteredIE-CreditCard";
                                // A missing CreditCard key leaves bStatus false.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    // Cast<cCreditCard> throws InvalidCastException if any element
                                    // is of another type, and the catch block then logs it. The
                                    // list is enumerated twice, once for the total and once for
                                    // the selected count.
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(oCreditCard => oCreditCard.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Social security findings use cSocialSecurity items and the same
                            // rule.
                            case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                sCheckBoxId = "checkFilteredIE-SocialSecurity";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    // If every cSocialSecurity entry has bIsSelected set, the
                                    // counts match. For example, 4 of 4 selected gives 4 == 4 and
                                    // the box is ticked.
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(oSocialSecurity => oSocialSecurity.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Telephone findings use cTelephone items.
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                sCheckBoxId = "checkFilteredIE-Telephone";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    // With 5 telephone entries and 0 selected, the counts are 5
                                    // and 0, so bStatus stays false.
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(oTelephone => oTelephone.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                        }
                        // Ends the Internet Explorer case. Without it, C# would reject the
                        // fall-through into the Firefox case.
                        break;
                    // Firefox reads dicFirefoxResult. The checkbox ids, element types and
                    // all-selected rule match the Internet Explorer case exactly.
                    case cEnumsAll.eBaseScanType.Firefox:
                        switch (oInnerMainSubScan)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                sCheckBoxId = "checkFilteredIE-Passwords";
                                // Only the dictionary differs from the Internet Explorer branch;
                                // the key lookup guards against a missing Passwords entry in the
                                // same way.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(oPassword => oPassword.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Credit cards from the Firefox results, cast to cCreditCard.
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                sCheckBoxId = "checkFilteredIE-CreditCard";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(oCreditCard => oCreditCard.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Social security entries from the Firefox results.
                            case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                sCheckBoxId = "checkFilteredIE-SocialSecurity";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(oSocialSecurity => oSocialSecurity.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Telephone entries from the Firefox results.
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                sCheckBoxId = "checkFilteredIE-Telephone";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(oTelephone => oTelephone.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                        }
                        // Ends the Firefox case.
                        break;
                    // Chrome reads dicGoogleChromeResult, with the same four sub-cases and the
                    // same ids.
                    case cEnumsAll.eBaseScanType.Chrome:
                        switch (oInnerMainSubScan)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                sCheckBoxId = "checkFilteredIE-Passwords";
                                // A missing Passwords key in the Chrome dictionary leaves the box
                                // unticked; an empty list ticks it.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(oPassword => oPassword.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Chrome credit card entries, cast to cCreditCard.
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                sCheckBoxId = "checkFilteredIE-CreditCard";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(oCreditCard => oCreditCard.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Chrome social security entries.
                            case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                sCheckBoxId = "checkFilteredIE-SocialSecurity";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(oSocialSecurity => oSocialSecurity.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Chrome telephone entries.
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                sCheckBoxId = "checkFilteredIE-Telephone";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(oTelephone => oTelephone.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                        }
                        // Ends the Chrome case.
                        break;
                    // File and folder scan results come from dicFileFolderResult and use the same
                    // element types and ids as the browser sources.
                    case cEnumsAll.eBaseScanType.FileFolder:
                        switch (oInnerMainSubScan)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                sCheckBoxId = "checkFilteredIE-Passwords";
                                // The ContainsKey guard keeps a file scan with no passwords
                                // category from throwing.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(oPassword => oPassword.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Credit card numbers found in files are checked as cCreditCard items.
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                sCheckBoxId = "checkFilteredIE-CreditCard";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(oCreditCard => oCreditCard.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Social security numbers found in files.
                            case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                sCheckBoxId = "checkFilteredIE-SocialSecurity";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(oSocialSecurity => oSocialSecurity.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Telephone numbers found in files.
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                sCheckBoxId = "checkFilteredIE-Telephone";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(oTelephone => oTelephone.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                        }
                        // Ends the file and folder case.
                        break;
                    // Outlook results come from dicOutlookResult. This is the last source handled,
                    // and any other scan type leaves the defaults in place.
                    case cEnumsAll.eBaseScanType.Outlook:
                        switch (oInnerMainSubScan)
                        {
                            case cEnumsAll.eBaseSubScanType.Passwords:
                                sCheckBoxId = "checkFilteredIE-Passwords";
                                // Same key check as the other sources, applied to the Outlook
                                // dictionary.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>().Count(oPassword => oPassword.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Outlook credit card entries.
                            case cEnumsAll.eBaseSubScanType.CreditCard:
                                sCheckBoxId = "checkFilteredIE-CreditCard";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(oCreditCard => oCreditCard.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Outlook social security entries.
                            case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                sCheckBoxId = "checkFilteredIE-SocialSecurity";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(oSocialSecurity => oSocialSecurity.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                            // Outlook telephone entries.
                            case cEnumsAll.eBaseSubScanType.Telephone:
                                sCheckBoxId = "checkFilteredIE-Telephone";
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count() == Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>().Count(oTelephone => oTelephone.bIsSelected))
                                    {
                                        bStatus = true;
                                    }
                                }
                                break;
                        }
                        // Ends the Outlook case and the outer switch. From here on, sCheckBoxId
                        // and bStatus are final.
                        break;
                }
                // The delegate is handed to ControlExtensions.UIThread together with webResults.
                // It captures sCheckBoxId and bStatus, and neither is changed after this point, so
                // the delegate sees the values computed above.
                ControlExtensions.UIThread(webResults, delegate
                {
                    // HtmlDocument.InvokeScript calls the page's JavaScript function
                    // doSetCheckBox, passing the checkbox id first and the tick state second, in
                    // that order.
                    this.webResults.Document.InvokeScript("doSetCheckBox", new object[]
                    {
                        sCheckBoxId,
                        bStatus
                    });
                });
            }
            catch (Exception ex)
            {
                // The message prefix names the form and method so the log entry can be traced back
                // here. The exception is not rethrown, so the caller carries on and the checkbox
                // keeps its previous state.
                GlobalObjects.AppLogger.LogException("frmResult: SetToCheckBoxStatus: ", ex);
            }
        }
    }
}
