using System;
using System.ComponentModel;
using System.Reflection;

namespace GalriTo
{
    /// <summary>
    /// Gives an enum member a text key, read with EnumHelper.TitleOf.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TitleAttribute : Attribute
    {
        public TitleAttribute(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }
    }

    /// <summary>
    /// Text keys of enum members. Each reads the member's attribute; a member without one gives
    /// its own name.
    /// </summary>
    public static class EnumHelper
    {
        public static string DescriptionOf(this Enum value)
        {
            DescriptionAttribute oAttr = AttributeOf<DescriptionAttribute>(value);
            return oAttr != null ? oAttr.Description : value.ToString();
        }

        public static string TitleOf(this Enum value)
        {
            TitleAttribute oAttr = AttributeOf<TitleAttribute>(value);
            return oAttr != null ? oAttr.Title : value.ToString();
        }

        /// <summary>
        /// No member carries a URL of its own, so this is the member's name.
        /// </summary>
        public static string URLOf(this Enum value)
        {
            return value.ToString();
        }

        private static T AttributeOf<T>(Enum value) where T : Attribute
        {
            FieldInfo oField = value.GetType().GetField(value.ToString());
            return oField == null ? null : oField.GetCustomAttribute<T>(false);
        }
    }

    /// <summary>
    /// Main scan-area categories of the scan settings.
    /// </summary>
    public enum eBaseSections
    {
        Passwords,
        CreditCard,
        SocialSecurity,
        Telephone,
        Others
    }

    /// <summary>
    /// Scan-area subcategories: the sources, and the Others options.
    /// </summary>
    public enum eSubTypes
    {
        InternetExplorer,
        Firefox,
        GoogleChrome,
        FileFolder,
        Outlook,
        HiddenFiles,
        IncludeFileTraces,
        ScanEmailAttachment,
        IncludeOutlookTraces
    }

    /// <summary>
    /// One scan-area setting: a category, a subcategory and whether it is chosen. Saved as XML
    /// in the settings file.
    /// </summary>
    [Serializable]
    public class Scan_Type_Results
    {
        public eBaseSections MainCatagory { get; set; }

        public eSubTypes SubCatagory { get; set; }

        public bool SelectedState { get; set; }

        public REG_RESULT_TYPE eRegscnType { get; set; }
    }
}
