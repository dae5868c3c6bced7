/*
 * Collects every mail item from a mailbox through a Redemption session and then protects chosen
 * messages by moving their attachments into a password-compressed archive. CreateSession must run
 * first: it logs on and walks each store's folder tree, caching each message it reaches in
 * lstAllEmails, which SecureMail later searches by EntryID. SecureMail saves attachments to a
 * working folder, optionally dumps and replaces the body, compresses that folder and swaps the
 * original attachments for the archive. The public bIsStopped flag ends the folder walk early, and
 * LogoffOutlookSession releases the session afterwards.
 */
using GalriTo.Helper;
using GalriTo.MSOutlook;
using Redemption;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GalriTo.Base.MSOutlook
{
    #region Class cMailItems

    /// <summary>
    /// Plain holder pairing a message with its account name, folder name and folder entry ID; the
    /// constructor starts the three strings empty so they read as empty, not null, until set.
    /// </summary>
    public class cMailItems
    {
        #region Variables

        private RDOMail _oRDOMail;
        private string _sAccountName;
        private string _sFolderName;
        private string _sFolderEntryId;

        #endregion

        #region Properties

        public RDOMail oRDOMail
        {
            get => _oRDOMail;
            set => _oRDOMail = value;
        }

        public string sAccountName
        {
            get => _sAccountName;
            set => _sAccountName = value;
        }

        public string sFolderName
        {
            get => _sFolderName;
            set => _sFolderName = value;
        }

        public string sFolderEntryId
        {
            get => _sFolderEntryId;
            set => _sFolderEntryId = value;
        }

        #endregion

        #region Constructor

        public cMailItems()
        {
            sAccountName = "";
            sFolderName = "";
            sFolderEntryId = "";
        }

        #endregion
    }

    #endregion

    #region Class cSecureOutlook

    public class cSecureOutlook
    {
        #region Variables

        public delegate void delCleanSectionItem(cEnumsAll.eBaseScanType oBaseScanType,
            cEnumsAll.eBaseSubScanType oBaseSubScanType, string sGuid);

        public event delCleanSectionItem CleanSectionItem;
        private RDOSession oRDOSession;
        private bool bIsLoggedOn;
        /// <summary>
        /// Filled by SearchStoreMails and searched by SecureMail; entries are only ever added, so
        /// the list grows with each CreateSession call.
        /// </summary>
        private List<RDOMail> lstAllEmails;
        /// <summary>
        /// Checked before each folder and each message in SearchStoreMails; setting it true stops
        /// the walk at the next check.
        /// </summary>
        public bool bIsStopped;

        #endregion

        #region Constructor

        public cSecureOutlook()
        {
            try
            {
                bIsStopped = false;
                lstAllEmails = new List<RDOMail>();
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("cSecureOutlook : cSecureOutlook : ", oEx);
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Logs off only after a successful logon; the finally block clears the flag and drops the
        /// session even if Logoff throws, so a later CreateSession starts from a fresh session.
        /// </summary>
        internal void LogoffOutlookSession()
        {
            try
            {
                GlobalObjects.AppLogger.WriteLogVerbose("inside LogoffOutlookSession ");
                if (bIsLoggedOn)
                {
                    bIsLoggedOn = false;
                    oRDOSession.Logoff();
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException("cSecureOutlook : LogoffOutlookSession : ", oEx);
            }
            finally
            {
                bIsLoggedOn = false;
                oRDOSession = null;
            }
        }

        internal void CreateSession()
        {
            try
            {
                // Type.Missing leaves those Logon arguments at their defaults; stores are walked
                // only if LoggedOn reports success, and an exception in one store is logged before
                // the loop moves on to the next store.
                oRDOSession = RedemptionLoader.new_RDOSession();
                if (oRDOSession != null)
                {
                    oRDOSession.Logon(Type.Missing, Type.Missing, Type.Missing, true, Type.Missing, Type.Missing);
                    bIsLoggedOn = oRDOSession.LoggedOn;
                    if (bIsLoggedOn)
                    {
                        foreach (RDOStore oRDOStore in oRDOSession.Stores)
                        {
                            try
                            {
                                SearchStoreMails(oRDOStore.IPMRootFolder);
                            }
                            catch (Exception oEx)
                            {
                                GlobalObjects.AppLogger.LogException(
                                    "cSecureOutlook : CreateSession : OutlookService_OnStart : Exception :  ",
                                    oEx);
                            }
                        }
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(
                    "cSecureOutlook : CreateSession : OutlookService_OnStart : Exception :  ", oEx);
            }
        }

        /// <summary>
        /// Depth-first walk: for each child folder it caches that folder's messages and then
        /// recurses into it, so items lying directly in the root folder passed by CreateSession are
        /// not collected, only those in folders below it at any depth. Exceptions are caught per
        /// message and per folder, so one bad item or folder does not end the walk.
        /// </summary>
        private void SearchStoreMails(RDOFolder oFolders)
        {
            try
            {
                foreach (RDOFolder oFolder in oFolders.Folders)
                {
                    try
                    {
                        if (bIsStopped)
                        {
                            break;
                        }

                        foreach (RDOMail oMsg in oFolder.Items)
                        {
                            try
                            {
                                // This break only leaves the message loop; the recursive call
                                // below still runs but stops at its own first check of the flag.
                                if (bIsStopped)
                                {
                                    break;
                                }

                                lstAllEmails.Add(oMsg);
                            }
                            catch (Exception oEx)
                            {
                                GlobalObjects.AppLogger.LogException(
                                    "cSecureOutlook : SearchStoreMails : foreach : Mail : Exception :  ", oEx);
                            }
                        }

                        SearchStoreMails(oFolder);
                    }
                    catch (Exception oEx)
                    {
                        GlobalObjects.AppLogger.LogException(
                            "cSecureOutlook : SearchStoreMails : foreach : Folder : " + oFolder.Name + " : Exception : ", oEx);
                    }
                }
            }
            catch (Exception oEx)
            {
                GlobalObjects.AppLogger.LogException(
                    "cSecureOutlook : SearchStoreMails : OutlookService_OnStart : Exception :  ", oEx);
            }
        }

        #region Secure Mails

        /// <summary>
        /// Reduces an attachment name to its last path segment, so "..\docs\a.pdf" becomes "a.pdf"
        /// and the file is saved directly in the working folder. Null becomes empty; a name that is
        /// empty or made only of dots and spaces, such as "..", throws IOException, which
        /// SecureMail's per-attachment catch logs before skipping that attachment.
        /// </summary>
        private static string GetAttachmentFileName(string sAttachmentName)
        {
            string sName = Path.GetFileName((sAttachmentName ?? "").Trim());
            if (string.IsNullOrEmpty(sName) || sName.TrimEnd('.', ' ').Length == 0)
            {
                throw new IOException("Invalid attachment file name : " + sAttachmentName);
            }

            return sName;
        }

        /// <summary>
        /// Returns true only when the message was found, its attachments were archived and the
        /// archive attached and saved; every early exit, compression failure or exception gives
        /// false.
        /// </summary>
        internal bool SecureMail(string sEntryId, bool bIsTracesInMailContent)
        {
            bool bResult = true;
            RDOMail oRDOMailWrapped = null;
            RDOStore oRDOStoreUnWrapped = null;
            RDOMail oRDOMail = null;
            string sFilename = "";
            string sOutlookAttachmentSecurePath = "";

            try
            {
                // Only messages cached by CreateSession can be found; the first one with a
                // matching entry ID is used.
                oRDOMailWrapped = lstAllEmails.FirstOrDefault(X => X.EntryID == sEntryId);
                if (oRDOMailWrapped == null)
                {
                    return false;
                }

                if (oRDOMailWrapped.Account != null)
                {
                    // For IMAP accounts the message is reopened from the unwrapped store by the
                    // same entry ID, and that reopened object is the one changed and saved; other
                    // accounts, and mail with no account, use the cached object as it is.
                    if (oRDOMailWrapped.Account.AccountType == rdoAccountType.atIMAPAccount)
                    {
                        oRDOStoreUnWrapped = oRDOSession.Stores.UnwrapStore(oRDOMailWrapped.Store);
                        if (oRDOStoreUnWrapped == null)
                        {
                            return false;
                        }

                        oRDOMail = oRDOStoreUnWrapped.GetMessageFromID(oRDOMailWrapped.EntryID);
                    }
                    else
                    {
                        oRDOMail = oRDOMailWrapped;
                    }
                }
                else
                {
                    oRDOMail = oRDOMailWrapped;
                }

                if (oRDOMail == null)
                {
                    return false;
                }

                sOutlookAttachmentSecurePath = GlobalObjects.GetOutlookAttachmentSecurePath();

                // Each attachment is saved separately, so one that fails to save or has an
                // unusable name is logged and left out of the archive while the rest continue.
                foreach (RDOAttachment oRDOAttachment in oRDOMail.Attachments)
                {
                    try
                    {
                        sFilename = Path.Combine(sOutlookAttachmentSecurePath,
                            GetAttachmentFileName(oRDOAttachment.FileName));
                        oRDOAttachment.SaveAsFile(sFilename);
                    }
                    catch (Exception oEx)
                    {
                        GlobalObjects.AppLogger.LogException(
                            "cSecureOutlook : SecureMail : foreach : Attachment : Exception : ", oEx);
                    }
                }

                if (bIsTracesInMailContent)
                {
                    // The HTML body is written to the mail-content file before the plain body is
                    // overwritten with fixed text.
                    string sBody = oRDOMail.HTMLBody;
                    GlobalObjects.AppLogger.WriteToFile(sBody, GlobalObjects.GetOutlookMailContentFilePath(), false);
                    oRDOMail.Body = "If security of email is greater concern. Please update xml locker";
                }

                // Compresses the whole working folder, holding every attachment saved above, with
                // the licence master password; on success the message's attachments are replaced
                // by that single archive and the message is saved.
                if (cGzipCompression.CompressDiWithPw(sOutlookAttachmentSecurePath,
                    GlobalObjects.LicManager.regDetails.sMasterPw,
                    GlobalObjects.GetOutlookAttachmentSecureFilePath()))
                {
                    oRDOMail.Attachments.Clear();
                    oRDOMail.Attachments.Add(GlobalObjects.GetOutlookAttachmentSecureFilePath());
                    oRDOMail.Save();

                    if (File.Exists(GlobalObjects.GetOutlookAttachmentSecureFilePath()))
                    {
                        // Attributes are reset to Normal first because File.Delete refuses
                        // read-only files.
                        File.SetAttributes(GlobalObjects.GetOutlookAttachmentSecureFilePath(),
                            FileAttributes.Normal);
                        File.Delete(GlobalObjects.GetOutlookAttachmentSecureFilePath());
                    }
                }
                else
                {
                    // Compression failure leaves the message's attachments as they were but
                    // reports false.
                    bResult = false;
                }

                // Runs after either compression outcome, removing the saved attachment copies; an
                // exception earlier in the block skips it.
                if (Directory.Exists(sOutlookAttachmentSecurePath))
                {
                    Directory.Delete(sOutlookAttachmentSecurePath, true);
                }
            }
            catch (Exception oEx)
            {
                // Any exception not caught per attachment, including from unwrapping, compression
                // or saving, ends the method with false after logging.
                bResult = false;
                GlobalObjects.AppLogger.LogException("cSecureOutlook : cSecureOutlook : ", oEx);
            }
            finally
            {
                oRDOMailWrapped = null;
                oRDOStoreUnWrapped = null;
                oRDOMail = null;
            }

            return bResult;
        }

        #endregion

        #endregion
    }

    #endregion
}
