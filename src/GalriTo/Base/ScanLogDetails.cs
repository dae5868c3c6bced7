/*
 * Defines XML-serializable records: ScanLogDetails describes one stored log file and its
 * compressed copy under short element names, and ExportLogs holds a date, a time and a list of
 * ExportLog entries. The two full-path properties and the checked flag carry XmlIgnore, so they
 * are never written and are rebuilt or reset after loading.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace GalriTo.Base
{
    /// <summary>
    /// The type name RBD and the short element names below make up the stored format, so renaming
    /// any of them leaves that property unfilled when reading files written before the rename.
    /// </summary>
    [XmlType("RBD")]
    public class ScanLogDetails
    {
        private String logsGuid;
        private String logsName;
        private String logsPath;
        private DateTime logsDate;
        private String compressedFileName;
        private String errorCount;
        private Boolean isChecked;
        [XmlElement("LID")]
        public String LogsGuid { get => logsGuid; set => logsGuid = value; }
        [XmlElement("BN")]
        public String LogsName { get => logsName; set => logsName = value; }
        [XmlElement("BP")]
        public String LogsPath { get => logsPath; set => logsPath = value; }
        [XmlElement("BD")]
        public DateTime LogsDate { get => logsDate; set => logsDate = value; }
        [XmlElement("CFP")]
        public String CompressedFileName { get => compressedFileName; set => compressedFileName = value; }
        [XmlElement("TEC")]
        public String ErroeCount { get => errorCount; set => errorCount = value; }
        [XmlIgnore]
        public String LogsFullPath
        {
            get
            {
                // Null parts become empty strings because Path.Combine throws on null; e.g.
                // "C:\logs" and "a.log" give "C:\logs\a.log", and both null give an empty string.
                var iSaveApath = Convert.ToString(LogsPath == null ? "" : LogsPath);
                var sFileName = Convert.ToString(LogsName == null ? "" : LogsName);
                return Path.Combine(iSaveApath, sFileName);
            }
        }
        [XmlIgnore]
        public String BackupCompressedFullPath
        {
            // Same join as LogsFullPath but with CompressedFileName, so the compressed copy is
            // expected in the log's folder.
            get
            {
                var iSaveApath = Convert.ToString(LogsPath == null ? "" : LogsPath);
                var sFileName = Convert.ToString(CompressedFileName == null ? "" : CompressedFileName);
                return Path.Combine(iSaveApath, sFileName);
            }
        }
        /// <summary>
        /// Not serialized, so it is false on every deserialized object.
        /// </summary>
        [XmlIgnore]
        public Boolean bIsChecked { get => isChecked; set => isChecked = value; }
    }
    [XmlType("Logs")]
    public class ExportLogs
    {

        private String date;
        private String time;
        private System.Collections.Generic.List<ExportLog> logs;
        [XmlElement("Date")]
        public string sDate { get => date; set => date = value; }
        [XmlElement("Time")]
        public string sTime { get => time; set => time = value; }
        /// <summary>
        /// With no XmlElement attribute, the list is written inside a wrapper element named
        /// lstLogs, with one element per item.
        /// </summary>
        public System.Collections.Generic.List<ExportLog> lstLogs { get => logs; set => logs = value; }
    }
    /// <summary>
    /// Every field, the count included, is a string, so values are written as given with no parsing
    /// or checks.
    /// </summary>
    public class ExportLog
    {
        private String varType;
        private String fileOrUrl;
        private String var1;
        private String var2;
        private String count;
        [XmlElement("Type")]
        public String sVarType { get => varType; set => varType = value; }
        [XmlElement("URL")]
        public String sFileOrURL { get => fileOrUrl; set => fileOrUrl = value; }
        [XmlElement("Value1")]
        public String sVar1 { get => var1; set => var1 = value; }
        [XmlElement("Value2")]
        public String sVar2 { get => var2; set => var2 = value; }
        [XmlElement("Count")]
        public String sCount { get => count; set => count = value; }
    }
}
