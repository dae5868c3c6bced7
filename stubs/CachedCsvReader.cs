// Stand-in for LumenWorks' CachedCsvReader (the fast CSV reader), which is not served here; the
// program names it in namespace GalriTo.Base.FileBase.CSV. A small reader of comma-separated
// records: fields in double quotes may hold commas, line breaks and doubled quotes. The records
// are read once and kept, so they can be walked again. Only the members that the program calls
// are here.

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalriTo.Base.FileBase.CSV
{
    public class CachedCsvReader : IEnumerable<string[]>, IDisposable
    {
        private readonly TextReader oReader;
        private readonly bool bHasHeaders;
        private List<string[]> lstRecords;

        public CachedCsvReader(TextReader reader, bool hasHeaders)
        {
            oReader = reader;
            bHasHeaders = hasHeaders;
        }

        public IEnumerator<string[]> GetEnumerator()
        {
            if (lstRecords == null)
            {
                lstRecords = ReadAll();
            }
            return lstRecords.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private List<string[]> ReadAll()
        {
            List<string[]> lstAll = new List<string[]>();
            List<string> lstFields = new List<string>();
            StringBuilder oField = new StringBuilder();
            bool bInQuotes = false;
            bool bAny = false;
            int c;
            while ((c = oReader.Read()) != -1)
            {
                bAny = true;
                if (bInQuotes)
                {
                    if (c != '"') oField.Append((char)c);
                    else if (oReader.Peek() == '"') oField.Append((char)oReader.Read());
                    else bInQuotes = false;
                }
                else if (c == '"') bInQuotes = true;
                else if (c == ',')
                {
                    lstFields.Add(oField.ToString());
                    oField.Length = 0;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && oReader.Peek() == '\n') oReader.Read();
                    lstFields.Add(oField.ToString());
                    lstAll.Add(lstFields.ToArray());
                    lstFields.Clear();
                    oField.Length = 0;
                    bAny = false;
                }
                else oField.Append((char)c);
            }
            if (bAny)
            {
                lstFields.Add(oField.ToString());
                lstAll.Add(lstFields.ToArray());
            }
            if (bHasHeaders && lstAll.Count > 0)
            {
                lstAll.RemoveAt(0);
            }
            return lstAll;
        }

        public void Dispose()
        {
            oReader.Dispose();
        }
    }
}
