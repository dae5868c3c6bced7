/*
 * Describes one offer as a plain XML-serializable record: XmlSerializer reads and writes each
 * property under the element name in its attribute, and the type under the XML type name OFF. It
 * holds data only, with no logic, shared state or required call order.
 */
using System;
using Newtonsoft.Json;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace GalriTo.Upgrader
{
    [Serializable]
    [System.Xml.Serialization.XmlType("OFF")]
    public class Notifier
    {
        /// <summary>
        /// The XML element is Id, not OfferId, so documents must use that name.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Id")]
        public int OfferId { get; set; }
        [System.Xml.Serialization.XmlElement("Height")]
        public int Height { get; set; }
        [System.Xml.Serialization.XmlElement("OfferDisplayType")]
        public eNotifyDisplayType OfferDisplayType { get; set; }
        [System.Xml.Serialization.XmlElement("Width")]
        public int Width { get; set; }
        [System.Xml.Serialization.XmlElement("OfferInstallLocation")]
        public string OfferInstallLocation { get; set; }
        [System.Xml.Serialization.XmlElement("InstallLocationReg")]
        public int InstallLocationReg { get; set; }
        [System.Xml.Serialization.XmlElement("RepeatFreqency")]
        public long RepeatFreqency { get; set; }
        [System.Xml.Serialization.XmlElement("DelayLoadIfFound")]
        public long DelayLoadIfFound { get; set; }

        [System.Xml.Serialization.XmlElement("MaxNoOfImpressions")]
        public int MaxNoOfImpressions { get; set; }
        /// <summary>
        /// The element ShowInRegistered maps to OfferType; the two names differ, so renaming either
        /// side breaks reading existing XML.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ShowInRegistered")]
        public eNotifyType OfferType { get; set; }
        [System.Xml.Serialization.XmlElement("OfferUrlOnClick")]
        public string OfferUrlOnClick { get; set; }
        /// <summary>
        /// IsNullable true makes XmlSerializer write a null as an element marked xsi:nil rather
        /// than omit it; the element is named params.
        /// </summary>
        [System.Xml.Serialization.XmlElement("params", IsNullable = true)]
        public string Parameters { get; set; }
        [System.Xml.Serialization.XmlElement("TrackViewUrl", IsNullable = true)]
        public string TrackViewUrl { get; set; }
        [System.Xml.Serialization.XmlElement("TrackAcceptedUrl", IsNullable = true)]
        public string TrackAcceptedUrl { get; set; }
        /// <summary>
        /// Nullable so that a missing or nil element reads as null, which stays distinct from an
        /// explicit false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AppendParams", IsNullable = true)]
        public bool? AppendParams { get; set; }
    }
}
