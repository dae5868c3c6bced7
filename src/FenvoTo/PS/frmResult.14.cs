using System;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using FenvoTo.UIClass;
using GalriTo;
using GalriTo.Base;
using static GalriTo.cEnumsAll;

using System.Runtime.CompilerServices;

namespace FenvoTo.PS
{
    public partial class frmResult : Form
    {
        #region 2) next tab load
        private sealed partial class fu
        {
            /// <summary>
            /// Builds one table row for the item, adds it to the shared oStringBuilder, and pushes
            /// buffered rows to the page in batches. It always returns true. nCount is zero-based
            /// and counts every call, including calls for a table type the switch does not handle.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool AppendTelephoneRow(cTelephone oTele)
            {
                // The template and its arguments depend on the current table type, not on the
                // item. Any other eResultTableType adds no row, but nCount still advances, so
                // striping and batch points still move.
                switch (oResultTableType)
                {
                    case eResultTableType.Telephone:
                        StringBuilder oStringBuilder = this.cnl.oStringBuilder;
                        string sRowTelephoneBrowser = this.cnl.cnk.sRowTelephoneBrowser;
                        object[] args = new object[8];
                        // Alternate rows are striped by count parity. nCount 0, 2, 4 get no class,
                        // and 1, 3, 5 get alt_row.
                        args[0] = ((this.nCount % 2 == 0) ? "" : "alt_row");
                        args[1] = oTele.sGuid;
                        int num2 = 2;
                        string text;
                        // The checkbox reflects the item's current selection, so rows rebuilt
                        // after a select-all or a single check come out in the same state.
                        if (!oTele.bIsSelected)
                        {
                            text = "";
                        }
                        else
                        {
                            text = "checked=\"checked\"";
                        }
                        args[num2] = text;
                        args[3] = "hidden";
                        // Every value that came from scanned data is HTML-encoded before it goes
                        // into the markup. Characters such as < or & then show as text instead of
                        // being parsed as tags.
                        args[4] = WebUtility.HtmlEncode(oTele.sTelephoneNumber);
                        args[5] = WebUtility.HtmlEncode(oTele.sName);
                        args[6] = WebUtility.HtmlEncode(oTele.sEmail);
                        args[7] = "tr";
                        oStringBuilder.AppendLine(string.Format(sRowTelephoneBrowser, args));
                        break;
                    case eResultTableType.SSN:
                        oStringBuilder = this.cnl.oStringBuilder;
                        // This case uses the sRowTelephone template, and its columns are the file
                        // or site instead of name and email.
                        sRowTelephoneBrowser = this.cnl.cnk.sRowTelephone;
                        object[] args2 = new object[8];
                        args2[0] = ((this.nCount % 2 == 0) ? "" : "alt_row");
                        args2[1] = oTele.sGuid;
                        num2 = 2;
                        if (!oTele.bIsSelected)
                        {
                            text = "";
                        }
                        else
                        {
                            text = "checked=\"checked\"";
                        }
                        args2[num2] = text;
                        args2[3] = "hidden";
                        args2[4] = WebUtility.HtmlEncode(oTele.sTelephoneNumber);
                        args2[5] = WebUtility.HtmlEncode(oTele.sFileOrSite);
                        // The same file or site value appears twice. Argument 5 holds the full
                        // encoded text and argument 6 a version cut to 40 characters by
                        // EllipseString. Truncation happens before encoding, so the limit counts
                        // raw characters.
                        args2[6] = WebUtility.HtmlEncode(UIGlobalObjects.EllipseString(oTele.sFileOrSite, 40));
                        args2[7] = "tr";
                        oStringBuilder.AppendLine(string.Format(sRowTelephoneBrowser, args2));
                        break;
                    case eResultTableType.Credit:
                        oStringBuilder = this.cnl.oStringBuilder;
                        sRowTelephoneBrowser = this.cnl.cnk.sRowTelephoneOutlook;
                        // The Outlook template takes nine arguments, one more than the other two
                        // cases. The extra slot carries the mail subject.
                        object[] args3 = new object[9];
                        args3[0] = ((this.nCount % 2 == 0) ? "" : "alt_row");
                        args3[1] = oTele.sGuid;
                        num2 = 2;
                        if (!oTele.bIsSelected)
                        {
                            text = "";
                        }
                        else
                        {
                            text = "checked=\"checked\"";
                        }
                        args3[num2] = text;
                        args3[3] = "hidden";
                        args3[4] = WebUtility.HtmlEncode(oTele.sTelephoneNumber);
                        // Folder, sender and subject are each cut to 14 characters before encoding
                        // so they fit their columns.
                        args3[5] = WebUtility.HtmlEncode(UIGlobalObjects.EllipseString(oTele.oOutlookResult.sMailFolderName, 14));
                        args3[6] = WebUtility.HtmlEncode(UIGlobalObjects.EllipseString(oTele.oOutlookResult.sMailFrom, 14));
                        args3[7] = WebUtility.HtmlEncode(UIGlobalObjects.EllipseString(oTele.oOutlookResult.sMailSubject, 14));
                        // This case passes "tmp" in the last slot, where the other cases pass
                        // "tr".
                        args3[8] = "tmp";
                        oStringBuilder.AppendLine(string.Format(sRowTelephoneBrowser, args3));
                        break;
                }
                // The first flush happens at nCount 10, so the first batch sent holds 11 rows
                // (counts 0 through 10). The page then shows results early, without waiting for a
                // full batch.
                if (this.nCount == 10)
                {
                    this.cnl.cnk.webResults.UIThread(delegate ()
                    {
                        this.AppendFirstRecords();
                    });
                    // Pumps pending window messages so the page can render the rows just sent and
                    // the form keeps responding during a long scan. Other event handlers may run
                    // here, before the builder is cleared.
                    Application.DoEvents();
                    // Clearing must come after the script call, because the delegate reads the
                    // builder's text. Setting Length to 0 keeps the allocated capacity for the
                    // next batch.
                    this.cnl.oStringBuilder.Length = 0;
                    // nRowNumber counts the batches already sent and is passed to the page with
                    // the next one. The first batch goes out with 0, the one at 500 with 1, and
                    // the one at 1000 with 2.
                    this.nRowNumber++;
                }
                else if (this.nCount > 0 && this.nCount % 500 == 0)
                {
                    // After the first flush, batches go out at every multiple of 500. The batch at
                    // 500 holds counts 11 through 500, which is 490 rows, and later batches hold
                    // 500 each. Rows added after the last multiple stay in the builder, and this
                    // method never sends them.
                    this.cnl.cnk.webResults.UIThread(delegate ()
                    {
                        this.AppendBatchRecords();
                    });
                    Application.DoEvents();
                    this.cnl.oStringBuilder.Length = 0;
                    // A full collection is forced only once per 500-row batch, so its cost is
                    // spread across many rows.
                    GC.Collect();
                    // Sleep(0) gives up the rest of the time slice to any other ready thread of
                    // equal priority.
                    Thread.Sleep(0);
                    this.nRowNumber++;
                }
                // The count advances after the batch checks. A flush therefore sees the count of
                // the row it has just added.
                this.nCount++;
                return true;
            }

            /// <summary>
            /// Sends the builder's current text and batch number to the page's AppendRecordstoTable
            /// function for the "tmp" table. It does not clear the builder, so the caller decides
            /// when to reset it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AppendRecords()
            {
                this.cnl.cnk.webResults.Document.InvokeScript("AppendRecordstoTable", new object[]
                {
                    "tmp",
                    this.cnl.oStringBuilder.ToString(),
                    this.nRowNumber
                });
            }

            /// <summary>
            /// Same call as AppendRecords. AppendTelephoneRow uses it for the first flush, at
            /// nCount 10.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AppendFirstRecords()
            {
                this.cnl.cnk.webResults.Document.InvokeScript("AppendRecordstoTable", new object[]
                {
                    "tmp",
                    this.cnl.oStringBuilder.ToString(),
                    this.nRowNumber
                });
            }

            /// <summary>
            /// Same call as AppendRecords. AppendTelephoneRow uses it for each flush at a multiple
            /// of 500.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AppendBatchRecords()
            {
                this.cnl.cnk.webResults.Document.InvokeScript("AppendRecordstoTable", new object[]
                {
                    "tmp",
                    this.cnl.oStringBuilder.ToString(),
                    this.nRowNumber
                });
            }
        }

        #region HelperClasses
        /// <summary>
        /// Holds the owning form and the index of the selected left tab. The index is 0 until it is
        /// set.
        /// </summary>
        private sealed class TabSelectionState
        {

            public frmResult form;
            public int nLeftSelectedTab = 0;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TabSelectionState() : base()
            {
            }
        }
        #endregion

        /// <summary>
        /// Holds per-source counts that are passed to the page together with the selected tab.
        /// tabSelection and its form must be set before InvokeTabNavigate runs.
        /// </summary>
        private sealed class TabNavigationState
        {

            public TabSelectionState tabSelection;
            public int nScanExplorer;
            public int nScanFirefox;
            public int nScanChrome;
            public int nScanFiles;
            public int nScanOutlook;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TabNavigationState() : base()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void InvokeTabNavigate()
            {
                // The argument order must match TabNavigateOnSelect's parameters: the selected
                // tab, then the counts for Explorer, Firefox, Chrome, Files and Outlook.
                this.tabSelection.form.webResults.Document.InvokeScript("TabNavigateOnSelect", new object[]
                {
                    this.tabSelection.nLeftSelectedTab,
                    this.nScanExplorer,
                    this.nScanFirefox,
                    this.nScanChrome,
                    this.nScanFiles,
                    this.nScanOutlook
                });
            }
        }
        #endregion

        #region 3) Check events
        /// <summary>
        /// Carries one item's guid and new checked state. Each MatchesGuid finds the item by guid,
        /// and each ApplyStatus writes the state. The five numbered pairs behave identically.
        /// </summary>
        private sealed class PasswordSelection
        {
            public string sGuid;
            public bool bStatus;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid1(cPassword G)
            {
                // String == compares ordinally and is case-sensitive, so guids must match exactly.
                // Two nulls compare equal.
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus1(cPassword Y)
            {
                // ApplyStatus returns true unconditionally after writing, whatever the previous
                // value was.
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid2(cPassword G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus2(cPassword Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid3(cPassword G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus3(cPassword Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid4(cPassword G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus4(cPassword Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid5(cPassword G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus5(cPassword Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }
        }

        /// <summary>
        /// Same match-and-apply pairs as PasswordSelection, for credit card items.
        /// </summary>
        private sealed class CreditCardSelection
        {

            public string sGuid;
            public bool bStatus;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid1(cCreditCard G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus1(cCreditCard Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid2(cCreditCard G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus2(cCreditCard Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid3(cCreditCard G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus3(cCreditCard Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid4(cCreditCard G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus4(cCreditCard Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid5(cCreditCard G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus5(cCreditCard Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }
        }

        /// <summary>
        /// Same match-and-apply pairs as PasswordSelection, for social security items.
        /// </summary>
        private sealed class SocialSecuritySelection
        {

            public string sGuid;
            public bool bStatus;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid1(cSocialSecurity G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus1(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid2(cSocialSecurity G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus2(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid3(cSocialSecurity G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus3(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid4(cSocialSecurity G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus4(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid5(cSocialSecurity G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus5(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }
        }
        /// <summary>
        /// Same match-and-apply pairs as PasswordSelection, for telephone items.
        /// </summary>
        private sealed class TelephoneSelection
        {

            public string sGuid;
            public bool bStatus;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid1(cTelephone G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus1(cTelephone Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid2(cTelephone G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus2(cTelephone Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid3(cTelephone G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus3(cTelephone Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid4(cTelephone G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus4(cTelephone Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool MatchesGuid5(cTelephone G)
            {
                return G.sGuid == this.sGuid;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ApplyStatus5(cTelephone Y)
            {
                Y.bIsSelected = this.bStatus;
                return true;
            }
        }
        #endregion

        #region 4) Check all events
        /// <summary>
        /// Select-all helper. SetChecked gives every item it is applied to the same bIsChecked
        /// value, and CollectGuid gathers guids into lstGuids.
        /// </summary>
        private sealed class PasswordCheckAll
        {

            public List<string> lstGuids;
            public bool bIsChecked;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked1(cPassword Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked2(cPassword Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked3(cPassword Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid1(cPassword X)
            {
                // lstGuids must be assigned before this runs, or it throws NullReferenceException.
                // Guids are appended without a duplicate check, so applying it twice to the same
                // item lists that guid twice.
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked4(cPassword Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid2(cPassword X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked5(cPassword Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }
        }

        /// <summary>
        /// Same select-all and guid-collecting helpers as PasswordCheckAll, for credit card items.
        /// </summary>
        private sealed class CreditCardCheckAll
        {

            public List<string> lstGuids;
            public bool bIsChecked;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked1(cCreditCard Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked2(cCreditCard Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked3(cCreditCard Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid1(cCreditCard X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked4(cCreditCard Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid2(cCreditCard X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked5(cCreditCard Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }
        }

        /// <summary>
        /// Same select-all and guid-collecting helpers as PasswordCheckAll, for social security
        /// items.
        /// </summary>
        private sealed class SocialSecurityCheckAll
        {

            public List<string> lstGuids;
            public bool bIsChecked;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked1(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked2(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked3(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid1(cSocialSecurity X)
            {
                lstGuids.Add(X.sGuid);
                return true;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked4(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid2(cSocialSecurity X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked5(cSocialSecurity Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }
        }
        /// <summary>
        /// Same select-all and guid-collecting helpers as PasswordCheckAll, for telephone items.
        /// </summary>
        private sealed class TelephoneCheckAll
        {

            public List<string> lstGuids;
            public bool bIsChecked;
            // Methods
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked1(cTelephone Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;

            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked2(cTelephone Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked3(cTelephone Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid1(cTelephone X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked4(cTelephone Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CollectGuid2(cTelephone X)
            {
                lstGuids.Add(X.sGuid);
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool SetChecked5(cTelephone Y)
            {
                Y.bIsSelected = this.bIsChecked;
                return true;
            }
        }
        #endregion

        #region 5) Check box all
        private sealed class CheckBoxBarState
        {
            public bool bStatus;
            public string sCheckBoxId;
            public frmResult form;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void InvokeSetCheckedBar()
            {
                // The argument order must match setCheckedBarStructure's parameters: the checkbox
                // id first, then its checked state. form must be set before this runs.
                this.form.webResults.Document.InvokeScript("setCheckedBarStructure", new object[]
                {
                this.sCheckBoxId,
                this.bStatus
                });
            }
        }
        #endregion

        private sealed partial class gh
        {
            public int nTotalTraces;
            public int nInternetExplorerTraces;
            public int nGoogleChromeTraces;
            public int nMozilaFirefoxTraces;
            public int nFileFolderTraces;
            public int nOutlookTraces;
            public frmResult form;
        }
    }
}
