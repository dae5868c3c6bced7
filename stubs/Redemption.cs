// Stand-in for Redemption (the Outlook/MAPI COM library: RDOSession, RDOStore, RDOFolder, RDOMail,
// RDOAttachment, rdoDefaultFolders, rdoAccountType, RedemptionLoader), which can't be had here.
// It is NOT Outlook: it works over a folder of mail files. Logon takes the profile name as that
// folder's path when a string is given, else the REDEMPTION_MAIL_FOLDER environment variable.
// Each subfolder of it is a store, whose own subfolders are the store's folders (the store folder
// is the IPM root); each *.eml file in a folder is a mail (MIME: Subject, From, To, Date, text and
// HTML bodies, attachments). A default folder is the store's subfolder named after the enum member
// without "olFolder" (Calendar, DeletedItems, Contacts, ...). EntryIDs are paths under the root.
// Save writes the mail back as MIME. GetMessageFromMsgFile reads a file in the same MIME form; an
// Outlook compound-file .msg is refused (NotSupportedException). Mail files carry no account, so
// Account is null. Only the members that the program calls are here.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace Redemption
{
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems,
        olFolderCalendar,
        olFolderContacts,
        olFolderJournal,
        olFolderNotes,
        olFolderTasks,
        olFolderRssFeeds,
        olFolderToDo,
        olFolderSuggestedContacts
    }

    public enum rdoAccountType
    {
        atIMAPAccount
    }

    public static class RedemptionLoader
    {
        public static RDOSession new_RDOSession()
        {
            return new RDOSession();
        }
    }

    public class RDOSession
    {
        private string sRoot;

        public bool LoggedOn { get; private set; }

        public RDOStores Stores { get; } = new RDOStores();

        public void Logon(object ProfileName, object Password, object ShowDialog, object NewSession,
            object ParentWindowHandle, object NoMailIntegration)
        {
            sRoot = ProfileName as string ?? Environment.GetEnvironmentVariable("REDEMPTION_MAIL_FOLDER");
            LoggedOn = !string.IsNullOrEmpty(sRoot) && Directory.Exists(sRoot);
            Stores.Clear();
            if (LoggedOn)
            {
                sRoot = Path.GetFullPath(sRoot);
                Stores.AddRange(Directory.GetDirectories(sRoot).OrderBy(X => X).Select(X => new RDOStore(sRoot, X)));
            }
        }

        public void Logoff()
        {
            LoggedOn = false;
            Stores.Clear();
        }

        // The default store is the first one.
        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            return Stores.Count > 0 ? Stores[0].GetDefaultFolder(FolderType) : null;
        }

        public RDOMail GetMessageFromMsgFile(string FileName, bool CreateNew)
        {
            return new RDOMail(FileName, FileName, null);
        }
    }

    public class RDOStores : List<RDOStore>
    {
        // A folder store wraps no other store.
        public RDOStore UnwrapStore(RDOStore Store)
        {
            return Store;
        }
    }

    public class RDOStore
    {
        internal readonly string sRoot;
        private readonly string sPath;

        internal RDOStore(string sRootPath, string sStorePath)
        {
            sRoot = sRootPath;
            sPath = sStorePath;
        }

        public string Name => Path.GetFileName(sPath);

        public RDOFolder IPMRootFolder => new RDOFolder(this, sPath);

        public RDOFolder GetDefaultFolder(rdoDefaultFolders FolderType)
        {
            string sFolder = Path.Combine(sPath, FolderType.ToString().Substring("olFolder".Length));
            return Directory.Exists(sFolder) ? new RDOFolder(this, sFolder) : null;
        }

        public RDOMail GetMessageFromID(string EntryIDMsg)
        {
            string sFile = Path.Combine(sRoot, EntryIDMsg);
            return File.Exists(sFile) ? new RDOMail(sFile, EntryIDMsg, this) : null;
        }
    }

    public class RDOFolder
    {
        private readonly string sPath;

        internal RDOFolder(RDOStore oStore, string sFolderPath)
        {
            Store = oStore;
            sPath = sFolderPath;
        }

        public RDOStore Store { get; }

        public string Name => Path.GetFileName(sPath);

        public string EntryID => RelativePath(Store.sRoot, sPath);

        public IEnumerable<RDOFolder> Folders =>
            Directory.GetDirectories(sPath).OrderBy(X => X).Select(X => new RDOFolder(Store, X)).ToList();

        public IEnumerable<RDOMail> Items =>
            Directory.GetFiles(sPath, "*.eml").OrderBy(X => X)
                .Select(X => new RDOMail(X, RelativePath(Store.sRoot, X), Store)).ToList();

        internal static string RelativePath(string sRoot, string sPath)
        {
            return sPath.Substring(sRoot.Length).TrimStart(Path.DirectorySeparatorChar);
        }
    }

    public class RDOAccount
    {
        public rdoAccountType AccountType { get; internal set; }
    }

    public class RDOAttachment
    {
        internal byte[] Data;

        public string FileName { get; internal set; }

        public int FileSize => Data.Length;

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, Data);
        }
    }

    public class RDOAttachments : List<RDOAttachment>
    {
        public RDOAttachment Add(string Source)
        {
            RDOAttachment oAttachment = new RDOAttachment { FileName = Path.GetFileName(Source), Data = File.ReadAllBytes(Source) };
            Add(oAttachment);
            return oAttachment;
        }
    }

    // A mail file, read when its content is first asked for.
    public class RDOMail
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
        private readonly string sFile;
        private List<string> lstHeaders;
        private string sBody;
        private string sHtml;
        private RDOAttachments oAttachments;

        internal RDOMail(string sFilePath, string sEntryId, RDOStore oStore)
        {
            sFile = sFilePath;
            EntryID = sEntryId;
            Store = oStore;
        }

        public string EntryID { get; }

        public RDOStore Store { get; }

        // Mail files carry no account.
        public RDOAccount Account => null;

        public string Subject => DecodeWords(Header("Subject") ?? "");

        public string To => DecodeWords(Header("To") ?? "");

        public string SenderEmailAddress
        {
            get
            {
                Match oMatch = Regex.Match(DecodeWords(Header("From") ?? ""), "<([^>]*)>|\\S+@\\S+");
                return oMatch.Groups[1].Success ? oMatch.Groups[1].Value : oMatch.Value;
            }
        }

        public DateTime ReceivedTime
        {
            get
            {
                DateTimeOffset dtDate;
                string sDate = Regex.Replace(Header("Date") ?? "", @"\(.*\)", "").Trim();
                return DateTimeOffset.TryParse(sDate, System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out dtDate) ? dtDate.LocalDateTime : File.GetLastWriteTime(sFile);
            }
        }

        // Setting the plain body drops the HTML body, as Outlook replaces it.
        public string Body
        {
            get
            {
                Load();
                return sBody ?? WebUtility.HtmlDecode(Regex.Replace(sHtml ?? "", "<[^>]*>", ""));
            }
            set
            {
                Load();
                sBody = value;
                sHtml = null;
            }
        }

        public string HTMLBody
        {
            get
            {
                Load();
                return sHtml ?? "<html><body><pre>" + WebUtility.HtmlEncode(sBody ?? "") + "</pre></body></html>";
            }
        }

        public string RTFBody
        {
            get
            {
                StringBuilder oRtf = new StringBuilder(@"{\rtf1\ansi ");
                foreach (char c in Body.Replace("\r\n", "\n"))
                {
                    if (c == '\\' || c == '{' || c == '}') oRtf.Append('\\').Append(c);
                    else if (c == '\n') oRtf.Append("\\par\n");
                    else if (c > 127) oRtf.Append("\\u").Append((int)(short)c).Append('?');
                    else oRtf.Append(c);
                }
                return oRtf.Append('}').ToString();
            }
        }

        public RDOAttachments Attachments
        {
            get
            {
                Load();
                return oAttachments;
            }
        }

        // Writes the mail back: its other headers as they were, then the bodies and attachments.
        public void Save()
        {
            Load();
            string sBoundary = "=_" + Guid.NewGuid().ToString("N");
            StringBuilder oOut = new StringBuilder();
            foreach (string sLine in lstHeaders.Where(X => !X.StartsWith("Content-", StringComparison.OrdinalIgnoreCase)
                && !X.StartsWith("MIME-Version:", StringComparison.OrdinalIgnoreCase)))
            {
                oOut.Append(sLine).Append("\r\n");
            }
            oOut.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"" + sBoundary + "\"\r\n\r\n");
            if (sBody != null && sHtml != null)
            {
                string sAlt = sBoundary + "_alt";
                oOut.Append("--" + sBoundary + "\r\nContent-Type: multipart/alternative; boundary=\"" + sAlt + "\"\r\n\r\n");
                WritePart(oOut, sAlt, "text/plain; charset=utf-8", null, Encoding.UTF8.GetBytes(sBody));
                WritePart(oOut, sAlt, "text/html; charset=utf-8", null, Encoding.UTF8.GetBytes(sHtml));
                oOut.Append("--" + sAlt + "--\r\n");
            }
            else if (sBody != null || sHtml != null)
            {
                WritePart(oOut, sBoundary, sBody != null ? "text/plain; charset=utf-8" : "text/html; charset=utf-8", null,
                    Encoding.UTF8.GetBytes(sBody ?? sHtml));
            }
            foreach (RDOAttachment oAttachment in oAttachments)
            {
                WritePart(oOut, sBoundary, "application/octet-stream", oAttachment.FileName, oAttachment.Data);
            }
            oOut.Append("--" + sBoundary + "--\r\n");
            File.WriteAllBytes(sFile, Latin1.GetBytes(oOut.ToString()));
        }

        private static void WritePart(StringBuilder oOut, string sBoundary, string sType, string sFileName, byte[] bData)
        {
            oOut.Append("--" + sBoundary + "\r\nContent-Type: " + sType);
            if (sFileName != null)
            {
                string sName = sFileName.Any(c => c > 127 || c == '"')
                    ? "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(sFileName)) + "?=" : sFileName;
                oOut.Append("; name=\"" + sName + "\"\r\nContent-Disposition: attachment; filename=\"" + sName + "\"");
            }
            oOut.Append("\r\nContent-Transfer-Encoding: base64\r\n\r\n");
            oOut.Append(Convert.ToBase64String(bData, Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
        }

        private string Header(string sName)
        {
            Load();
            return HeaderOf(lstHeaders, sName);
        }

        private void Load()
        {
            if (lstHeaders != null)
            {
                return;
            }
            byte[] bFile = File.ReadAllBytes(sFile);
            if (bFile.Length >= 4 && bFile[0] == 0xD0 && bFile[1] == 0xCF && bFile[2] == 0x11 && bFile[3] == 0xE0)
            {
                throw new NotSupportedException("Outlook compound-file .msg is not read by the Redemption stand-in: " + sFile);
            }
            oAttachments = new RDOAttachments();
            lstHeaders = ReadPart(Latin1.GetString(bFile).Replace("\r\n", "\n"));
        }

        // Reads one MIME entity (headers, blank line, content) and returns its headers.
        private List<string> ReadPart(string sEntity)
        {
            int nSplit = sEntity.IndexOf("\n\n", StringComparison.Ordinal);
            string sHead = nSplit < 0 ? sEntity : sEntity.Substring(0, nSplit);
            string sContent = nSplit < 0 ? "" : sEntity.Substring(nSplit + 2);
            List<string> lstPartHeaders = Regex.Replace(sHead, @"\n[ \t]+", " ").Split('\n').Where(X => X.Contains(":")).ToList();

            string sType = HeaderOf(lstPartHeaders, "Content-Type") ?? "text/plain";
            string sMediaType = sType.Split(';')[0].Trim().ToLowerInvariant();
            string sBoundary = Param(sType, "boundary");
            if (sMediaType.StartsWith("multipart/") && sBoundary != null)
            {
                string[] arrParts = ("\n" + sContent).Split(new[] { "\n--" + sBoundary }, StringSplitOptions.None);
                for (int i = 1; i < arrParts.Length && !arrParts[i].StartsWith("--"); i++)
                {
                    int nLineEnd = arrParts[i].IndexOf('\n');
                    ReadPart(nLineEnd < 0 ? "" : arrParts[i].Substring(nLineEnd + 1));
                }
                return lstPartHeaders;
            }

            string sEncoding = (HeaderOf(lstPartHeaders, "Content-Transfer-Encoding") ?? "").Trim().ToLowerInvariant();
            byte[] bData = sEncoding == "base64" ? Convert.FromBase64String(Regex.Replace(sContent, "[^A-Za-z0-9+/=]", ""))
                : sEncoding == "quoted-printable" ? QuotedPrintable(sContent, false) : Latin1.GetBytes(sContent);
            string sDisposition = HeaderOf(lstPartHeaders, "Content-Disposition") ?? "";
            string sFileName = Param(sDisposition, "filename") ?? Param(sType, "name");
            if (sFileName != null || sDisposition.Trim().StartsWith("attachment", StringComparison.OrdinalIgnoreCase))
            {
                oAttachments.Add(new RDOAttachment { FileName = DecodeWords(sFileName ?? ""), Data = bData });
            }
            else if (sMediaType == "text/html" && sHtml == null)
            {
                sHtml = CharsetOf(sType).GetString(bData);
            }
            else if (sMediaType == "text/plain" && sBody == null)
            {
                sBody = CharsetOf(sType).GetString(bData);
            }
            return lstPartHeaders;
        }

        private static string HeaderOf(List<string> lstPartHeaders, string sName)
        {
            string sLine = lstPartHeaders.FirstOrDefault(X => X.StartsWith(sName + ":", StringComparison.OrdinalIgnoreCase));
            return sLine?.Substring(sName.Length + 1).Trim();
        }

        private static string Param(string sHeader, string sName)
        {
            Match oMatch = Regex.Match(sHeader, @"(?:^|;)\s*" + sName + @"\s*=\s*(?:""([^""]*)""|([^;\s]+))", RegexOptions.IgnoreCase);
            return oMatch.Success ? oMatch.Groups[1].Value + oMatch.Groups[2].Value : null;
        }

        private static Encoding CharsetOf(string sType)
        {
            try
            {
                return Encoding.GetEncoding(Param(sType, "charset") ?? "utf-8");
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        // RFC 2047 encoded words (=?charset?B|Q?text?=), with the space between two of them dropped.
        private static string DecodeWords(string sText)
        {
            return Regex.Replace(sText, @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=(\s+(?==\?))?", oMatch =>
                CharsetOf("charset=" + oMatch.Groups[1].Value).GetString(oMatch.Groups[2].Value.ToUpperInvariant() == "B"
                    ? Convert.FromBase64String(oMatch.Groups[3].Value) : QuotedPrintable(oMatch.Groups[3].Value, true)));
        }

        private static byte[] QuotedPrintable(string sText, bool bIsHeader)
        {
            MemoryStream oBytes = new MemoryStream();
            for (int i = 0; i < sText.Length; i++)
            {
                if (sText[i] == '=' && i + 2 < sText.Length && Uri.IsHexDigit(sText[i + 1]) && Uri.IsHexDigit(sText[i + 2]))
                {
                    oBytes.WriteByte(Convert.ToByte(sText.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else if (sText[i] == '=' && i + 1 < sText.Length && sText[i + 1] == '\n')
                {
                    i++;
                }
                else
                {
                    oBytes.WriteByte(bIsHeader && sText[i] == '_' ? (byte)' ' : (byte)sText[i]);
                }
            }
            return oBytes.ToArray();
        }
    }
}
