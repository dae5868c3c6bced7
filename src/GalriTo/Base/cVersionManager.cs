/*
 * Defines data classes whose layout sets the XML written and read by XmlSerializer. An APMLog root
 * holds one LangStrings object of label texts and a list of Logs entries. Each entry carries its
 * counts as strings, plus four lists of LogData detail records. The XmlElement attributes set the
 * element names, so renaming a property leaves the XML unchanged, but removing an attribute
 * changes it. cScanResult has no members.
 */
using System;
using System.Collections.Generic;

namespace GalriTo.Base
{
#pragma warning disable 1591

    /// <summary>
    /// The constructor creates both members, so callers can add entries to lstLogs at once without
    /// a null check. Its properties have no XmlElement attributes, so the property names themselves
    /// become the element names.
    /// </summary>
    public class APMLog
    {
        public LangStrings LangStrings { get; set; }
        public List<Logs> lstLogs { get; set; }

        public APMLog()
        {
            this.LangStrings = new LangStrings();
            lstLogs = new List<Logs>();
        }
    }

    public class Logs
    {
        /// <summary>
        /// Each element name is the property name without its leading "s"; for example, sItemCount
        /// is written as ItemCount.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DateTimeValue")]
        public String sDateTimeValue { get; set; }
        [System.Xml.Serialization.XmlElement("ItemCount")]
        public String sItemCount { get; set; }
        [System.Xml.Serialization.XmlElement("PWDCount")]
        public String sPWDCount { get; set; }
        [System.Xml.Serialization.XmlElement("CCNCount")]
        public String sCCNCount { get; set; }
        [System.Xml.Serialization.XmlElement("SSNCount")]
        public String sSSNCount { get; set; }
        [System.Xml.Serialization.XmlElement("PHNCount")]
        public String sPHNCount { get; set; }
        /// <summary>
        /// These four lists have no attribute and no initializer, so they stay null on a new Logs
        /// until assigned, and XmlSerializer writes no element for a null list.
        /// </summary>
        public List<LogData> lstPassword { get; set; }
        public List<LogData> lstCreditCard { get; set; }
        public List<LogData> lstSocialSecurity { get; set; }
        public List<LogData> lstTelephone { get; set; }
    }

    /// <summary>
    /// XmlType gives the type the same name as the class, so the XML name stays fixed if the class
    /// is renamed.
    /// </summary>
    [System.Xml.Serialization.XmlType("LangStrings")]
    public class LangStrings
    {
        [System.Xml.Serialization.XmlElement("DateTime")]
        public String sDateTime { get; set; }
        [System.Xml.Serialization.XmlElement("ItemFound")]
        public String sItemFound { get; set; }
        [System.Xml.Serialization.XmlElement("URLLocation")]
        public String sURLLocation { get; set; }
        [System.Xml.Serialization.XmlElement("Location")]
        public String sLocation { get; set; }
        [System.Xml.Serialization.XmlElement("ScanLocation")]
        public String sScanLocation { get; set; }
        [System.Xml.Serialization.XmlElement("PWD")]
        public String sPWD { get; set; }
        [System.Xml.Serialization.XmlElement("UserName")]
        public String sUserName { get; set; }
        [System.Xml.Serialization.XmlElement("Password")]
        public String sPassword { get; set; }
        [System.Xml.Serialization.XmlElement("CCN")]
        public String sCCN { get; set; }
        [System.Xml.Serialization.XmlElement("NameOnCard")]
        public String sNameOnCard { get; set; }
        [System.Xml.Serialization.XmlElement("ExpiryDate")]
        public String sExpiryDate { get; set; }
        [System.Xml.Serialization.XmlElement("CardNumber")]
        public String sCardNumber { get; set; }
        [System.Xml.Serialization.XmlElement("SSN")]
        public String sSSN { get; set; }
        [System.Xml.Serialization.XmlElement("SSNNumber")]
        public String sSSNNumber { get; set; }
        [System.Xml.Serialization.XmlElement("PHN")]
        public String sPHN { get; set; }
        [System.Xml.Serialization.XmlElement("PHNNumber")]
        public String sPHNNumber { get; set; }
        [System.Xml.Serialization.XmlElement("PHNName")]
        public String sPHNName { get; set; }
        [System.Xml.Serialization.XmlElement("PHNEmail")]
        public String sPHNEmail { get; set; }
        [System.Xml.Serialization.XmlElement("Copyright")]
        public String sCopyright { get; set; }
    }

    /// <summary>
    /// Value1 to Value3 are positional slots; this class does not fix what each one holds, and
    /// Count is a string like the other counts.
    /// </summary>
    public class LogData
    {
        [System.Xml.Serialization.XmlElement("ScanLocation")]
        public String sScanLocation { get; set; }
        [System.Xml.Serialization.XmlElement("Location")]
        public String sLocation { get; set; }
        [System.Xml.Serialization.XmlElement("IdentityValue")]
        public String sIdentityValue { get; set; }
        [System.Xml.Serialization.XmlElement("Value1")]
        public String sValue1 { get; set; }
        [System.Xml.Serialization.XmlElement("Value2")]
        public String sValue2 { get; set; }
        [System.Xml.Serialization.XmlElement("Value3")]
        public String sValue3 { get; set; }
        [System.Xml.Serialization.XmlElement("Count")]
        public String sCount { get; set; }
    }

    /// <summary>
    /// The class declares no members.
    /// </summary>
    public class cScanResult
    {
    }
}
