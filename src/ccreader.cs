/*
 * Classifies payment card numbers and checks them. IsValidCreditCard chains two tests:
 * ValidateDigits strips spaces and hyphens, requires 1 to 25 digits and runs a mod 10 check with a
 * weighted mod 11 fallback for certain prefixes, and IsValidCardNumber then matches the stripped
 * number against a prefix pattern set in the static constructor. GetCardType stands alone and
 * picks a CardType from the leading digits through an ordered chain of prefix tests. Parse errors
 * in ValidateDigits and GetCardType are caught and come back as false or CardType.Card.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using GalriTo;

public class ccreader
{
    /// <summary>
    /// Each member carries an image file name in Title and a key string in Description, and its
    /// numeric value is set explicitly.
    /// </summary>
    public enum CardType
    {
        [Title("Default.gif")]
        [Description("STR_CARD")]
        Card = 0,
        [Title("Visa.gif")]
        [Description("STR_VISA")]
        Visa = 1,
        [Title("MasterCard.gif")]
        [Description("STR_MASTERCARD")]
        MasterCard = 2,
        [Title("Discover.gif")]
        [Description("STR_DISCOVER")]
        Discover = 3,
        [Title("Amex.gif")]
        [Description("STR_AMEX")]
        Amex = 4,
        [Title("Switch.gif")]
        [Description("STR_SWITCH")]
        Switch = 5,
        [Title("Solo.gif")]
        [Description("STR_SOLO")]
        Solo = 6,
        [Title("Jcb.gif")]
        [Description("STR_JCB")]
        Jcb = 7,
        [Title("AustralianBankcard.gif")]
        [Description("STR_AUSTRALIANBANKCARD")]
        AustralianBankcard = 8,
        [Title("DinersClub.gif")]
        [Description("STR_DINERSCLUB")]
        DinersClub = 9,
        [Title("VisaElectron.gif")]
        [Description("STR_VISAELECTRON")]
        VisaElectron = 10,
        [Title("Dankort.gif")]
        [Description("STR_DANKORT")]
        Dankort = 11
    }
    private static string sPattern = String.Empty;
    private static string sRegExPattern = String.Empty;
    /// <summary>
    /// Both patterns are assigned here, so they are ready before any static method runs.
    /// </summary>
    static ccreader()
    {
        sPattern = "^4[0-9]{12}(?:[0-9]{3})$|^(?<Amex>3[47][0-9]{13})$|" +
                            "^(?<Switch>(4903|4905|4911|4936|6333|6759|564182|633110)[0-9\\-]{10,15})$";

        // This needs a four-digit prefix in 5100–5599 or 2221–2720 followed by 12 digits. Only the
        // start is anchored, so extra characters after those 16 still match.
        sRegExPattern = @"^(5[1-5][0-9]{2}|222[1-9]|22[3-9][0-9]|2[3-6][0-9]{2}|27[0-1][0-9]|2720)[0-9]{12}";
    }

    public static bool IsValidCreditCard(string sCardNum)
    {
        bool bIsValid = false;
        // The pattern test runs only when the digit check passes. A null number returns false
        // because ValidateDigits catches the error.
        if (ValidateDigits(sCardNum))
        {
          bIsValid =  IsValidCardNumber(sCardNum);
        }
        return bIsValid;
    }
    public static bool IsValidCardNumber(string sCardNum)
    {
        bool IsValid = false;
        // There is no catch here, so a null sCardNum throws when called directly.
        IsValid = System.Text.RegularExpressions.Regex.IsMatch((sCardNum.Replace(" ", "")).Replace("-", ""), sRegExPattern);
        return IsValid;

    }
    private static CardType GetCardTypeFromNumber(string sCardNum)
    {
        CardType CardType = CardType.Card;
        // Groups are looked up by the enum member's name, so a type is detected only when the
        // pattern has a named group spelled exactly like it.
        Regex r = new Regex(sPattern);
        GroupCollection Groups = r.Match(sCardNum).Groups;
        if (Groups[CardType.Amex.ToString()].Success)
        {
            CardType = CardType.Amex;
        }
        else if (Groups[CardType.MasterCard.ToString()].Success)
        {
            CardType = CardType.MasterCard;
        }
        else if (Groups[CardType.Visa.ToString()].Success)
        {
            CardType = CardType.Visa;
        }
        else if (Groups[CardType.Discover.ToString()].Success)
        {
            CardType = CardType.Discover;
        }
        return CardType;
    }

    public static CardType GetCardType(string sCardNo)
    {
        CardType CardType = CardType.Card;
        try
        {

            sCardNo = (sCardNo.Replace(" ", "")).Replace("-", "");
            // The length check guarantees enough digits for the six-character prefix taken below.
            if (!String.IsNullOrEmpty(sCardNo) && sCardNo.Length > 10)
            {
                string firstnumber = sCardNo.Substring(0, 1);
                string firsttwo = sCardNo.Substring(0, 2);
                string firstthree = sCardNo.Substring(0, 3);
                string firstfour = sCardNo.Substring(0, 4);
                string firstsix = sCardNo.Substring(0, 6);

                // Tests run in order and the first hit wins, e.g. "4903…" becomes Switch before
                // the Visa test. IndexOf searches the comma-joined text, so any digit run inside
                // it matches, not only whole entries; "601" is found inside "6011".
                if ("6334,6767".IndexOf(firstfour) >= 0)
                    CardType = CardType.Solo;
                else if ("4903,4905,4911,4936,564182,633110".IndexOf(firstfour) >= 0 |
                    "633450,603669".IndexOf(firstsix) >= 0)
                    CardType = CardType.Switch;
                else if ("34,37".IndexOf(firsttwo) >= 0)
                    CardType = CardType.Amex;
                else if (firstfour == "5610" | "560221,560222,560223,560224,560225".IndexOf(firstsix) >= 0)
                    CardType = CardType.AustralianBankcard;
                else if ("36,38".IndexOf(firsttwo) >= 0 | "300,301,302,303,304,305".IndexOf(firstthree) >= 0)
                    CardType = CardType.DinersClub;
                else if (firsttwo == "65" | "6011".IndexOf(firstthree) >= 0 | firstfour == "6011" | (System.Convert.ToInt32(firstsix) >= 622126 &
                     System.Convert.ToInt32(firstsix) <= 622925))
                    CardType = CardType.Discover;
                else if ((System.Convert.ToInt32(firstfour) >= 3528 & System.Convert.ToInt32(firstfour) <= 3589) | firstfour == "2131")
                    CardType = CardType.Jcb;
                else if (System.Convert.ToInt32(firsttwo) >= 51 & System.Convert.ToInt32(firsttwo) <= 55)
                    CardType = CardType.MasterCard;
                else if (firstsix == "417500" | "4917,4913".IndexOf(firstfour) >= 0)
                    CardType = CardType.VisaElectron;
                else if (firstnumber == "5" | "4571".IndexOf(firstfour) >= 0)
                    CardType = CardType.Dankort;
                else if (firstnumber == "4")
                    CardType = CardType.Visa;
                else
                    CardType = CardType.Card;
            }
        }
        catch (Exception)
        {

        }
        return CardType;
    }

    /// <summary>
    /// Returns false for an empty number, more than 25 characters, any non-digit other than spaces
    /// and hyphens, or a failed checksum.
    /// </summary>
    private static bool ValidateDigits(string cardNumber)
    {
        bool IsValid = false;
        int[] Digits;
        try
        {
            cardNumber = (cardNumber.Replace(" ", "")).Replace("-","");
            // The 25-character cap matches the 25 weights used by Modulus11CheckDigitValidater.
            if (cardNumber.Length == 0 | cardNumber.Length > 25)
            {
                return IsValid;
            }

            Digits = new int[cardNumber.Length];
            for (int i = 0; i < cardNumber.Length; i++)
            {
                // Int32.Parse throws on any non-digit, which the catch turns into false.
                Digits[i] = Int32.Parse(cardNumber.Substring(i, 1));
            }

            IsValid = Modulus10CheckDigitValidater(Digits);
            if (!IsValid)
            {
                // The mod 11 fallback applies only after the mod 10 check fails, and only to
                // numbers of 11 or more digits starting with 7, 6771 or 6772.
                if (Digits.Length >= 11)
                {
                    string key = cardNumber.Substring(0, 4);
                    if ((Digits[0] == 7) | (key == "6771") | (key == "6772"))
                    {
                        IsValid = Modulus11CheckDigitValidater(Digits);
                    }
                }
            }
            Digits = null;
        }
        catch (Exception)
        {

        }
        return IsValid;
    }

    private static bool Modulus11CheckDigitValidater(int[] digits)
    {
        bool Result = false;
        try
        {
            int st = 0;
            // Weights run from the rightmost digit: 1 through 7, then repeating 2 through 7. For
            // digits {2,1,0} that gives 0×1 + 1×2 + 2×3 = 8, which is not divisible by 11.
            int[] weights = { 1, 2, 3, 4, 5, 6, 7, 2, 3, 4, 5, 6, 7, 2, 3, 4, 5, 6, 7, 2, 3, 4, 5, 6, 7 };
            int c = (digits.Length) - 1;
            int s = 0;
            while (c >= 0)
            {
                st += digits[c] * weights[s];
                c--;
                s++;
            }
            Result = (st % 11 == 0) ? true : false;
            weights = null;
        }
        catch (Exception)
        {

        }
        return Result;
    }

    private static bool Modulus10CheckDigitValidater(int[] digits)
    {
        bool sum = false;
        try
        {
            int st = 0;
            bool c = false;
            int cs;
            // Every second digit from the right is doubled, with 9 taken off if the result exceeds
            // 9. For "79927398713" the sum is 70, so the number passes.
            for (int i = digits.Length - 1; i >= 0; i--)
            {
                cs = digits[i];

                if (c)
                {
                    cs *= 2;
                    if (cs > 9)
                    {
                        cs -= 9;
                    }
                }

                st += cs;
                c = !c;
            }
            sum = (st % 10 == 0) ? true : false;
        }
        catch (Exception)
        {

        }
        return sum;
    }
}
