using System;
using System.Collections.Generic;
using System.IO;

namespace GalriTo
{
    /// <summary>
    /// Reads an INI file: [section] lines, then key=value lines. Lines starting with ';' or '#'
    /// are comments. Keys and values keep their order, repeated keys included.
    /// </summary>
    public class cIniReader
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> lsSections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        public cIniReader(string sFilePath)
        {
            List<KeyValuePair<string, string>> lsCurrent = null;
            foreach (string sRawLine in File.ReadAllLines(sFilePath))
            {
                string sLine = sRawLine.Trim();
                if (sLine.Length == 0 || sLine.StartsWith(";") || sLine.StartsWith("#"))
                {
                    continue;
                }
                if (sLine.StartsWith("[") && sLine.EndsWith("]"))
                {
                    lsCurrent = new List<KeyValuePair<string, string>>();
                    lsSections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(sLine.Substring(1, sLine.Length - 2).Trim(), lsCurrent));
                    continue;
                }
                int nPos = sLine.IndexOf('=');
                if (lsCurrent != null && nPos > 0)
                {
                    lsCurrent.Add(new KeyValuePair<string, string>(sLine.Substring(0, nPos).Trim(), sLine.Substring(nPos + 1).Trim()));
                }
            }
        }

        public List<string> GetAllSections()
        {
            return lsSections.ConvertAll(x => x.Key);
        }

        /// <summary>
        /// The key/value pairs of the named section (name compared without case), empty when the
        /// file has no such section.
        /// </summary>
        public List<KeyValuePair<string, string>> GetSectionKeyValList(string sSection)
        {
            List<KeyValuePair<string, string>> lsResult = new List<KeyValuePair<string, string>>();
            foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> oSection in lsSections)
            {
                if (string.Equals(oSection.Key, sSection, StringComparison.OrdinalIgnoreCase))
                {
                    lsResult.AddRange(oSection.Value);
                }
            }
            return lsResult;
        }
    }
}
