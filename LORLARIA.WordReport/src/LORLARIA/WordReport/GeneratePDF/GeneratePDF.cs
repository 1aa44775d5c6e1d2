using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LORLARIA.WordReport.GeneratePDF
{
    /// <summary>
    /// Turns a finished Word report into a PDF beside it and locks the PDF against changes.
    /// </summary>
    public static class GeneratePDF
    {
        /// <summary>
        /// Writes the text of the paragraphs and tables of the Word file pFileName, in document
        /// order, into a PDF of the same name with the extension ".pdf", replacing any file of that
        /// name, secures it with PdfSetSecurity and returns the PDF's path.
        /// </summary>
        public static string PrintFile(string pFileName)
        {
            string pdfFile = Path.ChangeExtension(pFileName, ".pdf");
            Document document = new Document(PageSize.A4, 50, 50, 50, 50);
            using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(pFileName, false))
            using (FileStream stream = new FileStream(pdfFile, FileMode.Create))
            {
                PdfWriter.GetInstance(document, stream);
                document.Open();
                Word.Body body = wordDocument.MainDocumentPart.Document.Body;
                foreach (var element in body.Elements())
                {
                    if (element is Word.Paragraph)
                    {
                        document.Add(new Paragraph(element.InnerText));
                    }
                    else if (element is Word.Table)
                    {
                        AddTable(document, (Word.Table)element);
                    }
                }
                document.Close();
            }
            PdfSetSecurity(pdfFile);
            return pdfFile;
        }

        /// <summary>
        /// Encrypts the PDF pFileName in place: it opens without a password and may be printed,
        /// but not changed; the owner password is a random one.
        /// </summary>
        public static void PdfSetSecurity(string pFileName)
        {
            byte[] content = File.ReadAllBytes(pFileName);
            using (PdfReader reader = new PdfReader(content))
            using (FileStream stream = new FileStream(pFileName, FileMode.Create))
            {
                PdfEncryptor.Encrypt(reader, stream, true, null, null, PdfWriter.AllowPrinting);
            }
        }

        /// <summary>
        /// One PDF table per Word table, as many columns as its widest row; each cell holds the
        /// Word cell's text.
        /// </summary>
        private static void AddTable(Document document, Word.Table table)
        {
            var rows = table.Elements<Word.TableRow>().ToList();
            int columns = rows.Count == 0 ? 0 : rows.Max(r => r.Elements<Word.TableCell>().Count());
            if (columns == 0)
            {
                return;
            }
            PdfPTable pdfTable = new PdfPTable(columns) { WidthPercentage = 100 };
            foreach (var row in rows)
            {
                var cells = row.Elements<Word.TableCell>().ToList();
                for (int i = 0; i < columns; i++)
                {
                    pdfTable.AddCell(new Phrase(i < cells.Count ? cells[i].InnerText : string.Empty));
                }
            }
            document.Add(pdfTable);
        }
    }
}
