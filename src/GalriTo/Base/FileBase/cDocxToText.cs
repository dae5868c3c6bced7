using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace GalriTo.Base.FileBase
{
    /// <summary>
    /// Reads the text of a Word 2007+ (.docx) file: word/document.xml of the zip package, one line
    /// per paragraph, tabs and line breaks kept.
    /// </summary>
    public class cDocxToText
    {
        private static readonly XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public string ExtractText(string sFilePath)
        {
            StringBuilder oText = new StringBuilder();
            using (FileStream oStream = File.OpenRead(sFilePath))
            using (ZipArchive oZip = new ZipArchive(oStream, ZipArchiveMode.Read))
            {
                ZipArchiveEntry oEntry = oZip.GetEntry("word/document.xml");
                if (oEntry == null)
                    return "";
                using (Stream oXml = oEntry.Open())
                {
                    foreach (XElement oPara in XDocument.Load(oXml).Descendants(w + "p"))
                    {
                        oText.AppendLine(string.Concat(oPara.Descendants().Select(X =>
                            X.Name == w + "t" ? X.Value : X.Name == w + "tab" ? "\t" : X.Name == w + "br" ? Environment.NewLine : "")));
                    }
                }
            }
            return oText.ToString();
        }
    }
}
