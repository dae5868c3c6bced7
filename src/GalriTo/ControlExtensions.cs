/*
 * Static extension helpers used across the program, grouped into a few independent areas. They
 * marshal delegates onto a control's UI thread, and transform strings and collections: key-based
 * de-duplication, Base64, CRC-64 and MD5 hashing, URL query building, personal-name splitting and
 * date conversion. Several helpers copy or clone objects by round-tripping them through
 * BinaryFormatter and a MemoryStream. The hash and date helpers catch their own exceptions and
 * return a fallback value (0, "" or DateTime.MinValue); the date helpers also log the exception
 * through GlobalObjects.AppLogger and format or parse with the shared GlobalObjects.oCultureInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;

namespace GalriTo
{
    /// <summary>
    /// Control Extensions.
    /// 
    /// 1 System.Windows.Forms.Control
    /// 2  Strings
    /// 3 binary data
    /// 4 file operation
    /// 4 IEnumerable-derived collection
    /// 5 System.Security.Cryptography.MD5
    /// 6 System.Uri
    /// </summary>
    public static class ControlExtensions
    {
        #region extension for for System.Windows.Forms.Control
        /// <summary>
        /// Executes the Action on the UI thread, blocking the calling thread until it has run.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UIThread(this Control control, Action action)
        {
            // InvokeRequired is true when the caller is not on the thread that owns the control's
            // handle, so the delegate must be marshalled there.
            if (control.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the action, and an exception thrown by
                // the action surfaces here in the caller.
                control.Invoke(action);
                return;
            }
            // Already on the UI thread, so the action runs inline; calling Invoke from the owning
            // thread is not needed.
            action.Invoke();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UIThreadAsync(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke queues the action and returns at once, so the caller must not rely
                // on its effects having happened yet.
                control.BeginInvoke(action);
                return;
            }
            // On the UI thread the action still runs synchronously, so "Async" holds only for
            // calls from other threads.
            action.Invoke();
        }
        #endregion extension for System.Windows.Forms.Control

        #region extension for Strings
        /// <summary>
        /// DistinctBy
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <typeparam name="TKey"></typeparam>
        /// <param name="source"></param>
        /// <param name="keySelector"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // The set lives inside the lazy iterator, so each enumeration starts with an empty set
            // and re-evaluates the whole source.
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (TSource element in source)
            {
                // HashSet.Add returns false for a key already seen, so the first element per key
                // wins and source order is kept; for keys 1,2,1 only the first two elements are
                // yielded.
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// ToLowerOrDefault
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToLowerOrDefault(this string input)
        {
            // A null input maps to "" before lowering, so callers never get null back; ToLower
            // uses the current culture.
            return (input ?? "").ToLower();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CountChar(this string input, char nCharToCompare)
        { 
            // LINQ Count over the string's chars; a null input throws ArgumentNullException rather
            // than returning 0.
            return input.Count(f => f == nCharToCompare);
        }

        /// <summary>
        /// encodes string to base64
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Encode(this string plainText)
        {
            // UTF-8 bytes are encoded, so Base64Decode below restores the exact text; for example
            // "hi" becomes "aGk=".
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return System.Convert.ToBase64String(plainTextBytes);
        }

        /// <summary>
        /// decodes base64 string to string 
        /// </summary>
        /// <param name="base64EncodedData"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Decode(this string base64EncodedData)
        {
            // Invalid Base64 throws FormatException, which is not caught here.
            var base64EncodedBytes = System.Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Null input returns null; otherwise the object graph must be marked serializable, or
        /// Serialize throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ObjectToByteArray(this object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object ByteArrayToObject(this byte[] arrBytes)
        {
            // Copies the bytes into a fresh stream; a null array throws at arrBytes.Length.
            MemoryStream memStream = new MemoryStream();
            BinaryFormatter binForm = new BinaryFormatter();
            memStream.Write(arrBytes, 0, arrBytes.Length);
            // Rewinds after writing, otherwise Deserialize would start reading at the end of the
            // stream.
            memStream.Seek(0, SeekOrigin.Begin);
            object obj = (object)binForm.Deserialize(memStream);
            return obj;
        }

        /// <summary>
        /// Computes and returns the CRC-64 value of the given string as a signed number
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long GetCrcInt64(this string input)
        {
            Byte[] crcArray = null;
            Int64 crc = 0;
            try
            {
                // Encoding.Unicode yields UTF-16 little-endian bytes, so the CRC depends on that
                // encoding, and a null input throws here and ends in the 0 fallback.
                crcArray = System.Text.Encoding.Unicode.GetBytes(input);
                // The unsigned result is reinterpreted as signed, so in the default unchecked
                // context values above long.MaxValue come out negative.
                crc = (long)Helper.Crc64Hasing.Compute(0, crcArray);

            }
            catch (Exception)
            { }
            // Any exception leaves crc at its initial 0, which is what the caller receives.
            return crc;
        }
        /// <summary>
        /// Computes and returns the CRC-64 value of the given string
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UInt64 GetCrcUInt64(this string input)
        {
            Byte[] crcArray = null;
            UInt64 crc = 0;
            try
            {
                crcArray = System.Text.Encoding.Unicode.GetBytes(input);
                // Same bytes and seed as GetCrcInt64, so both methods agree bit for bit and differ
                // only in signedness.
                crc = Helper.Crc64Hasing.Compute(0, crcArray);

            }
            catch (Exception)
            { }
            return crc;
        }

        /// <summary>
        /// new UnicodeEncoding() produces the same UTF-16 little-endian bytes as Encoding.Unicode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] ConvertStringToByteArray(String data)
        {
            return (new UnicodeEncoding()).GetBytes(data);
        }

        /// <summary>
        /// FileShare.ReadWrite lets other processes keep reading and writing the file while it is
        /// open; the caller owns and must dispose the returned stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FileStream GetFileStream(String pathName)
        {
            return new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        /// <summary>
        /// The argument is treated as a file path when such a file exists, otherwise as the text to
        /// hash; the result is 32 lowercase hex characters, or "" on null data or any exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetMD5Hash(this String sFle)
        {
            StringBuilder sb = null;
            try
            {
                Byte[] dataByte;
                if (File.Exists(sFle))
                {
                    dataByte = GlobalObjects.oHelper.FleReadAllByte(sFle);
                }
                else
                {
                    // The ASCII encoding turns non-ASCII characters into '?', so different
                    // non-ASCII strings can give the same hash.
                    dataByte = ASCIIEncoding.ASCII.GetBytes(sFle);
                }

                if (dataByte != null)
                {
                    sb = new StringBuilder();

                    // MD5.Create returns a disposable instance, and the using block releases it
                    // after the single hash.
                    using (MD5 oMd5 = MD5.Create())
                    {
                        //We turn dataByte into hex
                        Byte[] oHash = oMd5.ComputeHash(dataByte);
                        for (int i = 0; i < oHash.Length; ++i)
                        {
                            // "x2" writes each byte as two lowercase hex digits with a leading
                            // zero, for example 10 becomes "0a".
                            sb.Append(oHash[i].ToString("x2"));
                        }
                    }
                    return sb.ToString();
                }
                else
                {
                    return "";
                }

            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                // The finally block runs after the return value has already been built by
                // sb.ToString(), so clearing the builder does not change the result.
                if (sb != null)
                    sb.Length = 0;
            }
        }//end GetMD5Hash()

        /// <summary>
        /// Rebuilds the URI with name=value added to the existing query parameters; path, host and
        /// fragment are kept by the UriBuilder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Uri AddQuery(this Uri uri, string name, string value)
        {
            var uriBuiler = new UriBuilder(uri);

            // The existing query is parsed into a name/value collection, so earlier parameters are
            // kept and re-encoded when written back.
            var httpValueCollection = HttpUtility.ParseQueryString(uri.Query);

            // Add appends instead of replacing, so an existing parameter with the same name keeps
            // its earlier value too.
            httpValueCollection.Add(name, value);

            uriBuiler.Query = httpValueCollection.ToString();
            return uriBuiler.Uri;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<T> Clone<T>(this IEnumerable<T> collection)
            where T : ICloneable
        {
            // The projection is lazy, so each enumeration calls Clone again, and a Clone that
            // returns another type throws InvalidCastException at the cast.
            return collection.Select(item => (T)item.Clone());
        }

        /// <summary>
        /// Deep copy by serializing and deserializing, so every object reachable from o must be
        /// serializable; references inside the graph are rebuilt as new instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DeepClone<T>(this T o)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, o);
                // Rewinds the stream before deserializing what was just written.
                ms.Position = 0;
                return (T)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// https://stackoverflow.com/questions/579665/how-can-i-show-a-systray-tooltip-longer-than-63-chars
        /// </summary>
        /// <param name="ni"></param>
        /// <param name="text"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetNotifyIconText(this NotifyIcon ni, string text)
        {
            // Texts of 128 characters or more are rejected, so the maximum is 127.
            if (text.Length >= 128) throw new ArgumentOutOfRangeException("Text limited to 127 characters");
            Type t = typeof(NotifyIcon);
            BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            // Writes the NotifyIcon's non-public "text" field through reflection, so the check in
            // the public Text setter is never run.
            t.GetField("text", hidden).SetValue(ni, text);
            // The "added" field is read to check whether the icon is currently shown; only then is
            // the non-public UpdateIcon(true) called so the tray shows the new text at once.
            if ((bool)t.GetField("added", hidden).GetValue(ni))
                t.GetMethod("UpdateIcon", hidden).Invoke(ni, new object[] { true });
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static V GetValueOrDefault<K, V>(this Dictionary<K, V> dict, K key, V onMissing = default(V))
        {
            V value;
            // A missing key yields onMissing; a null key still throws from TryGetValue.
            value = dict.TryGetValue(key, out value) ? value : onMissing;
            // An empty or null string value is also replaced by onMissing; for {"a": ""} with
            // onMissing "x", looking up "a" returns "x".
            if (value is string && string.IsNullOrEmpty(value as string))
                value = onMissing;
            return value;
        }

        //========================================================
        // https://stackoverflow.com/a/30743264
        /// <summary>
        /// Parses the supplied input as a personal name (best effort).
        /// </summary>
        /// <param name="s">The name to be split into its subparts.</param>
        /// <param name="prefix">Prefix stripped off from the cleaned input.</param>
        /// <param name="first">First name portion, if any, stripped off of the cleaned input.</param>
        /// <param name="middle">Middle name portion, if any, stripped off of the cleaned input.</param>
        /// <param name="last">Last name portion, as best as can be determined.</param>
        /// <param name="suffix">Suffix stripped off from the cleaned input.</param>
        /// <example>string prefix, first, middle, last, suffix; "Dr. John Paul Jones, Jr.".ParseName(out prefix, out first, out middle, out last, out suffix);</example>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseName(this string s, out string prefix, out string first, out string middle, out string last, out string suffix)
        {
            // Set output initial values.
            prefix = "";
            first = "";
            middle = "";
            last = "";
            suffix = "";
            // Split into white-space separated tokens.
            var tokens = Regex.Split(s, @"\s+").ToList();
            // Strip empty pieces.
            for (var i = tokens.Count - 1; i >= 0; --i) if (tokens[i].Trim() == "") tokens.RemoveAt(i);
            // Check if first item is a prefix.
            if (tokens.Count > 0)
            {
                var arrPrefixes = new[] { "mr", "mister", "ms", "mz", "mrs", "miss", "sir", "dr", "doctor" };
                // Commas and periods are dropped and the token lowered before matching, so "Dr."
                // and "DR," both count as prefixes; the prefix keeps its original spelling.
                var token = tokens.First().Replace(",", "").Replace(".", "").Trim().ToLower();
                if (arrPrefixes.Contains(token)) { prefix = tokens[0].Trim(); tokens.RemoveAt(0); }
            }
            // Check if last item is a suffix.
            if (tokens.Count > 0)
            {
                var arrSuffixes = new[] { "jr", "jr", "sr", "sr", "2", "ii", "iii", "iv", "v", "senior", "junior", "esq" };
                // Suffixes are matched the same way as prefixes; the stored suffix loses commas
                // but keeps periods, so "Jr." stays "Jr.".
                var token = tokens.Last().Replace(",", "").Replace(".", "").Trim().ToLower();
                if (arrSuffixes.Contains(token))
                {
                    suffix = tokens.Last().Replace(",", "").Trim(); tokens.RemoveAt(tokens.Count - 1);
                }
            }
            // Handle remaining tokens.
            if (tokens.Count == 0) return;
            // A lone remaining token becomes the first name, or the last name when a prefix was
            // found; "Mr. Smith" gives last "Smith".
            if (tokens.Count == 1)
            {
                if (prefix == "") first = tokens.First().Replace(",", "").Trim();
                else last = tokens.First().Replace(",", "").Trim();
                return;
            }
            // A leading token ending in a comma signals "Last, First" order; "Jones, John Paul"
            // gives last "Jones" and first "John Paul".
            if (tokens.First().EndsWith(","))
            {
                last = tokens.First().Replace(",", "").Trim();
                for (var i = 1; i < tokens.Count; ++i) first = first + tokens[i].Replace(",", "").Trim() + " ";
                first = first.Trim();
                return;
            }
            // Otherwise the outer tokens are first and last and all between are middle; "Dr. John
            // Paul Jones, Jr." gives prefix "Dr.", first "John", middle "Paul", last "Jones",
            // suffix "Jr.".
            first = tokens.First().Replace(",", "").Trim();
            last = tokens.Last().Replace(",", "").Trim();
            for (var i = 1; i < tokens.Count - 1; ++i) middle = middle + tokens[i].Replace(",", "").Trim() + " ";
            middle = middle.Trim();

        }

        /// <summary>
        ///  Sample string for UK-en culture = "18/10/2011 18:39:40"
        ///  Sample string for EN-us culture = "10/18/2011 6:39:40 PM"
        /// </summary>
        /// <param name="oDateTime"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDateTimeToString(this DateTime? oDateTime)
        {
            try
            {
                // A null date yields "" instead of a formatted string.
                if (!oDateTime.HasValue)
                    return "";

                // ToString with only a format provider uses the general date and time pattern of
                // GlobalObjects.oCultureInfo.
                return oDateTime.Value.ToString(GlobalObjects.oCultureInfo);
            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetDateTimeToString", ex);
                return "";
            }
        }
        
        /// <summary>
        ///  Sample string for UK-en culture = "18/10/2011 18:39:40"
        ///  Sample string for EN-us culture = "10/18/2011 6:39:40 PM"
        /// </summary>
        /// <param name="sDateTime"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime? GetStringToDateTime(this string sDateTime)
        {
            try
            {
                // Empty or null input returns DateTime.MinValue, not null, although the return
                // type is nullable.
                if(string.IsNullOrEmpty(sDateTime))
                    return DateTime.MinValue;

                // Parsing follows the day/month order of GlobalObjects.oCultureInfo, so
                // "10/11/2011" reads differently under UK and US cultures.
                return DateTime.Parse(sDateTime, GlobalObjects.oCultureInfo);
            }
            catch (Exception ex)
            {
                // A parse failure is logged and also gives DateTime.MinValue, so callers cannot
                // tell it apart from empty input.
                GlobalObjects.AppLogger.LogException("GetStringToDateTime", ex);
                return DateTime.MinValue;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime GetDateTimeFromString(this string sInputDate)
        {
            // MinValue is returned for empty input, for an exception, and when TryParse fails,
            // since TryParse sets its out value to MinValue then.
            DateTime dtTmp = DateTime.MinValue;

            try
            {
                if (string.IsNullOrEmpty(sInputDate))
                    return dtTmp;

                System.Globalization.DateTimeFormatInfo dateFormat;
                dateFormat = new System.Globalization.DateTimeFormatInfo();
                // The new DateTimeFormatInfo starts from invariant settings, and the month-first
                // short date pattern makes "10/18/2011" parse as October 18.
                dateFormat.ShortDatePattern = @"MM/dd/yyyy";
                // AdjustToUniversal returns the result as UTC, converting it only when the string
                // carries a zone or offset.
                if (DateTime.TryParse(sInputDate, dateFormat, System.Globalization.DateTimeStyles.AdjustToUniversal, out dtTmp))
                {
                    return dtTmp;
                }

            }
            catch (Exception ex)
            {
                GlobalObjects.AppLogger.LogException("GetDateTimeFromString", ex);
            }
            return dtTmp;
        }
        #endregion extension for Strings
    }// Control Extensions.
}
