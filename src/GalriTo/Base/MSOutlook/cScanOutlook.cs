/*
 * Scans the local Outlook mailbox through a Redemption RDOSession for password words, credit card
 * numbers, social security numbers and telephone numbers, and raises one event per validated hit.
 * Callers first set the wanted categories with SetScanArea and the password list with
 * CreatePasswordRegex. GetAllOutlookMailToScan then logs on and fills lstOtlookMails, ScanEmails
 * is called per collected item, and LogoffOutlookSession ends the run. Each message body is turned
 * from RTF into plain text. Supported attachments are saved to a temporary folder under unique
 * names, converted to text by an extension-specific reader, and fed through the same ScanEmail
 * matcher. Attached .msg files are reopened as messages and scanned recursively.
 */
#region Reference

#region System

using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion System

#region Redemption

using Redemption;

#endregion

#region ICSharpCode.SharpZipLib

using GalriTo.Base.FileBase;
using GalriTo.MSOutlook;
using GalriTo.Base.FileBase.CSV;
using GalriTo.Base.FileBase.Doc;

using Excel;
using System.Security.AccessControl;

#endregion ICSharpCode.SharpZipLib

#endregion

namespace GalriTo.Base.MSOutlook
{
    /// <summary>
    /// Holds one Redemption session, the exclusion folder list and the collected mail list across
    /// calls, so one instance serves one scan run at a time.
    /// </summary>
    public class cScanOutlook
    {
        #region Reference Object

        /// <summary>
        /// Handlers receive one result object per match, carrying the matched text plus the mail
        /// metadata filled in by ScanEmail.
        /// </summary>
        public delegate void delPasswordFound(cPassword oPassword);
        public delegate void delCreditCardFound(cCreditCard oCreditCard);
        public delegate void delSocialSecurityFound(cSocialSecurity oSocialSecurity);
        public delegate void delTelephoneFound(cTelephone oTelephone);

        /// <summary>
        /// Filled by GetAllOutlookMailToScan, one entry per message found outside the excluded
        /// folders; each entry is the input ScanEmails expects.
        /// </summary>
        public List<cMailItems> lstOtlookMails;
        /// <summary>
        /// Cooperative stop flag read between folders, between items and between attachments;
        /// ScanEmail itself does not read it, so the text of one body or attachment always finishes
        /// before a stop takes effect.
        /// </summary>
        public bool bIsScanStop;

        /// <summary>
        /// Marker replaced by Environment.NewLine in attachment text only; mail bodies keep it as
        /// it is.
        /// </summary>
        private string sNewLine;
        private int MAX_ATTACHMENT_SIZE_TO_SCAN;

        /// <summary>
        /// Stays null until CreatePasswordRegex succeeds, and ScanEmail skips the password pass
        /// while it is null even when ScanPassword is on.
        /// </summary>
        public Regex oRegexPassword;
        private Regex oRegexCreditCard;
        private Regex oRegexSocialSecurity;
        private Regex oRegexPhone;

        /// <summary>
        /// Created only by GetAllOutlookMailToScan and released by LogoffOutlookSession; the .msg
        /// handling in Scan also uses it, so attachments can only be scanned while the session is
        /// open.
        /// </summary>
        private RDOSession oRDOSession;
        private Boolean bIsLoggedOn;

        /// <summary>
        /// Default folders whose mail is never collected; matched by EntryID, since the RDOFolder
        /// objects from different lookups are distinct instances.
        /// </summary>
        private List<RDOFolder> lstExclusionFolders;

        /// <summary>
        /// Raised synchronously on the scanning thread from ScanEmail; an exception thrown by a
        /// handler ends the remaining categories for that piece of text.
        /// </summary>
        public event delPasswordFound PasswordFound;
        public event delCreditCardFound CreditCardFound;
        public event delSocialSecurityFound SocialSecurityFound;
        public event delTelephoneFound TelephoneFound;

        /// <summary>
        /// All five switches start false in the constructor, so nothing is matched until
        /// SetScanArea turns them on.
        /// </summary>
        private bool ScanPassword { get; set; }
        private bool ScanCreditCard { get; set; }
        private bool ScanSocialSecurity { get; set; }
        private bool ScanTelephone { get; set; }
        private bool ScanAttachment { get; set; }

        #endregion Reference Object

        #region Constructor / Destructor

        public cScanOutlook()
        {
            this.sNewLine = "<br>";
            // Equals 20,971,520 bytes; Scan skips attachments strictly larger than this, so a file
            // of exactly this size is still scanned.
            this.MAX_ATTACHMENT_SIZE_TO_SCAN = (1024 * 1024) * 20;   // 20MB

            lstOtlookMails = new List<cMailItems>();
            lstExclusionFolders = new List<RDOFolder>();

            ScanPassword = false;
            ScanCreditCard = false;
            ScanSocialSecurity = false;
            ScanTelephone = false;
            ScanAttachment = false;

            // The card, SSN and phone patterns are compiled once here; only the password pattern
            // depends on runtime data and is built later.
            oRegexCreditCard = new Regex(GlobalObjects.GetCreditCardRegx(), RegexOptions.Compiled);
            oRegexSocialSecurity = new Regex(GlobalObjects.GetSocialSecurityRegex(), RegexOptions.Compiled);
            oRegexPhone = new Regex(GlobalObjects.GetPhoneRegex(), RegexOptions.Compiled);
        }

        #endregion Constructor / Destructor

        #region Method

        #region internal Method

        /// <summary>
        /// Ends a scan run by wiping the attachment download folder and closing the Redemption
        /// session. The finally block clears the logged-on flag and the session even when Logoff
        /// throws, so the next GetAllOutlookMailToScan always opens a fresh session.
        /// </summary>
        internal void LogoffOutlookSession()
        {
            try
            {
                // Removes every temporary attachment left by Scan, including any .msg copies that
                // could not be reopened and so were not deleted there.
                DeleteAttachementDirectory(GlobalObjects.GetOutlookAttachmentDownloadPath());
                GlobalObjects.AppLogger.WriteLogVerbose("*** Logoff MAPI Session from Outlook.");

                if (bIsLoggedOn)
                {
                    oRDOSession.Logoff();
                }
            }
            catch (Exception slggffErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to make LogOff officially in expection block. Make it forecfully logged off now.", slggffErr);
            }
            finally
            {
                bIsLoggedOn = false;
                oRDOSession = null;
            }
        }


        /// <summary>
        /// Collects every message to scan. Both lists are cleared first, and logon and folder
        /// walking happen only when no session is open. A second call made without
        /// LogoffOutlookSession in between therefore leaves lstOtlookMails empty. When the
        /// Redemption ProgID is not registered, or Office is not detected as 32-bit, no session is
        /// created and the list also stays empty.
        /// </summary>
        internal void GetAllOutlookMailToScan()
        {
            cOutlookUtils ooutlookutility = null;
            Type oTypeRedemption = null;

            try
            {
                #region Log On Session

                lstOtlookMails.Clear();
                lstExclusionFolders.Clear();
                
                if (!bIsLoggedOn)
                {
                    // GetTypeFromProgID returns null when the COM class is not registered, which
                    // stops the run before RedemptionLoader is touched.
                    oTypeRedemption = Type.GetTypeFromProgID("Redemption.RDOSession");
                    if (oTypeRedemption != null)
                    {
                        ooutlookutility = new cOutlookUtils();
                        if (ooutlookutility.GetOfficeBitness() == cEnumsAll.eOfficeBitness.Office32Bit)
                        {
                            oRDOSession = RedemptionLoader.new_RDOSession();
                            if (oRDOSession != null)
                            {
                                // Optional COM parameters are passed as Type.Missing; LoggedOn is
                                // read back afterwards instead of assuming the logon worked.
                                oRDOSession.Logon(Type.Missing, Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);
                                bIsLoggedOn = oRDOSession.LoggedOn;

                                if (bIsLoggedOn)
                                {
                                    // These calls exclude the default folders of the session's
                                    // default store; the loop below adds the same folder kinds for
                                    // every store, so a folder may be listed twice, which the
                                    // EntryID matching tolerates.
                                    AddExistsFolder(rdoDefaultFolders.olFolderCalendar);
                                    AddExistsFolder(rdoDefaultFolders.olFolderDeletedItems);
                                    AddExistsFolder(rdoDefaultFolders.olFolderJournal);
                                    AddExistsFolder(rdoDefaultFolders.olFolderNotes);
                                    AddExistsFolder(rdoDefaultFolders.olFolderRssFeeds);
                                    AddExistsFolder(rdoDefaultFolders.olFolderTasks);
                                    AddExistsFolder(rdoDefaultFolders.olFolderToDo);
                                    AddExistsFolder(rdoDefaultFolders.olFolderContacts);
                                    AddExistsFolder(rdoDefaultFolders.olFolderSuggestedContacts);
                                    
                                    // A failure in one store is logged inside the loop and the
                                    // remaining stores are still searched.
                                    foreach (RDOStore oRDOStore in oRDOSession.Stores)
                                    {
                                        try
                                        {
                                            #region Exclusion Folders

                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderDeletedItems);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderCalendar);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderJournal);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderNotes);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderRssFeeds);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderTasks);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderToDo);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderContacts);
                                            AddExistsFolder(oRDOStore, rdoDefaultFolders.olFolderSuggestedContacts);

                                            #endregion Exclusion Folders

                                            // Only subfolders of the root are walked; items stored
                                            // directly in the root folder are not collected.
                                            SearchStoreMails(oRDOStore.IPMRootFolder);
                                        }
                                        catch (Exception smSearchStoreEerr)
                                        {
                                            GlobalObjects.AppLogger.LogException("*** Error to Login in Outlook to get mail informations.", smSearchStoreEerr);
                                        }

                                    }
                                }
                            }
                        }
                        oTypeRedemption = null;
                    }
                }

                // Drops any collected mail whose folder EntryID matches an excluded folder, as a
                // second filter after the skip done during the walk.
                lstOtlookMails.RemoveAll(X => lstExclusionFolders.Count(Y => Y.EntryID == X.sFolderEntryId) > 0);

                #endregion Log On Session

            }
            catch (Exception sgmLogonErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Login in Outlook to get mail informations.", sgmLogonErr);
            }
            finally
            {
                ooutlookutility = null;
            }
        }

        /// <summary>
        /// Adds the session-level default folder of the given kind to the exclusion list; a kind
        /// the profile lacks throws inside GetDefaultFolder, and that error is ignored.
        /// </summary>
        private void AddExistsFolder(rdoDefaultFolders oDefaultFolders)
        {
            RDOFolder aDefaultFolder = null;
            try
            {
                aDefaultFolder = oRDOSession.GetDefaultFolder(oDefaultFolders);
                if (aDefaultFolder != null)
                {
                    lstExclusionFolders.Add(aDefaultFolder);
                }
            }
            catch (Exception) { }
            finally
            {
                aDefaultFolder = null;
            }
        }

        /// <summary>
        /// Same as the session-level overload but for one store, so secondary mailboxes and PST
        /// files get their own exclusions.
        /// </summary>
        private void AddExistsFolder(RDOStore oRDOStore, rdoDefaultFolders oDefaultFolders)
        {
            RDOFolder aDefaultFolder = null;
            try
            {
                aDefaultFolder = oRDOStore.GetDefaultFolder(oDefaultFolders);
                if (aDefaultFolder != null)
                {
                    lstExclusionFolders.Add(aDefaultFolder);
                }
            }
            catch (Exception) { }
            finally
            {
                aDefaultFolder = null;
            }
        }

        /// <summary>
        /// Depth-first walk: for each subfolder it records every item, then recurses into that
        /// subfolder. An excluded folder is skipped together with all of its descendants, because
        /// the continue also bypasses the recursive call.
        /// </summary>
        private void SearchStoreMails(RDOFolder oFolders)
        {
            try
            {
                cMailItems amail;

                foreach (RDOFolder aSubFolders in oFolders.Folders)
                {
                    try
                    {
                        // A stop ends only this level's loop; each enclosing level then meets the
                        // same flag on its next iteration and unwinds.
                        if (bIsScanStop) break;
                        if (lstExclusionFolders.Count(X => X.EntryID == aSubFolders.EntryID) > 0) continue;

                        // Only a reference to the RDOMail is stored here; the body and attachments
                        // are read later, in Scan, while the session is still open.
                        foreach (RDOMail aMailItem in aSubFolders.Items)
                        {
                            try
                            {
                                if (bIsScanStop) break;

                                amail = new cMailItems();
                                amail.sAccountName = aSubFolders.Store.Name;
                                amail.sFolderName = aSubFolders.Name;
                                amail.sFolderEntryId = aSubFolders.EntryID;
                                amail.oRDOMail = aMailItem;
                                lstOtlookMails.Add(amail);
                            }
                            catch (Exception smsmailItemserr)
                            {
                                GlobalObjects.AppLogger.LogException("*** Error to get Mails Subject from Outlook", smsmailItemserr);
                            }
                        }
                        // Runs even after a stop inside the item loop; the recursive call then
                        // breaks at its first check.
                        SearchStoreMails(aSubFolders);
                    }
                    catch (Exception ssmSubFoldersErr)
                    {
                        GlobalObjects.AppLogger.LogException("*** Error to Login in Outlook to get subfolder mail informations.", ssmSubFoldersErr);
                    }
                }
            }
            catch (Exception ssmOFoldersErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Login in Outlook to get folders informations.", ssmOFoldersErr);
            }
        }
        #endregion internal Method
        
        #region private Method

        /// <summary>
        /// Must run before ScanEmails for any category to be matched. It also clears bIsScanStop,
        /// so a run stopped earlier can be started again.
        /// </summary>
        internal void SetScanArea(Boolean bPw, Boolean bCreditCard, Boolean bSocialSecurity, Boolean bTelephone, Boolean bIsScanAttachment)
        {
            try
            {
                this.ScanPassword = bPw;
                this.ScanCreditCard = bCreditCard;
                this.ScanSocialSecurity = bSocialSecurity;
                this.ScanTelephone = bTelephone;
                this.ScanAttachment = bIsScanAttachment;
                this.bIsScanStop = false;
            }
            catch (Exception ssaErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Set Scan Area informations.", ssaErr);
            }
        }

        /// <summary>
        /// Builds one alternation pattern from the password list. Blank entries are removed from
        /// the caller's own list, and the rest are deduplicated and regex-escaped. Each entry is
        /// wrapped in word boundaries. For the list abc, a.b, abc the pattern becomes
        /// \babc\b|\ba\.b\b. Matching is case-sensitive, because no IgnoreCase option is given.
        /// </summary>
        internal void CreatePasswordRegex(List<String> lstPw)
        {
            try
            {
                // An empty list leaves any earlier pattern in place.
                if (lstPw.Count > 0)
                {
                    // A null entry makes Trim throw, so the whole build is logged and abandoned,
                    // and oRegexPassword keeps its old value.
                    lstPw.RemoveAll(str => string.IsNullOrEmpty(str.Trim()));
                    // Escaping makes characters such as . or * match literally instead of acting
                    // as pattern syntax.
                    lstPw = new List<string>(lstPw.Distinct().Select(X => Regex.Escape(X)));

                    StringBuilder oPwRegex = new StringBuilder();
                    oPwRegex.Append(@"\b");
                    string sDelimeter = @"\b|\b";
                    // If every entry was blank, Aggregate on the now-empty list throws, and the
                    // catch below leaves the previous pattern unchanged.
                    oPwRegex.Append(lstPw.Aggregate((i, j) => i + sDelimeter + j));
                    oPwRegex.Append(@"\b");
                    oRegexPassword = new Regex(oPwRegex.ToString(), RegexOptions.Compiled);
                    oPwRegex = null;
                }
            }
            catch (Exception cprErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Create Password Regex from Database.", cprErr);
            }
        }

        /// <summary>
        /// Returns false instead of throwing, so one locked temporary file does not stop the
        /// attachment loop.
        /// </summary>
        private Boolean DeleteFile(string sFlePth)
        {
            Boolean bRetVal = true;
            try
            {
                // File.Delete refuses read-only files, so attributes are reset first.
                File.SetAttributes(sFlePth, FileAttributes.Normal);
                File.Delete(sFlePth);
            }
            catch (Exception dfErr)
            {
                bRetVal = false;
                GlobalObjects.AppLogger.LogException("*** Error to Delete file.", dfErr);
            }
            return bRetVal;
        }

        /// <summary>
        /// Recursive delete of the whole download folder; a missing folder counts as success.
        /// </summary>
        private Boolean DeleteAttachementDirectory(string sDirPth)
        {
            Boolean bRetVal = true;
            try
            {
                if (Directory.Exists(sDirPth))
                {
                    Directory.Delete(sDirPth, true);
                }  
            }
            catch (Exception dfErr)
            {
                bRetVal = false;
                GlobalObjects.AppLogger.LogException("*** Error to Delete outlook attachment directory.", dfErr);
            }
            return bRetVal;
        }

        /// <summary>
        /// Case-insensitive whitelist of the extensions that GetTextOfFile can read; an extension
        /// added here needs a matching case there, or its text comes back empty.
        /// </summary>
        private Boolean IsScanFile(string sFleName)
        {
            Boolean bRetVal = false;
            try
            {
                if (
                    sFleName.ToLower().EndsWith(".txt") ||
                    sFleName.ToLower().EndsWith(".csv") ||
                    sFleName.ToLower().EndsWith(".doc") ||
                    sFleName.ToLower().EndsWith(".docx") ||
                    sFleName.ToLower().EndsWith(".rtf") ||
                    sFleName.ToLower().EndsWith(".pdf") ||
                    sFleName.ToLower().EndsWith(".xls") ||
                    sFleName.ToLower().EndsWith(".xlsx")
                )
                {
                    bRetVal = true;
                }
            }
            catch (Exception dfErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Get Valid File to scan.", dfErr);
            }
            return bRetVal;
        }

        /// <summary>
        /// Chooses a reader by the extension of the temporary file, which Scan copies from the
        /// attachment name. For report.PDF the temp file ends in .PDF, lowercases to .pdf and goes
        /// to the PDF reader. Unknown extensions yield an empty string.
        /// </summary>
        private string GetTextOfFile(string sFlePath)
        {
            string sText = "";
            try
            {
                string sFleExt = Path.GetExtension(sFlePath).ToLower();
                switch (sFleExt)
                {
                    case ".txt": sText = GetTextOf_TXT_File(sFlePath); break;
                    case ".csv": sText = GetTextOf_CSV_File(sFlePath); break;
                    case ".doc": sText = GetTextOf_DOC_File(sFlePath); break;
                    case ".docx": sText = GetTextOf_DOCX_File(sFlePath); break;
                    case ".rtf": sText = GetTextOf_RTF_File(sFlePath); break;
                    case ".pdf": sText = GetTextOf_PDF_File(sFlePath); break;
                    case ".xls": sText = GetTextOf_XLS_File(sFlePath); break;
                    case ".xlsx": sText = GetTextOf_XLSX_File(sFlePath); break;
                    default: sText = ""; break;
                }
                // The return value is evaluated before the finally block runs, so clearing sText
                // there does not empty the returned text.
                return sText;
            }
            catch (Exception dfErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Read File and get Text Data Out of it.", dfErr);
                return sText;
            }
            finally
            {
                sText = "";
            }
        }

        /// <summary>
        /// Reads the whole file with the system default ANSI code page, so UTF-8 text without a
        /// byte order mark may decode differently.
        /// </summary>
        private string GetTextOf_TXT_File(string sFlePat)
        {
            String sOutput = "";

            try
            {
                using (FileStream fileStream = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (BufferedStream bufferedStream = new BufferedStream(fileStream))
                using (StreamReader streamReader = new StreamReader(bufferedStream, System.Text.Encoding.Default))
                {
                    sOutput = streamReader.ReadToEnd();
                }
                return sOutput;
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open/Read txt file.", levoerr);
                return sOutput;
            }
            finally
            {
                sOutput = "";
            }
        }

        /// <summary>
        /// Reads every field with headers turned off, so the first row is scanned as data. Each
        /// field goes on its own line after tags are stripped by the lazy pattern, which turns
        /// &lt;b&gt;1234&lt;/b&gt; into 1234. A read failure discards everything gathered and
        /// returns an empty string.
        /// </summary>
        private string GetTextOf_CSV_File(string sFlePat)
        {
            StringBuilder oStringBuilder = new StringBuilder();
            try
            {
                using (FileStream fileStream = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (BufferedStream bufferedStream = new BufferedStream(fileStream))
                using (StreamReader streamReader = new StreamReader(bufferedStream, System.Text.Encoding.Default))
                using (var csv = new CachedCsvReader(streamReader, false))
                    csv.All(X =>
                    {
                        // All is used only to visit every element; each lambda returns true so the
                        // enumeration never stops early.
                        X.All(Y =>
                        {
                            oStringBuilder.AppendLine(System.Text.RegularExpressions.Regex.Replace(Convert.ToString(Y), @"<.*?>", ""));
                            return true;
                        });
                        return true;
                    });
                return oStringBuilder.ToString();
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open/Read csv file.", levoerr);
                return "";
            }
            finally
            {
                oStringBuilder.Length = 0;
                oStringBuilder = null;
            }
        }

        /// <summary>
        /// Legacy binary Word text comes from TextLoader; on failure whatever was assigned to the
        /// out value before the exception is returned.
        /// </summary>
        private string GetTextOf_DOC_File(string sFlePat)
        {
            String sOutput = "";

            try
            {
                TextLoader textLoader = new TextLoader(sFlePat);
                textLoader.LoadText(out sOutput);
                textLoader = null;
                return sOutput;
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open/Read doc file.", levoerr);
                return sOutput;
            }
            finally
            {
                sOutput = "";
            }
        }

        /// <summary>
        /// Delegates DOCX extraction to cDocxToText and returns an empty string when it throws.
        /// </summary>
        private string GetTextOf_DOCX_File(string sFlePat)
        {
            String sOutput = "";
            try
            {
                cDocxToText odocutil = new cDocxToText();
                sOutput = odocutil.ExtractText(sFlePat);
                return sOutput;
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open/Read docx file.", levoerr);
                return sOutput;
            }
            finally
            {
                sOutput = "";
            }
        }

        /// <summary>
        /// Lets the WinForms RichTextBox parse the RTF file and returns its plain Text.
        /// </summary>
        private string GetTextOf_RTF_File(string sFlePat)
        {
            String sOutput = "";

            try
            {
                using (RichTextBox orichTextBox = new RichTextBox())
                {
                    orichTextBox.LoadFile(sFlePat);
                    sOutput = orichTextBox.Text;
                    orichTextBox.Dispose();
                }
                return sOutput;
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open/Read rtf file.", levoerr);
                return sOutput;
            }
            finally
            {
                sOutput = "";
            }
        }

        /// <summary>
        /// Reads legacy binary workbooks and writes every cell of every sheet on its own line, row
        /// by row. An invalid file yields an empty string. A sheet that throws partway keeps the
        /// cells already appended, and the next sheet is still read.
        /// </summary>
        private string GetTextOf_XLS_File(string sFlePat)
        {
            
            StringBuilder oStringBuilder = new StringBuilder();
            #region Xls File reading
            try
            {
                using (FileStream fileStream = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (var excelReader = ExcelReaderFactory.CreateBinaryReader(fileStream))
                {
                    if (excelReader.IsValid)
                    {
                        foreach (DataTable oDataTable in excelReader.AsDataSet().Tables)
                        {
                            try
                            {
                                // Empty and DBNull cells become empty lines through
                                // Convert.ToString, so blank cells still add line breaks.
                                oDataTable.Rows.Cast<System.Data.DataRow>().All(dataRow =>
                                {
                                    oDataTable.Columns.Cast<System.Data.DataColumn>().All(column =>
                                    {
                                        oStringBuilder.AppendLine(Convert.ToString(dataRow[column]));
                                        return true;
                                    });
                                    return true;
                                });
                            }
                            catch (Exception Err) { GlobalObjects.AppLogger.LogException("*** Error to Read xls file.", Err); }
                        }
                    }
                }
                return oStringBuilder.ToString();
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open xls file.", levoerr);
                return "";
            }
            finally
            {
                oStringBuilder.Length = 0;
                oStringBuilder = null;
            }
            #endregion Xls File reading
        }

        /// <summary>
        /// Same cell-per-line walk as the XLS reader, but through the OpenXml reader used for .xlsx
        /// packages.
        /// </summary>
        private string GetTextOf_XLSX_File(string sFlePat)
        {
            StringBuilder oStringBuilder = new StringBuilder();
            #region Xlsx File reading
            try
            {
                using (FileStream fileStream = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (var excelReader = ExcelReaderFactory.CreateOpenXmlReader(fileStream))
                {
                    if (excelReader.IsValid)
                    {
                        foreach (DataTable oDataTable in excelReader.AsDataSet().Tables)
                        {
                            try
                            {
                                oDataTable.Rows.Cast<System.Data.DataRow>().All(dataRow =>
                                {
                                    oDataTable.Columns.Cast<System.Data.DataColumn>().All(column =>
                                    {
                                        oStringBuilder.AppendLine(Convert.ToString(dataRow[column]));
                                        return true;
                                    });
                                    return true;
                                });
                            }
                            catch (Exception Err) { GlobalObjects.AppLogger.LogException("*** Error to Read xlsx file.", Err); }
                        }
                    }
                }
                return oStringBuilder.ToString();
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open xlsx file.", levoerr);
                return "";
            }
            finally
            {
                oStringBuilder.Length = 0;
                oStringBuilder = null;
            }
            #endregion Xlsx File reading
        }

        /// <summary>
        /// Extracts text page by page with iTextSharp and joins the pages with line breaks. A page
        /// that fails is logged and skipped, so the other pages are still scanned.
        /// </summary>
        private string GetTextOf_PDF_File(string sFlePat)
        {
            StringBuilder oOutput = null;
            try
            {
                oOutput = new StringBuilder();
                using (iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(sFlePat))
                {
                    // iTextSharp page numbers are 1-based, hence the loop from 1 through
                    // NumberOfPages inclusive.
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        try
                        {
                            oOutput.AppendLine(iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, i));
                        }
                        catch (Exception pdferr)
                        {
                            GlobalObjects.AppLogger.LogException("*** Error to Read PDF File Content", pdferr);
                        }
                    }
                }
                return oOutput.ToString();
            }
            catch (Exception levoerr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Open PDF File.", levoerr);
                return "";
            }
            finally
            {
                // The builder is always created before anything in the try can throw, so it is
                // never null here; the returned string was already built.
                oOutput.Length = 0;
                oOutput = null;
            }
        }

        /// <summary>
        /// Entry point for one collected item: it passes the message's own metadata to Scan with
        /// bIsAttachment false, so the body is scanned together with its subject.
        /// </summary>
        internal void ScanEmails(cMailItems oMailItems)
        {
            try
            {
                if (oMailItems.oRDOMail != null)
                {
                    Scan(oMailItems.oRDOMail, oMailItems.sAccountName, oMailItems.sFolderName,
                            oMailItems.oRDOMail.EntryID, oMailItems.oRDOMail.SenderEmailAddress,
                            oMailItems.oRDOMail.To, oMailItems.oRDOMail.Subject, oMailItems.oRDOMail.ReceivedTime, false);
                }
            }
            catch (Exception smsmailItemserr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to get Mails Subject from Outlook.", smsmailItemserr);
            }
        }

        /// <summary>
        /// Scans a message body and then, when enabled, its attachments. Every hit, even one inside
        /// a nested .msg, is reported with the metadata passed in, so findings in an attached
        /// message point back to the outer mail. Each attachment is guarded by its own try block,
        /// so one bad file does not end the loop.
        /// </summary>
        private void Scan(RDOMail oRDOMail, string sAccountName, string sFolderName,
            string sEntryId, string sMailFrom, string sMailTo, string sMailSubject, DateTime dtMailReceivedDate, Boolean bIsAttachment = false, string sAttachFileName = "")
        {
            try
            {
                #region Scan Mail

                // RTFBody is converted to plain text first so that RTF control words do not reach
                // the patterns.
                ScanEmail(sAccountName, sFolderName, GetRTFTextToPlainText(oRDOMail.RTFBody), sEntryId, sMailFrom, sMailTo,
                                sMailSubject, dtMailReceivedDate, bIsAttachment, sAttachFileName);

                #endregion Scan Mail

                if (ScanAttachment)
                {
                    #region Scan Attachment
                    string sTempFilePath = "";
                    foreach (RDOAttachment oRDOAttachment in oRDOMail.Attachments)
                    {
                        try
                        {
                            sTempFilePath = "";

                            // Checked per attachment, so a stop is honoured between files but not
                            // while one file is being read.
                            if (bIsScanStop) break;
                            if (oRDOAttachment.FileSize > MAX_ATTACHMENT_SIZE_TO_SCAN) continue;
                            // Only whitelisted document types are saved and read; .msg is handled
                            // separately, and all other types are ignored.
                            if (IsScanFile(oRDOAttachment.FileName))
                            {
                                string sDownloadPath = GlobalObjects.GetOutlookAttachmentDownloadPath();
                                Guid sGuid = Guid.NewGuid();
                                // A GUID with its dashes removed gives 32 hex characters, and the
                                // original extension is added, so two attachments both named
                                // data.xlsx never overwrite each other.
                                String sUniqueFleName = sGuid.ToString().Replace("-", "") + Path.GetExtension(oRDOAttachment.FileName);
                                sTempFilePath = System.IO.Path.Combine(sDownloadPath, sUniqueFleName);
                                oRDOAttachment.SaveAsFile(sTempFilePath);

                                // Attachment hits are tagged with the real attachment file name,
                                // not the temporary GUID name.
                                if (File.Exists(sTempFilePath))
                                {
                                    ScanEmail(sAccountName, sFolderName, GetTextOfFile(sTempFilePath), sEntryId, sMailFrom, sMailTo,
                                                    sMailSubject, dtMailReceivedDate, true, oRDOAttachment.FileName);

                                    if (!Path.GetExtension(oRDOAttachment.FileName).ToLower().Contains(sUniqueFleName))
                                    {
                                        DeleteFile(sTempFilePath);
                                    }
                                }
                            }
                            else if (oRDOAttachment.FileName.ToLower().EndsWith(".msg"))
                            {
                                #region msg file scanning
                                // The attached message is saved to disk, reopened through the
                                // session as an RDOMail and scanned by a recursive call. Its own
                                // attachments are handled the same way, so nested messages are
                                // followed to any depth.
                                RDOMail oTempRDOMail = null;
                                try
                                {
                                    string sDownloadPath = GlobalObjects.GetOutlookAttachmentDownloadPath();
                                    Guid sGuid = Guid.NewGuid();
                                    String sUniqueFleName = sGuid.ToString().Replace("-", "") + Path.GetExtension(oRDOAttachment.FileName);
                                    sTempFilePath = System.IO.Path.Combine(sDownloadPath, sUniqueFleName);
                                    oRDOAttachment.SaveAsFile(sTempFilePath);

                                    oTempRDOMail = oRDOSession.GetMessageFromMsgFile(sTempFilePath, false);
                                    if (oTempRDOMail != null)
                                    {
                                        Scan(oTempRDOMail, sAccountName, sFolderName,
                                            sEntryId, sMailFrom, sMailTo, sMailSubject, dtMailReceivedDate, true, oRDOAttachment.FileName);

                                        // Deletion happens only after a successful reopen;
                                        // otherwise the copy stays until LogoffOutlookSession
                                        // removes the download folder.
                                        DeleteFile(sTempFilePath);
                                    }
                                }
                                catch (Exception msgemerr)
                                {
                                    GlobalObjects.AppLogger.LogException("*** Error to Read msg file.", msgemerr);
                                }
                                finally
                                {
                                    oTempRDOMail = null;
                                }
                                #endregion msg file scanning
                            }
                        }
                        catch (Exception sAttachErr)
                        {
                            GlobalObjects.AppLogger.LogException("*** Error to Read attached file.", sAttachErr);
                        }
                    }

                    #endregion Scan Attachment
                }
            }
            catch (Exception sErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Scan Mail from Outlook.", sErr);
            }
        }

        /// <summary>
        /// Runs each enabled category's pattern over one piece of text. It validates every match
        /// and raises the matching event with a fresh result object per hit. Repeated values in the
        /// same text raise repeated events, and each category clears and refills the shared input
        /// list.
        /// </summary>
        private void ScanEmail(string sAccountName, string sFolderName, string sText,
                string sEntryId, string sMailFrom, string sMailTo, string sMailSubject, DateTime dtMailReceivedDate, Boolean bIsAttachment,
                string sAttachFileName)
        {
            List<string> input = null;
            cPassword oPassword = null;
            cCreditCard oCreditCard = null;
            cSocialSecurity oSocialSecurity = null;
            cTelephone oTelephone = null;
            try
            {
                input = new List<string>();
                // Null text is turned into an empty string so the Replace and Format calls below
                // cannot throw.
                if (string.IsNullOrEmpty(sText))
                {
                    sText = "";
                }

                // Attachment text only has its <br> markers turned into line breaks. Body text
                // instead gets the subject appended on a new line, so words in the subject are
                // matched as well.
                if (bIsAttachment)
                {
                    sText = Regex.Replace(sText, sNewLine, Environment.NewLine);
                }
                else
                {
                    sText = string.Format(@"{0}{1}{2}", sText, Environment.NewLine, (!string.IsNullOrEmpty(sMailSubject) ? sMailSubject : ""));
                }

                #region Scan Passwords

                if (ScanPassword && oRegexPassword != null)
                {
                    input.Clear();

                    // Group 0 is the whole match, trimmed before validation and reporting.
                    input.AddRange(from Match match in oRegexPassword.Matches(sText) select match.Groups[0].Value.Trim());

                    input.All(Value =>
                    {
                        if (PasswordFound != null)
                        {
                            oPassword = new cPassword();
                            oPassword.sPw = Value;
                            oPassword.oOutlookResult.sEntryId = sEntryId;
                            oPassword.oOutlookResult.sAccountName = sAccountName;
                            oPassword.oOutlookResult.sMailFolderName = sFolderName;
                            oPassword.oOutlookResult.sMailFrom = sMailFrom;
                            oPassword.oOutlookResult.sMailTo = sMailTo;
                            oPassword.oOutlookResult.sMailSubject = sMailSubject;
                            oPassword.oOutlookResult.dtMailReceivedDate = dtMailReceivedDate;
                            oPassword.oOutlookResult.sAttachFileName = sAttachFileName;
                            oPassword.oOutlookResult.bIsAttachment = bIsAttachment;

                            // A handler exception leaves the All loop and reaches the outer catch,
                            // which skips all later categories for this text.
                            PasswordFound(oPassword);
                        }
                        return true;
                    });
                }

                #endregion Scan Passwords

                #region Scan Credit Cards

                if (ScanCreditCard)
                {
                    input.Clear();

                    input.AddRange(from Match match in oRegexCreditCard.Matches(sText) select match.Groups[0].Value.Trim());

                    input.All(Value =>
                    {
                        // Pattern matches are further filtered by ccreader.IsValidCreditCard; only
                        // numbers it accepts are reported, along with the type that
                        // ccreader.GetCardType returns.
                        if (IsValidCreditCard(Convert.ToString(Value)))
                        {
                            if (CreditCardFound != null)
                            {
                                oCreditCard = new cCreditCard();
                                oCreditCard.sCreditCardNumber = Value;
                                oCreditCard.oCreditCardTypeType = ccreader.GetCardType(Value);
                                oCreditCard.oOutlookResult.sEntryId = sEntryId;
                                oCreditCard.oOutlookResult.sAccountName = sAccountName;
                                oCreditCard.oOutlookResult.sMailFolderName = sFolderName;
                                oCreditCard.oOutlookResult.sMailFrom = sMailFrom;
                                oCreditCard.oOutlookResult.sMailTo = sMailTo;
                                oCreditCard.oOutlookResult.sMailSubject = sMailSubject;
                                oCreditCard.oOutlookResult.dtMailReceivedDate = dtMailReceivedDate;
                                oCreditCard.oOutlookResult.sAttachFileName = sAttachFileName;
                                oCreditCard.oOutlookResult.bIsAttachment = bIsAttachment;

                                CreditCardFound(oCreditCard);
                            }
                        }
                        return true;
                    });
                }

                #endregion Scan Credit Cards

                #region Scan Social Security

                if (ScanSocialSecurity)
                {
                    input.Clear();

                    input.AddRange(from Match match in oRegexSocialSecurity.Matches(sText) select match.Groups[0].Value.Trim());

                    input.All(Value =>
                    {
                        // Matches whose exact text appears in the rejection list of
                        // IsValidSocialSecurity are dropped; all others are reported.
                        if (IsValidSocialSecurity(Convert.ToString(Value)))
                        {
                            if (SocialSecurityFound != null)
                            {
                                oSocialSecurity = new cSocialSecurity();
                                oSocialSecurity.sSocialSecurityNumber = Value;
                                oSocialSecurity.oOutlookResult.sEntryId = sEntryId;
                                oSocialSecurity.oOutlookResult.sAccountName = sAccountName;
                                oSocialSecurity.oOutlookResult.sMailFolderName = sFolderName;
                                oSocialSecurity.oOutlookResult.sMailFrom = sMailFrom;
                                oSocialSecurity.oOutlookResult.sMailTo = sMailTo;
                                oSocialSecurity.oOutlookResult.sMailSubject = sMailSubject;
                                oSocialSecurity.oOutlookResult.dtMailReceivedDate = dtMailReceivedDate;
                                oSocialSecurity.oOutlookResult.sAttachFileName = sAttachFileName;
                                oSocialSecurity.oOutlookResult.bIsAttachment = bIsAttachment;

                                SocialSecurityFound(oSocialSecurity);
                            }
                        }
                        return true;
                    });
                }

                #endregion

                #region Scan Telephones

                if (ScanTelephone)
                {
                    input.Clear();

                    input.AddRange(from Match match in oRegexPhone.Matches(sText) select match.Groups[0].Value.Trim());

                    input.All(Value =>
                    {
                        // IsValidTelephone rejects matches based on the count of characters left
                        // after formatting is stripped.
                        if (IsValidTelephone(Convert.ToString(Value)))
                        {
                            if (TelephoneFound != null)
                            {
                                oTelephone = new cTelephone();
                                oTelephone.sTelephoneNumber = Value;
                                oTelephone.oOutlookResult.sEntryId = sEntryId;
                                oTelephone.oOutlookResult.sAccountName = sAccountName;
                                oTelephone.oOutlookResult.sMailFolderName = sFolderName;
                                oTelephone.oOutlookResult.sMailFrom = sMailFrom;
                                oTelephone.oOutlookResult.sMailTo = sMailTo;
                                oTelephone.oOutlookResult.sMailSubject = sMailSubject;
                                oTelephone.oOutlookResult.dtMailReceivedDate = dtMailReceivedDate;
                                oTelephone.oOutlookResult.sAttachFileName = sAttachFileName;
                                oTelephone.oOutlookResult.bIsAttachment = bIsAttachment;

                                TelephoneFound(oTelephone);
                            }
                        }
                        return true;
                    });
                }

                #endregion Scan Telephones
                input.Clear();
            }
            catch (Exception sErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to Scan Mail Text.", sErr);
            }
            finally
            {
                input = null;
                oPassword = null;
                oCreditCard = null;
                oSocialSecurity = null;
                oTelephone = null;
            }
        }

        /// <summary>
        /// Wraps ccreader.IsValidCreditCard so that an exception counts as invalid instead of
        /// ending the scan.
        /// </summary>
        private Boolean IsValidCreditCard(String sCardNumber)
        {
            Boolean bRetVal = false;
            try
            {
                if (ccreader.IsValidCreditCard(sCardNumber))
                {
                    bRetVal = true;
                }
            }
            catch (Exception ivcErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to validate credit card.", ivcErr);
            }

            return bRetVal;
        }

        /// <summary>
        /// Rejects only the exact strings listed in the switch and accepts everything else. A match
        /// that still contains separators never equals a listed nine-digit string, so it is
        /// accepted.
        /// </summary>
        private Boolean IsValidSocialSecurity(String sSSN)
        {
            Boolean bRetVal = false;
            try
            {
                switch (sSSN)
                {
                    case "078051120":
                    case "123456789":
                    case "111111111":
                    case "222222222":
                    case "333333333":
                    case "444444444":
                    case "777777777":
                    case "888888888":
                    case "999999999":
                        break;
                    default:
                        bRetVal = true;
                        break;
                }
            }
            catch (Exception ivsErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to validate Social Security Number.", ivsErr);
            }
            return bRetVal;
        }

        /// <summary>
        /// Removes the characters matched by the configured formatting pattern, then rejects the
        /// value only when exactly 8 characters remain; any other length, shorter or longer, is
        /// accepted. An exception counts as rejected.
        /// </summary>
        private Boolean IsValidTelephone(String sTelephone)
        {
            Boolean bRetVal = false;
            try
            {
                if (Regex.Replace(sTelephone, GlobalObjects.GetPhoneFormateCharacters(), string.Empty).Length != 8)
                {
                    bRetVal = true;
                }
            }
            catch (Exception ivtErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to validate " + sTelephone, ivtErr);
            }
            return bRetVal;
        }

        /// <summary>
        /// Converts RTF to plain text through a RichTextBox. If parsing fails, the original RTF
        /// string is returned unchanged, so the patterns then run over the raw RTF.
        /// </summary>
        private string GetRTFTextToPlainText(string sRTFText)
        {
            String sPlainText = sRTFText;

            try
            {
                using (RichTextBox richTextBox = new RichTextBox())
                {
                    richTextBox.Rtf = sRTFText;
                    sPlainText = (string)richTextBox.Text;
                }
            }
            catch (Exception outputErr)
            {
                GlobalObjects.AppLogger.LogException("*** Error to convert RTFText to Plain Text.", outputErr);

            }
            return sPlainText;
        }

        #endregion private Method

        #endregion Method

    }
}
