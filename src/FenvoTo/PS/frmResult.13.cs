using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;
using GalriTo;

namespace FenvoTo.PS
{
    /// <summary>
    /// This is the main interface to web browser. This interface driects the control to webpage.
    /// </summary>
    public partial class frmResult : Form
    {
        /// <summary>
        /// Tells the webpage to select a password item if it is not selected yet.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private bool ShowPasswordResult(GalriTo.Base.cPassword Y)
        {
            // Only items not yet marked are sent to the page. A second call for the same password
            // sends nothing until bIsSelected is cleared again, for example by DeselectPassword.
            if (!Y.bIsSelected)
            {
                // The document call is handed to UIThread, but the flag below is set on the
                // calling thread.
                webResults.UIThread(() =>
                {
                    // InvokeScript runs SelectPasswordItem with no arguments, and the result is
                    // used as a callable object. InvokeMember with an empty name calls that
                    // object's default member with login ID and password, in that order.
                    // SelectPasswordItem runs twice per item: once to get the type and once to get
                    // the target. Any effect of its own therefore happens twice. A null result
                    // makes GetType throw.
                    webResults.Document.InvokeScript("SelectPasswordItem")
                        .GetType().InvokeMember("", BindingFlags.InvokeMethod, null,
                         webResults.Document.InvokeScript("SelectPasswordItem"),
                        new Object[] { Y.sLoginID, Y.sPassword });
                });
                // This line is reached only after UIThread returns. If an exception reaches this
                // method first, the item stays unmarked and is sent again on the next call.
                Y.bIsSelected = true;
            }

            // Always true, whether the item was sent or skipped, so callers cannot tell the two
            // cases apart.
            return true;
        }

        /// <summary>
        /// Represents the method that acts as credit card result for the control.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private bool ShowCreditCardResult(GalriTo.Base.cCreditCard Y)
        {
            // Same guard as ShowPasswordResult: an item already marked selected is not sent to the
            // page again.
            if (!Y.bIsSelected)
            {
                webResults.UIThread(() =>
                {
                    // Same double-call pattern as in ShowPasswordResult. The page function must
                    // take name, formatted number, expiry date and type in this order. The number
                    // goes out through formattedCCNumber, not as stored.
                    webResults.Document.InvokeScript("SelectCCItem").GetType()
                        .InvokeMember("", BindingFlags.InvokeMethod, null,
                        webResults.Document.InvokeScript("SelectCCItem"),
                        new Object[] { Y.sCreditCardName, Y.formattedCCNumber(), Y.expiryDate, Y.sType });
                });
                // Set only after the call is handed over, as in ShowPasswordResult.
                Y.bIsSelected = true;
            }

            return true;
        }

        /// <summary>
        /// Represents the method that acts as social security result for the control.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private bool ShowSocialSecurityResult(GalriTo.Base.cSocialSecurity Y)
        {
            // An already selected social security item is skipped.
            if (!Y.bIsSelected)
            {
                webResults.UIThread(() =>
                {
                    // Same double-call pattern as in ShowPasswordResult. The page receives the
                    // friendly name first, then the number as shaped by formattedSSNumber.
                    webResults.Document.InvokeScript("SelectSSItem").GetType()
        .InvokeMember("", BindingFlags.InvokeMethod, null,
        webResults.Document.InvokeScript("SelectSSItem"),
        new Object[] { Y.fromFriendlyName, Y.formattedSSNumber() });
                });
                Y.bIsSelected = true;
            }

            return true;
        }

        /// <summary>
        /// Represents the method that acts as telephone result for the control.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        private bool ShowTelephoneResult(GalriTo.Base.cTelephone Y)
        {
            // An already selected telephone item is skipped.
            if (!Y.bIsSelected)
            {
                webResults.UIThread(() =>
                {
                    // Same double-call pattern as in ShowPasswordResult. Arguments are the
                    // friendly or account name, then the number from formattedTelephoneNumber.
                    webResults.Document.InvokeScript("SelectTPItem").GetType()
        .InvokeMember("", BindingFlags.InvokeMethod, null,
        webResults.Document.InvokeScript("SelectTPItem"),
        new Object[] { Y.sFromFriendlyNameOrAccountName, Y.formattedTelephoneNumber() });
                });
                Y.bIsSelected = true;
            }

            return true;
        }

        /// <summary>
        /// Represents the method that acts as select password for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool SelectPassword(GalriTo.Base.cPassword X)
        {
            // Only the in-memory flag changes and the page is not told. A later ShowPasswordResult
            // for this item then sends nothing, because the guard sees it as already selected.
            // Always returns true.
            X.bIsSelected = true;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as select  credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool SelectCreditCard(GalriTo.Base.cCreditCard X)
        {
            // Marks the card without telling the page, so ShowCreditCardResult will skip it
            // afterwards.
            X.bIsSelected = true;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as select  social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool SelectSocialSecurity(GalriTo.Base.cSocialSecurity X)
        {
            // Marks the item without telling the page, so ShowSocialSecurityResult will skip it
            // afterwards.
            X.bIsSelected = true;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as select telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool SelectTelephone(GalriTo.Base.cTelephone X)
        {
            // Marks the item without telling the page, so ShowTelephoneResult will skip it
            // afterwards.
            X.bIsSelected = true;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect password for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectPassword(GalriTo.Base.cPassword X)
        {
            // Clearing the flag is what lets ShowPasswordResult send this item to the page again.
            // The page itself is not told here.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectCreditCard(GalriTo.Base.cCreditCard X)
        {
            // Lets ShowCreditCardResult send this card again; the page is not updated here.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectSocialSecurity(GalriTo.Base.cSocialSecurity X)
        {
            // Lets ShowSocialSecurityResult send this item again; the page is not updated here.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectTelephone(GalriTo.Base.cTelephone X)
        {
            // Lets ShowTelephoneResult send this item again; the page is not updated here.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Tells the webpage to show the given item.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private bool FindAndShowItem(string X)
        {
            // No local state is kept, so every call reaches the page, including repeats for the
            // same X. X is the only argument passed to ShowItUp. As in the Show methods, ShowItUp
            // is run twice, and a null result throws from GetType.
            webResults.UIThread(() =>
                {
                    webResults.Document.InvokeScript("ShowItUp").GetType()
    .InvokeMember("", BindingFlags.InvokeMethod, null,
    webResults.Document.InvokeScript("ShowItUp"),
    new Object[] { X });

                });
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect password for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectPassword2(GalriTo.Base.cPassword X)
        {
            // Same effect as DeselectPassword: clears the flag only.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectCreditCard2(GalriTo.Base.cCreditCard X)
        {
            // Same effect as DeselectCreditCard: clears the flag only.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectSocialSecurity2(GalriTo.Base.cSocialSecurity X)
        {
            // Same effect as DeselectSocialSecurity: clears the flag only.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectTelephone2(GalriTo.Base.cTelephone X)
        {
            // Same effect as DeselectTelephone: clears the flag only.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that acts as deselect Y password for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectPassword3(GalriTo.Base.cPassword X)
        {
            // Same effect as DeselectPassword.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectCreditCard3(GalriTo.Base.cCreditCard X)
        {
            // Same effect as DeselectCreditCard.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectSocialSecurity3(GalriTo.Base.cSocialSecurity X)
        {
            // Same effect as DeselectSocialSecurity.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectTelephone3(GalriTo.Base.cTelephone X)
        {
            // Same effect as DeselectTelephone.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that note string for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private bool ShowNoteItem(string X)
        {
            // Every call is forwarded, with no guard, so the same note can be sent any number of
            // times. The result is always true.
            webResults.UIThread(() =>
                {
                    // ShowNoteItem is run twice and its result is called with X as the only
                    // argument, following the same pattern as ShowItUp.
                    webResults.Document.InvokeScript("ShowNoteItem")
                    .GetType().InvokeMember("", BindingFlags.InvokeMethod, null,
             webResults.Document.InvokeScript("ShowNoteItem"), new Object[] { X });
                });
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y password for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectPassword4(GalriTo.Base.cPassword X)
        {
            // Same effect as DeselectPassword.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that  delelect Y credit card for the control
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectCreditCard4(GalriTo.Base.cCreditCard X)
        {
            // Same effect as DeselectCreditCard.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectSocialSecurity4(GalriTo.Base.cSocialSecurity X)
        {
            // Same effect as DeselectSocialSecurity.
            X.bIsSelected = false;
            return true;
        }

        /// <summary>
        /// Represents the method that deselect Y telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        private static bool DeselectTelephone4(GalriTo.Base.cTelephone X)
        {
            // Same effect as DeselectTelephone.
            X.bIsSelected = false;
            return true;
        }
        /// <summary>
        /// Represents the method that set controls letter for the control.
        /// </summary>
        /// <returns></returns>
        private void SetStaticControls()
        {
            // Unlike the Show methods, this does not go through UIThread, so it must run on the
            // thread that owns webResults. It must also run after the page has loaded, since
            // SetStaticControls has to exist in the document by then. The page receives true only
            // when nUserID is above zero: a user ID of 0 gives false.
            webResults.Document.InvokeScript("SetStaticControls", new object[]
            {
                GalriTo.GlobalObjects.LicManager.regDetails.nUserID>0
            });
        }

        /// <summary>
        /// Passes the selected sub scan type to the webpage.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetSelectedSubScanType()
        {
            // Also called directly, not through UIThread, with the same thread and load-order
            // rules as SetStaticControls. The page receives the numeric value of
            // oInnerMainSubScan, so the page script must use the same numbering as that value.
            webResults.Document.InvokeScript("GetSelectedSubScanType", new object[]
            {
                (int)oInnerMainSubScan
            });
        }

        /// <summary>
        /// Represents the method that main catagory for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityInternetExplorerSelected(GalriTo.Scan_Type_Results x)
        {
            // Both comparisons use the non-short-circuit &, so both always run. For plain enum
            // comparisons the result equals &&. Any other category pair gives false whatever
            // SelectedState holds, so these checks can run over a mixed list of results and only
            // count their own pair.
            if (x.MainCatagory == GalriTo.eBaseSections.SocialSecurity & x.SubCatagory == GalriTo.eSubTypes.InternetExplorer)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityFirefoxSelected(GalriTo.Scan_Type_Results x)
        {
            // Same rule as IsSocialSecurityInternetExplorerSelected, for the Firefox sub type.
            if (x.MainCatagory == GalriTo.eBaseSections.SocialSecurity & x.SubCatagory == GalriTo.eSubTypes.Firefox)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityGoogleChromeSelected(GalriTo.Scan_Type_Results x)
        {
            // Same rule, for the GoogleChrome sub type.
            if (x.MainCatagory == GalriTo.eBaseSections.SocialSecurity & x.SubCatagory == GalriTo.eSubTypes.GoogleChrome)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityFileFolderSelected(GalriTo.Scan_Type_Results x)
        {
            // Same rule, for the FileFolder sub type.
            if (x.MainCatagory == GalriTo.eBaseSections.SocialSecurity & x.SubCatagory == GalriTo.eSubTypes.FileFolder)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityOutlookSelected(GalriTo.Scan_Type_Results x)
        {
            // Same rule, for the Outlook sub type.
            if (x.MainCatagory == GalriTo.eBaseSections.SocialSecurity & x.SubCatagory == GalriTo.eSubTypes.Outlook)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneInternetExplorerSelected(GalriTo.Scan_Type_Results x)
        {
            // Same rule as the social security checks, but the main category must be Telephone.
            if (x.MainCatagory == GalriTo.eBaseSections.Telephone & x.SubCatagory == GalriTo.eSubTypes.InternetExplorer)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneFirefoxSelected(GalriTo.Scan_Type_Results x)
        {
            // Telephone with the Firefox sub type; any other pair gives false.
            if (x.MainCatagory == GalriTo.eBaseSections.Telephone & x.SubCatagory == GalriTo.eSubTypes.Firefox)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that results string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneGoogleChromeSelected(GalriTo.Scan_Type_Results x)
        {
            // Telephone with the GoogleChrome sub type; any other pair gives false.
            if (x.MainCatagory == GalriTo.eBaseSections.Telephone & x.SubCatagory == GalriTo.eSubTypes.GoogleChrome)
            { return x.SelectedState; }
            else { return false; }
        }
        /// <summary>
        /// Represents the method that results string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneFileFolderSelected(GalriTo.Scan_Type_Results x)
        {
            // Telephone with the FileFolder sub type; any other pair gives false.
            if (x.MainCatagory == GalriTo.eBaseSections.Telephone & x.SubCatagory == GalriTo.eSubTypes.FileFolder)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that result string for the control.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneOutlookSelected(GalriTo.Scan_Type_Results x)
        {
            // Telephone with the Outlook sub type; any other pair gives false.
            if (x.MainCatagory == GalriTo.eBaseSections.Telephone & x.SubCatagory == GalriTo.eSubTypes.Outlook)
            { return x.SelectedState; }
            else { return false; }
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected1(GalriTo.Base.cPassword X)
        {
            // Reads only the flag kept by the Select, Deselect and Show methods. The numbered
            // copies below return the same value for the same item.
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected1(GalriTo.Base.cCreditCard X)
        {
            // Same flag read as IsPasswordSelected1, for a credit card.
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected1(GalriTo.Base.cSocialSecurity X)
        {
            // Same flag read, for a social security item.
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected1(GalriTo.Base.cTelephone X)
        {
            // Same flag read, for a telephone item.
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected2(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected2(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected2(GalriTo.Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected2(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected3(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected3(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected3(GalriTo.Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected3(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordSelected4(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardSelected4(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecuritySelected4(GalriTo.Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneSelected4(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        #region Webpage to C# communication

        /// <summary>
        /// Represents the method that passwords result for the control .
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordResultSelected1(GalriTo.Base.cPassword X)
        {
            // Returns the local flag only; nothing is asked of the page here.
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that check passwords result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordResultSelected2(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that pssword result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordResultSelected3(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordResultSelected4(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that password result for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsPasswordResultSelected5(GalriTo.Base.cPassword X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardResultSelected1(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardResultSelected2(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result credit card for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsCreditCardResultSelected3(GalriTo.Base.cCreditCard X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityResultSelected1(GalriTo.Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }


        /// <summary>
        /// Represents the method that result social security for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsSocialSecurityResultSelected2(GalriTo.Base.cSocialSecurity X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneResultSelected1(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneResultSelected2(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        /// <summary>
        /// Represents the method that result telephone for the control.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsTelephoneResultSelected3(GalriTo.Base.cTelephone X)
        {
            return X.bIsSelected;
        }

        #endregion
    }
}
