using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace WELMERIA.PDF
{
    /// <summary>
    /// Builds the PDF report for one run with iTextSharp.
    /// </summary>
    public class Generate
    {
        /// <param name="executionId">Execution Id</param>
        /// <returns>Return the file name of MC report</returns>
        public string McReport(long executionId)
        {

            // The file name is the prefix from GetFileType followed by the execution id, for
            // example prefix plus 42 gives a name ending in 42.pdf.
            String fileName = LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.MainReportPDF, false);
            fileName = String.Format("{0}{1}.pdf", fileName, executionId);

            //Step 1: Create pdf file
            Document pdfDocument = new Document();
            // FileMode.Create overwrites an earlier report for the same execution id.
            System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
            PdfWriter writer = PdfWriter.GetInstance(pdfDocument, stream);


            //Step : Open the PDF Document to write
            pdfDocument.Open();

            //Step 2:Create table
            CreateTable(pdfDocument, 2);
            // AddHeader is called after the table has been added, with the page number current at
            // that moment.
            pdfDocument.AddHeader("aa", writer.PageNumber.ToString());

            //Step 6:close the PDF Document
            pdfDocument.Close();
            stream.Close();
            return fileName;
        }

        /// <summary>
        /// Create a table in PDF Document
        /// </summary>
        /// <param name="pdfDocument">pdfDocument</param>
        /// <param name="columnsCount">Number of columns in table</param>
        private void CreateTable(Document pdfDocument, int columnsCount)
        {
            // The widths array below must have exactly columnsCount entries, and the heading
            // assumes two columns.
            PdfPTable pdfTable = new PdfPTable(columnsCount);

            //cell to hold heading
            PdfPCell cell = new PdfPCell(new Phrase("This is Heading"));

            //set total width of table
            pdfTable.TotalWidth = 200f;
            // 160 plus 40 points matches the 200 point total width, giving the first column four
            // fifths of the table.
            float[] widths = new float[] { 160f, 40f };
            pdfTable.SetWidths(widths);

            //Make cell span two columns
            cell.Colspan = 2;

            //Give Alignment to heading
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            // A colspan of 2 makes the heading fill the whole first row, so the following cells
            // begin the second row.
            pdfTable.AddCell(cell);

            cell = new PdfPCell(new Phrase("Col 1 Row 1"));
            pdfTable.AddCell(cell);

            cell = new PdfPCell(new Phrase("Col 1 Row 1"));
            pdfTable.AddCell(cell);


            //add the cell to pdfdocument
            pdfDocument.Add(pdfTable);
        }

        private void FormatText()
        { 
        
        }
      

    }
}
