/*
 * Keeps the scan result's four lists of sensitive findings (passwords, credit card numbers, social
 * security numbers and telephone numbers) and returns the ones the user selected. The
 * AddNoDuplicate methods run as findings are added. Each one drops a value that matches an
 * exclusion of its type in the settings, returns the stored entry when the same file or site
 * already holds the same value, and otherwise records a first copy location and appends the item.
 * The GetSelected methods read those lists later. With FilterDuplicates set, they also skip
 * excluded values, honour the selection of the copy location whose id equals CopyId, and may
 * rewrite each item's filename. Both groups share _oResult and _oMS_Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;

using GalriTo.Base;
using GalriTo.Utils;
using GalriTo.Settings;
using GalriTo.Base.SecurityBase;
using GalriTo.Base.Interfaces;

using LIP.Controls;
using Microsoft.Win32;

using BinaryTreeNavigator;

using GalriTo.Base.MSOutlook;

using UrlHistoryWrapperClassLib;

using GalriTo.Base.MicrosoftWord;
using GalriTo.Utils.File;

namespace GalriTo.SecBase
{
    public partial class SecurityScanner
    {
        /// <summary>
        /// The returned entries are the objects stored in _oResult.oPasswordList, not copies. So
        /// the filename and prefix changes made in the filtering branch stay on the stored
        /// passwords after the call.
        /// </summary>
        public List<fCleanUp.ScannedFileFolderItem> GetSelectedPasswords(bool FilterDuplicates = false, int CopyId = -1)
        {
            List<fCleanUp.ScannedFileFolderItem> oFilteredScannedFileFolderItemList = new List<fCleanUp.ScannedFileFolderItem>();
            if (FilterDuplicates == true)
            {
                string sMethod = "GetSelectedPasswords(bool FilterDuplicates=true, int CopyId";
                ClearLoggers(sMethod);
                foreach (cPassword oPassword in _oResult.oPasswordList)
                {
                    if (oPassword.bIsSelected == false)
                        continue;

                    // Password exclusions are an exact comparison against sPw as stored, which
                    // still holds any web prefix at this point, because stripping happens further
                    // down.
                    if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.Passwords && X.sTypeValue == oPassword.sPw) != null)
                        continue;


                    // Only a found copy location that is deselected drops the item. When none has
                    // this CopyId, the item is kept with its own filename. For example,
                    // AddNoDuplicatePassword gives file findings id -1 and web-history findings id
                    // 99, so a call with the default -1 finds the location of a file finding but
                    // passes a web-history finding through unchanged.
                    cCopyFileLocation oCopyFileLocation = oPassword.oFileCopyListt.FirstOrDefault(X => X.nCopyId == CopyId);
                    if (oCopyFileLocation != null)
                    {
                        if (oCopyFileLocation.bIsSelected == false)
                            continue;

                        // Reports the item under the path of the matching copy location instead of
                        // the file it was found in.
                        oPassword.sFilename = oCopyFileLocation.sFileLocatioonName;
                    }

                    //Strip off the Web Start
                    oPassword.sPw = oPassword.sPw.Replace("http://", "");

                    //Strip off the Web Start
                    oPassword.sPw = oPassword.sPw.Replace("https://", "");



                    oPassword.bIsSelected = true;
                    oFilteredScannedFileFolderItemList.Add(oPassword);


                }
            }
            else
            {

                // Without filtering, FindAll builds a new list of every selected credit card.
                // Excluded values and items with a deselected copy location stay in, and no item
                // is modified.
                oFilteredScannedFileFolderItemList = _oResult.oPasswordList.FindAll(X => X.bIsSelected == true).ToList<fCleanUp.ScannedFileFolderItem>();
            }
            return oFilteredScannedFileFolderItemList;
        }


        /// <summary>
        /// Follows the same flow as GetSelectedPasswords, minus prefix stripping and logger
        /// clearing. The result holds the stored credit card objects, so filename changes persist.
        /// </summary>
        public List<fCleanUp.ScannedFileFolderItem> GetSelectedCreditCard(bool FilterDuplicates = false, int CopyId = -1)
        {
            List<fCleanUp.ScannedFileFolderItem> oFilteredScannedFileFolderItemList = new List<fCleanUp.ScannedFileFolderItem>();
            if (FilterDuplicates == true)
            {
                foreach (cCreditCard oCreditCard in _oResult.oCreditCardList)
                {
                    if (oCreditCard.bIsSelected == false)
                        continue;

                    // Both the exclusion value and the card number have dashes and spaces removed
                    // and are trimmed before comparing, so "1234-5678" and "1234 5678" both reduce
                    // to "12345678" and match.
                    if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.CreditCard &&
                         X.sTypeValue.Replace("-", "").Replace(" ", "").Trim() == oCreditCard.sCreditCardNumber.Replace("-", "").Replace(" ", "").Trim()) != null)
                        continue;


                    cCopyFileLocation oCopyFileLocation = oCreditCard.oFileCopyListt.FirstOrDefault(X => X.nCopyId == CopyId);
                    if (oCopyFileLocation != null)
                    {
                        if (oCopyFileLocation.bIsSelected == false)
                            continue;


                        oCreditCard.sFilename = oCopyFileLocation.sFileLocatioonName;
                    }

                    oCreditCard.bIsSelected = true;
                    oFilteredScannedFileFolderItemList.Add(oCreditCard);


                }
            }
            else
            {

                // Without filtering, the result contains every selected card, with no exclusion or
                // copy location check.
                oFilteredScannedFileFolderItemList = _oResult.oCreditCardList.FindAll(X => X.bIsSelected == true).ToList<fCleanUp.ScannedFileFolderItem>();
            }
            return oFilteredScannedFileFolderItemList;

        }


        /// <summary>
        /// Same flow as for credit cards, but without number normalisation.
        /// </summary>
        public List<fCleanUp.ScannedFileFolderItem> GetSelectedSocialSecurity(bool FilterDuplicates = false, int CopyId = -1)
        {
            List<fCleanUp.ScannedFileFolderItem> oFilteredScannedFileFolderItemList = new List<fCleanUp.ScannedFileFolderItem>();
            if (FilterDuplicates == true)
            {
                foreach (cSocialSecurity oSocialSecurity in _oResult.oSocialSecurityList)
                {
                    if (oSocialSecurity.bIsSelected == false)
                        continue;

                    // The comparison is exact, so "123-45-6789" and "123456789" count as different
                    // values and do not exclude each other.
                    if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.SocialSecurity &&
                                                           X.sTypeValue == oSocialSecurity.sSocialSecurityNumber) != null)
                        continue;


                    cCopyFileLocation oCopyFileLocation = oSocialSecurity.oFileCopyListt.FirstOrDefault(X => X.nCopyId == CopyId);
                    if (oCopyFileLocation != null)
                    {
                        if (oCopyFileLocation.bIsSelected == false)
                            continue;


                        oSocialSecurity.sFilename = oCopyFileLocation.sFileLocatioonName;
                    }

                    oSocialSecurity.bIsSelected = true;
                    oFilteredScannedFileFolderItemList.Add(oSocialSecurity);


                }
            }
            else
            {

                oFilteredScannedFileFolderItemList = _oResult.oSocialSecurityList.FindAll(X => X.bIsSelected == true).ToList<fCleanUp.ScannedFileFolderItem>();
            }
            return oFilteredScannedFileFolderItemList;
        }


        /// <summary>
        /// Same flow as the other selectors. Telephone values are compared after formatting
        /// characters are removed.
        /// </summary>
        public List<fCleanUp.ScannedFileFolderItem> GetSelectedTelephones(bool FilterDuplicates = false, int CopyId = -1)
        {
            List<fCleanUp.ScannedFileFolderItem> oFilteredScannedFileFolderItemList = new List<fCleanUp.ScannedFileFolderItem>();
            if (FilterDuplicates == true)
            {

                foreach (cTelephone oTelephone in _oResult.oTelephoneNumberList)
                {
                    if (oTelephone.bIsSelected == false)
                        continue;


                    // Both sides go through Regex.Replace with the pattern from
                    // GlobalObjects.GetPhoneFormateCharacters() and are then trimmed. The pattern
                    // is fetched again for every exclusion entry checked.
                    if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.Telephone &&
                          Regex.Replace(X.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim() ==
                          Regex.Replace(oTelephone.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim()) != null)
                        continue;



                    // Copy location lookup by CopyId, with the same keep or drop rule as in
                    // GetSelectedPasswords.
                    cCopyFileLocation oCopyFileLocation = oTelephone.oFileCopyListt.FirstOrDefault(X => X.nCopyId == CopyId);
                    if (oCopyFileLocation != null)
                    {
                        if (oCopyFileLocation.bIsSelected == false)
                            continue;


                        oTelephone.sFilename = oCopyFileLocation.sFileLocatioonName;
                    }

                    oTelephone.bIsSelected = true;
                    oFilteredScannedFileFolderItemList.Add(oTelephone);


                }
            }
            else
            {

                // Without filtering, all selected telephone entries are returned unchanged.
                oFilteredScannedFileFolderItemList = _oResult.oTelephoneNumberList.FindAll(X => X.bIsSelected == true).ToList<fCleanUp.ScannedFileFolderItem>();
            }
            return oFilteredScannedFileFolderItemList;

        }


        /// <summary>
        /// Returns null when the password is excluded. Returns the already stored entry when one
        /// has the same sFileOrSite, ignoring case, and exactly the same sPw. Otherwise it returns
        /// the argument after storing it. Callers can tell a new entry from an existing one only by
        /// comparing the returned reference with the argument.
        /// </summary>
        public cScannedFileFolderItem AddNoDuplicatePassword(cPassword oPassword)
        {
            if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.Passwords && X.sTypeValue == oPassword.sPw) != null)
                return null;

            cPassword oFoundPassword = _oResult.oPasswordList.FirstOrDefault(X => X.sFileOrSite.ToLower() == oPassword.sFileOrSite.ToLower() && X.sPw == oPassword.sPw);
            if (oFoundPassword != null)
                return oFoundPassword;

            // Duplicates return before this point, so only newly stored items get this first copy
            // location. It points at the item's own file, starts selected, and uses id -1 for file
            // findings or 99 for web history. The GetSelected methods later match on this id.
            oPassword.oFileCopyListt.Add(new cCopyFileLocation() { nCopyId = oPassword.bIsWebHistory == false ? -1 : 99, sFileLocatioonName = oPassword.sFilename, bIsSelected = true });

            _oResult.oPasswordList.Add(oPassword);

            return oPassword;

        }


        /// <summary>
        /// Credit card counterpart of AddNoDuplicatePassword. The exclusion and duplicate checks
        /// both strip dashes and spaces and trim the numbers, and the duplicate check also compares
        /// sFileOrSite case-insensitively.
        /// </summary>
        public cScannedFileFolderItem AddNoDuplicateCreditCard(cCreditCard oCreditCard)
        {
            if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.CreditCard &&
                X.sTypeValue.Replace("-", "").Replace(" ", "").Trim() == oCreditCard.sCreditCardNumber.Replace("-", "").Replace(" ", "").Trim()) != null)
                return null;

            cCreditCard oFoundCreditCard = _oResult.oCreditCardList.FirstOrDefault(X => X.sFileOrSite.ToLower() == oCreditCard.sFileOrSite.ToLower() &&
                                                                                   X.sCreditCardNumber.Replace("-", "").Replace(" ", "").Trim() == oCreditCard.sCreditCardNumber.Replace("-", "").Replace(" ", "").Trim());
            if (oFoundCreditCard != null)
                return oFoundCreditCard;

            // The first copy location follows the same id rule as for passwords, -1 for files and
            // 99 for web history.
            oCreditCard.oFileCopyListt.Add(new cCopyFileLocation() { nCopyId = oCreditCard.bIsWebHistory == false ? -1 : 99, sFileLocatioonName = oCreditCard.sFilename, bIsSelected = true });

            _oResult.oCreditCardList.Add(oCreditCard);

            return oCreditCard;
        }



        /// <summary>
        /// Social security numbers match exclusions and existing entries only by exact string
        /// equality. Only the file or site comparison ignores case.
        /// </summary>
        public cScannedFileFolderItem AddNoDuplicateSocialSecurity(cSocialSecurity oSocialSecurity)
        {
            if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.SocialSecurity &&
                                                          X.sTypeValue == oSocialSecurity.sSocialSecurityNumber) != null)
                return null;

            cSocialSecurity oFoundSocialSecurity = _oResult.oSocialSecurityList.FirstOrDefault(X => X.sFileOrSite.ToLower() == oSocialSecurity.sFileOrSite.ToLower() &&
                X.sSocialSecurityNumber == oSocialSecurity.sSocialSecurityNumber);
            if (oFoundSocialSecurity != null)
                return oFoundSocialSecurity;

            // Records the finding's own file as its first selected copy location.
            oSocialSecurity.oFileCopyListt.Add(new cCopyFileLocation() { nCopyId = oSocialSecurity.bIsWebHistory == false ? -1 : 99, sFileLocatioonName = oSocialSecurity.sFilename, bIsSelected = true });

            _oResult.oSocialSecurityList.Add(oSocialSecurity);

            return oSocialSecurity;
        }


        /// <summary>
        /// Telephone numbers have the formatting pattern removed and are trimmed before both the
        /// exclusion check and the duplicate check. A number written with different separators in
        /// the same file is therefore treated as a duplicate, as long as the pattern strips those
        /// separators.
        /// </summary>
        public cScannedFileFolderItem AddNoDuplicateTelephone(cTelephone oTelephone)
        {
            if (_oMS_Settings.SettingsExclusions.FirstOrDefault(X => X.oExclusionType == cEnumsAll.eBaseSubScanType.Telephone &&
                                                         Regex.Replace(X.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim() ==
                                                         Regex.Replace(oTelephone.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim()) != null)
                return null;

            cTelephone oFoundTelephone = _oResult.oTelephoneNumberList.FirstOrDefault(X => X.sFileOrSite.ToLower() == oTelephone.sFileOrSite.ToLower() &&
                                                                                    Regex.Replace(X.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim() ==
                                                                                    Regex.Replace(oTelephone.sTelephoneNumber, GlobalObjects.GetPhoneFormateCharacters(), String.Empty).Trim());
            if (oFoundTelephone != null)
                return oFoundTelephone;

            // Records the finding's own file as its first selected copy location, with id -1, or
            // 99 for web history.
            oTelephone.oFileCopyListt.Add(new cCopyFileLocation() { nCopyId = oTelephone.bIsWebHistory == false ? -1 : 99, sFileLocatioonName = oTelephone.sFilename, bIsSelected = true });

            _oResult.oTelephoneNumberList.Add(oTelephone);

            return oTelephone;
        }
    }
}
