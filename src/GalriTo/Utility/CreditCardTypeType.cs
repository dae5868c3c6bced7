/*
 * Card brands with explicit numeric codes; Unknown is zero, the default value.
 */
using System.Windows.Forms;

namespace GalriTo.Utility
{
    public enum CreditCardTypeType
    {
        Visa = 1,
        MasterCard = 2,
        Discover = 3,
        Amex = 4,
        Switch = 5,
        Solo = 6,
        Unknown = 0
    }
}
