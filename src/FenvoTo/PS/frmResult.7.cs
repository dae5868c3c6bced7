/*
 * Turns the security scanner's per-source result dictionaries into on-screen state for the
 * sub-scan held in oInnerMainSubScan. SetResult counts the traces each source holds and stores the
 * source with the most traces in oLeftMainScan, and SetSelectedTraces counts the items whose
 * bIsSelected flag is set. The Htmf_Short* methods call the scanner's matching Short* method and
 * then redraw the table through the Show*Result methods. bgLoadResult_DoWork draws the current
 * sub-scan on a BackgroundWorker thread with tab "3" disabled, and bgLoadResult_RunWorkerCompleted
 * enables that tab again. Every count is read from
 * Program.oMainfrmRef.MAINSCANNER.oSecurityScanner, and each method catches and logs its own
 * exceptions instead of passing them to the caller.
 */
using FenvoTo.Properties;
using GalriTo;
using GalriTo.Base;
using FenvoTo.PS;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Windows.Forms;
using static GalriTo.cEnumsAll;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// Counts the traces for the current sub-scan in each source dictionary, picks the position
        /// of the largest count, and maps that position to an eBaseScanType stored in
        /// oLeftMainScan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetResult()
        {
            try
            {
                // All counters start at 0, so a source that a case does not read still takes the
                // value 0 in the list below.
                int nTotalTraces = 0;

                int nInternetExplorerTraces = 0;
                int nGoogleChromeTraces = 0;
                int nMozilaFirefoxTraces = 0;
                int nFileFolderTraces = 0;
                int nOutlookTraces = 0;

                // List layout: index 0 holds a -1 placeholder and the source counts follow in the
                // order of the Add calls. The placeholder shifts every real count to index 1 or
                // higher.
                List<int> oLeftMainScanTracesList = new List<int>();
                int nLeftMainScanIndexTraces = 0;
                int nLeftMainScanIndex = 0;

                // If oInnerMainSubScan matches none of the four cases, the list stays empty and
                // Max() throws InvalidOperationException, which the catch below logs.
                switch (oInnerMainSubScan)
                {
                    case eBaseSubScanType.Passwords:
                        // The ContainsKey check makes a missing key count as 0 instead of throwing
                        // KeyNotFoundException from the indexer.
                        nInternetExplorerTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[eBaseSubScanType.Passwords].Count() : 0;
                        nMozilaFirefoxTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[eBaseSubScanType.Passwords].Count() : 0;
                        nGoogleChromeTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.Passwords].Count() : 0;
                        nFileFolderTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.Passwords].Count() : 0;
                        nOutlookTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.Passwords].Count() : 0;
                        // Counts are never negative, so this -1 can only win the Max below when
                        // every other entry is missing. Each case adds it first.
                        oLeftMainScanTracesList.Add(-1);
                        oLeftMainScanTracesList.Add(nInternetExplorerTraces);
                        oLeftMainScanTracesList.Add(nMozilaFirefoxTraces);
                        oLeftMainScanTracesList.Add(nGoogleChromeTraces);
                        oLeftMainScanTracesList.Add(0);
                        // The largest value in the list. On a tie, the IndexOf below returns the
                        // earliest position.
                        nLeftMainScanIndexTraces = oLeftMainScanTracesList.Max();
                        oInnerMainSubScan = eBaseSubScanType.Passwords;
                        break;
                    case eBaseSubScanType.CreditCard:
                        nGoogleChromeTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.CreditCard].Count() : 0;
                        nFileFolderTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.CreditCard].Count() : 0;
                        nOutlookTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.CreditCard].Count() : 0;
                        oLeftMainScanTracesList.Add(-1);
                        oLeftMainScanTracesList.Add(nInternetExplorerTraces);
                        oLeftMainScanTracesList.Add(nMozilaFirefoxTraces);
                        oLeftMainScanTracesList.Add(nGoogleChromeTraces);
                        oLeftMainScanTracesList.Add(nFileFolderTraces);
                        nLeftMainScanIndexTraces = oLeftMainScanTracesList.Max();
                        oInnerMainSubScan = eBaseSubScanType.CreditCard;
                        break;
                    case eBaseSubScanType.SocialSecurity:
                        nFileFolderTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.SocialSecurity) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.SocialSecurity].Count() : 0;
                        nOutlookTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.SocialSecurity) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.SocialSecurity].Count() : 0;
                        oLeftMainScanTracesList.Add(-1);
                        oLeftMainScanTracesList.Add(nInternetExplorerTraces);
                        oLeftMainScanTracesList.Add(nMozilaFirefoxTraces);
                        oLeftMainScanTracesList.Add(nGoogleChromeTraces);
                        oLeftMainScanTracesList.Add(nFileFolderTraces);
                        nLeftMainScanIndexTraces = oLeftMainScanTracesList.Max();
                        oInnerMainSubScan = eBaseSubScanType.SocialSecurity;
                        break;
                    case eBaseSubScanType.Telephone:
                        nGoogleChromeTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.Telephone].Count() : 0;
                        nFileFolderTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.Telephone].Count() : 0;
                        nOutlookTraces = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.Telephone].Count() : 0;
                        oLeftMainScanTracesList.Add(-1);
                        oLeftMainScanTracesList.Add(nInternetExplorerTraces);
                        oLeftMainScanTracesList.Add(nMozilaFirefoxTraces);
                        oLeftMainScanTracesList.Add(nGoogleChromeTraces);
                        oLeftMainScanTracesList.Add(nFileFolderTraces);
                        nLeftMainScanIndexTraces = oLeftMainScanTracesList.Max();
                        oInnerMainSubScan = eBaseSubScanType.Telephone;
                        break;
                }

                // Worked example: the list [-1, 3, 7, 2, 0] has a maximum of 7, and IndexOf
                // returns 2. If every count is 0, the maximum is 0 and IndexOf returns 1, the
                // first real source.
                nLeftMainScanIndex = Array.IndexOf(oLeftMainScanTracesList.ToArray(), nLeftMainScanIndexTraces);

                // Removes the placeholder before summing so it does not reduce the total by one.
                // Remove takes out only the first -1, and that is the placeholder.
                oLeftMainScanTracesList.Remove(-1);
                nTotalTraces = oLeftMainScanTracesList.Sum();

                // The list position is cast straight to the enum, so the order of the Add calls
                // decides which eBaseScanType is chosen. Reordering them changes the selection.
                oLeftMainScan = (eBaseScanType)nLeftMainScanIndex;

                webResults.UIThread(delegate {
                });

                webResults.UIThread(() => webResults.Refresh());
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.SetResult." + "005:", ex);
            }
        }

        /// <summary>
        /// Adds up the items flagged bIsSelected across the source dictionaries for the current
        /// sub-scan. It then calls the scanner's Get*Count method for that sub-scan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelectedTraces()
        {
            try
            {
                // Starts at 0 on every call, so the totals from earlier calls do not carry over.
                int nSelected = 0;

                switch (oInnerMainSubScan)
                {
                    case eBaseSubScanType.Passwords:
                        // Only items with bIsSelected set are counted. Cast throws
                        // InvalidCastException if a list holds another item type, and the handler
                        // below then logs it.
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.Passwords) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.Passwords].Cast<cPassword>().Count(x => x.bIsSelected == true) : 0;
                        // Called after the selected items are counted. Any value it returns is not
                        // kept here.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.GetPasswordCount();
                        break;
                    case eBaseSubScanType.CreditCard:
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.CreditCard) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.CreditCard].Cast<cCreditCard>().Count(x => x.bIsSelected == true) : 0;
                        // Each case casts its lists to the item type of its own sub-scan
                        // (cCreditCard here). A list holding another type throws, and the catch
                        // logs it.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.GetCreditCardCount();
                        break;
                    case eBaseSubScanType.SocialSecurity:
                        nSelected = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.SocialSecurity) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(x => x.bIsSelected == true) : 0;
                        nSelected = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.SocialSecurity) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.SocialSecurity].Cast<cSocialSecurity>().Count(x => x.bIsSelected == true) : 0;
                        // Same pattern for cSocialSecurity items, which are read only from the
                        // file/folder and Outlook-keyed dictionaries.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.GetSocialSecurityCount();
                        break;
                    case eBaseSubScanType.Telephone:
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(x => x.bIsSelected == true) : 0;
                        nSelected += Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult.ContainsKey(eBaseSubScanType.Telephone) ? Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[eBaseSubScanType.Telephone].Cast<cTelephone>().Count(x => x.bIsSelected == true) : 0;
                        // Telephone items are read from three dictionaries, the same set of keys
                        // the CreditCard case uses.
                        Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.GetTelephoneCount();
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.SetSelectedTraces." + "001:", ex);
            }
        }

        /// <summary>
        /// Called when a table has no results, with the name of that table in sTableName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NoResult(string sTableName)
        {
            try
            {
                // Integer division truncates. For a form Height of 600 the value is 130, for 341
                // it is 0, and any Height below 340 gives a negative value.
                int oNoResultValue = (Height - 340) / 2;

                webResults.UIThread(delegate {
                });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.NoResult." + "001:", ex);
            }
        }

        #region Passwords Functions

        /// <summary>
        /// Calls the scanner's ShortPasswords for the source in oLeftMainScan, redraws the password
        /// table, and then passes the current eye state back to the page script.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ShortPasswords()
        {
            try
            {
                // oLeftMainScan must already be set by SetResult. Otherwise this call uses
                // whatever value the field held before.
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.ShortPasswords(oLeftMainScan);

                // Defaults to true and is replaced by bOpenAllEyesTraces inside the delegate given
                // to webResults.UIThread.
                bool bIsOpenEye = true;

                webResults.UIThread(delegate {
                    bIsOpenEye = bOpenAllEyesTraces;
                });

                // The eye state is read before the table is redrawn and applied after. This order
                // lets the new rows get the state the user had chosen.
                ShowPasswordResult();

                // HtmlDocument.InvokeScript calls the page function Htmf_OpenAllEyes with the eye
                // flag and the result kind, where 1 means passwords.
                webResults.Document.InvokeScript("Htmf_OpenAllEyes", new object[] { bIsOpenEye, 1 /*password*/ });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.Htmf_ShortPasswords." + "001:", ex);
            }
        }

        #endregion
        #region CreditCards Functions

        /// <summary>
        /// Same flow as Htmf_ShortPasswords, applied to credit card results for the source in
        /// oLeftMainScan.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ShortCreditCard()
        {
            try
            {
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.ShortCreditCard(oLeftMainScan);

                bool bIsOpenEye = true;

                webResults.UIThread(delegate {
                    bIsOpenEye = bOpenAllEyesTraces;
                });

                ShowCreditCardResult();

                // Kind 2 tells the page script that the credit card table is showing.
                webResults.Document.InvokeScript("Htmf_OpenAllEyes", new object[] { bIsOpenEye, 2 /*credit card*/ });
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.Htmf_ShortCreditCard." + "001:", ex);
            }
        }

        /// <summary>
        /// Calls ShortCreditCardByFilePath with no source argument and redraws the credit card
        /// table. Unlike Htmf_ShortCreditCard, it does not pass the eye state to the page script
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ShortCreditCardByFile()
        {
            try
            {
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.ShortCreditCardByFilePath();

                ShowCreditCardResult();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.Htmf_ShortCreditCardByFile." + "001:", ex);
            }
        }

        #endregion

        #region SocialSecurity Functions

        /// <summary>
        /// Calls ShortSocialSecurityByFilePath and redraws the social security table. No source
        /// argument and no eye-state script call are involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ShortSocialSecurity()
        {
            try
            {
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.ShortSocialSecurityByFilePath();

                ShowSocialSecurityResult();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.Htmf_ShortSocialSecurity." + "001:", ex);
            }
        }

        #endregion

        #region Telephone Functions

        /// <summary>
        /// Calls ShortTelephoneByFilePath and redraws the telephone table, following the same
        /// pattern as the social security version.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Htmf_ShortTelephone()
        {
            try
            {
                Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.ShortTelephoneByFilePath();

                ShowTelephoneResult();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.Htmf_ShortTelephone." + "001:", ex);
            }
        }

        #endregion

        /// <summary>
        /// DoWork handler for bgLoadResult, which runs on a BackgroundWorker thread. It disables
        /// tab "3", draws the table for the current sub-scan, and then updates the checkbox state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bgLoadResult_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Tab "3" stays disabled until RunWorkerCompleted enables it. Because exceptions
                // are caught here, the completed handler still runs and the tab is not left
                // disabled.
                Program.oMainfrmRef.EnableDisableTabs("3", false);

                // A sub-scan value outside the four cases draws nothing, but SetToCheckBoxStatus
                // below still runs.
                switch (oInnerMainSubScan)
                {
                    case eBaseSubScanType.Passwords:
                        ShowPasswordResult();
                        break;
                    case eBaseSubScanType.CreditCard:
                        ShowCreditCardResult();
                        break;
                    case eBaseSubScanType.SocialSecurity:
                        ShowSocialSecurityResult();
                        break;
                    case eBaseSubScanType.Telephone:
                        ShowTelephoneResult();
                        break;
                }

                // Runs after the table is drawn, so the checkbox state is applied to the rows just
                // produced.
                SetToCheckBoxStatus();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.bgLoadResult_DoWork." + "001:", ex);
            }
        }

        /// <summary>
        /// Raised by BackgroundWorker after DoWork returns. It enables tab "3" again, ending the
        /// disabled span that DoWork began.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void bgLoadResult_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Program.oMainfrmRef.EnableDisableTabs("3", true);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("EX.bgLoadResult_RunWorkerCompleted." + "001:", ex);
            }
        }
    }
}
