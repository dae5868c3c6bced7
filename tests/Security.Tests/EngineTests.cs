using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GalriTo;
using GalriTo.Base;
using GalriTo.Base.BrowserBase.Firefox;
using GalriTo.Base.FileBase;
using GalriTo.Base.FileBase.Doc;
using GalriTo.Helper;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The engine's own readers, securing and cleaning, each on a small file made here. None of
    /// them reaches GlobalObjects.
    /// </summary>
    public class EngineTests : IDisposable
    {
        private readonly string sDir = Path.Combine(Path.GetTempPath(), "EngineTests_" + Guid.NewGuid().ToString("N"));

        public EngineTests()
        {
            Directory.CreateDirectory(sDir);
        }

        public void Dispose()
        {
            Directory.Delete(sDir, true);
        }

        [Fact]
        public void DocTextComesFromThePieceTable()
        {
            string sFile = Path.Combine(sDir, "a.doc");
            File.WriteAllBytes(sFile, MakeDoc("card 4111 1111 1111 1111\r"));

            Assert.True(new TextLoader(sFile).LoadText(out string sText));
            Assert.Equal("card 4111 1111 1111 1111\r", sText);
        }

        [Fact]
        public void DocxTextIsOneLinePerParagraph()
        {
            string sFile = Path.Combine(sDir, "a.docx");
            byte[] oXml = Encoding.UTF8.GetBytes("<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                + "<w:p><w:r><w:t>ssn</w:t><w:tab/><w:t>078-05-1120</w:t></w:r></w:p><w:p><w:r><w:t>end</w:t></w:r></w:p></w:body></w:document>");
            using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream oZip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(sFile)))
            {
                oZip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("word/document.xml"));
                oZip.Write(oXml, 0, oXml.Length);
            }

            Assert.Equal("ssn\t078-05-1120" + Environment.NewLine + "end" + Environment.NewLine, new cDocxToText().ExtractText(sFile));
        }

        [Fact]
        public void SecuredFileIsZippedWithThePassword()
        {
            string sSecureDir = Path.Combine(sDir, "secure");
            string sFile = Path.Combine(sDir, "note.txt");
            Directory.CreateDirectory(sSecureDir);
            File.WriteAllText(sFile, "secret");

            Assert.True(cGzipCompression.CompressDiWithPw(sSecureDir, "master"));
            Assert.True(cGzipCompression.AddFileToZip(sFile, sSecureDir, "master"));

            using (ICSharpCode.SharpZipLib.Zip.ZipFile oZip = new ICSharpCode.SharpZipLib.Zip.ZipFile(sSecureDir + ".zip"))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry oEntry = oZip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Single();
                Assert.True(oEntry.IsCrypted);
                oZip.Password = "master";
                using (StreamReader oReader = new StreamReader(oZip.GetInputStream(oEntry)))
                    Assert.Equal("secret", oReader.ReadToEnd());
            }
        }

        [Fact]
        public void FirefoxCleanerRemovesTheSitesLogins()
        {
            string sLogins = Path.Combine(sDir, "logins.json");
            File.WriteAllText(sLogins, "{\"logins\":[{\"hostname\":\"https://a.example\"},{\"hostname\":\"https://b.example\"}]}");
            cPassword oPassword = new cPassword { sChomeDataBasePath = sLogins, sFileOrSite = "https://a.example" };
            List<string> lstReported = new List<string>();
            cFirefoxUtils oCleaner = new cFirefoxUtils();
            oCleaner.CleanSectionItem += (oType, oSubType, sGuid) => lstReported.Add(sGuid);

            Assert.Equal(1, oCleaner.CleanPassword(new List<cPassword> { oPassword }));
            Assert.Equal(new[] { oPassword.sGuid }, lstReported);
            Assert.DoesNotContain("a.example", File.ReadAllText(sLogins));
            Assert.Contains("b.example", File.ReadAllText(sLogins));
        }

        /// <summary>
        /// A compound file of 512-byte sectors: FAT, directory, then a 4096-byte WordDocument
        /// stream (FIB, text at 0x400) and a 4096-byte 0Table stream holding a one-piece Clx.
        /// </summary>
        private static byte[] MakeDoc(string sText)
        {
            byte[] oFile = new byte[512 * 19];
            Action<int, uint> Put = (nOff, nVal) => BitConverter.GetBytes(nVal).CopyTo(oFile, nOff);
            BitConverter.GetBytes(0xE11AB1A1E011CFD0).CopyTo(oFile, 0);
            Put(0x18, 0x0003003E); Put(0x1C, 0x0009FFFE); Put(0x20, 6); Put(0x2C, 1); Put(0x30, 1);
            Put(0x38, 4096); Put(0x3C, 0xFFFFFFFE); Put(0x44, 0xFFFFFFFE);
            for (int i = 0; i < 109; i++)
                Put(0x4C + i * 4, i == 0 ? 0u : 0xFFFFFFFF);
            // FAT (sector 0): itself, the directory, then the two 8-sector streams.
            for (int i = 0; i < 128; i++)
                Put(512 + i * 4, i == 0 ? 0xFFFFFFFD : i == 1 || i == 9 || i == 17 ? 0xFFFFFFFE : i < 17 ? (uint)(i + 1) : 0xFFFFFFFF);
            // Directory (sector 1): root, WordDocument, 0Table.
            string[] arrNames = { "Root Entry", "WordDocument", "0Table" };
            for (int i = 0; i < 3; i++)
            {
                int nOff = 1024 + i * 128;
                Encoding.Unicode.GetBytes(arrNames[i]).CopyTo(oFile, nOff);
                Put(nOff + 0x40, (uint)(arrNames[i].Length + 1) * 2);
                oFile[nOff + 0x42] = (byte)(i == 0 ? 5 : 2);
                Put(nOff + 0x74, i == 0 ? 0xFFFFFFFE : i == 1 ? 2u : 10u);
                Put(nOff + 0x78, i == 0 ? 0u : 4096u);
            }
            int nWord = 512 * 3, nTable = 512 * 11;
            Put(nWord, 0xA5EC); Put(nWord + 0x1A2, 0); Put(nWord + 0x1A6, 21);
            Encoding.ASCII.GetBytes(sText).CopyTo(oFile, nWord + 0x400);
            oFile[nTable] = 0x02; Put(nTable + 1, 16); Put(nTable + 5, 0); Put(nTable + 9, (uint)sText.Length);
            Put(nTable + 15, 0x400 * 2 | 0x40000000);
            return oFile;
        }
    }
}
