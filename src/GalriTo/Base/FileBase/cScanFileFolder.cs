/*
 * Finds sensitive text in local documents and reports each hit through events. The text it looks
 * for is words from a caller-supplied password list, plus whatever the credit card, social
 * security and phone patterns from GlobalObjects match. A caller switches categories on with
 * SetScanArea, builds the password pattern with CreatePasswordRegex, subscribes to the events,
 * then calls ScanFiles once per path. ScanFiles picks a reader by extension; each reader turns the
 * file into plain text, in one piece or in blocks for large inputs, and hands it to Scan. Scan
 * runs the enabled patterns and passes matches through per-category checks, and RaiseEvent builds
 * the result object and invokes the matching event synchronously on the calling thread. Exceptions
 * are caught and logged inside each method rather than propagated to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GalriTo.Base.FileBase.CSV;
using iTextSharp.text.exceptions;

namespace GalriTo.Base.FileBase
{
    /// <summary>
    /// Holds the compiled patterns and category switches shared by every scan, so one instance can
    /// be set up once and then given many paths through ScanFiles.
    /// </summary>
    public class cScanFileFolder
    {
        /// <summary>
        /// Raised from RaiseEvent for each password-list match; the handler runs inside the scan,
        /// and any exception it throws is caught and logged by RaiseEvent.
        /// </summary>
        public delegate void delPasswordFound(cPassword oPassword);
        public event delPasswordFound PasswordFound;

        /// <summary>
        /// Raised from ValidateCreditCard only for numbers that ccreader.IsValidCreditCard accepts,
        /// carrying the card type from ccreader.GetCardType.
        /// </summary>
        public delegate void delCreditCardFound(cCreditCard oCreditCard);
        public event delCreditCardFound CreditCardFound;

        /// <summary>
        /// Raised for social security matches not in the exclusion list of ValidateSocialSecurity;
        /// the type on the result is always eSocialSecurityType.Non.
        /// </summary>
        public delegate void delSocialSecurityFound(cSocialSecurity oSocialSecurity);
        public event delSocialSecurityFound SocialSecurityFound;

        /// <summary>
        /// Raised for phone matches whose length after stripping format characters is not 8; the
        /// type on the result is always eTelephoneType.None.
        /// </summary>
        public delegate void delTelephoneFound(cTelephone oTelephone);
        public event delTelephoneFound TelephoneFound;

        /// <summary>
        /// Stays null until CreatePasswordRegex succeeds with a non-empty list; Scan skips the
        /// password category while it is null, even when password scanning is switched on.
        /// </summary>
        public Regex oRegexPassword = null;
        /// <summary>
        /// These three are built once in the constructor; if one construction throws, it and the
        /// ones after it stay null, and the first Scan of that category throws into Scan's catch
        /// block.
        /// </summary>
        private Regex oRegexCreditCard = null;
        private Regex oRegexSocialSecurity = null;
        private Regex oRegexPhone = null;
        /// <summary>
        /// A regex pattern, not literal text: in .NET regex \a matches the bell character U+0007,
        /// which Scan replaces with Environment.NewLine before matching.
        /// </summary>
        private string sNewLine = @"\a";

        public List<string> lstFiles = null;
        /// <summary>
        /// Set to true on creation and again by every SetScanArea call.
        /// </summary>
        public Boolean bIsScannRunning = true;
        private bool ScanPassword
        {
            get { return _ScanPassword; }
            set { _ScanPassword = value; }
        }
        private bool ScanCreditCard
        {
            get { return _ScanCreditCard; }
            set { _ScanCreditCard = value; }
        }
        private bool ScanSocialSecurity
        {
            get { return _ScanSocialSecurity; }
            set { _ScanSocialSecurity = value; }
        }
        private bool ScanTelephone
        {
            get { return _ScanTelephone; }
            set { _ScanTelephone = value; }
        }
        /// <summary>
        /// All four switches start false in the constructor, so nothing is reported until
        /// SetScanArea turns categories on.
        /// </summary>
        private bool _ScanPassword;
        private bool _ScanCreditCard;
        private bool _ScanSocialSecurity;
        private bool _ScanTelephone;

        /// <summary>
        /// Fails soft: a bad pattern from GlobalObjects is logged and the object is still created,
        /// with whichever regex fields were built before the failure.
        /// </summary>
        public cScanFileFolder()
        {
            try
            {
                lstFiles = new List<string>();
                this.ScanPassword = false;
                this.ScanCreditCard = false;
                this.ScanSocialSecurity = false;
                this.ScanTelephone = false;
                oRegexCreditCard = new Regex(GlobalObjects.GetCreditCardRegx(), RegexOptions.Compiled);
                oRegexSocialSecurity = new Regex(GlobalObjects.GetSocialSecurityRegex(), RegexOptions.Compiled);
                oRegexPhone = new Regex(GlobalObjects.GetPhoneRegex(), RegexOptions.Compiled);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => cScanFileFolder()", ex);
            }
        }

        /// <summary>
        /// Replaces all four switches at once; Scan reads them on every block of text, so changing
        /// them during a scan affects the remaining blocks of the current file.
        /// </summary>
        public void SetScanArea(bool bPw, bool bCreditCard, bool bSocialSecurity, bool bTelephone)
        {
            try
            {
                this.ScanPassword = bPw;
                this.ScanCreditCard = bCreditCard;
                this.ScanSocialSecurity = bSocialSecurity;
                this.ScanTelephone = bTelephone;
                bIsScannRunning = true;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => SetScanArea(bool bPw, bool bCreditCard, bool bSocialSecurity, bool bTelephone)", ex);
            }
        }

        /// <summary>
        /// Builds one alternation pattern from the password words. Example: ["pass", " ", "a.b",
        /// "pass"] loses the blank entry and the duplicate, the dot is escaped, and the result is
        /// (?is)(?![\w]+)[^\w](pass|a\.b)[^\w](?![\w]+?).
        /// </summary>
        public void CreatePasswordRegex(List<string> lstPw)
        {
            try
            {
                // An empty list leaves any earlier pattern in place; a null list throws on Count,
                // the exception is logged, and the earlier pattern is also kept.
                if (lstPw.Count > 0)
                {
                    // RemoveAll changes the caller's own list rather than a copy; a null element
                    // makes Trim throw, which aborts the whole build.
                    lstPw.RemoveAll(str => string.IsNullOrEmpty(str.Trim()));
                    // Escaping makes each word match literally, so characters such as . or + in a
                    // password are not regex operators; Distinct compares case-sensitively, while
                    // the (?i) flag later makes matching ignore case.
                    lstPw = lstPw.Distinct().Select(X => Regex.Escape(X)).ToList();
                    StringBuilder oBaseRegex = new StringBuilder();
                    // Each word needs one non-word character directly before and after it, and
                    // both are part of the match. In " pass," the match is " pass,", which Scan
                    // trims to "pass," because Trim removes only whitespace. A word at the very
                    // start or end of the text, with no neighbouring character, is not matched.
                    oBaseRegex.Append(@"(?is)(?![\w]+)[^\w](");

                    string delimeter = @"|";
                    // Aggregate needs at least one element: if every entry was blank, the list is
                    // now empty, Aggregate throws, the exception is logged, and the old pattern is
                    // kept.
                    oBaseRegex.Append(lstPw.Aggregate((i, j) => i + delimeter + j));
                    oBaseRegex.Append(@")[^\w](?![\w]+?)");
                    oRegexPassword = new Regex(oBaseRegex.ToString(), RegexOptions.Compiled);
                    oBaseRegex = null;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => CreatePasswordRegex(List<string> lstPw)", ex);
            }
        }

        /// <summary>
        /// Only existing files under 52,428,800 bytes (50 MiB) are read. The extension is compared
        /// after ToLower, so .PDF and .pdf are treated alike, and any extension not listed is
        /// skipped without a message.
        /// </summary>
        public void ScanFiles(string sFlePat)
        {
            try
            {
                // The else branch writes the same trace message for a missing file as for an
                // oversized one.
                if (File.Exists(sFlePat) && new FileInfo(sFlePat).Length < 52428800)
                {
                    switch (Path.GetExtension(sFlePat).ToLower())
                    {
                        case ".txt":
                            Scan_TXT_File(sFlePat);
                            break;
                        case ".csv":
                            Scan_CSV_File(sFlePat);
                            break;
                        case ".doc":
                            Scan_DOC_File(sFlePat);
                            break;
                        case ".docx":
                            Scan_DOCX_File(sFlePat);
                            break;
                        case ".rtf":
                            Scan_RTF_File(sFlePat);
                            break;
                        case ".pdf":
                            Scan_PDF_File(sFlePat);
                            break;
                        case ".xls":
                            Scan_XLS_File(sFlePat);
                            break;
                        case ".xlsx":
                            Scan_XLSX_File(sFlePat);
                            break;
                    }
                }
                else
                    Trace.WriteLine("File tooo large");
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ScanFiles(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
        }

        /// <summary>
        /// Reads a plain text file and hands its content to Scan, either whole or in line blocks
        /// depending on its size.
        /// </summary>
        private void Scan_TXT_File(string sFlePat)
        {
            string sFileText = "";
            StringBuilder oBaseRegex = new StringBuilder();
            try
            {
                using (FileStream s = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (BufferedStream bs = new BufferedStream(s))
                using (StreamReader objStreamReader = new StreamReader(bs, Encoding.Default))
                {
                    if (s.Length < 20971520)
                    {
                        Scan(sFlePat, objStreamReader.ReadToEnd());
                    }
                    else
                    {
                        // Each block is matched on its own, so a pattern is found only when all of
                        // its characters fall inside one block.
                        int nRow = 0;
                        while ((sFileText = objStreamReader.ReadLine()) != null)
                        {
                            // A failure on one line is logged, and reading continues with the next
                            // line.
                            try
                            {
                                nRow++;
                                oBaseRegex.AppendLine(sFileText);
                                if (nRow % 50000 == 0)
                                {
                                    Scan(sFlePat, oBaseRegex.ToString());
                                    oBaseRegex.Length = 0;
                                    // After each block the buffer is emptied and the thread yields
                                    // briefly before reading on.
                                    Thread.Sleep(1);
                                }
                            }
                            catch (Exception ex)
                            {
                                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_TXT_File(string sFlePat) => sFlePat:" + sFlePat, ex);
                            }
                        }
                        // Scans the lines after the last full block; when the line count is an
                        // exact multiple of 50,000, this passes an empty string.
                        Scan(sFlePat, oBaseRegex.ToString());
                        oBaseRegex.Length = 0;
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_TXT_File(string sFlePat) => sFlePat:" + sFlePat, oEx);
            }
            finally
            {
                oBaseRegex = null;
                sFileText = null;
            }
        }

        /// <summary>
        /// Flattens every field of every record into one text, one field per line, and scans it in
        /// a single call; large CSV files are not split into blocks, so the 50 MiB limit in
        /// ScanFiles is the only bound.
        /// </summary>
        private void Scan_CSV_File(string sFlePat)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            try
            {
                using (FileStream s = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                using (BufferedStream bs = new BufferedStream(s))
                using (StreamReader r = new StreamReader(bs, Encoding.Default))
                using (var csv = new CachedCsvReader(r, false))
                {
                    // All with a lambda that returns true acts as a foreach over every record and
                    // every field; returning false would stop the walk early.
                    csv.All(X =>
                    {
                        X.All(Y =>
                        {
                            // Removes a backslash followed by a, f, n, r, t or v as literal
                            // two-character text; for example, the field a\tb, written with a real
                            // backslash, becomes ab.
                            oBaseRegex.AppendLine(Regex.Replace(Convert.ToString(Y), @"[\\][afnrtv]", @""));
                            return true;
                        });
                        return true;
                    });
                    Scan(sFlePat, oBaseRegex.ToString());
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_CSV_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                oBaseRegex = null;
            }
        }

        /// <summary>
        /// Scans only when TextLoader.LoadText reports success; a false result is dropped without a
        /// log entry.
        /// </summary>
        private void Scan_DOC_File(string sFlePat)
        {
            string sContent = "";
            try
            {
                GalriTo.Base.FileBase.Doc.TextLoader oDoc = new GalriTo.Base.FileBase.Doc.TextLoader(sFlePat);

                if (oDoc.LoadText(out sContent))
                {
                    Scan(sFlePat, sContent);
                }
                oDoc = null;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_DOC_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                sContent = null;
            }
        }

        /// <summary>
        /// Extracts the document text with cDocxToText and scans it in one call; an extraction
        /// error is logged and the file is skipped.
        /// </summary>
        private void Scan_DOCX_File(string sFlePat)
        {
            string sContent = "";
            try
            {
                cDocxToText oDocxToText = new cDocxToText();

                sContent = oDocxToText.ExtractText(sFlePat);
                Scan(sFlePat, sContent);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_DOCX_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                sContent = null;
            }
        }

        /// <summary>
        /// Uses a WinForms RichTextBox as the RTF parser: LoadFile reads the file, and Text returns
        /// its content without formatting codes. The control is disposed before Scan runs, so it is
        /// not held during matching.
        /// </summary>
        private void Scan_RTF_File(string sFlePat)
        {
            string sContent = "";
            try
            {
                using (RichTextBox oRtxtBox = new RichTextBox())
                {
                    oRtxtBox.LoadFile(sFlePat);
                    sContent = oRtxtBox.Text;
                }
                Scan(sFlePat, sContent);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_RTF_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                sContent = null;
            }
        }

        /// <summary>
        /// Reads an Open XML workbook with one of two approaches chosen by stream length: below 20
        /// MiB every sheet is loaded as a DataTable, and above it rows are streamed with Read and
        /// NextResult. Both write each cell value on its own line.
        /// </summary>
        private void Scan_XLSX_File(string sFlePat)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            // Files whose names start with ~$ are returned from before anything is opened.
            if (Path.GetFileName(sFlePat).StartsWith("~$")) { return; }

            try
            {
                using (FileStream oFStrm = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                {
                    var CheckFileSize = oFStrm.Length;
                    using (Excel.IExcelDataReader oExcelReader = Excel.ExcelReaderFactory.CreateOpenXmlReader(oFStrm))
                    {
                        // An invalid workbook is passed over with no log entry.
                        if (oExcelReader.IsValid)
                        {
                            if (CheckFileSize < 20971520)
                            {
                                oExcelReader.AsDataSet();
                                // Each table is handled in its own try, so a failure in one sheet
                                // is logged and the next sheet still runs.
                                foreach (DataTable item in oExcelReader.AsDataSet().Tables)
                                {
                                    try
                                    {
                                        // Sheets over 50,000 rows are scanned every 50,000 rows,
                                        // with a memory flush and a short yield between blocks.
                                        // For example, 120,000 rows give calls at rows 50,000 and
                                        // 100,000 and a final one for the last 20,000. Smaller
                                        // sheets are scanned in one call.
                                        if (item.Rows.Count > 50000)
                                        {
                                            int nRow = 0;
                                            item.Rows.Cast<DataRow>().All(dataRow =>
                                            {
                                                nRow++;

                                                item.Columns.Cast<DataColumn>().All(column =>
                                                {
                                                    oBaseRegex.AppendLine(Convert.ToString(dataRow[column]));
                                                    return true;
                                                });
                                                if (nRow % 50000 == 0)
                                                {
                                                    Scan(sFlePat, oBaseRegex.ToString());
                                                    oBaseRegex.Length = 0;
                                                    MemoryManagement.FlushMemory();
                                                    Thread.Sleep(1);
                                                }
                                                return true;
                                            });
                                            if (oBaseRegex.ToString().Length > 0)
                                            {
                                                Scan(sFlePat, oBaseRegex.ToString());
                                                oBaseRegex.Length = 0;
                                            }
                                        }
                                        else
                                        {
                                            item.Rows.Cast<DataRow>().All(dataRow =>
                                            {
                                                item.Columns.Cast<DataColumn>().All(column =>
                                                {
                                                    oBaseRegex.AppendLine(Convert.ToString(dataRow[column]));
                                                    return true;
                                                });
                                                return true;
                                            });
                                            Scan(sFlePat, oBaseRegex.ToString());
                                            oBaseRegex.Length = 0;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => sFlePat:" + sFlePat, ex);
                                    }
                                }
                            }
                            else
                            {
                                // rowCount grows once per cell, not per row, so the 50,000
                                // threshold counts cells. Because the buffer is scanned and
                                // emptied after every row, each row normally reaches Scan as a
                                // call of its own.
                                int rowCount = 0;
                                // NextResult moves to the next sheet once the current one runs out
                                // of rows, and the do form makes the first sheet be read before
                                // any advance.
                                do
                                {
                                    try
                                    {
                                        while (oExcelReader.Read())
                                        {
                                            try
                                            {
                                                for (int Field = 0; Field < oExcelReader.FieldCount; Field++)
                                                {
                                                    // Failures are caught per cell, per row and per
                                                    // sheet, so a bad cell is logged and the rest of its
                                                    // row continues.
                                                    try
                                                    {
                                                        rowCount++;
                                                        oBaseRegex.AppendLine(Convert.ToString(oExcelReader[Field]));
                                                        if (rowCount % 50000 == 0)
                                                        {
                                                            Scan(sFlePat, oBaseRegex.ToString());
                                                            oBaseRegex.Length = 0;
                                                            MemoryManagement.FlushMemory();
                                                            System.Threading.Thread.Sleep(1);
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => for => sFlePat:" + sFlePat, ex);
                                                    }
                                                }
                                                if (oBaseRegex.ToString().Length > 0)
                                                {
                                                    Scan(sFlePat, oBaseRegex.ToString());
                                                    oBaseRegex.Length = 0;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => while => sFlePat:" + sFlePat, ex);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => do-while => sFlePat:" + sFlePat, ex);
                                    }
                                } while (oExcelReader.NextResult());
                            }
                            oExcelReader.Close();
                        }
                    }
                    oFStrm.Dispose();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                oBaseRegex = null;
            }
        }

        /// <summary>
        /// Uses the same two approaches as Scan_XLSX_File but opens the legacy binary format with
        /// CreateBinaryReader; its log entries carry the Scan_XLSX_File label.
        /// </summary>
        private void Scan_XLS_File(string sFlePat)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            if (Path.GetFileName(sFlePat).StartsWith("~$")) { return; }

            try
            {
                using (FileStream oFStrm = File.Open(sFlePat, FileMode.Open, FileAccess.Read))
                {
                    var CheckFileSize = oFStrm.Length;
                    using (Excel.IExcelDataReader oExcelReader = Excel.ExcelReaderFactory.CreateBinaryReader(oFStrm))
                    {
                        if (oExcelReader.IsValid)
                        {
                            if (CheckFileSize < 20971520)
                            {
                                // Each table is handled in its own try, with the same 50,000-row
                                // blocks for large sheets as in the XLSX reader.
                                foreach (DataTable item in oExcelReader.AsDataSet().Tables)
                                {
                                    try
                                    {
                                        if (item.Rows.Count > 50000)
                                        {
                                            int nRow = 0;
                                            item.Rows.Cast<DataRow>().All(dataRow =>
                                            {
                                                nRow++;

                                                item.Columns.Cast<DataColumn>().All(column =>
                                                {
                                                    oBaseRegex.AppendLine(Convert.ToString(dataRow[column]));
                                                    return true;
                                                });
                                                if (nRow % 50000 == 0)
                                                {
                                                    Scan(sFlePat, oBaseRegex.ToString());
                                                    oBaseRegex.Length = 0;
                                                    MemoryManagement.FlushMemory();
                                                    System.Threading.Thread.Sleep(1);
                                                }
                                                return true;
                                            });
                                            if (oBaseRegex.ToString().Length > 0)
                                            {
                                                Scan(sFlePat, oBaseRegex.ToString());
                                                oBaseRegex.Length = 0;
                                            }
                                        }
                                        else
                                        {
                                            item.Rows.Cast<DataRow>().All(dataRow =>
                                            {
                                                item.Columns.Cast<DataColumn>().All(column =>
                                                {
                                                    oBaseRegex.AppendLine(Convert.ToString(dataRow[column]));
                                                    return true;
                                                });
                                                return true;
                                            });
                                            Scan(sFlePat, oBaseRegex.ToString());
                                            oBaseRegex.Length = 0;
                                        }

                                    }
                                    catch (Exception ex)
                                    {
                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => sFlePat:" + sFlePat, ex);
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the XLSX path, rowCount is reset to zero after each flush
                                // and after each row. Here the 50,000 check is therefore reached
                                // only within a single row that has that many cells.
                                int rowCount = 0;
                                do
                                {
                                    try
                                    {
                                        while (oExcelReader.Read())
                                        {
                                            try
                                            {
                                                for (int Field = 0; Field < oExcelReader.FieldCount; Field++)
                                                {
                                                    try
                                                    {
                                                        rowCount++;
                                                        oBaseRegex.AppendLine(Convert.ToString(oExcelReader[Field]));
                                                        if (rowCount % 50000 == 0)
                                                        {
                                                            Scan(sFlePat, oBaseRegex.ToString());
                                                            rowCount = 0;
                                                            oBaseRegex.Length = 0;
                                                            MemoryManagement.FlushMemory();
                                                            System.Threading.Thread.Sleep(1);
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => for => sFlePat:" + sFlePat, ex);
                                                    }
                                                }
                                                if (oBaseRegex.ToString().Length > 0)
                                                {
                                                    Scan(sFlePat, oBaseRegex.ToString());
                                                    oBaseRegex.Length = 0;
                                                    rowCount = 0;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => while => sFlePat:" + sFlePat, ex);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => do-while => sFlePat:" + sFlePat, ex);
                                    }
                                } while (oExcelReader.NextResult());
                            }
                            oExcelReader.Close();
                        }
                    }
                    oFStrm.Dispose();
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_XLSX_File(string sFlePat) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                oBaseRegex = null;
            }
        }

        /// <summary>
        /// Extracts text page by page with iTextSharp and scans after every ten pages. For example,
        /// 23 pages give calls after pages 10 and 20 and a final one for pages 21 to 23; with
        /// exactly 20 pages, the final call gets an empty string.
        /// </summary>
        private void Scan_PDF_File(string sFlePat)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            // A password-protected PDF that iTextSharp cannot open throws BadPasswordException,
            // which is caught with no log entry, so that file is skipped quietly; other errors are
            // logged.
            try
            {
                using (iTextSharp.text.pdf.PdfReader pdfReader = new iTextSharp.text.pdf.PdfReader(sFlePat))
                {
                    // PdfReader numbers pages from 1, so the loop runs from 1 through
                    // NumberOfPages inclusive.
                    for (int page = 1; page <= pdfReader.NumberOfPages; page++)
                    {
                        oBaseRegex.AppendLine(iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(pdfReader, page));
                        if (page % 10 == 0)
                        {
                            Scan(sFlePat, oBaseRegex.ToString());
                            oBaseRegex.Length = 0;
                        }
                    }
                    Scan(sFlePat, oBaseRegex.ToString());
                    oBaseRegex.Length = 0;
                    pdfReader.Dispose();
                }
            }
            catch (BadPasswordException)
            { }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan_PDF_File(string sFlePat) => sFlePat: " + sFlePat, ex);
            }
            finally
            {
                oBaseRegex = null;
            }
        }

        /// <summary>
        /// Core matcher shared by every reader. It turns bell characters into newlines, then runs
        /// each enabled category in the fixed order passwords, credit cards, social security,
        /// telephone. Matches are trimmed of whitespace before they are reported. One try covers
        /// all categories, so an exception in one skips the later ones for this text only.
        /// </summary>
        private void Scan(string sFlePat, string sText = "")
        {
            List<string> lstFoundItems = null;
            try
            {
                sText = Regex.Replace(sText, sNewLine, Environment.NewLine);
                lstFoundItems = new List<string>();
                // Passwords need both the switch and a built pattern; the other categories depend
                // on the constructor having created their regexes.
                if (ScanPassword && oRegexPassword != null)
                {
                    // Groups[0] is the whole match, including the delimiter characters that the
                    // password pattern consumes.
                    lstFoundItems.AddRange(oRegexPassword.Matches(sText).OfType<Match>().Select(X => X.Groups[0].Value.Trim()));
                    // Password matches go straight to RaiseEvent; the other categories pass
                    // through a Validate method first.
                    lstFoundItems.All(X =>
                    {
                        RaiseEvent(sFlePat, Convert.ToString(X), cEnumsAll.eBaseSubScanType.Passwords);
                        return true;
                    });
                    // The shared list is cleared after each category, so matches of one type are
                    // not reported again under the next.
                    lstFoundItems.Clear();
                }
                if (ScanCreditCard)
                {
                    lstFoundItems.AddRange(oRegexCreditCard.Matches(sText).OfType<Match>().Select(X => X.Groups[0].Value.Trim()));
                    lstFoundItems.All(X =>
                    {
                        ValidateCreditCard(sFlePat, X);
                        return true;
                    });
                    lstFoundItems.Clear();
                }
                if (ScanSocialSecurity)
                {
                    lstFoundItems.AddRange(oRegexSocialSecurity.Matches(sText).OfType<Match>().Select(X => X.Groups[0].Value.Trim()));
                    lstFoundItems.All(X =>
                    {
                        ValidateSocialSecurity(sFlePat, Convert.ToString(X));
                        return true;
                    });
                    lstFoundItems.Clear();
                }
                if (ScanTelephone)
                {
                    lstFoundItems.AddRange(oRegexPhone.Matches(sText).OfType<Match>().Select(X => X.Groups[0].Value.Trim()));
                    lstFoundItems.All(X =>
                    {
                        ValidateTelephone(sFlePat, Convert.ToString(X));
                        return true;
                    });
                    lstFoundItems.Clear();
                }
                lstFoundItems.Clear();
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => Scan(string sFlePat, string sText = \"\") => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                sText = null;
                lstFoundItems = null;
            }
        }

        /// <summary>
        /// Checks for a CreditCardFound subscriber first, so with no handler ccreader is never
        /// called. The number is stored exactly as matched after trimming.
        /// </summary>
        private void ValidateCreditCard(string sFlePat, string sCardNumber)
        {
            cCreditCard oCreditCard = null;
            try
            {
                if (CreditCardFound != null && ccreader.IsValidCreditCard(sCardNumber))
                {
                    oCreditCard = new cCreditCard();
                    oCreditCard.sFileOrSite = sFlePat;
                    oCreditCard.sCreditCardNumber = sCardNumber;
                    oCreditCard.oCreditCardTypeType = ccreader.GetCardType(sCardNumber);
                    CreditCardFound(oCreditCard);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ValidateCreditCard(string sCardNumber) => sCardNumber:", ex);
            }
            finally
            {
                oCreditCard = null;
            }
        }

        /// <summary>
        /// Drops a match only when the whole trimmed string equals one of the listed nine-digit
        /// values; string switch compares ordinally, so a match that keeps separators or differs in
        /// any character is reported.
        /// </summary>
        private void ValidateSocialSecurity(string sFlePat, string sSSN)
        {
            try
            {
                switch (sSSN)
                {
                    case @"219099999":
                    case @"078051120":
                    case @"001010000":
                    case @"000000000":
                    case @"111111111":
                    case @"222222222":
                    case @"333333333":
                    case @"444444444":
                    case @"555555555":
                    case @"666666666":
                        break;
                    default:
                        RaiseEvent(sFlePat, sSSN, cEnumsAll.eBaseSubScanType.SocialSecurity);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged under the ValidateTelephone label.
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ValidateTelephone(string sPhone) => sPhone:", ex);
            }
        }

        /// <summary>
        /// Removes every character matched by the GetPhoneFormateCharacters pattern and reports the
        /// match unless exactly 8 characters remain. For example, a match that leaves 10 characters
        /// is raised, and one that leaves 8 is dropped.
        /// </summary>
        private void ValidateTelephone(string sFlePat, string sTelephone)
        {
            try
            {
                if (System.Text.RegularExpressions.Regex.Replace(sTelephone, GlobalObjects.GetPhoneFormateCharacters(), "").Length != 8)
                {
                    RaiseEvent(sFlePat, sTelephone, cEnumsAll.eBaseSubScanType.Telephone);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ValidateTelephone(string sPhone) => sPhone:" + sTelephone, ex);
            }
        }

        /// <summary>
        /// Builds the typed result, with the file path in sFileOrSite, and invokes the event for
        /// its category only when that event has subscribers. It is public, so items found outside
        /// Scan can go the same way. CreditCardNumber is sent back to ValidateCreditCard, so cards
        /// are reported only after the ccreader check; any other enum value falls through with no
        /// effect.
        /// </summary>
        public void RaiseEvent(string sFlePat, string sFoundItem, cEnumsAll.eBaseSubScanType oBaseSubScanType)
        {
            cPassword oPw = null;
            cSocialSecurity oSSN = null;
            cTelephone oTeleNo = null;
            try
            {
                switch (oBaseSubScanType)
                {
                    case cEnumsAll.eBaseSubScanType.Passwords:
                        if (PasswordFound != null)
                        {
                            oPw = new cPassword();
                            oPw.sFileOrSite = sFlePat;
                            oPw.sPw = sFoundItem;
                            PasswordFound(oPw);
                        }
                        break;
                    case cEnumsAll.eBaseSubScanType.CreditCardNumber:
                        ValidateCreditCard(sFlePat, sFoundItem);
                        break;
                    case cEnumsAll.eBaseSubScanType.SocialSecurity:
                        if (SocialSecurityFound != null)
                        {
                            oSSN = new cSocialSecurity();
                            oSSN.sFileOrSite = sFlePat;
                            oSSN.sSocialSecurityNumber = sFoundItem;
                            oSSN.SocialSecurityType = cEnumsAll.eSocialSecurityType.Non;
                            SocialSecurityFound(oSSN);
                        }
                        break;
                    case cEnumsAll.eBaseSubScanType.Telephone:
                        if (TelephoneFound != null)
                        {
                            oTeleNo = new cTelephone();
                            oTeleNo.sFileOrSite = sFlePat;
                            oTeleNo.sTelephoneNumber = sFoundItem;
                            oTeleNo.oTelephoneType = cEnumsAll.eTelephoneType.None;
                            TelephoneFound(oTeleNo);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => RaiseEvent(string sFlePat, string sFoundItem, cEnumsAll.oBaseSubScanType oBaseSubScanType) => sFlePat:" + sFlePat, ex);
            }
            finally
            {
                oPw = null;
                oSSN = null;
                oTeleNo = null;
            }
        }

        private string ConvertDataSetToString(DataSet oDataSet = null)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            try
            {
                if (oDataSet != null)
                {
                    foreach (DataTable oDataTable in oDataSet.Tables)
                    {
                        oDataTable.Rows.Cast<DataRow>().All(dataRow =>
                        {
                            oDataTable.Columns.Cast<DataColumn>().All(column =>
                            {
                                oBaseRegex.AppendLine(Convert.ToString(dataRow[column]));
                                return true;
                            });
                            return true;
                        });
                    }
                    // The string is built before the finally block clears the locals, so that
                    // cleanup does not change the returned value.
                    return oBaseRegex.ToString();
                }
                else
                { return string.Empty; }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ConvertDataSetToString(DataSet oDataSet)", ex);
                return string.Empty;
            }
            finally
            {
                oBaseRegex = null;
                oDataSet = null;
            }
        }

        /// <summary>
        /// Writes one line per row with the cells joined by tabs, unlike ConvertDataSetToString,
        /// which puts each cell on its own line. For example, a row (1, "a", DBNull) becomes
        /// 1\ta\t, because Convert.ToString turns DBNull and null into an empty string. A null
        /// table or any exception yields an empty string.
        /// </summary>
        private string ConvertDataTableToString(DataTable oDataTable = null)
        {
            StringBuilder oBaseRegex = new StringBuilder();
            try
            {
                if (oDataTable != null)
                {
                    foreach (DataRow oRow in oDataTable.Rows)
                    {
                        oBaseRegex.AppendLine(string.Join("\t", oRow.ItemArray.Select(X => Convert.ToString(X)).ToArray()));
                    }
                    return oBaseRegex.ToString();
                }
                else
                { return string.Empty; }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("cScanFileFolder => ConvertDataTableToString(DataTable oDataTable)", ex);
                return string.Empty;
            }
            finally
            {
                oBaseRegex = null;
                oDataTable = null;
            }
        }
    }
}
