/*
 * Builds a checklist inspection report as a PDF with iTextSharp, and merges existing PDFs into one
 * file. PDFGenerate reads its header, score, comment, recommendation, finding and signature data
 * from the first ClientDetails entry and its checklist rows from the static
 * ReportGenration_CheckListExecutionData source, writes them in a fixed section order on
 * custom-size pages, and returns the path of the file it wrote in the MainReportPDF folder. In its
 * row loop, locals such as isQuestion, isLevel, questionDesc and Ansdesc carry state from a level
 * or question row to the answer row after it, and AssignHeading turns each row's parent-ID depth
 * into the heading style that picks level colours. The merge methods copy every page of each
 * input, in the order given, into a new GUID-named file through PdfCopy. The temp variant can
 * first splice an "original" file with its "duplicate" twin, and then passes the result to
 * PdfSetSecurity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LORLARIA.WordReport.DataSource;
using iTextSharp.text.html.simpleparser;
using WELMERIA.MSWord;
using System.IO;
using static WELMERIA.MSWord.Formatting;
using LORLARIA.WordReport;
using System.Drawing.Printing;
using System.Drawing;
using PI.TranslationLayer;
using WELMERIA.Utilities;

namespace LORLARIA.WordReport
{
   /// <summary>
   /// Holds one instance field that PDFGenerate writes for each row and one static counter shared
   /// by every instance. Apart from those, each method keeps its state in locals and works through
   /// files on disk.
   /// </summary>
   public class WelmeriaPDFGenerate
    {
        /// <summary>
        /// Static, so one value is shared by every instance and thread in the process. Within this
        /// class it is only written, and it is reset to 0 at the start of each PDFGenerate call.
        /// </summary>
        public static long tblcount = 0;
        /// <summary>
        /// Written by PDFGenerate for each checklist row: it is reset to false at the start of
        /// every row and set to true when a visible question row is drawn. No method in this class
        /// reads it.
        /// </summary>
        private bool IslevelOrQuestion;
        /// <summary>
        /// Only lstdetails[0] is read, so the list must hold at least one entry or the indexer
        /// throws before any file is created. FormatSettings.lstHeaders is indexed at 0, 1 and 2,
        /// so it needs at least three header styles. On success, the method returns the full path
        /// of the PDF it wrote.
        /// </summary>
        public string PDFGenerate(List<ClientDetails> lstdetails)
        {
            // Resets the shared static counter on every call, so its value never carries over from
            // an earlier report.
            tblcount = 0;
            try
            {
                // Starts as an empty list and is replaced further down by a copy of the static
                // report data source before any row is read.
                List<BLCheckListExecution> _dt = new List<BLCheckListExecution>();
                // Supplies the header styles (font name, size, font colour, background colour)
                // that drive every heading font and level-row background below.
                FormatSettings formatSettings = new FormatSettings();

                // Counts answered options inside an answer row. It is raised once for each
                // answered option and set back to 0 by the reset rules in the answer loop, so it
                // never affects which cells are drawn.
                int completedScale = 0;
                // Depth of the current row, taken from the number of colon-separated parts in its
                // parent-ID chain. It is 0 when the chain is empty.
                int Levelcount = 0;
                // Holds the answer text drawn for the current row. It is cleared at the start of
                // every row, so when it is still empty at the comment step, no answer cell was
                // drawn for that row.
                string Ansdesc = string.Empty;
                Color font_Color = Color.Black;
                // getColor parses an HTML colour code with ColorTranslator.FromHtml. For example,
                // "#FF0000" gives pure red. The header-0 font colour is used only for fontH1
                // (level headings).
                font_Color = getColor(formatSettings.lstHeaders[0].FONTCOLOR);
                iTextSharp.text.Font fontH1 = iTextSharp.text.FontFactory.GetFont(formatSettings.lstHeaders[0].FONTNAME, (float)formatSettings.lstHeaders[0].FONTSIZE, new iTextSharp.text.BaseColor(font_Color));
                // fontH2 and fontComent share header 0's face and size but take the library's
                // default colour. fontH2 is used for question, answer and list text, and
                // fontComent for section titles and labels.
                iTextSharp.text.Font fontH2 = iTextSharp.text.FontFactory.GetFont(formatSettings.lstHeaders[0].FONTNAME, (float)formatSettings.lstHeaders[0].FONTSIZE);
                iTextSharp.text.Font fontComent = iTextSharp.text.FontFactory.GetFont(formatSettings.lstHeaders[0].FONTNAME, (float)formatSettings.lstHeaders[0].FONTSIZE);
                // The H2 colour from the first detail entry is used to colour the horizontal
                // rules. When it is null or empty, the rules stay blue.
                string dbFormatColorH2 = lstdetails[0].dbFormatColorH2;
                Color borderFontColor = Color.Blue;
                if (!string.IsNullOrEmpty(dbFormatColorH2))
                {
                    borderFontColor = getColor(dbFormatColorH2);
                }
                // Helvetica at 6 points, with style value 1, which is iTextSharp's bold flag. It
                // is used only to draw the underscore rule lines in borderFontColor.
                iTextSharp.text.Font fontH5 = iTextSharp.text.FontFactory.GetFont("Helvetica", 6, 1, new iTextSharp.text.BaseColor(borderFontColor));
                // The file name is the MainReportPDF folder path joined directly to ReportFileName
                // plus ".pdf". No separator is inserted, so the folder string from Utilities has
                // to end with one.
                string DocumentFile = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);
                DocumentFile = string.Format("{0}{1}.pdf", DocumentFile, lstdetails[0].ReportFileName);

                // Custom page of 900 by 700 points, wider than it is tall. All relative column
                // widths below are divided out of this page width less the margins.
                Document document = new Document(new iTextSharp.text.Rectangle(900, 700));
                // FileMode.Create overwrites any existing report with the same ReportFileName
                // without warning.
                FileStream stream = new FileStream(DocumentFile, FileMode.Create);
                // Binds the writer to the document. This has to happen before Open, because
                // content added to a document with no writer is not written anywhere.
                PdfWriter writer = PdfWriter.GetInstance(document, stream);

                // The page-event handler is attached before Open, so its callbacks see the
                // document opening and every page added after that.
                ITextEvents pageEvents = new ITextEvents();
                writer.PageEvent = pageEvents;
                // No element may be added before Open; iTextSharp throws if content is added to a
                // document that is not open.
                document.Open();
                // Two blank paragraphs push the logo block down from the top margin.
                document.Add(new iTextSharp.text.Paragraph("\n"));
                document.Add(new iTextSharp.text.Paragraph("\n"));
                // Top banner table with five equal columns: the logo cell on the left and, beside
                // it, a nested table holding the checklist name, author and date.
                PdfPTable logoTable = new PdfPTable(5);
                // LOGO
                String logoFolder = Utilities.GetFileType(Utilities.FileType.ClientLogo, false);
                // First tries a client-specific logo named from ClientId plus "_Logo.png". If that
                // file is missing, it falls back to a shared "Logo.png" in the same folder.
                String rpath = string.Format("{0}{1}{2}", logoFolder, lstdetails[0].ClientId, @"_Logo.png");
                if (!File.Exists(rpath))
                { rpath = string.Format("{0}{1}", logoFolder, "Logo.png"); }
                // When neither logo file exists, an empty cell of the same span is added instead,
                // so the banner keeps its column layout.
                if (File.Exists(rpath))
                {
                    iTextSharp.text.Image Logo = iTextSharp.text.Image.GetInstance(rpath);
                    // Draws the logo at 17 percent of its pixel size, which keeps large source
                    // images inside the banner.
                    Logo.ScalePercent(17f);
                    iTextSharp.text.pdf.PdfPCell logocell = new PdfPCell(Logo);
                    logocell.Colspan = 2;
                    // Border 0 draws no border lines, so the logo area blends into the page.
                    logocell.Border = 0;
                    logocell.HorizontalAlignment = Element.ALIGN_LEFT;
                    logoTable.AddCell(logocell);
                }
                else
                {
                    iTextSharp.text.pdf.PdfPCell logocell = new PdfPCell(new Phrase(""));
                    logocell.Colspan = 2;
                    logocell.Border = 0;
                    logocell.HorizontalAlignment = Element.ALIGN_LEFT;
                    logoTable.AddCell(logocell);
                }

                // Blank spacer cell, added twice below between the stacked labels.
                iTextSharp.text.pdf.PdfPCell nullCell = new PdfPCell(new Phrase("\n"));
                nullCell.Padding = 0;
                nullCell.Colspan = 3;
                nullCell.Border = 0;
                nullCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                nullCell.HorizontalAlignment = Element.ALIGN_LEFT;

                // The checklist-name label uses header 1's font. The author and date label
                // (LabelfntH2) uses header 0's font name with header 2's size, so both font name
                // and size must be valid in those entries.
                iTextSharp.text.Font LabelfntH1 = iTextSharp.text.FontFactory.GetFont(formatSettings.lstHeaders[1].FONTNAME, (float)formatSettings.lstHeaders[1].FONTSIZE);
                iTextSharp.text.Font LabelfntH2 = iTextSharp.text.FontFactory.GetFont(formatSettings.lstHeaders[0].FONTNAME, (float)formatSettings.lstHeaders[2].FONTSIZE);

                // A single-column table that stacks a spacer, the checklist name, a spacer, the
                // author line, a spacer and the date line. It is then nested into the banner.
                PdfPTable logoTable2 = new PdfPTable(1);
                iTextSharp.text.pdf.PdfPCell ChecklisttypeCell = new PdfPCell(new Phrase((Convert.ToString(lstdetails[0].ChecklistName)), LabelfntH1));
                ChecklisttypeCell.Padding = 0;
                ChecklisttypeCell.Colspan = 3;
                ChecklisttypeCell.Border = 0;
                ChecklisttypeCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                ChecklisttypeCell.HorizontalAlignment = Element.ALIGN_LEFT;



                iTextSharp.text.pdf.PdfPCell nullCell1 = new PdfPCell(new Phrase("\n"));
                nullCell1.Padding = 0;
                nullCell1.Colspan = 3;
                nullCell1.Border = 0;
                nullCell1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                nullCell1.HorizontalAlignment = Element.ALIGN_LEFT;
                // Translation.GetString takes a resource key and a fallback text. The translated
                // label is followed directly by the technician name, so any spacing comes from the
                // label itself.
                iTextSharp.text.pdf.PdfPCell UsernameCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_CreatedBy","Realizado por: ") + (Convert.ToString(lstdetails[0].Technicianname)), LabelfntH2));
              
                UsernameCell.Padding = 0;
                UsernameCell.Colspan = 3;
                UsernameCell.Border = 0;
                UsernameCell.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                UsernameCell.HorizontalAlignment = Element.ALIGN_LEFT;


                // When there is no completion date, dateStr stays empty and only the "Date" label
                // is printed. Otherwise, the value is turned into a string here and parsed back at
                // the next step. Both conversions use the current culture, so the round trip is
                // consistent on one machine.
                string dateStr = lstdetails[0].InspectionCompletedate == null ? string.Empty : Convert.ToString(lstdetails[0].InspectionCompletedate);
                var InspectionDate = LORLARIA.TranslationLayer.Translation.GetString("lbl_Date","Data: ");
                // Formats the date as two-digit day, two-digit month and four-digit year,
                // separated by hyphens. The same pattern is reused in the signature block at the
                // end.
                iTextSharp.text.pdf.PdfPCell DateCell2 = new PdfPCell(new Phrase((dateStr != string.Empty ? InspectionDate + Convert.ToDateTime(dateStr).ToString("dd-MM-yyyy") : InspectionDate + string.Empty), LabelfntH2));
                DateCell2.Padding = 0;
                DateCell2.Colspan = 3;
                DateCell2.VerticalAlignment = PdfPCell.ALIGN_CENTER;
                DateCell2.Border = 0;
                DateCell2.HorizontalAlignment = Element.ALIGN_LEFT;

                logoTable2.AddCell(nullCell1);
                logoTable2.AddCell(ChecklisttypeCell);
                logoTable2.AddCell(nullCell);
                logoTable2.AddCell(UsernameCell);
                logoTable2.AddCell(nullCell);
                logoTable2.AddCell(DateCell2);

                // Wraps the stacked label table in a borderless cell so it can sit beside the logo
                // in the five-column banner.
                iTextSharp.text.pdf.PdfPCell wrapCell = new PdfPCell(logoTable2);
                wrapCell.Padding = 0;
                wrapCell.Colspan = 4;
                wrapCell.Border = 0;
                wrapCell.HorizontalAlignment = Element.ALIGN_CENTER;
                logoTable.AddCell(wrapCell);
                document.Add(logoTable);

                // The horizontal rule is a long run of underscores in the small bold rule font.
                // Its length, not a drawn line, sets how far it reaches across the page.
                iTextSharp.text.Paragraph horizontalLine = new iTextSharp.text.Paragraph("_______________________________________________________________________________________________________________________________________________________________________________________________________________________________________________________", fontH5);
                document.Add(horizontalLine);
                document.Add(new iTextSharp.text.Paragraph("\n"));

                // Five-column summary table. The first row holds the entity name over three
                // columns and the right-aligned inspection code over two. Then comes a blank row,
                // then the conclusion row, whose layout depends on pformatype.
                PdfPTable RestaurantTable = new PdfPTable(5);
                iTextSharp.text.pdf.PdfPCell RestaurantCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Restaurant","Restaurante: ") + Convert.ToString(lstdetails[0].EntityName)));
                RestaurantCell.Colspan = 3;
                RestaurantCell.Border = 0;
                RestaurantCell.HorizontalAlignment = Element.ALIGN_LEFT;
                RestaurantTable.AddCell(RestaurantCell);

                iTextSharp.text.pdf.PdfPCell InspectionCodeCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Ref","Ref: ") + Convert.ToString(lstdetails[0].InspectionCode)));
                InspectionCodeCell.Colspan = 2;
                InspectionCodeCell.Border = 0;
                InspectionCodeCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                RestaurantTable.AddCell(InspectionCodeCell);

                // Full-width blank cell used as a spacer row. It is added again as a trailing
                // spacer in the scored layout.
                iTextSharp.text.pdf.PdfPCell npCell = new PdfPCell(new Phrase("\n"));
                npCell.Colspan =5;
                npCell.Border = 0;
                RestaurantTable.AddCell(npCell);
               
                // Format type 7 is the scored layout. The conclusion (critical count plus " FC")
                // takes three columns, and the obtained score takes the right two. Every other
                // value gets the conclusion across all five columns and no score.
                if (lstdetails[0].pformatype == 7)
                {
                    iTextSharp.text.pdf.PdfPCell CriticalCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Conclusion","Conclusão: ") + lstdetails[0].CriticalCount + " FC"));
                    CriticalCell.Colspan = 3;
                    CriticalCell.Border = 0;
                    CriticalCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    RestaurantTable.AddCell(CriticalCell);

                    var baseLocale = LORLARIA.TranslationLayer.Translation.GetString("lbl_PdfScore","Pontuação obtida");
                    // Both values use the "#0.00" pattern with the current culture's decimal
                    // separator. For example, a ScaleValue of 7.5 and a TotalscaleValue of 10
                    // print as "7.50 / 10.00" on a dot-decimal system.
                    iTextSharp.text.pdf.PdfPCell ScoreCell = new PdfPCell(new Phrase(baseLocale + ": " + lstdetails[0].ScaleValue.ToString("#0.00") + " / " + lstdetails[0].TotalscaleValue.ToString("#0.00")));
                    ScoreCell.Colspan = 2;
                    ScoreCell.Border = 0;
                    ScoreCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                    RestaurantTable.AddCell(ScoreCell);
                    RestaurantTable.AddCell(npCell);
                    document.Add(RestaurantTable);
                }
                else
                {
                    iTextSharp.text.pdf.PdfPCell CriticalCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Conclusion","Conclusão: ") + lstdetails[0].CriticalCount + " FC"));
                    // Colspan 5 fills the whole row, so this single cell completes the row on its
                    // own.
                    CriticalCell.Colspan = 5;
                    CriticalCell.Border = 0;
                    CriticalCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    RestaurantTable.AddCell(CriticalCell);
                    document.Add(RestaurantTable);
                }

                iTextSharp.text.Paragraph horizontalLine1 = new iTextSharp.text.Paragraph("_______________________________________________________________________________________________________________________________________________________________________________________________________________________________________________________", fontH5);
                document.Add(horizontalLine1);
                document.Add(new iTextSharp.text.Paragraph("\n"));
              
                // ToList builds a new list, so the removals below change this copy and not the
                // static source list. The row objects themselves are still shared with the source.
                _dt = LORLARIA.WordReport.DataSource.ReportDataSources.ReportGenration_CheckListExecutionData.ToList();

                // Rows flagged hidden. They are dropped, and so are their direct children.
                var lstparent = _dt.Where(a => a.dbHideinReport == true).Select(a => a).ToList();
                // The join is built on the full list before the next filter reassigns _dt, so it
                // still sees the hidden rows. It matches children whose dbParentId equals a hidden
                // row's dbID_PI_ChecklistConfiguration. Only one level is covered: a grandchild of
                // a hidden row is dropped only if it is hidden itself or its own parent is hidden.
                IEnumerable<BLCheckListExecution> lstRemoveAnswers = (from a in _dt
                                                                      join b in lstparent on a.dbParentId equals b.dbID_PI_ChecklistConfiguration
                                                                      select a);
                // After this filter, every remaining row has dbHideinReport false.
                _dt = _dt.Where(a => a.dbHideinReport == false).ToList();
                // lstRemoveAnswers is a lazy query, so each Contains call re-runs the join against
                // the full list captured above.
                _dt.RemoveAll(input => lstRemoveAnswers.Contains(input));

                // When every row was filtered out, the checklist table is skipped entirely and the
                // report goes straight to the comments section.
                if (_dt.Count > 0)
                {
                    // These locals carry state from one row to the next. A question row sets
                    // isQuestion and questionDesc, a level row sets isLevel, and the answer row
                    // that follows reads them.
                    bool isQuestion = false;
                    bool isAnswered = false;
                    string questionDesc = string.Empty;
                    bool isLevel = false;
                    // The three columns are the critical flag, the question text and the answer. A
                    // question row fills the first two, and the answer row that follows fills the
                    // third, completing the table row.
                    PdfPTable checklistTable = new PdfPTable(3);
                    // The widths are relative ratios. With 15, 170 and 45, the flag column gets
                    // 15/230, about 6.5 percent of the table width, and the answer column about
                    // 19.6 percent.
                    checklistTable.TotalWidth = 500f;
                    // Minimum height for question, answer and comment cells. Longer text still
                    // grows the row.
                    float rowHeight = 32f;
                    float[] checklistWidths = new float[] { 15f, 170f, 45f };
                    checklistTable.SetWidths(checklistWidths);

                    // Each row is handled by its dbLevelType: "L" draws a level heading, "A" draws
                    // the answers for the preceding question, and any other type is treated as a
                    // question.
                    foreach (BLCheckListExecution data in _dt)
                    {
                        Ansdesc = string.Empty;
                        // The depth is the number of colon-separated parts. For example, "12:40"
                        // splits into two parts, giving Levelcount 2 and Heading2. An empty chain
                        // gives 0, which AssignHeading maps to Normal.
                        if (!string.IsNullOrEmpty(data.dbParentIDs))
                        {
                            Levelcount = data.dbParentIDs.Split(new char[] { ':' }).Length;
                        }
                        else
                        {
                            Levelcount = 0;
                        }
                        // Only level rows use the heading style. Question and answer rows ignore
                        // it.
                        WELMERIA.MSWord.StyleSource.StyleType headingStyle = AssignHeading(Levelcount);
                        IslevelOrQuestion = false;

                        if (data.dbLevelType != "A")
                        {
                            if (data.dbLevelType == "L")
                            {
                                // A top-level heading is a single cell across all three columns,
                                // indented by two leading spaces and filled with header 0's
                                // background colour.
                                if (headingStyle == WELMERIA.MSWord.StyleSource.StyleType.Heading1)
                                {
                                    iTextSharp.text.pdf.PdfPCell levelCell = new PdfPCell(new Phrase("  " + data.dbDescription, fontH1));
                                    levelCell.Colspan = 3;
                                    // Border value 1 is iTextSharp's top-edge flag, so only a
                                    // white top line is drawn. This is the thin separator between
                                    // coloured rows used throughout the table.
                                    levelCell.Border = 1;
                                    Color levelColor = getColor(formatSettings.lstHeaders[0].BACKGROUNDCOLOR);
                                    levelCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelCell.MinimumHeight = 22f;
                                    levelCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    levelCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    checklistTable.AddCell(levelCell);
                                }
                                else if (headingStyle == WELMERIA.MSWord.StyleSource.StyleType.Heading2)
                                {
                                    Color levelColor = getColor(formatSettings.lstHeaders[1].BACKGROUNDCOLOR);
                                    iTextSharp.text.pdf.PdfPCell levelEmptyCell = new PdfPCell(new Phrase(""));
                                    levelEmptyCell.Colspan = 1;
                                    levelEmptyCell.Border = 1;
                                    levelEmptyCell.MinimumHeight = 22f;
                                    levelEmptyCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelEmptyCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelEmptyCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    checklistTable.AddCell(levelEmptyCell);
                                    iTextSharp.text.pdf.PdfPCell levelCell = new PdfPCell(new Phrase(data.dbDescription, fontH1));
                                    levelCell.Colspan = 3;
                                    levelCell.Border = 1;
                                    levelCell.MinimumHeight = 22f;
                                    levelCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    levelCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    checklistTable.AddCell(levelCell);
                                }
                                else if (headingStyle == WELMERIA.MSWord.StyleSource.StyleType.Heading3)
                                {
                                    Color levelColor = getColor(formatSettings.lstHeaders[2].BACKGROUNDCOLOR);
                                    iTextSharp.text.pdf.PdfPCell levelEmptyCell = new PdfPCell(new Phrase(""));
                                    levelEmptyCell.Colspan = 1;
                                    levelEmptyCell.Border = 1;
                                    levelEmptyCell.MinimumHeight = 22f;
                                    levelEmptyCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelEmptyCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelEmptyCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    checklistTable.AddCell(levelEmptyCell);
                                    iTextSharp.text.pdf.PdfPCell levelCell = new PdfPCell(new Phrase(data.dbDescription, fontH1));
                                    levelCell.Colspan = 3;
                                    levelCell.Border = 1;
                                    levelCell.MinimumHeight = 22f;
                                    levelCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    levelCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    checklistTable.AddCell(levelCell);
                                }
                                else
                                {
                                    Color levelColor = getColor(formatSettings.lstHeaders[2].BACKGROUNDCOLOR);
                                    iTextSharp.text.pdf.PdfPCell levelEmptyCell = new PdfPCell(new Phrase(""));
                                    levelEmptyCell.Colspan = 1;
                                    levelEmptyCell.Border = 1;
                                    levelEmptyCell.MinimumHeight = 22f;
                                    levelEmptyCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelEmptyCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelEmptyCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    checklistTable.AddCell(levelEmptyCell);
                                    iTextSharp.text.pdf.PdfPCell levelCell = new PdfPCell(new Phrase(data.dbDescription, fontH1));
                                    levelCell.Colspan = 3;
                                    levelCell.Border = 1;
                                    levelCell.MinimumHeight = 22f;
                                    levelCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    levelCell.BackgroundColor = new iTextSharp.text.BaseColor(levelColor);
                                    levelCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    levelCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    checklistTable.AddCell(levelCell);
                                }
                                // Marks that a level heading was drawn. The next answer row clears
                                // it only if a question came before that answer.
                                isLevel = true;
                            }
                            else if (!data.dbHideinReport)
                            {
                                // Counts rows in the filtered list that share this row's parent.
                                // The count chooses between two branches that differ only in the
                                // flag cell's border: here it is the top edge only, and in the
                                // other branch it is the default full white box.
                                int siblingCount = _dt.Where(a => a.dbParentId == data.dbParentId).Count();
                                IslevelOrQuestion = true;
                                // Tells the next answer row that a question preceded it, which
                                // lets that row clear isLevel.
                                isQuestion = true;
                                if (siblingCount <= 1)
                                {
                                    // Critical questions show "  FC" in the narrow first column.
                                    // Others get an empty cell with the same grey fill, so the
                                    // column count stays the same.
                                    if (data.IsCritical == true)
                                    {
                                        iTextSharp.text.pdf.PdfPCell criticalFlagCell = new PdfPCell(new Phrase("  FC", fontH2));
                                        criticalFlagCell.Colspan = 1;
                                        criticalFlagCell.Border = 1;
                                        criticalFlagCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        criticalFlagCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        criticalFlagCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        criticalFlagCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(criticalFlagCell);
                                    }
                                    else
                                    {
                                        iTextSharp.text.pdf.PdfPCell criticalFlagCell = new PdfPCell(new Phrase(""));
                                        criticalFlagCell.Colspan = 1;
                                        criticalFlagCell.Border = 1;
                                        criticalFlagCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        criticalFlagCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        criticalFlagCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        criticalFlagCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(criticalFlagCell);
                                    }
                                    // The question text goes in the middle column. The table row
                                    // is left one cell short, to be completed by the answer cell
                                    // that the following answer row adds.
                                    iTextSharp.text.pdf.PdfPCell questionCell = new PdfPCell(new Phrase(data.dbDescription, fontH2));
                                    questionCell.Colspan = 1;
                                    questionCell.Border = 1;
                                    questionCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                    questionCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    questionCell.MinimumHeight = rowHeight;
                                    questionCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    questionCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    checklistTable.AddCell(questionCell);
                                }
                                else
                                {
                                    if (data.IsCritical == true)
                                    {
                                        iTextSharp.text.pdf.PdfPCell criticalFlagCell = new PdfPCell(new Phrase("  FC", fontH2));
                                        criticalFlagCell.Colspan = 1;
                                        criticalFlagCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        criticalFlagCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        criticalFlagCell.MinimumHeight = rowHeight;
                                        criticalFlagCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        checklistTable.AddCell(criticalFlagCell);
                                    }
                                    else
                                    {
                                        iTextSharp.text.pdf.PdfPCell criticalFlagCell = new PdfPCell(new Phrase(""));
                                        criticalFlagCell.Colspan = 1;
                                        criticalFlagCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        criticalFlagCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        criticalFlagCell.MinimumHeight = rowHeight;
                                        criticalFlagCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        checklistTable.AddCell(criticalFlagCell);
                                    }
                                    iTextSharp.text.pdf.PdfPCell questionCell = new PdfPCell(new Phrase(data.dbDescription, fontH2));
                                    questionCell.Colspan = 1;
                                    questionCell.Border = 1;
                                    questionCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                    questionCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    questionCell.MinimumHeight = rowHeight;
                                    questionCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    questionCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    checklistTable.AddCell(questionCell);
                                }
                                // Keeps the question text for the answer rows that follow.
                                questionDesc = data.dbDescription;
                            }
                            else
                            {
                                if (!isLevel)
                                {
                                    isQuestion = false;
                                }
                                questionDesc = data.dbDescription;
                            }
                            if (data.dbHideinReport)
                            {
                                questionDesc = "";
                            }
                        }
                        else
                        {
                            // For an answer row, comments and images are collected while the
                            // answer cell is drawn. They are written after the answer loop, so
                            // they appear below the question row.
                            List<string> lstAnswerComments = new List<string>();
                            List<BlExeImages> lstAnswerImages = new List<BlExeImages>();
                            // First picks options under this row's parent that have a non-blank
                            // description. If none have one, it falls back to options with a
                            // non-blank alternate description. In both cases, the next filter
                            // keeps only executed options.
                            List<BLAnswerSet> lstAnswers = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && a.dbDescription.Trim().Length > 0).ToList();
                            if (lstAnswers.Count == 0)
                            {
                                lstAnswers = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && (a.dbAlternateDescription != null && a.dbAlternateDescription.Trim().Length > 0)).ToList();
                            }
                            lstAnswers = lstAnswers.Where(a => a.dbIsexecuted).ToList();
                            // An answer that follows a question ends the level context, so a later
                            // hidden row no longer counts as sitting directly under a level.
                            if (isQuestion)
                            {
                                isLevel = false;
                            }
                            bool hasAnswer = false;

                            // Options are visited in ascending dbAnswerID order, which also sets
                            // their order in the joined text below.
                            foreach (BLAnswerSet answer in lstAnswers.OrderBy(a => a.dbAnswerID))
                            {
                                // Strips one leading slash and writes the result back onto the
                                // shared answer object, so later reads, including the joined text,
                                // see the trimmed value. For example, "/Yes" becomes "Yes".
                                if (answer.dbDescription.StartsWith("/"))
                                {
                                    answer.dbDescription = answer.dbDescription.Substring(1, answer.dbDescription.Length - 1);
                                }
                                // A non-blank answer description is used as the comment. If it is
                                // null or empty and the option is free text, the alternate
                                // description is used instead. A description made only of spaces
                                // matches neither test, so no comment is added for it.
                                if ((string.IsNullOrEmpty(answer.dbAnswerDescription) ? 0 : answer.dbAnswerDescription.Trim().Length) > 0)
                                {
                                    lstAnswerComments.Add(answer.dbAnswerDescription);
                                }
                                else if (string.IsNullOrEmpty(answer.dbAnswerDescription) && answer.dbIsfreeText)
                                {
                                    lstAnswerComments.Add(answer.dbAlternateDescription);
                                }
                                else if (string.IsNullOrEmpty(answer.dbAnswerDescription) && answer.dbIsfreeText && answer.dbIsexecuted)
                                {
                                    lstAnswerComments.Add(answer.dbAnswerDescription);
                                }
                                // The counter is reset when it is already 0 or when this option is
                                // executed free text.
                                if (completedScale == 0 || answer.dbIsexecuted && answer.dbIsfreeText)
                                {
                                    completedScale = 0;
                                    hasAnswer = false;
                                }
                                isAnswered = false;
                                // Every option reaching this point is executed, because of the
                                // filter above, so this branch runs for every option that is not
                                // free text.
                                if (answer.dbIsexecuted && !answer.dbIsfreeText)
                                {
                                    hasAnswer = true;
                                    isAnswered = true;
                                    // Caps the text at 500 characters. PadLeft(1) changes only an
                                    // empty string, which becomes a single space, so even a blank
                                    // option still counts as drawn.
                                    Ansdesc = answer.dbDescription.ToString().Trim().Length > 500 ? answer.dbDescription.Substring(0, 500).PadLeft(1) : answer.dbDescription.PadLeft(1);
                                    // When several options were selected, their descriptions are
                                    // joined with "/" and no trailing separator. For example,
                                    // options A, B and C in dbAnswerID order give "A/B/C".
                                    // Free-text options in the set are joined too.
                                    if (lstAnswers.Count > 1)
                                    {
                                        Ansdesc = "";
                                        string separator = "/";
                                        int answerIndex = 0;
                                        foreach (BLAnswerSet item in lstAnswers.OrderBy(a => a.dbAnswerID))
                                        {
                                            // The separator is blanked just before the last item,
                                            // which is found by comparing its index with Count -
                                            // 1.
                                            if (lstAnswers.Count - 1 == answerIndex)
                                            {
                                                separator = "";
                                            }
                                            Ansdesc = Ansdesc + (item.dbDescription.ToString().Trim().Length > 500 ? item.dbDescription.Substring(0, 500).PadLeft(1) : item.dbDescription.PadLeft(1)) + separator;
                                            answerIndex++;
                                        }
                                    }
                                    if (string.IsNullOrEmpty(questionDesc))
                                    {
                                        // The answer cell fills the third column and so completes
                                        // the row begun by the question's flag and text cells.
                                        iTextSharp.text.pdf.PdfPCell answerCell = new PdfPCell(new Phrase(Ansdesc, fontH2));
                                        answerCell.Colspan = 1;
                                        answerCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        answerCell.Border = 1;
                                        answerCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        answerCell.BorderWidthRight = 0f;
                                        answerCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        answerCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        answerCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(answerCell);
                                    }
                                    else
                                    {
                                        iTextSharp.text.pdf.PdfPCell answerCell = new PdfPCell(new Phrase(Ansdesc, fontH2));
                                        answerCell.Colspan = 1;
                                        answerCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        answerCell.BorderWidthRight = 0f;
                                        answerCell.Border = 1;
                                        answerCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        answerCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        answerCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        answerCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(answerCell);
                                    }
                                }
                                else if (!answer.dbIsfreeText)
                                {
                                    hasAnswer = true;
                                    isAnswered = true;
                                    iTextSharp.text.pdf.PdfPCell answerCell = new PdfPCell(new Phrase(answer.dbDescription.ToString().Trim().Length > 500 ? questionDesc + answer.dbDescription.Substring(0, 500).PadLeft(1) : questionDesc + answer.dbDescription.PadLeft(1), fontH2));
                                    answerCell.Colspan = 1;
                                    answerCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                    answerCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                    answerCell.Border = 1;
                                    answerCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                    answerCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    answerCell.MinimumHeight = rowHeight;
                                    checklistTable.AddCell(answerCell);
                                }
                                // One increment for each option that drew an answer cell.
                                if (isAnswered)
                                {
                                    completedScale++;
                                }
                                // The && operators bind tighter than ||. The reset happens either
                                // when the counter reaches 3 with an answer and a non-empty
                                // covering list, or whenever this option is executed free text.
                                if (completedScale == 3 && hasAnswer && answer.dbLstCoverings != null && answer.dbLstCoverings.Count > 0 || answer.dbIsexecuted && answer.dbIsfreeText)
                                {
                                    completedScale = 0;
                                    hasAnswer = false;
                                }
                                // For each image, adds the first image in the same list with a
                                // matching dbID. Images whose dbID is unique are therefore added
                                // once each, in list order.
                                if (answer.LstImages.Count > 0)
                                {
                                    foreach (BlExeImages Lstimg in answer.LstImages)
                                    {
                                        lstAnswerImages.Add(answer.LstImages.Where(a => a.dbID == Lstimg.dbID).FirstOrDefault());
                                    }
                                }
                                // With more than one selected option, the loop stops after the
                                // first option in dbAnswerID order, because the joined text
                                // already covers every selection. Only that first option's comment
                                // and images are collected, so each answer row yields at most one
                                // comment. If that first option is free text, no answer cell is
                                // drawn.
                                if (lstAnswers.Count > 1)
                                {
                                    break;
                                }
                            }
                            // Once an answer was drawn, the counter ends each answer row at 0.
                            if (hasAnswer && completedScale > 0)
                            {
                                completedScale = 0;
                                hasAnswer = false;
                            }

                            if (lstAnswerImages.Count > 0)
                            {
                                // Images sit in a nested three-column grid that spans all three
                                // checklist columns below the question row.
                                PdfPTable imageTable = new PdfPTable(3);
                                // The image folder comes from the DocumentFileLocation app setting
                                // with "Images\Execution\" appended. Each file is named by the
                                // image's dbID, an underscore and its image name.
                                string imageFolder = System.Configuration.ConfigurationManager.AppSettings["DocumentFileLocation"] + "Images\\Execution\\";
                                int imageCount = 0;
                                foreach (BlExeImages image in lstAnswerImages)
                                {
                                    string imagePath = imageFolder + image.dbID.ToString() + "_" + image.dbImageName;
                                    // Missing image files are skipped and not counted, so they
                                    // also take no slot in the grid.
                                    if (File.Exists(imagePath))
                                    {
                                        iTextSharp.text.Image answerImage = iTextSharp.text.Image.GetInstance(imagePath);
                                        // Answer photos are drawn at 12 percent of their pixel
                                        // size.
                                        answerImage.ScalePercent(12f);
                                        iTextSharp.text.pdf.PdfPCell imageCell = new PdfPCell(answerImage);
                                        imageCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        imageCell.PaddingTop = 5f;
                                        imageCell.PaddingBottom = 5f;
                                        imageCell.PaddingRight = 5f;
                                        imageCell.PaddingLeft = 5f;
                                        imageCell.Border = 0;
                                        imageTable.AddCell(imageCell);
                                        imageCount++;
                                    }
                                }
                                // Pads the last grid row, because iTextSharp does not render an
                                // incomplete table row. The condition reads as (3 - imageCount %
                                // 3) == 3. Four images give 4 % 3 = 1 and 2 fillers. Three images
                                // give 0 fillers. No drawn images also give 0 fillers, leaving the
                                // grid empty.
                                int fillerCount = 3 - imageCount % 3 == 3 ? 0 : 3 - imageCount % 3;
                                for (int fillerIndex = 0; fillerIndex < fillerCount; fillerIndex++)
                                {
                                    iTextSharp.text.pdf.PdfPCell fillerCell = new PdfPCell(new Phrase(" "));
                                    fillerCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                    fillerCell.PaddingTop = 5f;
                                    fillerCell.PaddingBottom = 5f;
                                    fillerCell.PaddingRight = 5f;
                                    fillerCell.PaddingLeft = 5f;
                                    fillerCell.Border = 0;
                                    imageTable.AddCell(fillerCell);
                                }
                                iTextSharp.text.pdf.PdfPCell imagesCell = new PdfPCell(imageTable);
                                imagesCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                imagesCell.PaddingTop = 5f;
                                imagesCell.PaddingBottom = 5f;
                                imagesCell.Border = 0;
                                imagesCell.Colspan = 3;
                                checklistTable.AddCell(imagesCell);
                            }

                            // Each collected comment gets its own full-width row: an empty
                            // flag-column cell, then the comment text across the other two
                            // columns.
                            if (lstAnswerComments.Count > 0)
                            {
                                foreach (string answerComment in lstAnswerComments)
                                {
                                    // An empty Ansdesc means no answer cell was drawn for this
                                    // row. One empty grey cell first completes the question's row,
                                    // so the comment row starts in the first column.
                                    if (Ansdesc == string.Empty)
                                    {
                                        iTextSharp.text.pdf.PdfPCell emptyAnswerCell = new PdfPCell(new Phrase(""));
                                        emptyAnswerCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        emptyAnswerCell.Border = 0;
                                        emptyAnswerCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        emptyAnswerCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        emptyAnswerCell.Border = 1;
                                        emptyAnswerCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        emptyAnswerCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(emptyAnswerCell);
                                    }
                                    if (!string.IsNullOrEmpty(answerComment))
                                    {
                                        // The comment label uses the section font, and the comment
                                        // text uses Helvetica at 13 points, so the two parts of
                                        // one phrase can differ in size.
                                        iTextSharp.text.Font commentFont = iTextSharp.text.FontFactory.GetFont("Helvetica", 13f);
                                        Phrase commentPhrase = new Phrase();
                                        string commentLabel = LORLARIA.TranslationLayer.Translation.GetString("lbl_Comment", "      Comentário: ");
                                        commentPhrase.Add(new iTextSharp.text.Chunk(commentLabel, fontComent));
                                        commentPhrase.Add(new iTextSharp.text.Chunk(answerComment.ToString(), commentFont));
                                        iTextSharp.text.pdf.PdfPCell commentEmptyCell = new PdfPCell(new Phrase(""));
                                        commentEmptyCell.Border = 1;
                                        commentEmptyCell.Colspan = 1;
                                        commentEmptyCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        commentEmptyCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        commentEmptyCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        commentEmptyCell.MinimumHeight = rowHeight;
                                        commentEmptyCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        checklistTable.AddCell(commentEmptyCell);
                                        iTextSharp.text.pdf.PdfPCell commentCell = new PdfPCell(commentPhrase);
                                        commentCell.Colspan = 2;
                                        commentCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        commentCell.Border = 1;
                                        commentCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        commentCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        commentCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        commentCell.MinimumHeight = rowHeight;
                                        checklistTable.AddCell(commentCell);
                                    }
                                    else
                                    {
                                        Phrase commentPhrase = new Phrase();
                                        commentPhrase.Add(new iTextSharp.text.Chunk(""));
                                        commentPhrase.Add(new iTextSharp.text.Chunk(""));
                                        iTextSharp.text.pdf.PdfPCell commentEmptyCell = new PdfPCell(new Phrase(""));
                                        commentEmptyCell.Border = 0;
                                        commentEmptyCell.Colspan = 1;
                                        commentEmptyCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        commentEmptyCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        commentEmptyCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        commentEmptyCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        commentEmptyCell.FixedHeight = 0f;
                                        checklistTable.AddCell(commentEmptyCell);
                                        iTextSharp.text.pdf.PdfPCell commentCell = new PdfPCell(commentPhrase);
                                        commentCell.Colspan = 2;
                                        commentCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                                        commentCell.Border = 0;
                                        commentCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232);
                                        commentCell.HorizontalAlignment = Element.ALIGN_LEFT;
                                        commentCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                                        commentCell.FixedHeight = 0f;
                                        checklistTable.AddCell(commentCell);
                                    }
                                }
                            }
                        }
                    }
                    // The whole checklist table is built in memory and added in one call, after
                    // the last row.
                    document.Add(checklistTable);
                }

                document.Add(new iTextSharp.text.Paragraph("\n"));
                // The comments section has a bold-font title, then either the observation text or
                // a fallback line, then a blank spacer row.
                PdfPTable commentsTable = new PdfPTable(5);
                iTextSharp.text.pdf.PdfPCell commentsCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Comments","Comentários"), fontComent));
                commentsCell.Border = 0;
                commentsCell.Colspan = 5;
                commentsCell.HorizontalAlignment = Element.ALIGN_LEFT;
                commentsTable.AddCell(commentsCell);
                // Only an exact empty string shows the "no comments" text. A null Observation
                // passes this test and prints as an indented blank line.
                if (lstdetails[0].Observation != string.Empty)
                {
                    iTextSharp.text.pdf.PdfPCell commentsCell1 = new PdfPCell(new Phrase("    " + Convert.ToString(lstdetails[0].Observation), fontH2));
                    commentsCell1.Border = 0;
                    commentsCell1.Colspan = 5;
                    commentsCell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    commentsTable.AddCell(commentsCell1);
                }
                else
                {
                    iTextSharp.text.pdf.PdfPCell commentsCell1 = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_NoComments","     Sem comentários"), fontH2));
                    commentsCell1.Border = 0;
                    commentsCell1.Colspan = 5;
                    commentsCell1.HorizontalAlignment = Element.ALIGN_LEFT;
                    commentsTable.AddCell(commentsCell1);
                }
                iTextSharp.text.pdf.PdfPCell commentsBlankCell = new PdfPCell(new Phrase("\n"));
                commentsBlankCell.Border = 0;
                commentsBlankCell.Colspan = 5;
                commentsBlankCell.HorizontalAlignment = Element.ALIGN_LEFT;

                commentsTable.AddCell(commentsBlankCell);
                document.Add(commentsTable);

                // The recommendations table is built here but added later, after the scored-layout
                // section, so it appears below the score breakdown.
                PdfPTable recommendationsTable = new PdfPTable(5);
                iTextSharp.text.pdf.PdfPCell recommendationsCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Recommendations","Recomendações"), fontComent));
                recommendationsCell.Border = 0;
                recommendationsCell.Colspan = 5;
                recommendationsCell.HorizontalAlignment = Element.ALIGN_LEFT;
                recommendationsTable.AddCell(recommendationsCell);
                if (lstdetails[0].Recomendations.Count > 0)
                {
                    foreach (string comtDesc in lstdetails[0].Recomendations)
                    {
                        // Each recommendation gets its own full-width row, prefixed with an
                        // indented dash.
                        iTextSharp.text.pdf.PdfPCell recommendationCell = new PdfPCell(new Phrase("   -" + comtDesc.ToString(), fontH2));
                        recommendationCell.Border = 0;
                        recommendationCell.Colspan = 5;
                        recommendationCell.HorizontalAlignment = Element.ALIGN_LEFT;
                        recommendationsTable.AddCell(recommendationCell);

                    }
                }
                else
                {

                    // An empty recommendations list shows a single fallback line instead.
                    iTextSharp.text.pdf.PdfPCell recommendationCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_NoRecommendations","     Sem Recomendações"), fontH2));
                    recommendationCell.Border = 0;
                    recommendationCell.Colspan = 5;
                    recommendationCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    recommendationsTable.AddCell(recommendationCell);

                }
                // Only the scored layout (format type 7) adds the total score and the breakdown of
                // response types.
                if (lstdetails[0].pformatype == 7)
                {
                    document.Add(new iTextSharp.text.Paragraph("\n"));

                    PdfPTable ScoreDetailTable = new PdfPTable(5);
                    var baseLocale = LORLARIA.TranslationLayer.Translation.GetString("lbl_TotalScore","Pontuação total: ");
                    // Uses the same "#0.00" culture-sensitive format as the summary row near the
                    // top.
                    iTextSharp.text.pdf.PdfPCell ScoreCell = new PdfPCell(new Phrase(baseLocale + lstdetails[0].ScaleValue.ToString("#0.00"), fontComent));
                    ScoreCell.Border = 0;
                    ScoreCell.Colspan = 5;
                    ScoreCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    ScoreDetailTable.AddCell(ScoreCell);
                    document.Add(ScoreDetailTable);

                    document.Add(new iTextSharp.text.Paragraph("\n"));
                    //adding resposnsetype information  
                    if (lstdetails[0].ResponceTypeCount != null && lstdetails[0].ResponceTypeCount.Count > 0)
                    {
                        PdfPTable ResponseTypeTable = new PdfPTable(5);
                        int responsecount = 0;
                        foreach (var item in lstdetails[0].ResponceTypeCount)
                        {
                            // Entries with an empty description are skipped and not added to the
                            // total. For example, counts of 3 and 2 with descriptions plus 4
                            // without one give a total of 5.
                            if (!string.IsNullOrEmpty(item.ResponceTypeDesc))
                            {
                                responsecount = responsecount + item.ResponceCount;
                                iTextSharp.text.pdf.PdfPCell responseDesc = new PdfPCell(new Phrase(item.ResponceTypeDesc, fontComent));
                                responseDesc.Border = 0;
                                responseDesc.Colspan = 1;
                                responseDesc.HorizontalAlignment = Element.ALIGN_LEFT;
                                ResponseTypeTable.AddCell(responseDesc);
                                iTextSharp.text.pdf.PdfPCell responseCount = new PdfPCell(new Phrase(Convert.ToString(item.ResponceCount), fontComent));
                                responseCount.Border = 0;
                                responseCount.Colspan = 4;
                                responseCount.HorizontalAlignment = Element.ALIGN_LEFT;
                                ResponseTypeTable.AddCell(responseCount);
                            }

                        }
                        // The total row always comes last. Its two cells span 1 and 4 columns,
                        // completing the five-column row.
                        iTextSharp.text.pdf.PdfPCell TotalDesc = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_TotalCount","Total Count: "), fontComent));
                        TotalDesc.Border = 0;
                        TotalDesc.Colspan = 1;
                        TotalDesc.HorizontalAlignment = Element.ALIGN_LEFT;
                        ResponseTypeTable.AddCell(TotalDesc);
                        iTextSharp.text.pdf.PdfPCell totalcount = new PdfPCell(new Phrase(Convert.ToString(responsecount), fontComent));
                        totalcount.Border = 0;
                        totalcount.Colspan = 4;
                        totalcount.HorizontalAlignment = Element.ALIGN_LEFT;
                        ResponseTypeTable.AddCell(totalcount);
                        if (ResponseTypeTable.Rows.Count > 0)
                        {
                            document.Add(ResponseTypeTable);
                        }
                    }
                }
              
                // The recommendations table is placed only now, after the optional score section,
                // which keeps the order: comments, score, recommendations.
                document.Add(new iTextSharp.text.Paragraph("\n"));
                document.Add(recommendationsTable);

                document.Add(new iTextSharp.text.Paragraph("\n"));
                //finding section
                PdfPTable concludingTable = new PdfPTable(5);
                iTextSharp.text.pdf.PdfPCell concludingCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_AuditConclusion","CONCLUSÃO DA AUDITORIA"), fontComent));
                concludingCell.Border = 0;
                concludingCell.Colspan = 5;
                concludingCell.HorizontalAlignment = Element.ALIGN_LEFT;
                concludingTable.AddCell(concludingCell);
                document.Add(concludingTable);
                document.Add(new iTextSharp.text.Paragraph("\n"));

                // below take list of executed critical and non critical negative question to print
                PdfPTable criticalquestionTable = new PdfPTable(2);
                var baseLocale4 = LORLARIA.TranslationLayer.Translation.GetString("lbl_CriticalPoints","    Pontos críticos");
                // The header shows the count followed directly by the translated label. The count
                // comes from ExecutedCriticalNegativeCount, not from the number of list items
                // below.
                iTextSharp.text.pdf.PdfPCell criticalquestioncountCell = new PdfPCell(new Phrase(Convert.ToString(lstdetails[0].ExecutedCriticalNegativeCount) + baseLocale4, fontComent));
                criticalquestioncountCell.Border = 0;
                criticalquestioncountCell.Colspan = 2;
                // The header background is the RGB value (252, 118, 169). The item rows use the
                // same light grey (231, 232, 232) as the checklist rows.
                criticalquestioncountCell.BackgroundColor = new iTextSharp.text.BaseColor(252, 118, 169);
                criticalquestioncountCell.HorizontalAlignment = Element.ALIGN_LEFT;
                criticalquestioncountCell.MinimumHeight = 22f;
                criticalquestioncountCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                criticalquestionTable.AddCell(criticalquestioncountCell);
                criticalquestionTable.TotalWidth = 300f;

                float[] widthscriteria = new float[] { 175f, 45f };
                criticalquestionTable.SetWidths(widthscriteria);
                // Each critical question takes one row: an indented dash and its description, then
                // an empty right-aligned cell that completes the row.
                foreach (var item in lstdetails[0].criticalQuestions)
                {
                    iTextSharp.text.pdf.PdfPCell critiquestionsCell = new PdfPCell(new Phrase("  -" + item.Questiondesc.ToString(), fontH2));
                    critiquestionsCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232); critiquestionsCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    critiquestionsCell.MinimumHeight = 30.0f;
                    critiquestionsCell.Border = 1;

                    critiquestionsCell.Colspan = 1;
                    critiquestionsCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    critiquestionsCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    criticalquestionTable.AddCell(critiquestionsCell);

                    iTextSharp.text.pdf.PdfPCell critiquestionsCell2 = new PdfPCell(new Phrase(""));
                    critiquestionsCell2.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232); critiquestionsCell2.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);

                    critiquestionsCell.MinimumHeight = 30.0f;
                    critiquestionsCell2.Border = 1;
                    critiquestionsCell2.Colspan = 1;
                    critiquestionsCell2.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    critiquestionsCell2.HorizontalAlignment = Element.ALIGN_RIGHT;
                    criticalquestionTable.AddCell(critiquestionsCell2);

                }
                document.Add(criticalquestionTable);
                document.Add(new iTextSharp.text.Paragraph("\n"));

                //non critical questiuon below 

                PdfPTable noncriticalquestionTable = new PdfPTable(2);
                // The non-critical table mirrors the critical one, with its own count field, the
                // RGB header colour (252, 253, 117) and the same column widths.
                var baseLocale5 = LORLARIA.TranslationLayer.Translation.GetString("lbl_NoCriticalPoints","    Pontos não críticos");
                iTextSharp.text.pdf.PdfPCell noncriticalquestioncountCell = new PdfPCell(new Phrase(Convert.ToString(lstdetails[0].ExecutedNonCriticalNegativeCount) + baseLocale5, fontComent));
                noncriticalquestioncountCell.Border = 0;
                noncriticalquestioncountCell.Colspan = 2;
                noncriticalquestioncountCell.MinimumHeight = 22f;
                noncriticalquestioncountCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                noncriticalquestioncountCell.BackgroundColor = new iTextSharp.text.BaseColor(252, 253, 117);
                noncriticalquestioncountCell.HorizontalAlignment = Element.ALIGN_LEFT;
                noncriticalquestionTable.AddCell(noncriticalquestioncountCell);
                noncriticalquestionTable.TotalWidth = 300f;
                noncriticalquestionTable.SetWidths(widthscriteria);

                // Each non-critical question becomes one row with the same two-cell pattern as the
                // critical list.
                foreach (var item in lstdetails[0].nonCriticalQuestions)
                {
                    iTextSharp.text.pdf.PdfPCell noncritiquestionsCell = new PdfPCell(new Phrase("  -" + item.Questiondesc.ToString(), fontH2));
                    noncritiquestionsCell.Colspan = 1;
                    noncritiquestionsCell.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232); noncritiquestionsCell.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);
                    noncritiquestionsCell.Border = 1;
                    noncritiquestionsCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    noncritiquestionsCell.MinimumHeight = 30.0f;
                    noncritiquestionsCell.HorizontalAlignment = Element.ALIGN_LEFT;
                    noncriticalquestionTable.AddCell(noncritiquestionsCell);

                    iTextSharp.text.pdf.PdfPCell noncritiquestionsCell2 = new PdfPCell(new Phrase(""));
                    noncritiquestionsCell2.BackgroundColor = new iTextSharp.text.BaseColor(231, 232, 232); noncritiquestionsCell2.BorderColor = new iTextSharp.text.BaseColor(255, 255, 255);

                    noncritiquestionsCell2.MinimumHeight = 30.0f;
                    noncritiquestionsCell2.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                    noncritiquestionsCell2.Border = 1;
                    noncritiquestionsCell2.Colspan = 1;
                    noncritiquestionsCell2.HorizontalAlignment = Element.ALIGN_RIGHT;
                    noncriticalquestionTable.AddCell(noncritiquestionsCell2);

                }
                document.Add(noncriticalquestionTable);
                document.Add(new iTextSharp.text.Paragraph("\n"));
                // Four-column signature grid, with the auditor side in the first column and the
                // restaurant side in the last. The shared emCell spans the two middle columns on
                // every row, giving four rows: labels, signature images, names and dates.
                PdfPTable SignatureTable = new PdfPTable(4);
                iTextSharp.text.pdf.PdfPCell AuditorCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Auditor","Auditor"), fontComent));
                AuditorCell.Border = 0;
                AuditorCell.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(AuditorCell);
                iTextSharp.text.pdf.PdfPCell emCell = new PdfPCell(new Phrase(""));
                emCell.Colspan = 2;
                emCell.Border = 0;
                emCell.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(emCell);
                iTextSharp.text.pdf.PdfPCell RestaurantCell2 = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_RestaurantBy","Restaurante"), fontComent));
                RestaurantCell2.Border = 0;
                RestaurantCell2.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(RestaurantCell2);

                // Both signature images are looked up by RequrenteImage. The auditor's file is
                // that name plus ".png", and the restaurant's file has a "CUS_" prefix in the same
                // Signatures folder.
                var path1 = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                path1 = string.Format("{0}{1}{2}", path1, lstdetails[0].RequrenteImage, @".png");

                // A missing signature file gives an empty cell, so the grid still has four cells
                // per row.
                if (File.Exists(path1))
                {
                    iTextSharp.text.Image Logo = iTextSharp.text.Image.GetInstance(path1);
                    Logo.ScalePercent(17f);
                    iTextSharp.text.pdf.PdfPCell signauto = new PdfPCell(Logo);
                    signauto.Border = 0;
                    signauto.HorizontalAlignment = Element.ALIGN_LEFT;
                    SignatureTable.AddCell(signauto);
                }
                else
                {
                    iTextSharp.text.pdf.PdfPCell signauto = new PdfPCell(new Phrase(""));
                    signauto.Border = 0;
                    signauto.HorizontalAlignment = Element.ALIGN_LEFT;
                    SignatureTable.AddCell(signauto);
                }
                SignatureTable.AddCell(emCell);
                var path2 = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                path2 = string.Format("{0}{1}{2}{3}", path2, @"CUS_", lstdetails[0].RequrenteImage, @".png");

                if (File.Exists(path2))
                {
                    iTextSharp.text.Image Logo = iTextSharp.text.Image.GetInstance(path2);
                    Logo.ScalePercent(17f);
                    iTextSharp.text.pdf.PdfPCell signrest = new PdfPCell(Logo);
                    signrest.Border = 0;
                    signrest.HorizontalAlignment = Element.ALIGN_LEFT;
                    SignatureTable.AddCell(signrest);
                }
                else
                {
                    iTextSharp.text.pdf.PdfPCell signrest = new PdfPCell(new Phrase(""));
                    signrest.Border = 0;
                    signrest.HorizontalAlignment = Element.ALIGN_LEFT;
                    SignatureTable.AddCell(signrest);
                }

                // The auditor's printed name is the same technician name shown at the top of the
                // report.
                iTextSharp.text.pdf.PdfPCell SignCell = new PdfPCell(new Phrase(Convert.ToString(lstdetails[0].Technicianname), fontComent));
                SignCell.Border = 0;
                SignCell.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(SignCell);

                SignatureTable.AddCell(emCell);
                // The restaurant side prints the entity name rather than a person's name.
                iTextSharp.text.pdf.PdfPCell SignCell2 = new PdfPCell(new Phrase(Convert.ToString(lstdetails[0].EntityName), fontComent));
                SignCell2.Border = 0;
                SignCell2.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(SignCell2);

                var format = "{0}{1}";

                var baseLocale3 = System.Convert.ToString(LORLARIA.TranslationLayer.Translation.GetString("lbl_Date","Data:"));
                // Reuses dateStr from the header, so both date cells show the same completion
                // date, or just the label when there is none.
                var formatedDate = dateStr != string.Empty ? Convert.ToDateTime(dateStr).ToString("dd-MM-yyyy") : string.Empty;
                var E = string.Format(format, baseLocale3, System.Convert.ToString(formatedDate));
                iTextSharp.text.pdf.PdfPCell DateCell21 = new PdfPCell(new Phrase(E, fontComent));
                DateCell21.Border = 0;
                DateCell21.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(DateCell21);
                SignatureTable.AddCell(emCell);
                iTextSharp.text.pdf.PdfPCell DateCell2com = new PdfPCell(new Phrase(E, fontComent));
                DateCell2com.Border = 0;
                DateCell2com.HorizontalAlignment = Element.ALIGN_LEFT;
                SignatureTable.AddCell(DateCell2com);
                document.Add(SignatureTable);
                // Closing the document finishes the PDF and writes it out through the writer. This
                // has to happen before the path is returned, or the file on disk is incomplete.
                document.Close();
                stream.Close();
                return DocumentFile;
            }
            catch (Exception ex)
            {
                // Any failure anywhere above is passed back to the caller, so no path is returned
                // for a partly written report.
                throw ex;
            }
        }

        /// <summary>
        /// Maps depths 1 to 9 to Heading1 through Heading9. Any other value, including 0, negative
        /// values and anything above 9, gives Normal. PDFGenerate gives Heading1, Heading2 and
        /// Heading3 their own level layouts and draws every other style like Heading3.
        /// </summary>
        public WELMERIA.MSWord.StyleSource.StyleType AssignHeading(int levelCount)
        {
            switch (levelCount)
            {
                case 1:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading1;
                case 2:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading2;
                case 3:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading3;
                case 4:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading4;
                case 5:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading5;
                case 6:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading6;
                case 7:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading7;
                case 8:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading8;
                case 9:
                    return WELMERIA.MSWord.StyleSource.StyleType.Heading9;
            }
            return WELMERIA.MSWord.StyleSource.StyleType.Normal;
        }

        /// <summary>
        /// Writes to a new GUID-named ".PDF" file in the MainReportPDF folder, so each call creates
        /// a fresh file. Pages from each input are appended in the order given in fileNames.
        /// </summary>
        public string CombineMultiplePDFs(string[] fileNames, string outFile)
        {
            string DocumentFile = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false); DocumentFile = string.Format("{0}{1}{2}",DocumentFile,Convert.ToString(Guid.NewGuid()),@".PDF");
         
            // step 1: creation of a document-object
            Document document = new Document();
            // step 2: we create a writer that listens to the document
            FileStream stream = new FileStream(DocumentFile, FileMode.Create);
            // PdfCopy copies pages as they are, rather than re-rendering them, so the layout of
            // every input page is kept.
            PdfCopy writer = new PdfCopy(document, stream);

            if (writer == null)
            {
                return "";
            }
            // step 3: we open the document
            document.Open();
            foreach (string fileName in fileNames)
            {
                // we create a reader for a certain document
                PdfReader.AllowOpenWithFullPermissions = true;
                using (PdfReader reader = new PdfReader(fileName))
                {
                    // Resolves named link targets into direct page references, so internal links
                    // still point at the right pages after the pages are copied.
                    reader.ConsolidateNamedDestinations();

                    // step 4: we add content
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        // Page numbers in PdfReader start at 1, so the loop runs from 1 to
                        // NumberOfPages inclusive.
                        PdfImportedPage page = writer.GetImportedPage(reader, i);
                        writer.AddPage(page);
                    }

                    // Form fields are copied only from inputs that contain an interactive form.
                    if (reader.AcroForm != null)
                    {
                        writer.CopyAcroForm(reader);
                    }

                    reader.Close();
                }
            }
            // step 5: we close the document and writer
            writer.Close();
            // The writer is closed first to finish the merged file, then the document and stream
            // are released.
            document.Close();
            stream.Close();
            return DocumentFile;
        }

        /// <summary>
        /// Accepts HTML colour codes such as "#RRGGBB" and known colour names. A string it cannot
        /// parse makes it throw, and PDFGenerate passes that exception on to its caller.
        /// </summary>
        public static Color getColor(String strHTMLColorCode)
        {
            return System.Drawing.ColorTranslator.FromHtml(strHTMLColorCode);
        }

        /// <summary>
        /// The output name is outFile joined directly to a new GUID plus ".PDF", so outFile is used
        /// as a folder path and has to end with a separator. After merging, the file is passed to
        /// PdfSetSecurity.
        /// </summary>
        public string CombineMultiplePDFsToTemp(string[] fileNames, string outFile, bool printWithDuplicate)
        {
             string DocumentFile = string.Format("{0}{1}{2}", outFile, Convert.ToString(Guid.NewGuid()), @".PDF");

            // step 1: creation of a document-object
            Document document = new Document();
            // step 2: we create a writer that listens to the document
            FileStream stream = new FileStream(DocumentFile, FileMode.Create);
            PdfCopy writer = new PdfCopy(document, stream);

            if (writer == null)
            {
                return "";
            }
            // step 3: we open the document
            document.Open();
            foreach (string fileName in fileNames)
            {
                string Updatedfilename;
                // When printWithDuplicate is set, any input whose path contains "original" in any
                // letter case is swapped for a merged file holding that original followed by its
                // duplicate.
                if (fileName.ToLower().Contains("original") & printWithDuplicate)
                {
                    // The path is lower-cased before it is passed on, so the replacements in
                    // CombineOriginalandDuplicate and CombineFiles match regardless of the input's
                    // case.
                    Updatedfilename = CombineOriginalandDuplicate(fileName.ToLower(), outFile);
                }
                else
                {
                    Updatedfilename = fileName;
                }
                // we create a reader for a certain document
                PdfReader.AllowOpenWithFullPermissions = true;
                // Inputs may be named with ".docx". The reader opens the ".pdf" file of the same
                // name, so that PDF must already exist.
                PdfReader reader = new PdfReader(Updatedfilename.Replace(".docx",".pdf"));
                reader.ConsolidateNamedDestinations();

                // step 4: we add content
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    writer.AddPage(page);
                }

                if (reader.AcroForm != null)
                {
                    writer.CopyAcroForm(reader);
                }

                reader.Close();
            }
            // step 5: we close the document and writer
            writer.Close();
            document.Close();
            stream.Close();

            // Security is applied only after the writer and stream are closed, so PdfSetSecurity
            // works on the complete merged file.
            LORLARIA.WordReport.GeneratePDF.GeneratePDF.PdfSetSecurity(DocumentFile);
            return DocumentFile;
        }

        /// <summary>
        /// Builds outFile plus the input's file name, with "cer_original" replaced by
        /// "cer_originalduplicate" and ".docx" by ".pdf". For example, "cer_original_1.docx"
        /// becomes "cer_originalduplicate_1.pdf" in the outFile folder.
        /// </summary>
        private string CombineOriginalandDuplicate(string fileName, string outFile)
        {           
            string filepath = string.Format("{0}{1}",outFile, Path.GetFileName(fileName.Replace("cer_original", "cer_originalduplicate")));
            filepath = filepath.Replace(".docx", ".pdf");
            Document doc = new Document();
            FileStream stream = new FileStream(filepath, FileMode.Create);
            PdfCopy pdfOutput = new PdfCopy(doc, stream);
            doc.Open();
            // The original file's pages come first, then the duplicate's, in one output file.
            pdfOutput = CombineFiles(fileName, "original", pdfOutput);     
            pdfOutput = CombineFiles(fileName, "duplicate", pdfOutput);

            pdfOutput.Close();
            doc.Close();
            stream.Close();
            return filepath;
        }
        
        /// <summary>
        /// Appends every page of one input file to the writer it is given and returns that same
        /// writer. It swaps every "original" in the whole path for fileType, including folder
        /// names. For example, ".../cer_original_1.docx" with "duplicate" reads
        /// ".../cer_duplicate_1.pdf", while "original" leaves the path unchanged.
        /// </summary>
        private PdfCopy CombineFiles(string fileName, string fileType, PdfCopy writer)
        {
            fileName = fileName.Replace("original", fileType);
            PdfReader.AllowOpenWithFullPermissions = true;
            PdfReader reader = new PdfReader(fileName.Replace(".docx", ".pdf"));
            reader.ConsolidateNamedDestinations();

            // step 4: we add content
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                PdfImportedPage page = writer.GetImportedPage(reader, i);
                writer.AddPage(page);
            }

            if (reader.AcroForm != null)
            {
                writer.CopyAcroForm(reader);
            }

            reader.Close();
            return writer;
        }
        /// <summary>
        /// Parses the HTML with HtmlWorker, which handles only a basic subset of HTML and CSS. The
        /// result is written as FileName plus ".pdf" in the MainReportPDF folder, replacing any
        /// existing file, on the library's default page size. Any exception returns an empty string
        /// instead of a path.
        /// </summary>
        public string ConvertHTMLtoPDF(string phtml, string FileName)
        {
            try
            {
                String path1 = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);
                String DocumentFile = path1 + FileName + ".pdf";
                Document document = new Document();
                FileStream stream = new FileStream(DocumentFile, FileMode.Create);
                PdfWriter writer = PdfWriter.GetInstance(document, stream);

                document.Open();
                // Each element parsed from the HTML is added in document order. The null argument
                // means no style sheet is passed to the parser.
                foreach (IElement element in HtmlWorker.ParseToList(new StringReader(phtml), null))
                {
                    document.Add(element);
                }

                document.Close();
                document.Close();
                stream.Close();
                return DocumentFile;
            }
            catch (Exception)
            {
                return "";

            }
                     
        }
    }
}
