/*
 * The partial frmResult form turns a chosen result in its embedded web page into a detail dialog,
 * and keeps that page's row counts and loading indicator up to date. Each Htmf_Show* method takes
 * a result GUID. It picks the result dictionary that belongs to the scan in oLeftMainScan (a
 * browser, file/folder or Outlook) and takes the first entry with that GUID. It then opens a modal
 * dialog whose type depends on whether the source was a browser, files or Outlook.
 * SetResultRowCount writes a count into the page and then relies on ShowHideLoading to call the
 * page's own script. SetSelectedStatusResult marks one file/folder entry as selected among the
 * entries of the same file and hands that file's path on. Each method catches its own exceptions
 * and logs them with a fixed code instead of rethrowing.
 */
using GalriTo;
using GalriTo.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FenvoTo.PS
{
public partial class frmResult : Form
{
	/// <summary>
	/// Writes a table's row count into the page and then ends that table's loading display. The
	/// count goes into the element whose id is the table name plus "Cnt": for sTableName
	/// "Passwords" and nCount 12, element "PasswordsCnt" gets the text "12". Any exception that
	/// reaches the catch is logged with code "009" and is not rethrown. NoInlining keeps the
	/// runtime from inlining this method, so it keeps its own frame in logged stack traces.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetResultRowCount(int nCount, string sTableName)
	{
        try
        {
			webResults.UIThread(() =>
			{
                webResults.Document.GetElementById(sTableName + "Cnt").InnerText = nCount.ToString();
            });
            // This is called with false only after the count is written, so the page receives the
            // "#noData" form of the table name (see ShowHideLoading).
            ShowHideLoading(sTableName, false);
            MemoryManagement.FlushMemory();
        }
        catch (Exception exSR)
        {
            GlobalObjects.AppLogger.LogException("009", exSR);
        }
	}

    /// <summary>
    /// Turns the loading indicator on or off for one table and then calls the page script function
    /// SetResultRowCount with one argument. While loading, the argument is the plain table name.
    /// Otherwise it is "#noData" followed by the name, so "Passwords" becomes "#noDataPasswords".
    /// What the script does with that argument is defined by the page itself. Failures are logged
    /// with code "014".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowHideLoading(string sTableName, bool bIsShowLoading)
    {
        try
        {
            webResults.UIThread(() =>
            {
                HtmlDocument document = webResults.Document;
                // bool.ToString yields "True" or "False", and ToLower turns these into "true" or
                // "false" before they are written as the value attribute.
                document.GetElementById("progressProtected").SetAttribute("value", bIsShowLoading.ToString().ToLower());
                string value = (bIsShowLoading ? sTableName : "#noData" + sTableName);
                webResults.Document.InvokeScript("SetResultRowCount", new object[] { value });
            });
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("014", ex);
        }
    }

    /// <summary>
    /// Opens the detail dialog for one password result, found by its GUID. The first switch picks
    /// the source dictionary and the kind of dialog. The second switch builds that dialog and shows
    /// it modally, so the call returns only after the user closes it. Failures are logged with code
    /// "005".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Htmf_ShowDetails(string sGuid)
    {
        cPassword oPassword = null;
        try
        {
            // This fresh, empty instance is replaced only by one of the five scan cases below. For
            // any other value of oLeftMainScan, sResult stays Browser and frmShowDetails receives
            // this empty object.
            oPassword = new cPassword();
            // The flag is read once from bOpenAllEyesTraces and passed unchanged to whichever
            // dialog opens.
            var oWarnIfWebsiteCategories = bOpenAllEyesTraces;
            // Browser is the default. InternetExplorer, Firefox and GoogleChrome leave it as it
            // is, while FileFolder and Outlook change it to Files or Outlook.
            cEnumsAll.eResultTableType sResult = cEnumsAll.eResultTableType.Browser;
            switch (oLeftMainScan)
            {
                case cEnumsAll.eBaseScanType.InternetExplorer:
                    // Cast throws InvalidCastException for an element that is not a cPassword.
                    // Because FirstOrDefault stops at the first match, only the elements up to
                    // that match are cast. If no GUID matches, the result is null. No ContainsKey
                    // check guards the indexer here, unlike in SetSelectedStatusResult, and any
                    // exception it throws is caught below.
                    oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.Passwords]
                        .Cast<cPassword>()
                        .FirstOrDefault((cPassword x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Firefox:
                    oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.Passwords]
                        .Cast<cPassword>()
                        .FirstOrDefault((cPassword x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.GoogleChrome:
                    oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Passwords]
                        .Cast<cPassword>()
                        .FirstOrDefault((cPassword x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.FileFolder:
                    sResult = cEnumsAll.eResultTableType.Files;
                    oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords]
                        .Cast<cPassword>()
                        .FirstOrDefault((cPassword x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Outlook:
                    sResult = cEnumsAll.eResultTableType.Outlook;
                    oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Passwords]
                        .Cast<cPassword>()
                        .FirstOrDefault((cPassword x) => x.sGuid == sGuid);
                    break;
            }
            // When oPassword is null, the Files and Outlook branches throw NullReferenceException
            // as they read its members, and that exception is logged with "005". The Browser
            // branch passes the null to UpdateDetails as it is.
            switch (sResult)
            {
                case cEnumsAll.eResultTableType.Browser:
                    var oShowDetailsfrm = new frmShowDetails();
                    oShowDetailsfrm.UpdateDetails(oPassword, oWarnIfWebsiteCategories);
                    oShowDetailsfrm.StartPosition = FormStartPosition.CenterParent;
                    oShowDetailsfrm.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Files:
                    var fileresultatfrm = new frmShowFileSystemDetails();
                    // The file dialog receives the sub-scan kind, the entry's file or site path
                    // and the found password text.
                    fileresultatfrm.UpdateDetails(cEnumsAll.eBaseSubScanType.Passwords, oPassword.sFileOrSite, oPassword.sPw, oWarnIfWebsiteCategories);
                    fileresultatfrm.StartPosition = FormStartPosition.CenterParent;
                    fileresultatfrm.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Outlook:
                    var emailresultfrm = new frmShowOutlookDetails();
                    // The Outlook dialog receives the entry's oOutlookResult in place of a path.
                    emailresultfrm.UpdateDetails(cEnumsAll.eBaseSubScanType.Passwords, oPassword.sPw, oPassword.oOutlookResult, oWarnIfWebsiteCategories);
                    emailresultfrm.StartPosition = FormStartPosition.CenterParent;
                    emailresultfrm.ShowDialog();
                    break;
            }
        }
        catch (Exception exHTMFD)
        {
            GlobalObjects.AppLogger.LogException("005", exHTMFD);
        }
        finally
        {
            oPassword = null;
        }
    }

    /// <summary>
    /// This is the credit-card counterpart of Htmf_ShowDetails, with the same choice of dictionary
    /// and dialog. It reads each scan's CreditCard list and passes sCreditCardNumber as the found
    /// value. The empty-instance default applies here as well: an unlisted scan type shows
    /// frmShowCCDetails with a blank cCreditCard. Failures are logged with code "004".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Htmf_ShowCreditCardDetails(string sGuid)
    {
        cCreditCard oCreditCard = null;
        try
        {
            oCreditCard = new cCreditCard();
            var oWarnIfWebsiteCategories = bOpenAllEyesTraces;
            cEnumsAll.eResultTableType sResult = cEnumsAll.eResultTableType.Browser;
            switch (oLeftMainScan)
            {
                case cEnumsAll.eBaseScanType.InternetExplorer:
                    oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicInternetExplorerResult[cEnumsAll.eBaseSubScanType.CreditCard]
                        .Cast<cCreditCard>()
                        .FirstOrDefault((cCreditCard x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Firefox:
                    oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFirefoxResult[cEnumsAll.eBaseSubScanType.CreditCard]
                        .Cast<cCreditCard>()
                        .FirstOrDefault((cCreditCard x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.GoogleChrome:
                    oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.CreditCard]
                        .Cast<cCreditCard>()
                        .FirstOrDefault((cCreditCard x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.FileFolder:
                    sResult = cEnumsAll.eResultTableType.Files;
                    oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                        .Cast<cCreditCard>()
                        .FirstOrDefault((cCreditCard x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Outlook:
                    sResult = cEnumsAll.eResultTableType.Outlook;
                    oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.CreditCard]
                        .Cast<cCreditCard>()
                        .FirstOrDefault((cCreditCard x) => x.sGuid == sGuid);
                    break;
            }
            switch (sResult)
            {
                // Only the browser dialog receives the whole cCreditCard. The file and Outlook
                // dialogs get just the number, plus either the path or oOutlookResult.
                case cEnumsAll.eResultTableType.Browser:
                    var oCCSearchResultfrm = new frmShowCCDetails();
                    oCCSearchResultfrm.UpdateDetails(oCreditCard, oWarnIfWebsiteCategories);
                    oCCSearchResultfrm.StartPosition = FormStartPosition.CenterParent;
                    oCCSearchResultfrm.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Files:
                    var oFileFolderResult = new frmShowFileSystemDetails();
                    oFileFolderResult.UpdateDetails(cEnumsAll.eBaseSubScanType.CreditCard, oCreditCard.sFileOrSite, oCreditCard.sCreditCardNumber, oWarnIfWebsiteCategories);
                    oFileFolderResult.StartPosition = FormStartPosition.CenterParent;
                    oFileFolderResult.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Outlook:
                    var oOutlookResult = new frmShowOutlookDetails();
                    oOutlookResult.UpdateDetails(cEnumsAll.eBaseSubScanType.CreditCard, oCreditCard.sCreditCardNumber, oCreditCard.oOutlookResult, oWarnIfWebsiteCategories);
                    oOutlookResult.StartPosition = FormStartPosition.CenterParent;
                    oOutlookResult.ShowDialog();
                    break;
            }
        }
        catch (Exception exHSTFD)
        {
            GlobalObjects.AppLogger.LogException("004", exHSTFD);
        }
        finally
        {
            oCreditCard = null;
        }
    }

    /// <summary>
    /// Opens the detail dialog for one social-security result. Only FileFolder and Outlook scans
    /// are searched. For InternetExplorer, Firefox and GoogleChrome, the Browser case below just
    /// breaks, so no dialog opens and the call has no visible effect. The warning flag is fixed at
    /// true rather than read from bOpenAllEyesTraces. Failures are logged with "005", the same code
    /// Htmf_ShowDetails uses, so the code alone does not tell the two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Htmf_ShowSSNDetails(string sGuid)
    {
        cSocialSecurity oSocialSecurity = null;
        try
        {
            oSocialSecurity = new cSocialSecurity();
            cEnumsAll.eResultTableType sResult = cEnumsAll.eResultTableType.Browser;
            switch (oLeftMainScan)
            {
                // These three cases share a single break, which keeps sResult as Browser without
                // doing a lookup.
                case cEnumsAll.eBaseScanType.InternetExplorer:
                case cEnumsAll.eBaseScanType.Firefox:
                case cEnumsAll.eBaseScanType.GoogleChrome:
                    break;
                case cEnumsAll.eBaseScanType.FileFolder:
                    sResult = cEnumsAll.eResultTableType.Files;
                    oSocialSecurity = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                        .Cast<cSocialSecurity>().FirstOrDefault((cSocialSecurity x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Outlook:
                    sResult = cEnumsAll.eResultTableType.Outlook;
                    oSocialSecurity = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                        .Cast<cSocialSecurity>().FirstOrDefault((cSocialSecurity x) => x.sGuid == sGuid);
                    break;
            }
            switch (sResult)
            {
                case cEnumsAll.eResultTableType.Browser:
                    break;
                case cEnumsAll.eResultTableType.Files:
                    var oFileFolderResult = new frmShowFileSystemDetails();
                    // If no entry matched, reading sFileOrSite on the null entry throws, and the
                    // exception is logged rather than a dialog being shown.
                    oFileFolderResult.UpdateDetails(cEnumsAll.eBaseSubScanType.SocialSecurity, oSocialSecurity.sFileOrSite, oSocialSecurity.sSocialSecurityNumber, true);
                    oFileFolderResult.StartPosition = FormStartPosition.CenterParent;
                    oFileFolderResult.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Outlook:
                    var outlookResult = new frmShowOutlookDetails();
                    outlookResult.UpdateDetails(cEnumsAll.eBaseSubScanType.SocialSecurity, oSocialSecurity.sSocialSecurityNumber, oSocialSecurity.oOutlookResult, true);
                    outlookResult.StartPosition = FormStartPosition.CenterParent;
                    outlookResult.ShowDialog();
                    break;
            }
        }
        catch (Exception exHSTFD)
        {
            GlobalObjects.AppLogger.LogException("005", exHSTFD);
        }
        finally
        {
            oSocialSecurity = null;
        }
    }

    /// <summary>
    /// Opens the detail dialog for one telephone result. The GoogleChrome, FileFolder and Outlook
    /// scans are searched. As in Htmf_ShowSSNDetails, the file and Outlook dialogs receive true as
    /// their warning flag. Failures are logged with code "006".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Htmf_ShowPHNDetails(string sGuid)
    {
        cTelephone oTelephoneResult = null;
        try
        {
            oTelephoneResult = new cTelephone();
            cEnumsAll.eResultTableType sResult = cEnumsAll.eResultTableType.Browser;
            switch (oLeftMainScan)
            {
                // No telephone lookup is done for these two browsers. oTelephoneResult stays the
                // empty instance created above, and the Browser branch still shows
                // frmShowPhoneDetails with it.
                case cEnumsAll.eBaseScanType.InternetExplorer:
                case cEnumsAll.eBaseScanType.Firefox:
                    break;
                case cEnumsAll.eBaseScanType.GoogleChrome:
                    oTelephoneResult = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicGoogleChromeResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>()
                        .FirstOrDefault((cTelephone x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.FileFolder:
                    sResult = cEnumsAll.eResultTableType.Files;
                    oTelephoneResult = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                        .Cast<cTelephone>().FirstOrDefault((cTelephone x) => x.sGuid == sGuid);
                    break;
                case cEnumsAll.eBaseScanType.Outlook:
                    sResult = cEnumsAll.eResultTableType.Outlook;
                    oTelephoneResult = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicOutlookResult[cEnumsAll.eBaseSubScanType.Telephone].Cast<cTelephone>()
                        .FirstOrDefault((cTelephone x) => x.sGuid == sGuid);
                    break;
            }
            switch (sResult)
            {
                case cEnumsAll.eResultTableType.Browser:
                    // The phone dialog takes only the entry, with no warning flag.
                    var oShowPhoneDetails = new frmShowPhoneDetails();
                    oShowPhoneDetails.UpdateDetails(oTelephoneResult);
                    oShowPhoneDetails.StartPosition = FormStartPosition.CenterParent;
                    oShowPhoneDetails.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Files:
                    var oFileFolderResult = new frmShowFileSystemDetails();
                    oFileFolderResult.UpdateDetails(cEnumsAll.eBaseSubScanType.Telephone, oTelephoneResult.sFileOrSite, oTelephoneResult.sTelephoneNumber, true);
                    oFileFolderResult.StartPosition = FormStartPosition.CenterParent;
                    oFileFolderResult.ShowDialog();
                    break;
                case cEnumsAll.eResultTableType.Outlook:
                    var oOutlookResult = new frmShowOutlookDetails();
                    oOutlookResult.UpdateDetails(cEnumsAll.eBaseSubScanType.Telephone, oTelephoneResult.sTelephoneNumber, oTelephoneResult.oOutlookResult, true);
                    oOutlookResult.StartPosition = FormStartPosition.CenterParent;
                    oOutlookResult.ShowDialog();
                    break;
            }
        }
        catch (Exception exHSTFD)
        {
            GlobalObjects.AppLogger.LogException("006", exHSTFD);
        }
        finally
        {
            oTelephoneResult = null;
        }
    }

    /// <summary>
    /// Marks one file/folder result as the selected one among the results from the same file, then
    /// passes that file's path to SetFileTracesSelectionState. It returns early without doing
    /// anything when bIncludeFileTraces is false. The sub-scan kind comes from oInnerMainSubScan
    /// rather than from the GUID, and only dicFileFolderResult is searched. Failures are logged
    /// with code "023".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetSelectedStatusResult(string sGuild)
    {
        cPassword oPassword = null;
        cCreditCard oCreditCard = null;
        cSocialSecurity oSSNResult = null;
        cTelephone oPhoneResult = null;
        try
        {
            if (!Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.bIncludeFileTraces)
            {
                return;
            }
            var sFilePath = "";
            // A kind other than the four handled below leaves sFilePath as "".
            cEnumsAll.eBaseSubScanType obaseScan = oInnerMainSubScan;
            switch (obaseScan)
            {
                case cEnumsAll.eBaseSubScanType.Passwords:
                    // ContainsKey guards the indexer, so a sub-scan with no file results is
                    // skipped rather than throwing. sFilePath then stays "".
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Passwords))
                    {
                        oPassword = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                            .FirstOrDefault((cPassword x) => x.sGuid == sGuild);
                        if (oPassword != null)
                        {
                            // The Where lambda below captures sFilePath and reads it while
                            // filtering.
                            sFilePath = oPassword.sFileOrSite;
                            // Only entries whose sFileOrSite equals the chosen entry's path are
                            // walked, and entries from other files keep their bIsSelected value. The
                            // assignments sit inside the All lambda, so they run only as All
                            // enumerates. Without that terminal call, no flag would change.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Passwords].Cast<cPassword>()
                                .Where((cPassword x) => x.sFileOrSite == sFilePath).All((cPassword x) => x.bIsSelected = x.sGuid == sGuild);
                        }
                    }
                    break;
                case cEnumsAll.eBaseSubScanType.CreditCard:
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.CreditCard))
                    {
                        oCreditCard = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                            .Cast<cCreditCard>().FirstOrDefault((cCreditCard x) => x.sGuid == sGuild);
                        if (oCreditCard != null)
                        {
                            sFilePath = oCreditCard.sFileOrSite;
                            // This is the same selection step as in the Passwords case, applied to
                            // the CreditCard list.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.CreditCard]
                                .Cast<cCreditCard>().Where((cCreditCard x) => x.sFileOrSite == sFilePath).All((cCreditCard x) => x.bIsSelected = x.sGuid == sGuild);
                        }
                    }
                    break;
                case cEnumsAll.eBaseSubScanType.SocialSecurity:
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.SocialSecurity))
                    {
                        oSSNResult = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                            .Cast<cSocialSecurity>().FirstOrDefault((cSocialSecurity x) => x.sGuid == sGuild);
                        if (oSSNResult != null)
                        {
                            sFilePath = oSSNResult.sFileOrSite;
                            // This is the same selection step as in the Passwords case, applied to
                            // the SocialSecurity list.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.SocialSecurity]
                                .Cast<cSocialSecurity>().Where((cSocialSecurity x) => x.sFileOrSite == sFilePath).All((cSocialSecurity x) => x.bIsSelected = x.sGuid == sGuild);
                        }
                    }
                    break;
                case cEnumsAll.eBaseSubScanType.Telephone:
                    if (Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult.ContainsKey(cEnumsAll.eBaseSubScanType.Telephone))
                    {
                        oPhoneResult = Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                            .Cast<cTelephone>().FirstOrDefault((cTelephone x) => x.sGuid == sGuild);
                        if (oPhoneResult != null)
                        {
                            sFilePath = oPhoneResult.sFileOrSite;
                            // This is the same selection step as in the Passwords case, applied to
                            // the Telephone list.
                            Program.oMainfrmRef.MAINSCANNER.oSecurityScanner.dicFileFolderResult[cEnumsAll.eBaseSubScanType.Telephone]
                                .Cast<cTelephone>().Where((cTelephone x) => x.sFileOrSite == sFilePath).All((cTelephone x) => x.bIsSelected = x.sGuid == sGuild);
                        }
                    }
                    break;
            }
            // The list always holds exactly one path, even when nothing matched. For example, a
            // GUID that is not in the chosen list leaves sFilePath as "", so [""] is passed on.
            List<string> stringList = new List<string>();
            // The path is lowercased with the current culture before it is passed on, so
            // "Report.TXT" becomes "report.txt". If the matched entry's sFileOrSite is null,
            // ToLower throws, and the exception is logged as "023" before
            // SetFileTracesSelectionState runs.
            stringList.Add(sFilePath.ToLower());
            SetFileTracesSelectionState(stringList);
        }
        catch (Exception ex)
        {
            GlobalObjects.AppLogger.LogException("023", ex);
        }
        finally
        {
            oPassword = null;
            oCreditCard = null;
            oSSNResult = null;
            oPhoneResult = null;
        }
    }
}
}
