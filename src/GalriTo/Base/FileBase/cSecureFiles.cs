/*
 * Moves files into a password-protected archive built from a secure directory, using the licence
 * master password, and deletes the originals once each is stored. The constructor prepares the
 * directory and the list of stored paths, which SecureFile then reads and updates. CreateZip
 * compresses a given directory with a given password and then removes the directory and its files.
 */
using ICSharpCode.SharpZipLib.Zip;
using static GalriTo.cEnumsAll;
using System;
using System.Collections.Generic;
using System.IO;
using GalriTo.Helper;
using Newtonsoft.Json;

namespace GalriTo.Base.FileBase
{
    public class cSecureFiles
    {
        public delegate void delCleanSectionItem(eBaseScanType oBaseScanType, eBaseSubScanType oBaseSubScanType, string sGuid);

        public event delCleanSectionItem CleanSectionItem;
        private string sSecureDirP;
        /// <summary>
        /// Lower-cased paths of files already stored, so repeat requests are not archived a second
        /// time.
        /// </summary>
        private List<string> lstSecuredFle;
        

        public cSecureFiles(string sSecureDirPat)
        {
            sSecureDirP = "";
            try
            {
                sSecureDirP = sSecureDirPat;
                if (!Directory.Exists(sSecureDirPat))
                    Directory.CreateDirectory(sSecureDirPat);
                lstSecuredFle = new List<string>();
                // The directory is deleted whether or not compression succeeds; a failure is only
                // logged.
                if (cGzipCompression.CompressDiWithPw(sSecureDirPat, GlobalObjects.LicManager.regDetails.sMasterPw))
                    Directory.Delete(sSecureDirPat);
                else
                {
                    GlobalObjects.AppLogger.WriteLogVerbose("Unable to compress secured directory");
                    Directory.Delete(sSecureDirPat);
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("323:cGlobalObjects:cSecureFiles(): Unable to secure files", ex);
            }
        }

        public bool SecureFile(string sFle)
        {
            // Starts true, so a path that does not exist returns true without any work.
            bool _bSecstatus = true;
            try
            {
                if (File.Exists(sFle))
                {
                    // Lower-casing makes the check case-insensitive, e.g. "C:\Data\A.TXT" is
                    // stored as "c:\data\a.txt", so a later call with "c:\data\a.txt" returns true
                    // at once.
                    if(lstSecuredFle.Contains(sFle.ToLower()))
                    {
                        return true;
                    }
                    _bSecstatus = cGzipCompression.AddFileToZip(sFle, sSecureDirP, GlobalObjects.LicManager.regDetails.sMasterPw);
                    if (_bSecstatus)
                    {
                        // Clearing attributes first lets File.Delete remove read-only files.
                        File.SetAttributes(sFle, FileAttributes.Normal);
                        File.Delete(sFle);
                        // The path is recorded only after the archive add and the delete both
                        // succeed.
                        lstSecuredFle.Add(sFle.ToLower());
                    }
                }
            }
            catch(IOException e)
            { 
                _bSecstatus = false;
                GlobalObjects.AppLogger.WriteToFile(string.Format("902:Secure File:IO Exception message {0}\r  File {1}" ,e.Message,sFle) , "", true);
            }
            catch (Exception ex)
            {
                _bSecstatus = false;
                GlobalObjects.AppLogger.LogException("903: Secure File", ex);
            }
            return _bSecstatus;
        }

        public void CreateZip(string sSecureDpat,string sMasterPwd)
        {
            try
            {
                if (Directory.Exists(sSecureDpat))
                {
                    if (cGzipCompression.CompressDiWithPw(sSecureDpat, sMasterPwd))
                    {
                        // The files are removed only after compression reports success.
                        var _files = Directory.GetFiles(sSecureDpat);
                        foreach (var _file in _files)
                        {
                            // Each delete has its own try, so one failure is logged and the rest
                            // still run.
                            try
                            {
                                NativeWin32Calls.DeleteFile(_file);
                            }
                            catch (Exception ex)
                            {
                                GlobalObjects.AppLogger.LogException("1080: SendCloud Api", ex);
                            }
                        }
                        Directory.Delete(sSecureDpat);
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("1079: SendCloud Api", ex);
            }
        }
       

    }
}
