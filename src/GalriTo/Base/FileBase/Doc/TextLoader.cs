using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GalriTo.Base.FileBase.XLS;

namespace GalriTo.Base.FileBase.Doc
{
    /// <summary>
    /// Reads the text of a Word 97-2003 (.doc) file. The file is a compound file: the
    /// "WordDocument" stream starts with the FIB, which points at the piece table (Clx) in the
    /// "0Table" or "1Table" stream; each piece is a run of 8-bit (cp1252) or UTF-16 text.
    /// Paragraph marks stay '\r' and table cell marks '\a', as Word stores them.
    /// </summary>
    public class TextLoader
    {
        private readonly string sFilePath;

        public TextLoader(string sFilePath)
        {
            this.sFilePath = sFilePath;
        }

        /// <summary>
        /// False when the file is not a compound file holding a Word document.
        /// </summary>
        public bool LoadText(out string sText)
        {
            sText = "";
            byte[] oFile = File.ReadAllBytes(sFilePath);
            Dictionary<string, byte[]> dicStreams = ReadStreams(oFile);
            if (dicStreams == null || !dicStreams.ContainsKey("WordDocument"))
                return false;

            byte[] oWordDoc = dicStreams["WordDocument"];
            if (oWordDoc.Length < 0x1AA || BitConverter.ToUInt16(oWordDoc, 0) != 0xA5EC)
                return false;
            string sTableName = (BitConverter.ToUInt16(oWordDoc, 0x0A) & 0x0200) != 0 ? "1Table" : "0Table";
            if (!dicStreams.ContainsKey(sTableName))
                return false;
            byte[] oTable = dicStreams[sTableName];
            int fcClx = BitConverter.ToInt32(oWordDoc, 0x01A2);
            int lcbClx = BitConverter.ToInt32(oWordDoc, 0x01A6);

            // The Clx is any number of Prc (0x01) followed by one Pcdt (0x02).
            int nPos = fcClx;
            while (nPos < fcClx + lcbClx && oTable[nPos] == 0x01)
                nPos += 3 + BitConverter.ToInt16(oTable, nPos + 1);
            if (nPos >= fcClx + lcbClx || oTable[nPos] != 0x02)
                return false;
            int lcbPlc = BitConverter.ToInt32(oTable, nPos + 1);
            int nPlc = nPos + 5;
            int nPieces = (lcbPlc - 4) / 12;

            StringBuilder oText = new StringBuilder();
            Encoding oAnsi = Encoding.GetEncoding(1252);
            for (int i = 0; i < nPieces; i++)
            {
                int cpStart = BitConverter.ToInt32(oTable, nPlc + i * 4);
                int cpEnd = BitConverter.ToInt32(oTable, nPlc + (i + 1) * 4);
                uint fc = BitConverter.ToUInt32(oTable, nPlc + (nPieces + 1) * 4 + i * 8 + 2);
                int nChars = cpEnd - cpStart;
                if ((fc & 0x40000000) != 0)
                    oText.Append(oAnsi.GetString(oWordDoc, (int)((fc & 0x3FFFFFFF) / 2), nChars));
                else
                    oText.Append(Encoding.Unicode.GetString(oWordDoc, (int)fc, nChars * 2));
            }
            sText = oText.ToString();
            return true;
        }

        /// <summary>
        /// Every stream of the compound file by name, or null when the signature is missing.
        /// </summary>
        private static Dictionary<string, byte[]> ReadStreams(byte[] oFile)
        {
            if (oFile.Length < 512 || BitConverter.ToUInt64(oFile, 0) != 0xE11AB1A1E011CFD0)
                return null;
            int nSectorSize = 1 << BitConverter.ToUInt16(oFile, 0x1E);
            int nMiniSectorSize = 1 << BitConverter.ToUInt16(oFile, 0x20);
            uint nMiniCutoff = BitConverter.ToUInt32(oFile, 0x38);

            // The FAT sectors are listed by the 109 header entries, then by the DIFAT chain.
            List<uint> lstFatSectors = new List<uint>();
            for (int i = 0; i < 109; i++)
                lstFatSectors.Add(BitConverter.ToUInt32(oFile, 0x4C + i * 4));
            uint nDif = BitConverter.ToUInt32(oFile, 0x44);
            while (nDif < (uint)FATMARKERS.FAT_DifSector && SectorOffset(nDif, nSectorSize) + nSectorSize <= oFile.Length)
            {
                int nOff = SectorOffset(nDif, nSectorSize);
                for (int i = 0; i < nSectorSize / 4 - 1; i++)
                    lstFatSectors.Add(BitConverter.ToUInt32(oFile, nOff + i * 4));
                nDif = BitConverter.ToUInt32(oFile, nOff + nSectorSize - 4);
            }
            List<uint> lstFat = new List<uint>();
            foreach (uint nFatSector in lstFatSectors)
            {
                if (nFatSector >= (uint)FATMARKERS.FAT_DifSector)
                    continue;
                int nOff = SectorOffset(nFatSector, nSectorSize);
                for (int i = 0; i < nSectorSize / 4 && nOff + i * 4 + 4 <= oFile.Length; i++)
                    lstFat.Add(BitConverter.ToUInt32(oFile, nOff + i * 4));
            }

            byte[] oDir = ReadChain(oFile, lstFat, BitConverter.ToUInt32(oFile, 0x30), nSectorSize, -1);
            byte[] oMiniFat = ReadChain(oFile, lstFat, BitConverter.ToUInt32(oFile, 0x3C), nSectorSize, -1);
            List<uint> lstMiniFat = new List<uint>();
            for (int i = 0; i + 4 <= oMiniFat.Length; i += 4)
                lstMiniFat.Add(BitConverter.ToUInt32(oMiniFat, i));

            Dictionary<string, byte[]> dicStreams = new Dictionary<string, byte[]>();
            byte[] oMiniStream = new byte[0];
            for (int nEntry = 0; nEntry * 128 + 128 <= oDir.Length; nEntry++)
            {
                int nOff = nEntry * 128;
                STGTY oType = (STGTY)oDir[nOff + 0x42];
                int nNameLen = BitConverter.ToUInt16(oDir, nOff + 0x40);
                string sName = nNameLen >= 2 ? Encoding.Unicode.GetString(oDir, nOff, nNameLen - 2) : "";
                uint nStart = BitConverter.ToUInt32(oDir, nOff + 0x74);
                int nSize = (int)BitConverter.ToUInt32(oDir, nOff + 0x78);
                if (oType == STGTY.STGTY_ROOT)
                    oMiniStream = ReadChain(oFile, lstFat, nStart, nSectorSize, nSize);
                else if (oType == STGTY.STGTY_STREAM && !dicStreams.ContainsKey(sName))
                    dicStreams[sName] = nSize < nMiniCutoff
                        ? ReadMiniChain(oMiniStream, lstMiniFat, nStart, nMiniSectorSize, nSize)
                        : ReadChain(oFile, lstFat, nStart, nSectorSize, nSize);
            }
            return dicStreams;
        }

        private static int SectorOffset(uint nSector, int nSectorSize)
        {
            return (int)((nSector + 1) * nSectorSize);
        }

        /// <summary>
        /// Follows a FAT chain; nSize below 0 reads the whole chain.
        /// </summary>
        private static byte[] ReadChain(byte[] oFile, List<uint> lstFat, uint nSector, int nSectorSize, int nSize)
        {
            MemoryStream oOut = new MemoryStream();
            int nGuard = 0;
            while (nSector < (uint)FATMARKERS.FAT_DifSector && nSector < lstFat.Count && nGuard++ <= lstFat.Count)
            {
                int nOff = SectorOffset(nSector, nSectorSize);
                oOut.Write(oFile, nOff, Math.Min(nSectorSize, oFile.Length - nOff));
                nSector = lstFat[(int)nSector];
            }
            return Trim(oOut.ToArray(), nSize);
        }

        private static byte[] ReadMiniChain(byte[] oMiniStream, List<uint> lstMiniFat, uint nSector, int nMiniSectorSize, int nSize)
        {
            MemoryStream oOut = new MemoryStream();
            int nGuard = 0;
            while (nSector < (uint)FATMARKERS.FAT_DifSector && nSector < lstMiniFat.Count && nGuard++ <= lstMiniFat.Count)
            {
                int nOff = (int)nSector * nMiniSectorSize;
                oOut.Write(oMiniStream, nOff, Math.Min(nMiniSectorSize, oMiniStream.Length - nOff));
                nSector = lstMiniFat[(int)nSector];
            }
            return Trim(oOut.ToArray(), nSize);
        }

        private static byte[] Trim(byte[] oData, int nSize)
        {
            if (nSize < 0 || nSize >= oData.Length)
                return oData;
            byte[] oTrimmed = new byte[nSize];
            Array.Copy(oData, oTrimmed, nSize);
            return oTrimmed;
        }
    }
}
