/*
 * Keeps a persisted list of exclusion items, each a type and a value, in a file whose path comes
 * from GlobalObjects.GetExlcusionListPath. Each public operation reads the whole list through
 * GetExclusionList, changes it in memory, and writes the whole list back with SerializeDataEnc, so
 * no list is held between calls. Add and update reject an item when another entry of the same
 * type, with a different Guid, has an equivalent value. What counts as equivalent depends on the
 * type: exact for email and URL, after stripping format characters for phone, and after removing
 * quotation and accent characters for keyword. Exceptions are caught and logged, and the caller
 * gets an Error status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace GalriTo.Settings
{
    public class cExclusion
    {
        #region Methods
        #region Public
        //Add Item to exclusion list based on the respective type and value
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExlusionStatus AddItemToExclusion(cExclusionItem Item)
        {
            // Starts as Error and stays so if anything throws or the write reports failure.
            ExlusionStatus oExlusionStatus = ExlusionStatus.Error;
            try
            {
                // Stays 0 for any type without a case below, such as None, so such items are never
                // treated as duplicates.
                int iCount = 0;
                List<cExclusionItem> lstExlusion = GetExclusionList();
                switch (Item.oExclusionType)
                {
                    case cEnumsAll.eBaseSubScanType.Email:
                        // Requiring a different Guid keeps an entry from matching itself. The
                        // value test is a plain string equality, so it is case-sensitive.
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && X.sTypeValue == Item.sTypeValue);
                        break;
                    case cEnumsAll.eBaseSubScanType.Phone:
                        // Both values pass through Regex.Replace with the pattern from
                        // GetPhoneFormateCharacters before comparing. Numbers that differ only in
                        // characters the pattern matches count as the same entry. A null value
                        // makes Regex.Replace throw, and that ends in the Error status.
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && Regex.Replace(X.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), string.Empty) == Regex.Replace(Item.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), string.Empty));
                        break;
                    case cEnumsAll.eBaseSubScanType.Keyword:
                        // Every occurrence of QuotationChar and AccentuatedChar is removed from
                        // both values, and the remaining strings must match exactly.
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && (X.sTypeValue).Replace(Strings.QuotationChar, "").Replace(Strings.AccentuatedChar, "") == (Item.sTypeValue).Replace(Strings.QuotationChar, "").Replace(Strings.AccentuatedChar, ""));
                        break;
                    case cEnumsAll.eBaseSubScanType.Url:
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && X.sTypeValue == Item.sTypeValue);
                        break;
                }

                // A duplicate returns ItemAlreadyExists and leaves the stored file untouched.
                if (iCount > 0)
                {
                    oExlusionStatus = ExlusionStatus.ItemAlreadyExists;
                }
                else
                {
                    lstExlusion.Add(Item);
                    // The whole list, with the new item appended, is rewritten. ItemAdded is
                    // reported only when the serializer returns true.
                    if (GlobalObjects.SERIALIZE_DATA.SerializeDataEnc(ref lstExlusion, GlobalObjects.GetExlcusionListPath()))
                    {
                        oExlusionStatus = ExlusionStatus.ItemAdded;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging, so callers only see the Error status.
                GlobalObjects.AppLogger.LogException(EnglishStrings.AppLog + EnglishStrings.AddItemtoExclusionList, ex);
            }

            return oExlusionStatus;
        }

        //Update Item to exclusion list based on the respective type and value
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExlusionStatus UpdateItemInExclusion(cExclusionItem Item)
        {
            ExlusionStatus oExlusionStatus = ExlusionStatus.Error;
            try
            {
                // Uses the same duplicate rules as adding. Because the item's own Guid is
                // excluded, an item can be saved again with its current value without clashing
                // with itself.
                int iCount = 0;
                List<cExclusionItem> lstExlusion = GetExclusionList();
                switch (Item.oExclusionType)
                {
                    case cEnumsAll.eBaseSubScanType.Email:
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && X.sTypeValue == Item.sTypeValue);
                        break;
                    case cEnumsAll.eBaseSubScanType.Phone:
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && Regex.Replace(X.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), string.Empty) == Regex.Replace(Item.sTypeValue, GlobalObjects.GetPhoneFormateCharacters(), string.Empty));
                        break;
                    case cEnumsAll.eBaseSubScanType.Keyword:
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && (X.sTypeValue).Replace(Strings.QuotationChar, "").Replace(Strings.AccentuatedChar, "") == (Item.sTypeValue).Replace(Strings.QuotationChar, "").Replace(Strings.AccentuatedChar, ""));
                        break;
                    case cEnumsAll.eBaseSubScanType.Url:
                        iCount = lstExlusion.Count(X => X.oExclusionType == Item.oExclusionType && X.oGuid != Item.oGuid && X.sTypeValue == Item.sTypeValue);
                        break;
                }

                if (iCount > 0)
                {
                    oExlusionStatus = ExlusionStatus.ItemAlreadyExists;
                }
                else
                {
                    // The stored entry is found by Guid, and only its type and value are
                    // overwritten. Its isManual flag and oDateTime keep their stored values.
                    cExclusionItem ExclusionItem = lstExlusion.Find(X => X.oGuid == Item.oGuid);
                    if (ExclusionItem != null)
                    {
                        ExclusionItem.oExclusionType = Item.oExclusionType;
                        ExclusionItem.sTypeValue = Item.sTypeValue;
                    }

                    // The list is rewritten even when no entry had the Guid, in which case its
                    // contents are unchanged.
                    if (GlobalObjects.SERIALIZE_DATA.SerializeDataEnc(ref lstExlusion, GlobalObjects.GetExlcusionListPath()))
                    {
                        oExlusionStatus = ExlusionStatus.ItemAdded;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EnglishStrings.AppLog + EnglishStrings.AddItemtoExclusionList, ex);
            }

            return oExlusionStatus;
        }

        //Get Exclusion Items List
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<cExclusionItem> GetExclusionList()
        {
            // The list is passed by ref and filled by the serializer. When deserialization reports
            // failure it is replaced with an empty list, so callers get an empty list rather than
            // null. Exceptions from the serializer are not caught here; they reach the caller.
            List<cExclusionItem> lstExclusion = new List<cExclusionItem>();
            if (!GlobalObjects.SERIALIZE_DATA.DeserializeDataEnc(ref lstExclusion, GlobalObjects.GetExlcusionListPath()))
            {
                lstExclusion = new List<cExclusionItem>();
            }

            return lstExclusion;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RemoveItemfromExlcusion(string sItem)
        {
            // Becomes true once reading and writing the list both finish without an exception.
            bool bResult = false;
            List<cExclusionItem> lstExlusion = null;
            try
            {
                lstExlusion = GetExclusionList();
                GlobalObjects.SERIALIZE_DATA.SerializeDataEnc(ref lstExlusion, GlobalObjects.GetExlcusionListPath());
                bResult = true;
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException(EnglishStrings.AppLog + EnglishStrings.RemoveItemFromEclusionList, ex);
            }
            finally
            {
                lstExlusion = null;
            }

            return bResult;
        }
        #endregion
        #region Internal
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsItemInExclusion(cEnumsAll.eBaseSubScanType oType, string sTypeValue = "")
        {
            bool bRes = false;
            Action<List<cExclusionItem>> oDelegateScanPersons = (lst) =>
            {
                // The match needs the same type, and compares the values case-insensitively by
                // lowering both sides.
                bRes = lst.Count(X => X.oExclusionType == oType && X.sTypeValue.ToLower() == sTypeValue.ToLower()) > 0;
            };
            return bRes;
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Represents one stored exclusion. Its Guid is the identity the add and update duplicate
    /// checks skip over, and the key that update uses to find the stored entry.
    /// </summary>
    [Serializable]
    public class cExclusionItem
    {
        #region Attributes
        private Guid oGuid_Attribute;
        private cEnumsAll.eBaseSubScanType oExclusionType_Attribute;
        private string sTypeValue_Attribute;
        private bool isManual_Attribute;
        private DateTime oDateTime_Attribute;
        #endregion
        #region Constructor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public cExclusionItem()
        {
            // Every new item gets a fresh Guid, so it differs from all stored entries. To update
            // an existing entry, a caller must set oGuid to that entry's Guid; otherwise the
            // update finds no entry to change.
            this.oGuid = Guid.NewGuid();
            // None has no case in the add and update duplicate switch, so an item left with this
            // type is never counted as a duplicate.
            this.oExclusionType = cEnumsAll.eBaseSubScanType.None;
            this.sTypeValue = "";
            // New items default to manual.
            this.isManual = true;
            // The creation time is recorded in local time.
            this.oDateTime = DateTime.Now;
        }
        #endregion
        #region Properties
        public Guid oGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return oGuid_Attribute; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { oGuid_Attribute = value; }
        }
        public cEnumsAll.eBaseSubScanType oExclusionType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return oExclusionType_Attribute; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { oExclusionType_Attribute = value; }
        }
        public string sTypeValue
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return sTypeValue_Attribute; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { sTypeValue_Attribute = value; }
        }
        public bool isManual
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return isManual_Attribute; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { isManual_Attribute = value; }
        }
        public DateTime oDateTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return oDateTime_Attribute; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { oDateTime_Attribute = value; }
        }
        #endregion
    }
}
