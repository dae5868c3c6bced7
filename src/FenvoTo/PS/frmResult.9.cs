/*
 * Keeps the scanner's findings of four kinds (passwords, credit cards, social security numbers,
 * telephones), held per kind in dicFileFolderResult, in step with the check boxes of the results
 * page. Clearing by file path goes through SelectionStateFilter, which matches each finding's
 * lower-cased sFileOrSite against a file list. Changes to single findings go through
 * SelectionChangeFilter, which matches sGuid and can tick a box on the page again by script.
 * FileTracesSelecttionState and ShowFileTracesUnckeckMessage share the form's
 * bIsShowUncheckMessage flag: whichever shows its message first clears it, so neither shows it
 * again until something sets the flag back to true. bgBack_DoWork picks the table name of the
 * current kind and passes it, through a ResultsLoader, to ShowHideLoading.
 */
using GalriTo;
using GalriTo.Base;
using FenvoTo.PS;
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetFileTracesSelectionState(List<string> lstFiles)
        {
            IEnumerable<cPassword> passwords;
            IEnumerable<cTelephone> telephones;
            IEnumerable<cSocialSecurity> securities;
            IEnumerable<cCreditCard> cards;
            // Clears bIsSelected on every finding whose file is in lstFiles, in each of the four
            // kinds that has an entry in dicFileFolderResult. Unlike FileTracesSelecttionState, it
            // does not look at oInnerMainSubScan. The filter object carries lstFiles into the
            // predicates, so lstFiles has to hold lower-case paths, because each finding's
            // sFileOrSite is lower-cased before the lookup.
            frmResult.SelectionStateFilter filter = new frmResult.SelectionStateFilter();
            filter.lstFiles = lstFiles;
            // Any exception, such as a stored item that Cast cannot convert to the expected type,
            // ends the whole method in the catch. Kinds after the failing one are then left
            // unchanged and nothing reaches the caller.
            try
            {
                // ContainsKey guards the indexer, which would throw KeyNotFoundException for a
                // kind that has no entry in the dictionary.
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                {
                    passwords = Enumerable.Where<cPassword>(Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]), new Func<cPassword, bool>(filter.IsPasswordOfFiles));
                    // All is used only to run the assignment on each item. It stops at the first
                    // false, so the delegate returns true to make it visit every filtered finding.
                    // Because Where is lazy, the file filtering itself also runs during this call.
                    Enumerable.All<cPassword>(passwords, delegate (cPassword x) {
                        x.bIsSelected = false;
                        return true;
                    });
                    passwords = null;
                }
                // Credit cards, social security numbers and telephones follow the same pattern.
                // Each kind is filtered and cleared on its own, so any of them may be absent
                // without affecting the others.
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                {
                    cards = Enumerable.Where<cCreditCard>(Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]), new Func<cCreditCard, bool>(filter.IsCreditCardOfFiles));
                    Enumerable.All<cCreditCard>(cards, delegate (cCreditCard x) {
                        x.bIsSelected = false;
                        return true;
                    });
                    cards = null;
                }
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                {
                    securities = Enumerable.Where<cSocialSecurity>(Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]), new Func<cSocialSecurity, bool>(filter.IsSocialSecurityOfFiles));
                    Enumerable.All<cSocialSecurity>(securities, delegate (cSocialSecurity x) {
                        x.bIsSelected = false;
                        return true;
                    });
                    securities = null;
                }
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                {
                    telephones = Enumerable.Where<cTelephone>(Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]), new Func<cTelephone, bool>(filter.IsTelephoneOfFiles));
                    Enumerable.All<cTelephone>(telephones, delegate (cTelephone x) {
                        x.bIsSelected = false;
                        return true;
                    });
                    telephones = null;
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x243E6), exception);
            }
        }

        /// <summary>
        /// Shows an exclamation message box when findings of the files in lstFiles exist in any of
        /// the four kinds, counted with the same file filter as SetFileTracesSelectionState. It
        /// does nothing unless the scanner's bIncludeFileTraces is set and the form's
        /// bIsShowUncheckMessage is still true. It changes no selection itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFileTracesUnckeckMessage(List<string> lstFiles, bool bIsAll = false)
        {
            int nCount;
            IEnumerable<cTelephone> telephones;
            IEnumerable<cSocialSecurity> securities;
            IEnumerable<cCreditCard> cards;
            IEnumerable<cPassword> passwords;
            frmResult.SelectionStateFilter filter = new frmResult.SelectionStateFilter();
            filter.lstFiles = lstFiles;
            try
            {
                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces && this.bIsShowUncheckMessage)
                {
                    // The total adds the matches of every kind present. For example, 2 passwords,
                    // no credit cards and 1 telephone under the given files give nCount 3, which
                    // shows the message. A count of 0 in all kinds shows nothing and leaves the
                    // flag set.
                    nCount = 0;
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                    {
                        passwords = Enumerable.Where<cPassword>(Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]), new Func<cPassword, bool>(filter.IsPasswordOfFiles));
                        // Count forces the lazy Where to walk the whole list. The passwords count
                        // is assigned rather than added because nCount is still 0 at this point.
                        nCount = Enumerable.Count<cPassword>(passwords);
                    }
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                    {
                        cards = Enumerable.Where<cCreditCard>(Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]), new Func<cCreditCard, bool>(filter.IsCreditCardOfFiles));
                        nCount += Enumerable.Count<cCreditCard>(cards);
                    }
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                    {
                        securities = Enumerable.Where<cSocialSecurity>(Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]), new Func<cSocialSecurity, bool>(filter.IsSocialSecurityOfFiles));
                        nCount += Enumerable.Count<cSocialSecurity>(securities);
                    }
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                    {
                        telephones = Enumerable.Where<cTelephone>(Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]), new Func<cTelephone, bool>(filter.IsTelephoneOfFiles));
                        nCount += Enumerable.Count<cTelephone>(telephones);
                    }
                    if (nCount > 0)
                    {
                        if (bIsAll)
                        {
                            MessageBox.Show(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24444)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            MessageBox.Show(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24444)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // The flag is cleared only after a message was actually shown, so a call
                        // that finds nothing keeps the message available for a later call, here or
                        // in FileTracesSelecttionState.
                        this.bIsShowUncheckMessage = false;
                    }
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24470), exception);
            }
        }

        /// <summary>
        /// Has the DoWork handler signature of a BackgroundWorker. It touches no control state
        /// directly: it builds a ResultsLoader, fills in the owner and table name, and passes the
        /// loader's ShowResults to webResults.UIThread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bgBack_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                frmResult.ResultsLoader loader = new frmResult.ResultsLoader();
                loader.owner = this;
                // The Passwords table name is set first as the default, so an oInnerMainSubScan
                // value outside the four cases still gets the same name as the Passwords case.
                loader.sTableName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x1C272);
                switch (this.oInnerMainSubScan)
                {
                    case cEnumsAll.eBaseSubScanType.Passwords:
                        {
                            loader.sTableName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x1C272);
                            break;
                        }
                    case cEnumsAll.eBaseSubScanType.CreditCard:
                        {
                            loader.sTableName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x23982);
                            break;
                        }
                    case cEnumsAll.eBaseSubScanType.SocialSecurity:
                        {
                            loader.sTableName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x239EE);
                            break;
                        }
                    case cEnumsAll.eBaseSubScanType.Telephone:
                        {
                            loader.sTableName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x23A8A);
                            break;
                        }
                }
                // The loader object keeps owner and sTableName alive for the callback, so both
                // must be set before this call.
                this.webResults.UIThread(new Action(loader.ShowResults));
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x244D0), exception);
            }
        }

        /// <summary>
        /// Applies a check or uncheck of the findings whose sGuid is in lstGuids. A check (bStat
        /// true) goes straight to SetAllFileSelectedStatusResult with true. An uncheck first asks
        /// GetAnyOtherTracesSelectedOfFile. If that reports more than 0 and bIsShowUncheckMessage
        /// is still true, a Yes/No/Cancel message decides what happens. Otherwise only the findings
        /// of the current kind, oInnerMainSubScan, are unselected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FileTracesSelecttionState(List<string> lstGuids, bool bStat, bool bIsAll = false)
        {
            IEnumerable<cTelephone> telephones2;
            IEnumerable<cSocialSecurity> securities2;
            IEnumerable<cCreditCard> cards2;
            IEnumerable<cPassword> passwords2;
            DialogResult result;
            frmResult.SelectionChangeFilter filter = new frmResult.SelectionChangeFilter();
            filter.lstGuids = lstGuids;
            filter.owner = this;
            try
            {
                // When bStat is false, GetAnyOtherTracesSelectedOfFile always runs, because &&
                // evaluates its left side before it tests the flag.
                if (bStat)
                {
                    this.SetAllFileSelectedStatusResult(filter.lstGuids, true);
                }
                else if ((this.GetAnyOtherTracesSelectedOfFile(filter.lstGuids) > 0) && this.bIsShowUncheckMessage)
                {
                    if (bIsAll)
                    {
                        result = MessageBox.Show(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24444)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        result = MessageBox.Show(StringLoader.GetString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24444)), GlobalObjects.GetProductNameDesc(), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    }
                    // The flag is cleared for every answer, Cancel included. Later unchecks in
                    // this form then skip the question and take the plain uncheck branch until the
                    // flag is set true again.
                    this.bIsShowUncheckMessage = false;
                    DialogResult result2 = result;
                    // Closing the box without pressing a button also returns Cancel, so that case
                    // lands in the restore branch below.
                    if (result2 != DialogResult.Cancel)
                    {
                        switch (result2)
                        {
                            case DialogResult.Yes:
                                {
                                    // Yes hands the whole lstGuids set to
                                    // SetAllFileSelectedStatusResult with false.
                                    this.SetAllFileSelectedStatusResult(filter.lstGuids, false);
                                    break;
                                }
                            case DialogResult.No:
                                {
                                    // No sets bIsSelected to true on the findings of the current
                                    // kind whose sGuid is in lstGuids. An oInnerMainSubScan value
                                    // outside the four cases changes nothing.
                                    switch (this.oInnerMainSubScan)
                                    {
                                        case cEnumsAll.eBaseSubScanType.Passwords:
                                            {
                                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                                {
                                                    passwords2 = Enumerable.Where<cPassword>(Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]), new Func<cPassword, bool>(filter.IsPasswordToKeep));
                                                    Enumerable.All<cPassword>(passwords2, delegate (cPassword x) {
                                                        x.bIsSelected = true;
                                                        return true;
                                                    });
                                                    passwords2 = null;
                                                }
                                                break;
                                            }
                                        case cEnumsAll.eBaseSubScanType.CreditCard:
                                            {
                                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                                {
                                                    cards2 = Enumerable.Where<cCreditCard>(Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]), new Func<cCreditCard, bool>(filter.IsCreditCardToKeep));
                                                    Enumerable.All<cCreditCard>(cards2, delegate (cCreditCard x) {
                                                        x.bIsSelected = true;
                                                        return true;
                                                    });
                                                    cards2 = null;
                                                }
                                                break;
                                            }
                                        case cEnumsAll.eBaseSubScanType.SocialSecurity:
                                            {
                                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                                {
                                                    securities2 = Enumerable.Where<cSocialSecurity>(Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]), new Func<cSocialSecurity, bool>(filter.IsSocialSecurityToKeep));
                                                    Enumerable.All<cSocialSecurity>(securities2, delegate (cSocialSecurity x) {
                                                        x.bIsSelected = true;
                                                        return true;
                                                    });
                                                    securities2 = null;
                                                }
                                                break;
                                            }
                                        case cEnumsAll.eBaseSubScanType.Telephone:
                                            {
                                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                                {
                                                    telephones2 = Enumerable.Where<cTelephone>(Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]), new Func<cTelephone, bool>(filter.IsTelephoneToKeep));
                                                    Enumerable.All<cTelephone>(telephones2, delegate (cTelephone x) {
                                                        x.bIsSelected = true;
                                                        return true;
                                                    });
                                                    telephones2 = null;
                                                }
                                                break;
                                            }
                                    }
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // Cancel leaves the data as it was and asks the page to tick each guid's
                        // check box again. RestoreSelection returns true, so All calls it for
                        // every guid, in list order.
                        Enumerable.All<string>(filter.lstGuids, new Func<string, bool>(filter.RestoreSelection));
                    }
                }
                else
                {
                    // Reached when no other traces are reported or the question was already asked.
                    // Only the kind in oInnerMainSubScan is touched, and a missing dictionary
                    // entry just leaves the switch.
                    switch (this.oInnerMainSubScan)
                    {
                        case cEnumsAll.eBaseSubScanType.Passwords:
                            {
                                if (!Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                                {
                                    break;
                                }
                                passwords2 = Enumerable.Where<cPassword>(Enumerable.Cast<cPassword>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]), new Func<cPassword, bool>(filter.IsPasswordToUncheck));
                                Enumerable.All<cPassword>(passwords2, delegate (cPassword x) {
                                    x.bIsSelected = false;
                                    return true;
                                });
                                passwords2 = null;
                                break;
                            }
                        case cEnumsAll.eBaseSubScanType.CreditCard:
                            {
                                if (!Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                                {
                                    break;
                                }
                                cards2 = Enumerable.Where<cCreditCard>(Enumerable.Cast<cCreditCard>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]), new Func<cCreditCard, bool>(filter.IsCreditCardToUncheck));
                                Enumerable.All<cCreditCard>(cards2, delegate (cCreditCard x) {
                                    x.bIsSelected = false;
                                    return true;
                                });
                                cards2 = null;
                                break;
                            }
                        case cEnumsAll.eBaseSubScanType.SocialSecurity:
                            {
                                if (!Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                                {
                                    break;
                                }
                                securities2 = Enumerable.Where<cSocialSecurity>(Enumerable.Cast<cSocialSecurity>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]), new Func<cSocialSecurity, bool>(filter.IsSocialSecurityToUncheck));
                                Enumerable.All<cSocialSecurity>(securities2, delegate (cSocialSecurity x) {
                                    x.bIsSelected = false;
                                    return true;
                                });
                                securities2 = null;
                                break;
                            }
                        case cEnumsAll.eBaseSubScanType.Telephone:
                            {
                                // The telephone case tests ContainsKey the positive way, with the
                                // same effect as the early break in the other three cases.
                                if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                                {
                                    telephones2 = Enumerable.Where<cTelephone>(Enumerable.Cast<cTelephone>(Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]), new Func<cTelephone, bool>(filter.IsTelephoneToUncheck));
                                    Enumerable.All<cTelephone>(telephones2, delegate (cTelephone x) {
                                        x.bIsSelected = false;
                                        return true;
                                    });
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception exception)
            {
                GlobalObjects.AppLogger.LogException(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(0x24512), exception);
            }
        }

        /// <summary>
        /// Picks the findings of the files in lstFiles (lower-case paths).
        /// </summary>
        private sealed class SelectionStateFilter
        {
            /// <summary>
            /// Matched with List.Contains, so each test is a linear, case-sensitive ordinal
            /// comparison against the lowered path. A duplicate entry changes no result.
            /// </summary>
            public List<string> lstFiles;

            /// <summary>
            /// ToLower without arguments uses the current culture, so entries of lstFiles must be
            /// lowered the same way to match.
            /// </summary>
            public bool IsPasswordOfFiles(cPassword x) { return lstFiles.Contains(x.sFileOrSite.ToLower()); }

            public bool IsCreditCardOfFiles(cCreditCard x) { return lstFiles.Contains(x.sFileOrSite.ToLower()); }

            public bool IsSocialSecurityOfFiles(cSocialSecurity x) { return lstFiles.Contains(x.sFileOrSite.ToLower()); }

            public bool IsTelephoneOfFiles(cTelephone x) { return lstFiles.Contains(x.sFileOrSite.ToLower()); }
        }

        /// <summary>
        /// Picks the findings whose sGuid is in lstGuids, and puts a page check box back.
        /// </summary>
        private sealed class SelectionChangeFilter
        {
            /// <summary>
            /// Compared to each finding's sGuid as is, with no case change, so the strings must
            /// match exactly.
            /// </summary>
            public List<string> lstGuids;
            /// <summary>
            /// Used only by RestoreSelection, to reach the form's webResults page.
            /// </summary>
            public frmResult owner;

            /// <summary>
            /// The Keep and Uncheck predicates run the same test. They differ only in which branch
            /// of FileTracesSelecttionState uses them: the Keep set after a No answer, the Uncheck
            /// set in the plain uncheck branch.
            /// </summary>
            public bool IsPasswordToKeep(cPassword x) { return lstGuids.Contains(x.sGuid); }

            public bool IsCreditCardToKeep(cCreditCard x) { return lstGuids.Contains(x.sGuid); }

            public bool IsSocialSecurityToKeep(cSocialSecurity x) { return lstGuids.Contains(x.sGuid); }

            public bool IsTelephoneToKeep(cTelephone x) { return lstGuids.Contains(x.sGuid); }

            public bool IsPasswordToUncheck(cPassword x) { return lstGuids.Contains(x.sGuid); }

            public bool IsCreditCardToUncheck(cCreditCard x) { return lstGuids.Contains(x.sGuid); }

            public bool IsSocialSecurityToUncheck(cSocialSecurity x) { return lstGuids.Contains(x.sGuid); }

            public bool IsTelephoneToUncheck(cTelephone x) { return lstGuids.Contains(x.sGuid); }

            /// <summary>
            /// The uncheck was cancelled: the finding's check box on the page is checked again.
            /// </summary>
            public bool RestoreSelection(string sGuid)
            {
                // Calls the page script doSetCheckBox with the guid and true, so the page's box
                // matches the selection that the Cancel answer left in place. An exception here
                // goes to the catch of FileTracesSelecttionState and stops the remaining guids.
                owner.webResults.Document.InvokeScript("doSetCheckBox", new object[] { sGuid, true });
                return true;
            }
        }

        /// <summary>
        /// Shows the table sTableName once its rows are loaded.
        /// </summary>
        private sealed class ResultsLoader
        {
            /// <summary>
            /// Both fields are set by bgBack_DoWork before ShowResults is passed on.
            /// </summary>
            public frmResult owner;
            public string sTableName;

            public void ShowResults()
            {
                // Calls ShowHideLoading with the chosen table and false; this is the only work the
                // callback does.
                owner.ShowHideLoading(sTableName, false);
            }
        }
    }
}
