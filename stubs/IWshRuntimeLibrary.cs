// Stand-in for the Windows Script Host object model (COM library IWshRuntimeLibrary, wshom.ocx):
// only WshShell.CreateShortcut and the IWshShortcut members that the program calls. The shortcut
// is read from and written to a Shell Link (.lnk) file directly: the target as the link's local
// base path, and the arguments, description and icon location as its string data.

using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string Description { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at sPath when the file exists, else a new empty one; nothing is
        /// written before Save.
        /// </summary>
        public object CreateShortcut(string sPath)
        {
            return new ShellLinkFile(sPath);
        }
    }

    internal class ShellLinkFile : IWshShortcut
    {
        private const int HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, HasName = 0x4, HasRelativePath = 0x8,
            HasWorkingDir = 0x10, HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80;

        private static readonly byte[] LinkClsid = new Guid("00021401-0000-0000-C000-000000000046").ToByteArray();

        private readonly string sLinkPath;

        public string TargetPath { get; set; } = "";
        public string Arguments { get; set; } = "";
        public string Description { get; set; } = "";
        public string IconLocation { get; set; } = "";

        public ShellLinkFile(string sPath)
        {
            sLinkPath = sPath;
            if (File.Exists(sPath))
            {
                Read(File.ReadAllBytes(sPath));
            }
        }

        public void Save()
        {
            int nFlags = HasLinkInfo | IsUnicode | (Description != "" ? HasName : 0) | (Arguments != "" ? HasArguments : 0) | (IconLocation != "" ? HasIconLocation : 0);
            using (BinaryWriter oWriter = new BinaryWriter(File.Create(sLinkPath)))
            {
                oWriter.Write(0x4C);
                oWriter.Write(LinkClsid);
                oWriter.Write(nFlags);
                oWriter.Write(0);
                oWriter.Write(new byte[32]);
                oWriter.Write(1);
                oWriter.Write(new byte[12]);

                byte[] bTarget = Encoding.Default.GetBytes(TargetPath + "\0");
                const int nHeaderSize = 0x1C, nVolumeIdSize = 0x11;
                oWriter.Write(nHeaderSize + nVolumeIdSize + bTarget.Length + 1);
                oWriter.Write(nHeaderSize);
                oWriter.Write(1);
                oWriter.Write(nHeaderSize);
                oWriter.Write(nHeaderSize + nVolumeIdSize);
                oWriter.Write(0);
                oWriter.Write(nHeaderSize + nVolumeIdSize + bTarget.Length);
                oWriter.Write(nVolumeIdSize);
                oWriter.Write(3);
                oWriter.Write(0);
                oWriter.Write(0x10);
                oWriter.Write((byte)0);
                oWriter.Write(bTarget);
                oWriter.Write((byte)0);

                foreach (string sValue in new[] { Description, Arguments, IconLocation })
                {
                    if (sValue != "")
                    {
                        oWriter.Write((ushort)sValue.Length);
                        oWriter.Write(Encoding.Unicode.GetBytes(sValue));
                    }
                }
                oWriter.Write(0);
            }
        }

        private void Read(byte[] bData)
        {
            int nFlags = BitConverter.ToInt32(bData, 20);
            int nPos = 0x4C;
            if ((nFlags & HasLinkTargetIDList) != 0)
            {
                nPos += 2 + BitConverter.ToUInt16(bData, nPos);
            }
            if ((nFlags & HasLinkInfo) != 0)
            {
                int nLocalBasePath = BitConverter.ToInt32(bData, nPos + 16);
                if ((BitConverter.ToInt32(bData, nPos + 8) & 1) != 0)
                {
                    int nStart = nPos + nLocalBasePath, nEnd = Array.IndexOf(bData, (byte)0, nStart);
                    TargetPath = Encoding.Default.GetString(bData, nStart, nEnd - nStart);
                }
                nPos += BitConverter.ToInt32(bData, nPos);
            }
            bool bUnicode = (nFlags & IsUnicode) != 0;
            foreach (int nFlag in new[] { HasName, HasRelativePath, HasWorkingDir, HasArguments, HasIconLocation })
            {
                if ((nFlags & nFlag) == 0)
                {
                    continue;
                }
                int nChars = BitConverter.ToUInt16(bData, nPos);
                int nBytes = bUnicode ? nChars * 2 : nChars;
                string sValue = (bUnicode ? Encoding.Unicode : Encoding.Default).GetString(bData, nPos + 2, nBytes);
                nPos += 2 + nBytes;
                if (nFlag == HasName) Description = sValue;
                else if (nFlag == HasArguments) Arguments = sValue;
                else if (nFlag == HasIconLocation) IconLocation = sValue;
            }
        }
    }
}
