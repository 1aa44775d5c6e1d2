/*
 * Builds an ad hoc Word report from execution records. AdHocPrintDoc copies a template into a
 * .docx whose name comes from a hash of pAgendamentorId, fills its content controls, and inserts
 * one table per record before the DETAILREPORT bookmark. For each record, SpilitText turns the
 * observation into a run with line breaks, and AdHocExecutionImagesPrinting turns the record's
 * first image into a picture cell. GenerateDocument then joins these with the status and creation
 * date into a two-column table inside a throwaway Body, which AdHocPrintDoc clones before
 * inserting. Records come from the static ReportDataSources.ReportGeneration_AdHoc; when it is
 * null or empty, only the date control is filled and no tables are added.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// Declares no fields; the methods pass the open document, cells and runs to each other as
    /// arguments.
    /// </summary>
    public class AdHocReport : AutoTableGeneration
    {
        /// <summary>
        /// Returns a picture cell for the first image in LstImageSet, or null when the image's
        /// extension is not accepted or an exception occurs. An empty list falls back to a
        /// placeholder record named NoImage.jpg. A null list makes FirstOrDefault throw, and the
        /// catch turns that into null. The xElement argument is not read.
        /// </summary>
        private WELMERIA.MSWord.TableCell AdHocExecutionImagesPrinting(WordprocessingDocument oDocument, OpenXmlElement xElement, List<BLAdHocExecutionImages> LstImageSet)
        {
            try
            {
                string imgFilerootPath;
                int loc = 0;
                long width = 0,
                height = 0;
                WELMERIA.MSWord.Paragraph oParaPrev = new WELMERIA.MSWord.Paragraph();
                WELMERIA.MSWord.Table oTable = new WELMERIA.MSWord.Table("9500");
                TableRow oTRow = new TableRow();
                // Image files are looked up in the Images\Execution subfolder of the configured
                // DocumentFileLocation, so that setting must end with a path separator.
                imgFilerootPath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
                // Only the first image of the record is printed, even when the list holds several.
                var obj = LstImageSet.FirstOrDefault();
                string file;
                string strImgPath;
                if (obj == null)
                {
                    obj = new BLAdHocExecutionImages();
                    obj.dbImageName = "NoImage.jpg";
                }
                if (obj != null)
                {

                    ImagePart siteLogo = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                    String imageId = oDocument.MainDocumentPart.GetIdOfPart(siteLogo);

                    // The extension is taken from the ID-prefixed name. For example, ID 7 and
                    // "photo.PNG" give "7_photo.PNG", where the last dot is at index 7, so
                    // Remove(0, 7) leaves ".PNG".
                    loc = (obj.ID.ToString() + "_" + obj.dbImageName).LastIndexOf(".");

                    // A name with no dot makes LastIndexOf return -1, so the extension defaults to
                    // ".jpg".
                    if (loc <= 0)
                    {
                        file = ".jpg";
                    }
                    else
                    {
                        file = (obj.ID.ToString() + "_" + obj.dbImageName).Remove(0, loc);
                    }

                    // The extension is lowercased before the check, so ".PNG" is tested as ".png".
                    if (Utilities.GetExtension().Contains(file.ToLower().ToString()))
                    {
                        strImgPath = imgFilerootPath + obj.dbImageName;
                        // When the named file is missing, the NoImage.jpg placeholder from the
                        // same folder is embedded, but the original name is still passed on.
                        if (!File.Exists(strImgPath))
                        {
                            strImgPath = imgFilerootPath + "NoImage.jpg";
                        }
                        // The image goes into the new part through siteLogo and imageId. width and
                        // height start at 0 and are passed by reference to the cell constructor.
                        return new WELMERIA.MSWord.TableCell(siteLogo, imageId, strImgPath, obj.dbImageName, true, ref width, ref height);
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors are logged under this method's name rather than rethrown. The caller then
                // receives null and GenerateDocument builds an empty left cell.
                Utilities.writeErrorLog(ex, "AdHocExecutionImagesPrinting");
                return null;
            }
        }
        /// <summary>
        /// Turns text into one run and keeps its line structure. For example, "a\nb\nc" becomes
        /// Text a, Break, Text b, Break, Text c, with no Break after the last piece. Text without
        /// "\n" becomes a single Text element, and an empty string gives one empty Text. A null
        /// text throws, so callers check for it first.
        /// </summary>
        public Run SpilitText(string text)
        {
            Run run = new Run();
            // The split uses "\n" only, so for "\r\n" endings each piece except the last keeps its
            // trailing "\r".
            string[] textArray = text.Split(new[] { "\n" }, StringSplitOptions.None);
            if (textArray.Count() > 1)
            {
                int textArrayIdx = 1;
                foreach (string strText in textArray)
                {
                    DocumentFormat.OpenXml.Wordprocessing.Text Text1 = new DocumentFormat.OpenXml.Wordprocessing.Text();
                    Text1.Text = strText;
                    run.Append(Text1);
                    // textArrayIdx counts from 1, so it equals the array length only on the last
                    // piece, and that is where the break is left out.
                    if (textArrayIdx != textArray.Count())
                    {
                        run.Append(new Break());
                    }
                    textArrayIdx = textArrayIdx + 1;
                }
            }
            else
            {
                DocumentFormat.OpenXml.Wordprocessing.Text Text1 = new DocumentFormat.OpenXml.Wordprocessing.Text();
                Text1.Text = text;
                run.Append(Text1);
            }
            return run;
        }




        /// <summary>
        /// Produces the report file and returns its full path. The template is copied to the output
        /// path, content controls are filled, one table per record is inserted, and the document is
        /// saved. The call fails if the template has no DETAILREPORT bookmark while records exist.
        /// </summary>
        public string AdHocPrintDoc(long pAgendamentorId, int pTemplateId, string pVersion, string pTemplateName)
        {
         
            List<BlAdHocExecution> LstExecution = new List<BlAdHocExecution>();
     

            string TemplatePath = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
            // The output folder is created on demand, so the first run on a new
            // DocumentFileLocation does not fail.
            string strOutFilePath = ConfigurationManager.AppSettings["DocumentFileLocation"] + "Documents\\Reports\\AdHoc";
            if (!Directory.Exists(strOutFilePath))
            {
                Directory.CreateDirectory(strOutFilePath);
            }
            // The MD5 hash of the id's text is exactly 16 bytes, which is the size the Guid
            // constructor needs. The same pAgendamentorId therefore always maps to the same file
            // name, and Convert writes to that path again on each call.
            byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(pAgendamentorId.ToString()));
            Guid guid = new Guid(hash);
            string fileName = String.Format("{0}\\{1}_Report.docx", strOutFilePath, guid);
            OpenXmlElement oBookmarkPlace = null;
            List<WELMERIA.MSWord.ContentControlDataSource> LstContentControlsSource = new List<WELMERIA.MSWord.ContentControlDataSource>();
            // The DateTime control shows the date the report is generated in the current culture's
            // short format, not the record date.
            LstContentControlsSource.Add(new WELMERIA.MSWord.ContentControlDataSource { Name = "DateTime", Value = DateTime.Now.ToShortDateString() });

            if (ReportDataSources.ReportGeneration_AdHoc != null)
            {
                LstExecution = ReportDataSources.ReportGeneration_AdHoc.ToList();
            }

            if (LstExecution != null && LstExecution.Count > 0)
            {
                // The reference number comes from the first record only and is trimmed; later
                // records' numbers are not shown.
                LstContentControlsSource.Add(new WELMERIA.MSWord.ContentControlDataSource
                {
                    Name = "ReferenceNumber",
                    Value = LstExecution.FirstOrDefault().dbReferenceNumber.Trim()
                });
            }
            // The template is converted into the output file before it is opened, so every edit
            // below happens on the copy.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(TemplatePath, fileName);
            using (WordprocessingDocument myDoc = WordprocessingDocument.Open(fileName, true))
            {
                MainDocumentPart mainPart = myDoc.MainDocumentPart;
                Document doc = mainPart.Document;
                // Template styles are loaded from the style part before any tables are built.
                WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(mainPart.StyleDefinitionsPart);
                // The bookmark's parent paragraph serves as the insertion anchor for every record
                // table.
                oBookmarkPlace = Utilities.GetBookmarkPlace(myDoc, "DETAILREPORT");
                WELMERIA.MSWord.ContentControls conrols = new WELMERIA.MSWord.ContentControls();
                // Content controls are filled before the tables are inserted.
                conrols.FindAndUpdateContentControlValue(myDoc, LstContentControlsSource);

                if (LstExecution != null && LstExecution.Count > 0)
                {
                    int recordcount = 1;
                    foreach (BlAdHocExecution item in LstExecution)
                    {
                        
                        WELMERIA.MSWord.Paragraph para = new WELMERIA.MSWord.Paragraph();
                        Body b = new Body();

                        Paragraph p = new Paragraph() { RsidParagraphAddition = "00B66809", RsidParagraphProperties = "00B66809", RsidRunAdditionDefault = "00B66809" };

                        Run run2 = new Run();
                        // A record with no observation keeps an empty Run, so the description cell
                        // still gets a paragraph.
                        if (!string.IsNullOrEmpty(item.dbObservation))
                        {
                            run2 = SpilitText(item.dbObservation);
                            // The carriage return is appended after the observation's last line.
                            run2.Append(new CarriageReturn());
                        }
                        // A fresh image part is added to the document for each record.
                        WELMERIA.MSWord.TableCell tableCell = AdHocExecutionImagesPrinting(myDoc, oBookmarkPlace, item.dbImages);
                        Body xBody = GenerateDocument(item.dbStatus, run2, tableCell, item.dbCreatedDate);
                        // The table is cloned because it already belongs to the temporary Body,
                        // and the Open XML SDK will not append an element that has a parent.
                        para.AppendWithoutRun(xBody.GetFirstChild<Table>().CloneNode(true));
                        // Each table is inserted directly before the anchor, after the tables
                        // inserted earlier. Records A, B, C therefore appear in that order, all
                        // above the bookmark's paragraph.
                        oBookmarkPlace.Parent.InsertBeforeSelf(para);

                        recordcount++;
                    }
                }
                doc.Save();
                myDoc.Close();
            }
            return fileName;
        }
      
        /// <summary>
        /// Builds a 2x3 table inside a new Body. The left column is one cell merged over all three
        /// rows and holds the picture. The right column shows the date, the status and the
        /// description, one per row. Only the Body's first table is used by the caller.
        /// </summary>
        public Body GenerateDocument(string status, Run descriptionRun, WELMERIA.MSWord.TableCell tc, DateTime createdDate)
        {
            Document document = new Document();
            Body body1 = new Body();


            Table table1 = new Table();
            TableProperties tableProperties1 = new TableProperties();
            TableStyle tableStyle1 = new TableStyle() { Val = "TableGrid" };
            // Width "0" with Auto type leaves the table width to its content, while the grid fixes
            // two equal columns.
            TableWidth tableWidth1 = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };
            TableLook tableLook1 = new TableLook() { Val = "04A0" };

            tableProperties1.Append(tableStyle1);
            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableLook1);
            TableGrid tableGrid1 = new TableGrid();
            GridColumn gridColumn1 = new GridColumn() { Width = "4788" };
            GridColumn gridColumn2 = new GridColumn() { Width = "4788" };

            tableGrid1.Append(gridColumn1);
            tableGrid1.Append(gridColumn2);

            TableRow tableRow1 = new TableRow() { RsidTableRowAddition = "009E6D7C", RsidTableRowProperties = "009E6D7C" };
            TableRowHeight tableRowHeight1 = new TableRowHeight() { Val = (UInt32Value)759U };
            TableRowProperties tableRowProperties1 = new TableRowProperties();
            // CantSplit keeps the first row, with the picture and date, from breaking across
            // pages.
            CantSplit cantSplit1 = new CantSplit();

            tableRowProperties1.Append(tableRowHeight1);
            tableRowProperties1.Append(cantSplit1);

            tableRow1.Append(tableRowProperties1);

            TableCell tableCell1 = new TableCell();

            if (tc != null)
            {
                // The supplied picture cell replaces the empty one. Its paragraphs are centred and
                // the cell properties are set on it afterwards.
                tableCell1 = tc;
                ParagraphProperties p = new ParagraphProperties
                {
                    Justification = new Justification
                    {
                        Val = JustificationValues.Center
                    }
                };
                // Only direct child paragraphs are centred. Existing properties keep their other
                // settings and only the justification is replaced.
                foreach (Paragraph cellPara in tableCell1.Elements<Paragraph>())
                {
                    if (cellPara.ParagraphProperties == null)
                        cellPara.ParagraphProperties = (ParagraphProperties)p.CloneNode(true);
                    else
                        cellPara.ParagraphProperties.Justification = new Justification { Val = JustificationValues.Center };
                }
            }

            TableCellProperties tableCellProperties2 = new TableCellProperties();
            TableCellWidth tableCellWidth2 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };
            // Restart begins the vertical merge. The left cells of rows two and three carry a
            // VerticalMerge with no value, which continues it, so the picture spans all three
            // rows.
            VerticalMerge verticalMerge1 = new VerticalMerge() { Val = MergedCellValues.Restart };
            TableCellVerticalAlignment tableCellVerticalAlignment1 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

            tableCellProperties2.Append(tableCellWidth2);
            tableCellProperties2.Append(verticalMerge1);
            tableCellProperties2.Append(tableCellVerticalAlignment1);

            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidParagraphProperties = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification2 = new Justification() { Val = JustificationValues.Center };

            paragraphProperties1.Append(justification2);

            // Setting the property replaces any cell properties that came with the supplied cell.
            // An empty paragraph is then added after its content, so an empty cell still ends with
            // a paragraph.
            tableCell1.TableCellProperties = tableCellProperties2;
            tableCell1.Append(paragraph1);

            // The right cell of row one holds a bold "DateTime : " label followed by the record's
            // creation date.
            TableCell tableCell2 = new TableCell();

            TableCellProperties tableCellProperties3 = new TableCellProperties();
            TableCellWidth tableCellWidth3 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };

            tableCellProperties3.Append(tableCellWidth3);

            Paragraph paragraph5 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidParagraphProperties = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            ParagraphProperties paragraphProperties5 = new ParagraphProperties();

            ParagraphMarkRunProperties paragraphMarkRunProperties5 = new ParagraphMarkRunProperties();
            Bold bold13 = new Bold();

            paragraphMarkRunProperties5.Append(bold13);

            paragraphProperties5.Append(paragraphMarkRunProperties5);

            Run run10 = new Run();

            RunProperties runProperties10 = new RunProperties();
            Bold bold14 = new Bold();

            runProperties10.Append(bold14);
            DocumentFormat.OpenXml.Wordprocessing.Text text10 = new DocumentFormat.OpenXml.Wordprocessing.Text() { Space = SpaceProcessingModeValues.Preserve };
            text10.Text = "DateTime : ";

            run10.Append(runProperties10);
            run10.Append(text10);

            Run run11 = new Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text11 = new DocumentFormat.OpenXml.Wordprocessing.Text() { Space = SpaceProcessingModeValues.Preserve };
            // The creation date uses DateTime.ToString, so its format follows the current culture.
            text11.Text = createdDate.ToString();

            run11.Append(text11);

            paragraph5.Append(paragraphProperties5);
            paragraph5.Append(run10);
            paragraph5.Append(run11);
            Paragraph paragraph6 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            tableCell2.Append(tableCellProperties3);
            tableCell2.Append(paragraph5);
            tableCell2.Append(paragraph6);

            tableRow1.Append(tableCell1);
            tableRow1.Append(tableCell2);

            // Row two pairs a merged continuation cell with the "Status : " label and value.
            TableRow tableRow2 = new TableRow() { RsidTableRowAddition = "009E6D7C", RsidTableRowProperties = "009E6D7C" };

            TableRowProperties tableRowProperties2 = new TableRowProperties();
            TableRowHeight tableRowHeight2 = new TableRowHeight() { Val = (UInt32Value)204U };

            tableRowProperties2.Append(tableRowHeight2);

            TableCell tableCell3 = new TableCell();

            TableCellProperties tableCellProperties4 = new TableCellProperties();
            TableCellWidth tableCellWidth4 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };
            // A VerticalMerge with no value continues the merge started in row one.
            VerticalMerge verticalMerge2 = new VerticalMerge();

            tableCellProperties4.Append(tableCellWidth4);
            tableCellProperties4.Append(verticalMerge2);

            Paragraph paragraph7 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            tableCell3.Append(tableCellProperties4);
            tableCell3.Append(paragraph7);

            tableRow2.Append(tableRowProperties2);

            TableCell tableCell4 = new TableCell();

            TableCellProperties tableCellProperties5 = new TableCellProperties();
            TableCellWidth tableCellWidth5 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };

            tableCellProperties5.Append(tableCellWidth5);

            Paragraph paragraph8 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidParagraphProperties = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            ParagraphProperties paragraphProperties6 = new ParagraphProperties();

            ParagraphMarkRunProperties paragraphMarkRunProperties6 = new ParagraphMarkRunProperties();
            Bold bold15 = new Bold();

            paragraphMarkRunProperties6.Append(bold15);

            paragraphProperties6.Append(paragraphMarkRunProperties6);

            Run run12 = new Run();

            RunProperties runProperties11 = new RunProperties();
            Bold bold16 = new Bold();

            runProperties11.Append(bold16);
            DocumentFormat.OpenXml.Wordprocessing.Text text12 = new DocumentFormat.OpenXml.Wordprocessing.Text() { Space = SpaceProcessingModeValues.Preserve };
            text12.Text = "Status : ";

            run12.Append(runProperties11);
            run12.Append(text12);

            Run run13 = new Run();
            DocumentFormat.OpenXml.Wordprocessing.Text text13 = new DocumentFormat.OpenXml.Wordprocessing.Text() { Space = SpaceProcessingModeValues.Preserve };
            // The status is written as given; a null status leaves the Text empty.
            text13.Text = status;

            run13.Append(text13);

            paragraph8.Append(paragraphProperties6);
            paragraph8.Append(run12);
            paragraph8.Append(run13);
            Paragraph paragraph9 = new Paragraph();

            tableCell4.Append(tableCellProperties5);
            tableCell4.Append(paragraph8);
            tableCell4.Append(paragraph9);

            tableRow2.Append(tableCell3);
            tableRow2.Append(tableCell4);

            TableRow tableRow3 = new TableRow();

            TableRowProperties tableRowProperties3 = new TableRowProperties();
            // Row three has the largest fixed height and holds the description beside the last
            // merged cell.
            TableRowHeight tableRowHeight3 = new TableRowHeight() { Val = (UInt32Value)4256U };

            tableRowProperties3.Append(tableRowHeight3);

            tableRow3.Append(tableRowProperties3);

            TableCell tableCell5 = new TableCell();

            TableCellProperties tableCellProperties6 = new TableCellProperties();
            TableCellWidth tableCellWidth6 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };
            VerticalMerge verticalMerge3 = new VerticalMerge();

            tableCellProperties6.Append(tableCellWidth6);
            tableCellProperties6.Append(verticalMerge3);
            Paragraph paragraph10 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            tableCell5.Append(tableCellProperties6);
            tableCell5.Append(paragraph10);

            TableCell tableCell6 = new TableCell();

            TableCellProperties tableCellProperties7 = new TableCellProperties();
            TableCellWidth tableCellWidth7 = new TableCellWidth() { Width = "4788", Type = TableWidthUnitValues.Dxa };

            tableCellProperties7.Append(tableCellWidth7);
            Paragraph paragraph11 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidParagraphProperties = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };
            // descriptionRun is appended as is, so it must not already belong to another element.
            // AdHocPrintDoc builds a new run for each record.
            paragraph11.Append(descriptionRun);
            Paragraph paragraph12 = new Paragraph() { RsidParagraphAddition = "009E6D7C", RsidRunAdditionDefault = "009E6D7C" };

            tableCell6.Append(tableCellProperties7);
            tableCell6.Append(paragraph11);
            tableCell6.Append(paragraph12);

            tableRow3.Append(tableCell5);
            tableRow3.Append(tableCell6);

            // Properties and grid are appended before the rows, matching the child order Word
            // expects for a table.
            table1.Append(tableProperties1);
            table1.Append(tableGrid1);
            table1.Append(tableRow1);
            table1.Append(tableRow2);
            table1.Append(tableRow3);

            body1.Append(table1);
            return body1;
        }
    }
}
