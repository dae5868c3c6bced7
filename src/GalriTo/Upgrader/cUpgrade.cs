/*
 * Plain data classes that XmlSerializer maps to and from XML: cUpgrade describes one upgrade
 * package and its offer, Phone is a source and number pair it lists, and NotifiyShown records when
 * and how often an offer was shown. The attribute strings fix the XML names, so renaming a
 * property keeps the format but editing a string does not.
 */
namespace GalriTo.Upgrader
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Without XML attributes, the serializer names this type's elements after its properties.
    /// </summary>
    [System.Serializable]
    public class NotifiyShown
    {
        public Notifier Notification { get; set; }

        public System.DateTime LastOfferShown { get; set; }

        public int NoOfTimesShown { get; set; }

        public System.DateTime InstallFoundDate { get; set; }
    }

    [System.Serializable]
    [XmlType("UPD")]
    public class cUpgrade
    {
        [XmlElement("Offer")]
        public Notifier Notification { get; set; }

        [XmlElement("UpdateUrl")]
        public string UpgradeUrl { get; set; }

        [XmlElement("LocalSavePath")]
        public string LocalSavePath { get; set; }

        [XmlElement("Md5Hash")]
        public string Md5Hash { get; set; }

        [XmlElement("UpdateName")]
        public string UpgradeName { get; set; }

        [XmlElement("UpdateType")]
        public eUpgradeType UpdateType { get; set; }

        [XmlElement("Status")]
        public eDownloadStatus Status { get; set; }

        [XmlElement("IsMandtory")]
        public bool IsMandtory { get; set; }

        [XmlElement("UpdateVersion")]
        public string UpdateVersion { get; set; }

        [XmlElement("FileLength")]
        public long FileLength { get; set; }

        [XmlElement("Key")]
        public string Key { get; set; }

        [XmlElement("DefaultPhone")]
        public string DefaultPhone { get; set; }

        /// <summary>
        /// XmlElement on a list writes each Phone as its own SourcePhones element, with no wrapping
        /// element.
        /// </summary>
        [XmlElement("SourcePhones")]
        public List<Phone> SourcePhones { get; set; }

        /// <summary>
        /// IsNullable writes a null value as an empty element marked xsi:nil instead of omitting
        /// it.
        /// </summary>
        [XmlElement("ExeParams", IsNullable = true)]
        public string ExeParams { get; set; }

        /// <summary>
        /// Not serialized, so a deserialized instance holds false until code sets it.
        /// </summary>
        [XmlIgnore]
        public bool AllowRetry { get; set; }
    }

    /// <summary>
    /// Where Notifier.InstallLocationReg says an offer's install location is looked for; 0, the
    /// default, is a file path.
    /// </summary>
    public enum eRegLocation
    {
        x86 = 1
    }

    [System.Serializable]
    [XmlType("PH")]
    public class Phone
    {
        [XmlElement("Source")]
        public string Source { get; set; }

        [XmlElement("Phone")]
        public string phone { get; set; }
    }
}
