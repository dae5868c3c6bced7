// Stand-in for iTextSharp (PdfReader, PdfTextExtractor, BadPasswordException), which is not served
// here. It hands the work to PdfPig: the reader opens the document, the extractor returns a page's
// text in content order. Only the members that the program calls are here.

using System;
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using UglyToad.PdfPig.Exceptions;

namespace iTextSharp.text.exceptions
{
    // Thrown when a document is encrypted and can't be opened without its password.
    public class BadPasswordException : IOException
    {
        public BadPasswordException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

namespace iTextSharp.text.pdf
{
    public class PdfReader : IDisposable
    {
        internal readonly PdfDocument Document;

        public PdfReader(string filename)
        {
            try
            {
                Document = PdfDocument.Open(filename);
            }
            catch (PdfDocumentEncryptedException ex)
            {
                throw new iTextSharp.text.exceptions.BadPasswordException(ex.Message, ex);
            }
        }

        public int NumberOfPages => Document.NumberOfPages;

        public void Dispose()
        {
            Document.Dispose();
        }
    }
}

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        // Pages are numbered from 1.
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            return ContentOrderTextExtractor.GetText(reader.Document.GetPage(pageNumber));
        }
    }
}
