/*
 * Builds and reads the application's localized string table. GetStringsFromDb queries the
 * Languages table for the current language and keeps the first row per code. It then replaces
 * GlobalObjects.LOCAL_STRINGS with a dictionary keyed by upper-cased code, and overwrites phone
 * entries when a phone number is configured. GetString reads that shared dictionary and expands
 * placeholder tokens into phone, product, URL and button-label text. The two
 * FetchStringsFromINIOther overloads build separate dictionaries from INI sections and leave the
 * shared store untouched.
 */
using GalriTo.DBObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace GalriTo
{
    public class StringLoader
    {
        ///<summary>Loads all the strings from the Language table of the DB. </summary>
        ///<returns>Returns true if all the strings are loaded correctly, false in a case of failure. </returns>
        public bool GetStringsFromDb()
        {

            cSQliteCore pSqlite = null;
            DataSet dsLangDB = null;
            try
            {
                pSqlite = new cSQliteCore();
                // create a connection with the given path as connection string
                pSqlite.CreateConnection(GlobalObjects.GetLangDB(), true, true);
                var sLangId = GlobalObjects.GENERAL_SETTINGS.CurrentLanguage.IniFileName;
                long lLangId;
                // Numeric IDs go into the SQL as they are. Any other ID is wrapped in single
                // quotes with embedded quotes doubled, so en'x becomes 'en''x'.
                if (sLangId != null && !long.TryParse(sLangId, out lLangId))
                {
                    sLangId = "'" + sLangId.Replace("'", "''") + "'";
                }
                dsLangDB = pSqlite.SelectCommand("SELECT * FROM Languages WHERE Lang_Id = " + sLangId);

                // Grouping by the code column keeps one row per code, so duplicate codes do not
                // make ToDictionary throw. Codes that differ only in case still collide after
                // ToUpper; that exception lands in the catch and the method returns false.
                var LocalStrings = from l in dsLangDB.Tables[0].
                                   AsEnumerable()
                                   group l by l.Field<string>(GlobalObjects.TranslationLanguage.Code) into d
                                   select d.First();
                GlobalObjects.LOCAL_STRINGS =
                    LocalStrings.ToDictionary(item => item.Field<string>(GlobalObjects.TranslationLanguage.Code).ToUpper(), item => item.Field<string>(GlobalObjects.TranslationLanguage.Message));
                var sPhoneNo = GlobalObjects.GetPhoneNo();
                // The phone entry is overwritten only when the placeholder key already exists. In
                // that case GUID_NUM is added or replaced with "No. " plus the number, for example
                // "No. 555".
                if (!String.IsNullOrEmpty(sPhoneNo) && GlobalObjects.LOCAL_STRINGS.ContainsKey(GlobalObjects.DUMMY_PHONE))
                {
                    GlobalObjects.LOCAL_STRINGS[GlobalObjects.DUMMY_PHONE] = sPhoneNo;
                    GlobalObjects.LOCAL_STRINGS[GlobalObjects.GUID_NUM] = "No. " + sPhoneNo;
                }

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged and control falls through to return false. If the
                // failure came before the assignment to LOCAL_STRINGS, the previous dictionary
                // stays in place.
                GlobalObjects.AppLogger.LogException("Error during loading strings from DB", ex);
            }
            finally
            {
                // clear the dataset
                if (dsLangDB != null)
                {
                    // The dataset is released on both the success and the failure path.
                    dsLangDB.Dispose();
                    dsLangDB = null;
                }
            }
            return false;
        }

        ///<summary>Loads all the strings from all the sections of an INI file. </summary>
        ///<returns>Returns an instance of the Dictionary with all the strings, null if the file could not be read.</returns>
        public static Dictionary<String, String> FetchStringsFromINIOther(cIniReader oIniParser)
        {
            // Stays null only when GetAllSections throws. After that point the caller gets at
            // least an empty dictionary.
            Dictionary<String, String> dictLocalStrings = null;
            try
            {

                // Get all the sections in the ini file
                List<String> SectionsInIniFile = oIniParser.GetAllSections();
                dictLocalStrings = new Dictionary<String, String>();
                // Loop through all sections
                foreach (String sectionInIniFile in SectionsInIniFile)
                {
                    try
                    {
                        // Pairs are first deduplicated by key within the section, then unioned
                        // with what has been gathered so far. Union compares key and value
                        // together, so the same key in two sections with different values survives
                        // the union and collides in ToDictionary. That section is then logged and
                        // skipped, and the earlier contents are kept because the assignment never
                        // happens.
                        dictLocalStrings =
                            dictLocalStrings.Union(
                            from kvPairs in oIniParser.GetSectionKeyValList(sectionInIniFile)
                            group kvPairs by kvPairs.Key into g
                            select g.First()
                            )
                            .ToDictionary(item => item.Key.ToUpper(), item => item.Value);
                    }
                    catch (Exception ex)
                    {
                        GlobalObjects.AppLogger.LogException("Failed at Section " + sectionInIniFile, ex);
                    }

                }

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error during loading INI file", ex);
            }

            return dictLocalStrings;

        }

        /// <summary>
        /// Single-section variant. Because the empty dictionary is assigned before the lookup, a
        /// failure returns an empty dictionary rather than null.
        /// </summary>
        public static Dictionary<String, String> FetchStringsFromINIOther(cIniReader oIniParser, string sSection)
        {
            Dictionary<String, String> dictLocalStrings = null;
            try
            {
                dictLocalStrings = new Dictionary<String, String>();
                dictLocalStrings =
                    dictLocalStrings.Union(
                        from kvPairs in oIniParser.GetSectionKeyValList(sSection)
                        group kvPairs by kvPairs.Key into g
                        select g.First()
                    )
                    .ToDictionary(item => item.Key.ToUpper(), item => item.Value);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("Error during loading INI file", ex);
            }

            return dictLocalStrings;

        }

        // Gets the string whose key is the given GUI string number
        public static string GetString(int nKey)
        {
            // The numeric GUI string number is mapped to a text key by cLangTrans, and the lookup
            // is delegated to the string overload.
            return GetString(cLangTrans.TranslateGUIString(nKey));
        }

        // Gets the string associated with the given key
        public static string GetString(String Key)
        {
            // The lookup uses the dictionary's default, case-sensitive comparer. Both loaders
            // store upper-cased keys, so a lower-case key finds nothing.
            if (GlobalObjects.LOCAL_STRINGS.ContainsKey(Key))
            {
                string result = GlobalObjects.LOCAL_STRINGS[Key];
                // Tokens are replaced in a fixed order. Each button tag is replaced by the raw
                // stored entry for that tag key through GetValue, which does no further
                // substitution, so tokens inside those entries remain.
                if (result.Contains(GlobalObjects.DUMMY_PHONE))
                {
                    result = result.Replace(GlobalObjects.DUMMY_PHONE, GlobalObjects.GetPhoneNo());
                }
                if (result.Contains(GlobalObjects.DUMMY_PRODUCT))
                {
                    result = result.Replace(GlobalObjects.DUMMY_PRODUCT, GlobalObjects.GetProductNameDesc());
                }
                if (result.Contains(GlobalObjects.DUMMY_BANK_URL))
                {
                    result = result.Replace(GlobalObjects.DUMMY_BANK_URL, GlobalObjects.GetURLEmail());
                }
                if (result.Contains(GlobalObjects.DROP_BUTTON_NAME_TAG))
                {
                    result = result.Replace(GlobalObjects.DROP_BUTTON_NAME_TAG, GetValue(GlobalObjects.DROP_BUTTON_NAME_TAG));
                }
                if (result.Contains(GlobalObjects.RELOAD_BUTTON_NAME_TAG))
                {
                    result = result.Replace(GlobalObjects.RELOAD_BUTTON_NAME_TAG, GetValue(GlobalObjects.RELOAD_BUTTON_NAME_TAG));
                }
                if (result.Contains(GlobalObjects.TRANSFER_BUTTON_NAME_TAG))
                {
                    result = result.Replace(GlobalObjects.TRANSFER_BUTTON_NAME_TAG, GetValue(GlobalObjects.TRANSFER_BUTTON_NAME_TAG));
                }
                if (result.Contains(GlobalObjects.BALANCE_BUTTON_NAME_TAG))
                {
                    result = result.Replace(GlobalObjects.BALANCE_BUTTON_NAME_TAG, GetValue(GlobalObjects.BALANCE_BUTTON_NAME_TAG));
                }
                if (result.Contains(GlobalObjects.PRINT_BUTTON_TAG))
                {
                    result = result.Replace(GlobalObjects.PRINT_BUTTON_TAG, GetValue(GlobalObjects.PRINT_BUTTON_TAG));
                }
                // Surrounding whitespace is trimmed only on the found path. A missing key is
                // traced and yields an empty string.
                return (result.Trim());
            }
            else
            {
                // Could not find the given key(Label Code) in the Strings store
                Trace.WriteLine("Could not find a string for the code : " + Key);
                return ("");
            }
        }
        /// <summary>
        /// Returns the unexpanded entry for the key, or an empty string when the key is absent. Any
        /// exception from the lookup is traced and also yields an empty string.
        /// </summary>
        private static string GetValue(string sKey)
        {
            var sValue = "";
            try
            {
                if (GlobalObjects.LOCAL_STRINGS.ContainsKey(sKey))
                {
                    sValue = GlobalObjects.LOCAL_STRINGS[sKey];
                }

            }
            catch (Exception)
            {
                Trace.WriteLine("Could not find a string for the code : " + sKey);
            }
            return sValue;
        }
    }
}
