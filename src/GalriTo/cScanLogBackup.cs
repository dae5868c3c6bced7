using System;
using System.Collections.Generic;
using System.IO;
using GalriTo.Base;
using GalriTo.Helper;

namespace GalriTo
{
    /// <summary>
    /// Keeps a compressed copy of each scan's result files in the backup folder, the list of those
    /// copies in the backup list file, and exports chosen copies as an XML log.
    /// </summary>
    public class cScanLogBackup
    {
        public void TakeScanResultBackup(int nTraceCount)
        {
            try
            {
                string sGuid = Guid.NewGuid().ToString();
                ScanLogDetails oLog = new ScanLogDetails
                {
                    LogsGuid = sGuid,
                    LogsName = sGuid,
                    LogsPath = GlobalObjects.GetBackupStoreDir(),
                    LogsDate = DateTime.Now,
                    CompressedFileName = sGuid + ".gz",
                    ErroeCount = nTraceCount.ToString()
                };
                cGzipCompression.CompressDirectory(GlobalObjects.GetScanResultData(), oLog.BackupCompressedFullPath, null);
                List<ScanLogDetails> lstLogs = GetScanResultBackup();
                lstLogs.Add(oLog);
                SaveScanResultLog(lstLogs);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("TakeScanResultBackup", ex);
            }
        }

        /// <summary>
        /// The saved list, empty when there is none or it can't be read.
        /// </summary>
        public List<ScanLogDetails> GetScanResultBackup()
        {
            List<ScanLogDetails> lstLogs = new List<ScanLogDetails>();
            if (File.Exists(GlobalObjects.GetBackupListFile()))
            {
                GlobalObjects.SERIALIZE_DATA.DeserializeObjectFromXML(ref lstLogs, GlobalObjects.GetBackupListFile());
            }
            return lstLogs ?? new List<ScanLogDetails>();
        }

        public void DeleteSavedLogs(List<ScanLogDetails> lstLogs)
        {
            foreach (ScanLogDetails oLog in lstLogs)
            {
                try
                {
                    File.Delete(oLog.BackupCompressedFullPath);
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("DeleteSavedLogs", ex);
                }
            }
        }

        public bool SaveScanResultLog(List<ScanLogDetails> lstLogs)
        {
            return GlobalObjects.SERIALIZE_DATA.SerializeObjToXML(lstLogs, GlobalObjects.GetBackupListFile());
        }

        /// <summary>
        /// Writes the export of the chosen logs into a zip on the desktop, locked with sPw.
        /// </summary>
        public bool APMExportLog(List<ScanLogDetails> lstLogs, string sPw)
        {
            return WriteExportLogs(lstLogs) && cGzipCompression.AddFileToZip(GlobalObjects.GetExportLogsFile(), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), GlobalObjects.GetExportLogName()), sPw);
        }

        /// <summary>
        /// Writes the export of the chosen logs as plain XML on the desktop.
        /// </summary>
        public bool ExportLogForTesting(List<ScanLogDetails> lstLogs)
        {
            if (!WriteExportLogs(lstLogs))
            {
                return false;
            }
            File.Copy(GlobalObjects.GetExportLogsFile(), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), Path.GetFileName(GlobalObjects.GetExportLogsFile())), true);
            return true;
        }

        /// <summary>
        /// One row per log and kind of trace with its count, written to the export file.
        /// </summary>
        private bool WriteExportLogs(List<ScanLogDetails> lstLogs)
        {
            ExportLogs oExport = new ExportLogs
            {
                sDate = DateTime.Now.ToShortDateString(),
                sTime = DateTime.Now.ToShortTimeString(),
                lstLogs = new List<ExportLog>()
            };
            foreach (ScanLogDetails oLog in lstLogs)
            {
                try
                {
                    cGzipCompression.DecompressToDirectory(oLog.BackupCompressedFullPath, GlobalObjects.GetBackupStoreDir(), null);
                    foreach (string sResultFile in new[] { GlobalObjects.GetLogInternetExplorerResultPath(), GlobalObjects.GetLogGoogleChromeResultPath(), GlobalObjects.GetLogFirefoxResultPath(), GlobalObjects.GetLogFileFolderResultPath(), GlobalObjects.GetLogOutlookResultPath() })
                    {
                        Dictionary<cEnumsAll.eBaseSubScanType, List<object>> dicResult = null;
                        if (File.Exists(sResultFile) && GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc(ref dicResult, sResultFile) && dicResult != null)
                        {
                            foreach (KeyValuePair<cEnumsAll.eBaseSubScanType, List<object>> oPair in dicResult)
                            {
                                oExport.lstLogs.Add(new ExportLog { sVarType = oPair.Key.ToString(), sFileOrURL = oLog.LogsName, sVar1 = oLog.LogsDate.ToString(), sCount = oPair.Value.Count.ToString() });
                            }
                            File.Delete(sResultFile);
                        }
                    }
                }
                catch (Exception ex)
                {
                    GlobalObjects.AppLogger.LogException("WriteExportLogs", ex);
                }
            }
            return GlobalObjects.SERIALIZE_DATA.SerializeObjToXML(oExport, GlobalObjects.GetExportLogsFile(), GlobalObjects.GetExportXSLTFile());
        }
    }
}
