/*
 * The outcome of adding an exclusion, and the kinds of data an exclusion covers.
 */
using System.Xml.Serialization;

namespace GalriTo.Settings
{
    public enum ExlusionStatus
    {
        ItemAdded = 0,
        ItemAlreadyExists = 1,
        Error = 2
    }

    public enum eExclusionType
    {
        Non,
        Passwords,
        CreditCard,
        SocialSecurity,
        Telephone
    }
}
