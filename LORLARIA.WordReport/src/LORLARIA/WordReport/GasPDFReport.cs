/*
 * Builds an A4 gas installation inspection report as a PDF with iTextSharp, using the
 * DataSourceforGasReport given to the constructor, and names the file after the schedule code.
 * Create drives the whole layout. It writes the title lines, then asks a series of private
 * builders for one PdfPTable each: address, entities, inspection data, defects, tests, appliances,
 * observations, findings, recommendations, detailed report and signatures. It adds them in a fixed
 * order. A rough line count, estimated from defect description lengths and the number of fluid
 * tests, decides where forced page breaks go. The detailed section walks ReportDatasource: level
 * entries become full-width heading cells, and other entries become PdfPRow lists built by helpers
 * that share the lazily created style and font fields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using System.Linq;
using System.IO;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// Holds the report source and the optional detailed question list, and turns them into one PDF
    /// file per call to Create.
    /// </summary>
    public class GasPDFReport
    {
        #region Declaration

        /// <summary>
        /// Created on first use by AppendLevel or AppendQuestionAnswers. AppendAnswer,
        /// AppendTableData, AppendObservations, AppendFreeText, stringAppendAnswers and
        /// AppendAnswers dereference it without a check, so they rely on one of those two having
        /// run first.
        /// </summary>
        private PDFStyle style;
        /// <summary>
        /// Scratch font shared by the row helpers; each helper reassigns it just before building
        /// its phrase, so its value only means something right after that assignment.
        /// </summary>
        private Font font;
        /// <summary>
        /// Set only by the constructor; every builder reads its fields, and Create does nothing but
        /// return a base path when it or its schedule code is null.
        /// </summary>
        DataSourceforGasReport GasReport { get; set; }
        /// <summary>
        /// Optional detailed question and level list set by the caller before Create; when it is
        /// null the detailed table is not written at all.
        /// </summary>
        public List<ReportData> ReportDatasource { get; set; }
        /// <summary>
        /// Style code passed to PDFStyle.GetFont and GetStyle for the question cell in
        /// AppendQuestionAnswers.
        /// </summary>
        private int questionStyleCode = 6;
        /// <summary>
        /// Style code passed to PDFStyle.GetFont for answer cells in AppendAnswer,
        /// stringAppendAnswers and AppendAnswers.
        /// </summary>
        private int answerStyleCode = 7;
        /// <summary>
        /// Column count of the main detailed table, of every padding array from InitializeCellArray
        /// and the span of full-width cells. The grouping loops flush a row at index 2, so they
        /// assume this is at least three.
        /// </summary>
        private int baseTableColumns = 3;
        /// <summary>
        /// Border value given to padding cells, answer cells and nested-table cells in the detailed
        /// section.
        /// </summary>
        private int borderStyle = 1;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the source; no validation happens here, and a null source is tolerated until
        /// Create checks it.
        /// </summary>
        public GasPDFReport(DataSourceforGasReport P_GasReport)
        {
            this.GasReport = P_GasReport;
        }

        #endregion

        #region Initialize

        private void Init()
        {
        }

        #endregion

        /** Create the main PDF report
            * @return                       
            */
        public string Create()
        {
            //Variable Declaration
            string ReportFilePath = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);

            // Without a source or a schedule code no file is created, and the caller gets back the
            // bare folder path from Utilities instead of a PDF path.
            if ((GasReport != null) && (GasReport.dbScheduleCode != null))
            {
                #region Declaring required fonts

                //Set the output file name and path
                ReportFilePath = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);
                // The schedule code becomes the file name, so code 1234 gives the folder path
                // followed by 1234.pdf, and a later run for the same code writes to the same file.
                ReportFilePath = string.Format("{0}{1}.pdf", ReportFilePath, GasReport.dbScheduleCode);
                // FileMode.Create replaces an existing report of the same name, and FileShare.None
                // keeps other readers and writers out until the stream is closed at the end.
                FileStream fs = new FileStream(ReportFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                // Margins follow the iTextSharp order left, right, top, bottom: 5, 5, 110 and 50
                // points on an A4 page.
                Document doc = new Document(PageSize.A4, 5, 5, 110, 50);

                // The writer binds the document to the file stream; everything added to doc from
                // here on is written to that file.
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                // The page event handler is attached before Open, so it is in place when the first
                // page starts.
                writer.PageEvent = new ITextEvents();
                doc.Open();

                Paragraph paragraph;
                // The main detailed table; it is filled only near the end from ReportDatasource
                // and added after the "Relatório detalhado" heading.
                PdfPTable table = new PdfPTable(this.baseTableColumns);
                // This local PDFStyle shadows the field of the same name; the section builders
                // each make their own, while the detailed row helpers use the field.
                PDFStyle style = new PDFStyle();

                #endregion

                paragraph = new Paragraph(new Phrase("Relatório de Inspecção – Instalações de Gás", style.DetailsFont()));
                paragraph.Alignment = Element.ALIGN_CENTER;
                doc.Add(paragraph);

                paragraph = new Paragraph(new Phrase("Nº : " + GasReport.dbScheduleCode, style.DetailsFont()));
                paragraph.Alignment = Element.ALIGN_CENTER;
                doc.Add(paragraph);

                string name1 = "";
                // The single-letter result code picks the label: A gives "Aprovado", P gives
                // "Pendente" and F gives "Reprovado". Any other value leaves the label empty, so
                // the heading reads just "Inspecção ".
                if (GasReport.dbResult == "A")
                {
                    name1 = "Aprovado";
                }
                if (GasReport.dbResult == "P")
                {
                    name1 = "Pendente";
                }
                if (GasReport.dbResult == "F")
                {
                    name1 = "Reprovado";
                }
                paragraph = new Paragraph(new Phrase("Inspecção " + name1, style.HeaderFont()));
                paragraph.Alignment = Element.ALIGN_CENTER;
                doc.Add(paragraph);

                // A paragraph holding one space is used throughout as a blank line between
                // sections.
                doc.Add(new Paragraph(" "));

                doc.Add(EntityAddress());

                doc.Add(new Paragraph(" "));

                PdfPTable EntityTable = new PdfPTable(1);
                // The one-column table created just above is replaced by the builder's result; the
                // builders decide their own column counts.
                EntityTable = EntityAsscociates();
                doc.Add(EntityTable);

                doc.Add(new Paragraph(" "));

                PdfPTable DadosdaTable = new PdfPTable(1);
                DadosdaTable = DadosdaInspeccao();
                doc.Add(DadosdaTable);

                doc.Add(new Paragraph(" "));

                // Estimated line count so far: a base of 17 plus the critical defect lines. For
                // example, descriptions of 80, 150 and 250 characters add 1, 2 and 3, giving 23,
                // so no break is forced before the critical defects.
                int criticalLineSize = 17 + linelengthDefeitosCríticos();
                // More than 30 estimated lines moves the critical defects table to a new page.
                if (criticalLineSize > 30)
                {
                    doc.NewPage();
                }

                PdfPTable criticalTable = new PdfPTable(1);
                criticalTable = CriticalQuestionTable();
                doc.Add(criticalTable);

                doc.Add(new Paragraph(" "));
                // The non-critical estimate is cumulative: it starts from the critical total, so
                // 23 plus two short non-critical defects gives 25.
                int nonCriticalLineSize = criticalLineSize + linelengthDefeitosNaoCríticos();

                // Uses the same threshold as the critical check, but on the running total, so a
                // long critical list can also push the non-critical table to a new page.
                if (nonCriticalLineSize > 30)
                {
                    doc.NewPage();
                }
                PdfPTable nonCriticalTable = new PdfPTable(1);
                nonCriticalTable = NonCritical_QuestionTable();
                doc.Add(nonCriticalTable);

                doc.Add(new Paragraph(" "));

                // Running estimate extended by two lines plus one per fluid test entry; with 25 so
                // far and three fluid tests this gives 30.
                int endLineKey = nonCriticalLineSize + 1 + 1 + GasReport.dbFluidList.Count();

                // A total above 30 starts the tests section on a new page.
                if (endLineKey > 30)
                {
                    doc.NewPage();
                }

                PdfPTable Ensaios = new PdfPTable(1);
                Ensaios = EnsaiosTable();
                doc.Add(Ensaios);

                PdfPTable testsTable = new PdfPTable(1);
                testsTable = TestsDataTable();
                doc.Add(testsTable);

                doc.Add(new Paragraph(" "));

                // With a total below 30 the appliances section starts on a new page. With exactly
                // 30 neither this break nor the one before the tests is taken.
                if (endLineKey < 30)
                {
                    doc.NewPage();
                }

                PdfPTable Aparelhosagás = new PdfPTable(1);
                Aparelhosagás = AparelhosaGás();
                doc.Add(Aparelhosagás);

                PdfPTable appliancesTable = new PdfPTable(1);
                appliancesTable = AppliancesDataTable();
                doc.Add(appliancesTable);

                doc.Add(new Paragraph(" "));

                PdfPTable ObservaçõesTable = new PdfPTable(1);
                ObservaçõesTable = Observaçõesfinais();
                doc.Add(ObservaçõesTable);

                doc.Add(new Paragraph(" "));

                PdfPTable CommentTable = new PdfPTable(1);
                CommentTable = CommentsTable();
                doc.Add(CommentTable);

                doc.Add(new Paragraph(" "));

                PdfPTable Recomnendation = new PdfPTable(1);
                Recomnendation = RecomnendationTable();
                doc.Add(Recomnendation);

                doc.Add(new Paragraph(" "));

                PdfPTable RelatóriodetalhadoTable = new PdfPTable(1);
                RelatóriodetalhadoTable = Relatóriodetalhado();
                doc.Add(RelatóriodetalhadoTable);

                // Each entry becomes either a level heading or a set of question and answer rows;
                // all of them go into the same three-column table, which is added once after the
                // loop.
                if (ReportDatasource != null)
                {
                    foreach (ReportData value in ReportDatasource)
                    {
                        // Level entries ("L") add three cells, each spanning all columns, so they
                        // take three full rows: a blank spacer, the heading and another spacer.
                        // The same spacer cell object is added twice.
                        if (value.LevelType == "L")
                        {
                            // Apply blank row
                            PdfPCell cell = EmptyCell();
                            // Apply the level
                            PdfPCell levelCell = AppendLevel(value);
                            // Add to the table
                            table.AddCell(cell);
                            table.AddCell(levelCell);
                            table.AddCell(cell);
                        }
                        else
                        {
                            // Question entries bypass AddCell: prebuilt PdfPRow objects are
                            // appended straight to the table's row list, which is why every helper
                            // pads its rows to the table's column count.
                            var rows = AppendQuestionAnswers(value);
                            table.Rows.AddRange(rows);
                        }
                    }

                    doc.Add(table);
                }

                doc.Add(new Paragraph(" "));

                doc.Add(new Paragraph(" "));

                PdfPTable Signatures = new PdfPTable(1);
                // The signature block comes last, after two blank lines, and has its own
                // two-column layout.
                Signatures = FooterImages();
                doc.Add(Signatures);

                doc.Add(new Paragraph(" "));

                //Close the document
                doc.Close();
                // The document is closed first so the writer finishes the PDF output, and only
                // then is the file stream closed.
                fs.Close();
            }
            // Returns the full PDF path when a report was written, otherwise the folder path
            // fetched at the start.
            return ReportFilePath;
        }

        /// <summary>
        /// To add xml data to datatable
        /// </summary>
        /// <returns></returns>
        private PdfPTable TestsDataTable()
        {
            // Builds the fluid test grid: one boxed header row and one row per entry in
            // dbFluidList. Borders are placed cell by cell so the whole grid reads as a single
            // framed box.
            PDFStyle style = new PDFStyle();
            PdfPTable table = new PdfPTable(4);
            table.TotalWidth = 500f;

            //fix the absolute width of the table
            float[] widths = new float[] { 90f, 50f, 160f, 210f };
            // Splits the four columns in the proportions 90:50:160:210, giving the test type the
            // widest column.
            table.SetWidths(widths);
            PdfPCell cell = new PdfPCell(new Phrase("Equipamento", style.DetailsFont()));
            cell.Colspan = 1;
            cell.BorderWidth = 0;
            // Header cells all get top and bottom rules; only the first has a left rule and only
            // the last a right rule, which closes the box at the sides.
            cell.BorderWidthBottom = 1;
            cell.BorderWidthLeft = 1;
            cell.BorderWidthTop = 1;
            cell.HorizontalAlignment = 5; //0=Left, 1=Centre, 2=Right
            cell.VerticalAlignment = 0;
            table.AddCell(cell);

            PdfPCell cell1 = new PdfPCell(new Phrase("Hora ", style.DetailsFont()));
            cell1.Colspan = 1;
            cell1.Border = 0;
            cell1.BorderWidthBottom = 1;
            cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            cell1.BorderWidthTop = 1;
            table.AddCell(cell1);

            PdfPCell cell2 = new PdfPCell(new Phrase("Valor Inicial/Final", style.DetailsFont()));
            cell2.Colspan = 1;
            cell2.Border = 0;
            cell2.HorizontalAlignment = Element.ALIGN_LEFT;
            cell2.BorderWidthBottom = 1;
            cell2.BorderWidthTop = 1;
            cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell2);

            PdfPCell cell3 = new PdfPCell(new Phrase("Tipo Ensaio", style.DetailsFont()));
            cell3.Colspan = 1;
            cell3.Border = 0;
            cell3.BorderWidthBottom = 1;
            cell3.BorderWidthRight = 1;
            cell3.BorderWidthTop = 1;
            cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell3.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell3);

            int key = 0;

            // key counts rows from 1, so the cells get a bottom rule only when key equals the list
            // size, which closes the box under the last test. An empty list leaves just the boxed
            // header.
            foreach (FluidList fluid in GasReport.dbFluidList)
            {
                key++;
                PdfPCell cell4 = new PdfPCell(new Phrase(fluid.dbEquipment, style.TableFont()));

                // Data cells get a left rule in the first column and a right rule in the last; the
                // middle columns have no vertical rules.
                cell4.Colspan = 1;
                cell4.Border = 0;
                cell4.HorizontalAlignment = Element.ALIGN_LEFT;
                cell4.BorderWidthLeft = 1;
                cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                if (key == GasReport.dbFluidList.Count)
                {
                    cell4.BorderWidthBottom = 1;
                }
                table.AddCell(cell4);

                PdfPCell cell5 = new PdfPCell(new Phrase(fluid.dbTime, style.TableFont()));
                cell5.Colspan = 1;
                cell5.Border = 0;
                cell5.HorizontalAlignment = Element.ALIGN_LEFT;
                if (key == GasReport.dbFluidList.Count)
                {
                    cell5.BorderWidthBottom = 1;
                }
                cell5.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell5);

                // Initial and final values are joined as "initial/final". If the final value is
                // empty, the trailing slash is removed: "2.5/" becomes "2.5" and "/" becomes an
                // empty string, while "/3" stays as it is.
                string text = fluid.dbInitialValue + "/" + fluid.dbFinalValue;

                int lastIndex = text.LastIndexOf("/");
                if (text.Length - 1 == lastIndex)
                {
                    text = text.Remove(lastIndex);
                }

                PdfPCell cell6 = new PdfPCell(new Phrase(text, style.TableFont()));
                cell6.Colspan = 1;
                cell6.Border = 0;
                cell6.HorizontalAlignment = Element.ALIGN_LEFT;
                if (key == GasReport.dbFluidList.Count)
                {
                    cell6.BorderWidthBottom = 1;
                }
                cell6.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell6);

                PdfPCell cell7 = new PdfPCell(new Phrase(fluid.dbTestType, style.TableFont()));
                cell7.Colspan = 1;
                cell7.Border = 0;
                cell7.HorizontalAlignment = Element.ALIGN_LEFT;
                cell7.BorderWidthRight = 1;
                if (key == GasReport.dbFluidList.Count)
                {
                    cell7.BorderWidthBottom = 1;
                }
                cell7.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell7);
            }

            return table;
        }

        /// <summary>
        /// To add xml data to Appliance table
        /// </summary>
        /// <returns></returns>

        private PdfPTable AppliancesDataTable()
        {
            // Five columns: name, brand, model spanning two, and type, so each header and data row
            // fills 1+1+2+1 = 5 columns.
            PdfPTable table = new PdfPTable(5);
            PDFStyle style = new PDFStyle();

            // With no appliances, a single "Não existentes" cell spanning all 5 columns replaces
            // both the header and the rows.
            if (GasReport.dbApplianceList.Count > 0)
            {

                // Header cells use the same box borders as the test grid: top and bottom rules
                // everywhere, with a left rule only on the first cell and a right rule only on the
                // last.
                PdfPCell cell = new PdfPCell(new Phrase("Aparelho", style.DetailsFont()));
                cell.Colspan = 1;
                cell.BorderWidth = 0;
                cell.BorderWidthBottom = 1;
                cell.BorderWidthLeft = 1;
                cell.BorderWidthTop = 1;
                cell.HorizontalAlignment = 5; //0=Left, 1=Centre, 2=Right
                cell.VerticalAlignment = 0;
                table.AddCell(cell);

                PdfPCell cell1 = new PdfPCell(new Phrase("Marca ", style.DetailsFont()));
                cell1.Colspan = 1;
                cell1.Border = 0;
                cell1.BorderWidthBottom = 1;
                cell1.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell1.HorizontalAlignment = Element.ALIGN_LEFT;
                cell1.BorderWidthTop = 1;
                table.AddCell(cell1);

                PdfPCell cell2 = new PdfPCell(new Phrase("Modelo", style.DetailsFont()));
                // The model spans two of the five columns, so each row is 1+1+2+1 = 5 columns wide.
                cell2.Colspan = 2;
                cell2.Border = 0;
                cell2.HorizontalAlignment = Element.ALIGN_LEFT;
                cell2.BorderWidthBottom = 1;
                cell2.BorderWidthTop = 1;
                cell2.VerticalAlignment = Element.ALIGN_MIDDLE;
                table.AddCell(cell2);

                PdfPCell cell3 = new PdfPCell(new Phrase("Tipo Apar.", style.DetailsFont()));
                cell3.Colspan = 1;
                cell3.Border = 0;
                cell3.BorderWidthBottom = 1;
                cell3.BorderWidthRight = 1;
                cell3.BorderWidthTop = 1;
                cell3.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell3.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(cell3);

                int key2 = 0;

                // key2 counts appliances from 1 so that only the last appliance row receives the
                // bottom rule that closes the box.
                foreach (Appliance fluid in GasReport.dbApplianceList)
                {
                    key2++;
                    PdfPCell cell4 = new PdfPCell(new Phrase(fluid.ApplianceName, style.TableFont()));

                    cell4.Colspan = 1;
                    cell4.Border = 0;
                    cell4.HorizontalAlignment = Element.ALIGN_LEFT;
                    cell4.BorderWidthLeft = 1;
                    cell4.VerticalAlignment = Element.ALIGN_MIDDLE;
                    if (key2 == GasReport.dbApplianceList.Count)
                    {
                        cell4.BorderWidthBottom = 1;
                    }
                    table.AddCell(cell4);

                    PdfPCell cell5 = new PdfPCell(new Phrase(fluid.Brand, style.TableFont()));
                    cell5.Colspan = 1;
                    cell5.Border = 0;
                    cell5.HorizontalAlignment = Element.ALIGN_LEFT;
                    if (key2 == GasReport.dbApplianceList.Count)
                    {
                        cell5.BorderWidthBottom = 1;
                    }
                    cell5.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell5);

                    string text = fluid.Model;

                    PdfPCell cell6 = new PdfPCell(new Phrase(text, style.TableFont()));
                    // The model cell spans two columns to match the header's "Modelo" cell;
                    // without this the row would fall one column short and shift the next
                    // appliance's cells.
                    cell6.Colspan = 2;
                    cell6.Border = 0;
                    cell6.HorizontalAlignment = Element.ALIGN_LEFT;
                    if (key2 == GasReport.dbApplianceList.Count)
                    {
                        cell6.BorderWidthBottom = 1;
                    }
                    cell6.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell6);

                    PdfPCell cell7 = new PdfPCell(new Phrase(fluid.Type, style.TableFont()));
                    cell7.Colspan = 1;
                    cell7.Border = 0;
                    cell7.HorizontalAlignment = Element.ALIGN_LEFT;
                    cell7.BorderWidthRight = 1;
                    if (key2 == GasReport.dbApplianceList.Count)
                    {
                        cell7.BorderWidthBottom = 1;
                    }
                    cell7.VerticalAlignment = Element.ALIGN_MIDDLE;
                    table.AddCell(cell7);
                }
            }
            else
            {
                // The placeholder spans all five columns and has no borders, so with no appliances
                // the section shows only this text under its heading.
                PdfPCell cell4 = new PdfPCell(new Phrase("Não existentes", style.DetailsFont()));
                cell4.Colspan = 5;

                cell4.BorderWidth = 0;
                cell4.BorderWidthBottom = 0;
                cell4.BorderWidthLeft = 0;
                cell4.BorderWidthTop = 0;
                cell4.HorizontalAlignment = 5; //0=Left, 1=Centre, 2=Right
                cell4.VerticalAlignment = 0;
                table.AddCell(cell4);
            }
            return table;
        }

        /// <summary>
        /// Builds the two-column signature block. Its rows are the title, the role labels, the two
        /// signature images or blanks, the names, the licence line and the inspection date repeated
        /// under both sides. Each row holds exactly two cells so that the columns stay aligned.
        /// </summary>
        private PdfPTable FooterImages()
        {
            PDFStyle style = new PDFStyle();
            PdfPTable table = new PdfPTable(2);
            // ToLongDateString formats with the current culture, so the wording of the date
            // depends on the machine's regional settings.
            string Date = GasReport.dbInspectionDate.ToLongDateString();

            PdfPCell Sign_Cell = new PdfPCell(new Phrase("Assinaturas", style.HeaderFont()));
            Sign_Cell.Colspan = 2;
            Sign_Cell.BorderWidth = 0;
            Sign_Cell.HorizontalAlignment = 6;
            Sign_Cell.MinimumHeight = 22;
            Sign_Cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            table.AddCell(Sign_Cell);

            PdfPCell Requerente_Cell = new PdfPCell(new Phrase("Requerente", style.HeaderFont()));
            Requerente_Cell.Colspan = 1;
            Requerente_Cell.Border = 0;
            Requerente_Cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(Requerente_Cell);

            PdfPCell Inspector_Cell = new PdfPCell(new Phrase("Inspector", style.HeaderFont()));
            Inspector_Cell.Border = 0;
            Inspector_Cell.Colspan = 1;
            Inspector_Cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            Inspector_Cell.VerticalAlignment = 2;
            table.AddCell(Inspector_Cell);


            //For Requerent
            string imagePath1 = Utilities.GetFileType(Utilities.FileType.Signatures, false);
            // The first signature file name is the signatures folder, then "CUS_", then the
            // source's RequrenteImage value, then ".png".
            imagePath1 = string.Format("{0}{1}{2}{3}", imagePath1, "CUS_", GasReport.RequrenteImage, ".png");
            //If image is present, only then add to document
            if (File.Exists(imagePath1))
            {
                Image gif = Image.GetInstance(imagePath1);
                gif.ScalePercent(17f);
                PdfPCell imageCell = new PdfPCell(gif);
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(imageCell);
            }
            else
            {
                // A missing signature file still adds an empty cell, so the names below stay in
                // the same column.
                PdfPCell imageCell = new PdfPCell(new Phrase(""));
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_LEFT;
                table.AddCell(imageCell);
            }

            //For inspector
            string imagePath2 = Utilities.GetFileType(Utilities.FileType.Signatures, false);
            // The second signature file name is the signatures folder, the RequrenteImage value
            // and ".png", without the "CUS_" prefix.
            imagePath2 = string.Format("{0}{1}{2}", imagePath2, GasReport.RequrenteImage, ".png");
            //If image is present, only then add to document
            if (File.Exists(imagePath2))
            {
                Image gif = Image.GetInstance(imagePath2);
                gif.ScalePercent(17f);
                PdfPCell imageCell = new PdfPCell(gif);
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                imageCell.VerticalAlignment = 2;
                table.AddCell(imageCell);
            }
            else
            {
                PdfPCell imageCell = new PdfPCell(new Phrase(""));
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_RIGHT;
                imageCell.VerticalAlignment = 2;
                table.AddCell(imageCell);
            }

            //display entity name text
            PdfPCell EntityNameTextCell = new PdfPCell(new Phrase(Convert.ToString(GasReport.dbEntityName), style.DetailsFont()));
            EntityNameTextCell.Border = 0;
            EntityNameTextCell.Colspan = 1;
            EntityNameTextCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(EntityNameTextCell);

            //display inspector name text
            PdfPCell InspectionNameTextCell = new PdfPCell(new Phrase(Convert.ToString(GasReport.dbTechnicoName), style.DetailsFont()));
            InspectionNameTextCell.Border = 0;
            InspectionNameTextCell.Colspan = 1;
            InspectionNameTextCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            InspectionNameTextCell.VerticalAlignment = 2;
            table.AddCell(InspectionNameTextCell);

            // An empty left cell pairs with the licence number so that the licence appears only
            // under the right-hand column.
            PdfPCell ProjectName_Cell = new PdfPCell(new Phrase("", style.DetailsFont()));
            ProjectName_Cell.Border = 0;
            ProjectName_Cell.Colspan = 1;
            ProjectName_Cell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(ProjectName_Cell);

            PdfPCell LicenceNumberCell = new PdfPCell(new Phrase("Licença - " + GasReport.dbLicenceNumber, style.DetailsFont()));
            LicenceNumberCell.Border = 0;
            LicenceNumberCell.Colspan = 1;
            LicenceNumberCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            LicenceNumberCell.VerticalAlignment = 2;
            table.AddCell(LicenceNumberCell);

            PdfPCell DateCell1 = new PdfPCell(new Phrase(Date, style.DetailsFont()));
            DateCell1.Border = 0;
            DateCell1.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(DateCell1);

            // The date is shown on both sides; the right copy is right-aligned to line up with the
            // inspector column.
            PdfPCell DateCell = new PdfPCell(new Phrase(Date, style.DetailsFont()));
            DateCell.Border = 0;
            DateCell.VerticalAlignment = 2;
            DateCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            table.AddCell(DateCell);
            return table;
        }

        /// <summary>
        /// To get Header Template
        /// </summary>
        /// <returns></returns>
        private PdfPTable HeaderTemplate()
        {
            // Builds a three-column table with the company logo on the left and a blank area
            // spanning the other two columns.
            PDFStyle style = new PDFStyle();
            PdfPTable tableLayout = new PdfPTable(this.baseTableColumns);

            string imagePath = Utilities.GetFileType(Utilities.FileType.ClientLogo, false);
            // The logo is first looked up per technician as the folder path plus dbTechnicoId plus
            // "_Logo.png". Only if that file is missing does the lookup fall back to a plain
            // "Logo.png" in the same folder.
            imagePath = string.Format("{0}{1}{2}", imagePath, GasReport.dbTechnicoId, "_Logo.png");

            if (!File.Exists(imagePath))
            {
                imagePath = Utilities.GetFileType(Utilities.FileType.ClientLogo, false);
                imagePath = string.Format("{0}{1}", imagePath, "Logo.png");
            }
            //If image is present, only then add to document
            if (File.Exists(imagePath))
            {
                Image gif = Image.GetInstance(imagePath);
                gif.ScalePercent(17f);
                // The logo occupies one column, and the blank cell added after it spans the
                // remaining two, filling the three-column row.
                PdfPCell imageCell = new PdfPCell(gif);
                imageCell.Colspan = 1;
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(imageCell);
            }
            else
            {
                PdfPCell imageCell = new PdfPCell(new Phrase(""));
                imageCell.Colspan = 2;
                imageCell.Border = 0;
                imageCell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(imageCell);
            }
            PdfPCell cell = new PdfPCell(new Phrase(""));
            cell.Colspan = 2;
            cell.Border = 0;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(cell);

            return tableLayout;
        }
        /// <summary>
        /// To fetch Entity and Entity Address values from the database to add to main PDF document
        /// </summary>
        /// <returns></returns>
        private PdfPTable EntityAddress()
        {
            // Four columns, with a heading spanning all four, then the entity name and the
            // assembled address in two columns each.
            PDFStyle style = new PDFStyle();
            PdfPTable tableLayout = new PdfPTable(4);

            ////Content for Entity Name
            PdfPCell headingCell = new PdfPCell(new Phrase("Requerente e Local da Inspecção", style.HeaderFont()));
            headingCell.Colspan = 4; //Span the width
            headingCell.BorderWidth = 0;
            headingCell.BorderWidthBottom = 1;
            headingCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headingCell);

            PdfPCell cell = new PdfPCell(new Phrase(GasReport.dbEntityName, style.DetailsFont()));
            cell.Colspan = 2;
            cell.Border = 0;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(cell);

            // The address parts are joined with single spaces; any null or empty part still leaves
            // its separator, so missing parts show up as doubled spaces.
            PdfPCell EntityAddress = new PdfPCell(new Phrase(GasReport.dbEntityAddresses + " " + GasReport.dbEntityDoorNo +  " " + GasReport.dbEntityBlock + " " + GasReport.dbEntityFloor + " " + GasReport.dbEntityPostalCode + " " + GasReport.dbEntityLocation, style.DetailsFont()));
            EntityAddress.Colspan = 2;
            EntityAddress.Border = 0;
            EntityAddress.HorizontalAlignment = Element.ALIGN_LEFT;
            EntityAddress.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(EntityAddress);
            return tableLayout;
        }

        private PdfPTable EntityAsscociates()
        {

            PDFStyle style = new PDFStyle();
            // Five columns, so each line pairs a 3-column cell with a 2-column cell: planner with
            // project, installer with term, distributor with supply id.
            PdfPTable tableLayout = new PdfPTable(5);

            ////Content for Entity Name
            PdfPCell headingCell = new PdfPCell(new Phrase("Entidades associadas à Inspecção", style.HeaderFont()));
            headingCell.Colspan = 5; //Span the width
            headingCell.BorderWidth = 0;
            headingCell.BorderWidthBottom = 1;
            headingCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_BOTTOM;
            tableLayout.AddCell(headingCell);

            PdfPCell plannerCell = new PdfPCell(new Phrase("Projectista: " + GasReport.dbPlanningName, style.DetailsFont()));
            plannerCell.Colspan = 3;
            plannerCell.Border = 0;
            plannerCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            plannerCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(plannerCell);

            PdfPCell project = new PdfPCell(new Phrase("Projecto: " + GasReport.dbProjectCode, style.DetailsFont()));
            project.Colspan = 2;
            project.Border = 0;
            project.HorizontalAlignment = Element.ALIGN_LEFT;
            project.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(project);

            PdfPCell installer = new PdfPCell(new Phrase("Instalador: " + GasReport.dbInstallerName, style.DetailsFont()));
            installer.Colspan = 3;
            installer.Border = 0;
            installer.VerticalAlignment = Element.ALIGN_MIDDLE;
            installer.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(installer);

            PdfPCell TERMO = new PdfPCell(new Phrase("Termo: " + GasReport.dbTermLiability, style.DetailsFont()));
            TERMO.Colspan = 2;
            TERMO.Border = 0;
            TERMO.HorizontalAlignment = Element.ALIGN_LEFT;
            TERMO.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(TERMO);

            string distb = "";
            string Distr;
            distb = "Distribuidor: ";
            // An empty distributor is replaced by "N/A" so the line never ends right after the
            // label.
            if (Convert.ToString(GasReport.dbDistributor) == string.Empty)
            {
                Distr = "N/A";
            }
            else
            {
                Distr = GasReport.dbDistributor;
            }

            PdfPCell distributor = new PdfPCell(new Phrase(distb + Distr, style.DetailsFont()));
            distributor.Colspan = 3;
            distributor.Border = 0;
            distributor.VerticalAlignment = Element.ALIGN_MIDDLE;
            distributor.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(distributor);

            PdfPCell consumer = new PdfPCell(new Phrase(" Id.Fornecimento: " + GasReport.dbConsumerNumber, style.DetailsFont()));
            consumer.Colspan = 2;
            consumer.Border = 0;
            consumer.HorizontalAlignment = Element.ALIGN_LEFT;
            consumer.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(consumer);

            return tableLayout;
        }

        private PdfPTable DadosdaInspeccao()
        {

            PDFStyle style = new PDFStyle();
            // Six columns, so the six label cells, each spanning two, fill three lines: type with
            // nature, installation type with gas type, and date with time.
            PdfPTable tableLayout = new PdfPTable(6);

            PdfPCell headingCell = new PdfPCell(new Phrase("Dados da Inspecção", style.HeaderFont()));
            headingCell.Colspan = 6; //Span the width
            headingCell.BorderWidth = 0;
            headingCell.BorderWidthBottom = 1;
            headingCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headingCell);

            PdfPCell Inspectiontype = new PdfPCell(new Phrase("Tipo         : " + GasReport.dbRequestType, style.DetailsFont()));
            Inspectiontype.Colspan = 2;
            Inspectiontype.Border = 0;
            Inspectiontype.VerticalAlignment = Element.ALIGN_MIDDLE;
            Inspectiontype.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(Inspectiontype);

            string Reinspecção;
            // Only the code "R" marks a re-inspection; any other value, including null, is shown
            // as a plain inspection.
            if (GasReport.dbInspectionType == "R")
            {
                Reinspecção = "Re-Inspecção";
            }
            else
            {
                Reinspecção = "Inspecção";
            }

            PdfPCell Natureza = new PdfPCell(new Phrase(Reinspecção, style.DetailsFont()));
            Natureza.Colspan = 2;
            Natureza.Border = 0;
            Natureza.HorizontalAlignment = Element.ALIGN_LEFT;
            Natureza.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(Natureza);

            PdfPCell TipoInstalaçãoCell = new PdfPCell(new Phrase("Tipo Instalação: " + GasReport.dbNaturaza, style.DetailsFont()));
            TipoInstalaçãoCell.Colspan = 2;
            TipoInstalaçãoCell.Border = 0;
            TipoInstalaçãoCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            TipoInstalaçãoCell.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(TipoInstalaçãoCell);

            PdfPCell TipoGasCell = new PdfPCell(new Phrase("Tipo Gás : " + GasReport.dbGasType, style.DetailsFont()));
            TipoGasCell.Colspan = 2;
            TipoGasCell.Border = 0;
            TipoGasCell.HorizontalAlignment = Element.ALIGN_LEFT;
            TipoGasCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(TipoGasCell);

            // ToShortDateString follows the current culture's short date pattern, so the order of
            // day and month depends on the machine.
            PdfPCell inspectiondate = new PdfPCell(new Phrase("Data Inspecção: " + GasReport.dbInspectionDate.ToShortDateString(), style.DetailsFont()));
            inspectiondate.Colspan = 2;
            inspectiondate.Border = 0;
            inspectiondate.VerticalAlignment = Element.ALIGN_MIDDLE;
            inspectiondate.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(inspectiondate);

            // "HH:mm" gives a 24-hour time with leading zeros, for example 09:05 or 17:30.
            PdfPCell HoraCell = new PdfPCell(new Phrase(" Hora : " + GasReport.dbInspectionTime.ToString("HH:mm"), style.DetailsFont()));
            HoraCell.Colspan = 2;
            HoraCell.Border = 0;
            HoraCell.HorizontalAlignment = Element.ALIGN_LEFT;
            HoraCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            tableLayout.AddCell(HoraCell);

            return tableLayout;
        }

        private PdfPTable EnsaiosTable()
        {

            PDFStyle style = new PDFStyle();
            // Heading for the tests section plus the fluid used; the per-test grid itself comes
            // from TestsDataTable, which Create adds right after this.
            PdfPTable tableLayout = new PdfPTable(4);

            ////Content for Entity Name
            PdfPCell headingCell = new PdfPCell(new Phrase("Ensaios", style.HeaderFont()));
            headingCell.Colspan = 4; //Span the width
            headingCell.BorderWidth = 0;
            headingCell.HorizontalAlignment = 5; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headingCell);

            PdfPCell cell = new PdfPCell(new Phrase("Fluído: " + GasReport.dbFluidUsed, style.DetailsFont()));
            cell.Colspan = 4;
            cell.BorderWidth = 0;
            cell.HorizontalAlignment = 5; //0=Left, 1=Centre, 2=Right
            cell.VerticalAlignment = 0; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(cell);

            return tableLayout;
        }

        private PdfPTable Relatóriodetalhado()
        {

            PDFStyle style = new PDFStyle();
            // Heading table only; the detailed rows go into a separate table that Create adds
            // after it.
            PdfPTable tableLayout = new PdfPTable(4);

            PdfPCell headingCell = new PdfPCell(new Phrase("Relatório detalhado", style.HeaderFont()));
            headingCell.Colspan = 4; //Span the width
            headingCell.BorderWidth = 0;
            // A minimum height of 32 gives the heading more vertical space than the other section
            // titles.
            headingCell.MinimumHeight = 32;
            headingCell.HorizontalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_CENTER; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headingCell);

            return tableLayout;
        }


        private PdfPTable AparelhosaGás()
        {

            PDFStyle style = new PDFStyle();
            // Heading table only; AppliancesDataTable supplies the rows that Create adds right
            // after it.
            PdfPTable tableLayout = new PdfPTable(4);

            ////Content for Entity Name
            PdfPCell headingCell = new PdfPCell(new Phrase("Aparelhos a Gás", style.HeaderFont()));
            headingCell.Colspan = 4; //Span the width
            headingCell.BorderWidth = 0;
            headingCell.BorderWidthBottom = 1;
            headingCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            headingCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headingCell);

            return tableLayout;
        }

        private PdfPTable Observaçõesfinais()
        {

            PDFStyle style = new PDFStyle();
            // Five columns, with the heading and the single content cell each spanning all of
            // them.
            PdfPTable tableLayout = new PdfPTable(5);

            ////Content for observation
            PdfPCell observationCell = new PdfPCell(new Phrase("Observaçõesfinais", style.HeaderFont()));
            observationCell.Border = 0;
            observationCell.BorderWidth = 0;
            observationCell.BorderWidthBottom = 1;
            observationCell.Colspan = 5; //Span the width
            observationCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            observationCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(observationCell);

            ////Comments added display
            if (GasReport.dbObservation != string.Empty && GasReport.dbObservation != null)
            {
                PdfPCell cell = new PdfPCell(new Phrase("    " + Convert.ToString(GasReport.dbObservation), style.DetailsFont()));
                cell.Border = 0;
                cell.Colspan = 5;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(cell);
            }
            else
            {
                PdfPCell cell = new PdfPCell(new Phrase("Sem Observações", style.DetailsFont()));
                cell.Border = 0;
                cell.Colspan = 5;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(cell);
            }

            return tableLayout;
        }

        /// <summary>
        /// Spacer cell that spans the whole main table, with no border and a minimum height of 10.
        /// </summary>
        private PdfPCell EmptyCell()
        {
            return new PdfPCell(new Phrase(""))
            {
                Colspan = this.baseTableColumns,
                MinimumHeight = 10,
                BorderWidth = 0
            };
        }

        /// <summary>
        /// Builds the full-width heading cell for a level entry in ReportDatasource and creates the
        /// shared style on first use.
        /// </summary>
        private PdfPCell AppendLevel(ReportData value)
        {
            if (style == null)
            {
                style = new PDFStyle();
            }
            // The font for the heading level is stored in the shared field, while the phrase below
            // is built with HeaderFont.
            font = style.GetFont(value.HeadingLevel);

            // Orange rules above and below and a minimum height of 30 set level headings apart
            // from the question rows.
            return new PdfPCell(new Phrase(value.Description, style.HeaderFont()))
            {
                Colspan = this.baseTableColumns,
                BorderWidth = 0,
                BorderWidthTop = 1,
                BorderWidthBottom = 1,
                MinimumHeight = 30,
                VerticalAlignment = Element.ALIGN_MIDDLE,
                HorizontalAlignment = Element.ALIGN_MIDDLE,
                BorderColor = BaseColor.Orange
            };
        }
        /// <summary>
        /// To append question and answers in the report
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private List<PdfPRow> AppendQuestionAnswers(ReportData value)
        {
            // Turns one question entry into PdfPRows. Only executed answers count. One free-text
            // answer gives its text row and image rows. One ordinary answer is folded into a
            // single "question : answer,observation" line, followed by its image rows and detail
            // table. Several answers are delegated to stringAppendAnswers, whose answer cells come
            // after the question line.
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            PdfPCell cell;
            PdfPCell cellTable = null;
            PdfPRow row;
            List<PdfPRow> rows = new List<PdfPRow>();
            List<PdfPRow> answerRows = new List<PdfPRow>();
            PdfPRow description = null;
            PdfPRow freeText = null;
            List<PdfPRow> freeTextRows = new List<PdfPRow>();
            if (style == null)
            {
                style = new PDFStyle();
            }
            string strAnswers = "";
            string strAnswers1 = "";
            // Every result line starts as "Description : ", and the answer text and observations
            // are appended to it.
            var strCommonAnswers = value.Description + " : ";

            if (value.Answers != null)
            {
                // Answers not marked as executed are dropped here, so a question whose answers
                // were all skipped produces only its "Description : " line.
                var questionList = value.Answers.Where(a => a.IsExecuted).ToList<ReportDataAnswers>();
                if (questionList.Count.Equals(1))
                {
                    var answer = questionList.FirstOrDefault();
                    // A single free-text answer yields its italic text row. The question line
                    // built later then shows only "Description : ", because strAnswers stays
                    // empty.
                    if (answer.IsFreeText)
                    {
                        freeText = AppendFreeText(answer);
                        if (answer.Images.Count > 0)
                        {
                            // Each answer's Images dictionary is dereferenced directly, so a
                            // free-text answer is expected to carry a non-null, possibly empty,
                            // collection.
                            freeTextRows = AppendImages(answer.Images);
                        }
                        if (freeText != null)
                        {
                            rows.Add(freeText);
                        }
                        if (freeTextRows.Count > 0)
                        {
                            rows.AddRange(freeTextRows);
                        }
                    }
                    else
                    {
                        // For one ordinary answer, the answer text goes both into strAnswers,
                        // which is used for the comma decision below, and into the question line
                        // itself.
                        strAnswers = AppendAnswerstr(answer);
                        strCommonAnswers += AppendAnswerstr(answer);
                        if (answer.DynamicDescription != null && answer.DynamicDescription.Rows.Count > 0)
                        {
                            description = AppendTableData(answer.DynamicDescription);
                        }

                        if (!string.IsNullOrEmpty(answer.Observation))
                        {
                            // With answer text present the observation is joined by a comma:
                            // question "Válvula", answer "Sim" and observation "ok" give "Válvula
                            // : Sim,ok".
                            if (strAnswers.Length > 0)
                            {

                                strCommonAnswers += "," + answer.Observation;
                            }
                            else
                            {
                                strCommonAnswers += answer.Observation;
                            }
                        }
                        if (answer.Images.Count > 0)
                        {
                            freeTextRows = AppendImages(answer.Images);
                        }

                        // Rows added to rows before the question line is appended at the end, such
                        // as free text and images, appear above the question in the report.
                        if (freeText != null)
                        {
                            rows.Add(freeText);
                        }

                        if (freeTextRows.Count > 0)
                        {
                            rows.AddRange(freeTextRows);
                        }
                    }
                }
                else if (questionList.Count > 1)
                {
                    // With several executed answers, their observations and free text are
                    // collected into strAnswers1 through ref, and their answer cells are returned
                    // as separate rows.
                    answerRows = stringAppendAnswers(questionList, ref strAnswers1);
                }
            }
            if (strAnswers1.Length > 0)
            {
                // In the multi-answer path strAnswers is still empty, so the collected text is
                // appended without a leading comma: question "Q" with observations "x" and "y"
                // gives "Q : x,y".
                if (strAnswers.Length > 0)
                {
                    strCommonAnswers += "," + strAnswers1;
                }
                else
                {
                    strCommonAnswers += strAnswers1;
                }
            }


            // The question style code picks both the phrase font here and the cell styling applied
            // by GetStyle below.
            this.font = style.GetFont(this.questionStyleCode);
            cell = new PdfPCell(new Phrase(strCommonAnswers, this.font))
            {
                Colspan = this.baseTableColumns,
                BorderWidth = 0
            };
            cell = style.GetStyle(cell, this.questionStyleCode);
            // The question cell spans all columns and replaces the first padding cell; the other
            // padded cells stay in the array, so the row is still built from a full set of three.
            cells[0] = cell;

            if (cellTable != null)
            {
                cells[2] = cellTable;
            }

            row = new PdfPRow(cells);
            rows.Add(row);
            // The multi-answer cells and image rows follow the question line, and the single
            // answer's detail table always comes last.
            if (answerRows.Count > 0)
            {
                rows.AddRange(answerRows);
            }

            if (description != null)
            {
                rows.Add(description);
            }
            return rows;
        }
        /// <summary>
        /// Returns only the answer's description; observations are appended separately by the
        /// caller.
        /// </summary>
        private string AppendAnswerstr(ReportDataAnswers value)
        {

            return value.Description;
        }

        /// <summary>
        /// Builds one right-aligned answer cell in the answer font, recoloured when the answer
        /// carries a colour code.
        /// </summary>
        private PdfPCell AppendAnswer(ReportDataAnswers value)
        {
            this.font = style.GetFont(this.answerStyleCode);
            if (!string.IsNullOrEmpty(value.ColorCode))
            {
                this.font.Color = style.GetColor(value.ColorCode);
            }

            return new PdfPCell(new Phrase(value.Description, this.font))
            {
                HorizontalAlignment = Element.ALIGN_RIGHT,
                Colspan = 1,
                Border = this.borderStyle
            };
        }
        /// <summary>
        /// Lays out several answers: ordinary answers go three per row as cells; their observations
        /// are comma-joined into strAnswers; free-text answers replace strAnswers with their
        /// description and add only image rows. Rows are returned in this order: answer rows with
        /// their image rows, then free-text image rows, then detail tables.
        /// </summary>
        private List<PdfPRow> stringAppendAnswers(List<ReportDataAnswers> values, ref string strAnswers)
        {
            List<PdfPRow> rows = new List<PdfPRow>();
            PdfPRow row;
            List<PdfPRow> describeRows = new List<PdfPRow>();
            PdfPRow describeRow;
            List<PdfPRow> freeTextRows = new List<PdfPRow>();
            List<PdfPRow> imageRows = new List<PdfPRow>();
            List<PdfPRow> answerImageRows;
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            PdfPCell cell;
            int key = 0;
            foreach (var value in values)
            {
                // The font is re-fetched for every answer so that a colour set for one answer is
                // applied again only when the next answer has its own colour code.
                this.font = style.GetFont(this.answerStyleCode);
                if (value.IsFreeText)
                {
                    // Assignment rather than append: a free-text answer discards text gathered
                    // from earlier answers, and later observations are added after it with a
                    // comma.
                    strAnswers = value.Description;
                    if (value.Images.Count() != 0)
                    {
                        answerImageRows = AppendImages(value.Images);
                        if (answerImageRows.Count >= 1)
                        {
                            freeTextRows.AddRange(answerImageRows);
                        }
                    }
                    // Free-text answers take no cell slot, so they do not advance key or the
                    // three-per-row grouping.
                    continue;
                }

                if (!string.IsNullOrEmpty(value.ColorCode))
                {
                    this.font.Color = style.GetColor(value.ColorCode);
                }
                cell = new PdfPCell(new Phrase(value.Description, this.font));

                if (value.DynamicDescription != null && value.DynamicDescription.Rows.Count > 0)
                {
                    describeRow = AppendTableData(value.DynamicDescription);
                    if (describeRow != null)
                    {
                        describeRows.Add(describeRow);
                    }
                }

                if (!string.IsNullOrEmpty(value.Observation))
                {
                    // Observations are joined by commas in answer order: "a", then "b", gives
                    // "a,b".
                    if (strAnswers.Length > 0)
                    {
                        strAnswers += "," + value.Observation;
                    }
                    else
                    {
                        strAnswers = value.Observation;
                    }
                }

                if (value.Images.Count() != 0)
                {
                    answerImageRows = AppendImages(value.Images);
                    if (answerImageRows.Count >= 1)
                    {
                        imageRows.AddRange(answerImageRows);
                    }
                }


                // key is the next free column; once it reaches 2 the row is full, it is emitted
                // and a fresh padded array is started.
                cells[key] = cell;

                if (key == 2)
                {
                    row = new PdfPRow(cells);
                    rows.Add(row);
                    key = 0;
                    cells = InitializeCellArray(this.baseTableColumns);
                }
                else
                {
                    key++;
                }
                // Image rows are emitted right after the answer they belong to, even while the
                // current answer row is only part filled; that row is emitted later, after the
                // images.
                if (imageRows.Count > 0)
                {
                    rows.AddRange(imageRows);
                    imageRows.Clear();
                }
            }

            // A partly filled last row is still emitted; its unused columns keep the empty
            // bordered padding cells. For example, four answers give one full row and one row with
            // a single answer.
            if (key != 0)
            {
                row = new PdfPRow(cells);
                rows.Add(row);
            }

            if (freeTextRows.Count > 0)
            {
                rows.AddRange(freeTextRows);
            }

            if (describeRows.Count > 0)
            {
                rows.AddRange(describeRows);
            }
            return rows;
        }

        /// <summary>
        /// Same three-per-row layout as stringAppendAnswers, but free text and observations become
        /// their own full-width italic rows instead of being gathered into a string. The rows end
        /// up in this order: answer rows with their image rows, then text rows, then detail tables.
        /// </summary>
        private List<PdfPRow> AppendAnswers(List<ReportDataAnswers> values)
        {
            List<PdfPRow> rows = new List<PdfPRow>();
            PdfPRow row;
            List<PdfPRow> describeRows = new List<PdfPRow>();
            PdfPRow describeRow;
            List<PdfPRow> freeTextRows = new List<PdfPRow>();
            PdfPRow freeTextRow;
            List<PdfPRow> imageRows = new List<PdfPRow>();
            List<PdfPRow> answerImageRows;
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            PdfPCell cell;
            int key = 0;
            foreach (var value in values)
            {
                this.font = style.GetFont(this.answerStyleCode);
                if (value.IsFreeText)
                {
                    // The free-text row and its image rows share freeTextRows, so they stay
                    // together and come after all answer rows.
                    freeTextRow = AppendFreeText(value);
                    if (freeTextRow != null)
                    {
                        freeTextRows.Add(freeTextRow);
                    }
                    if (value.Images.Count() != 0)
                    {
                        answerImageRows = AppendImages(value.Images);
                        if (answerImageRows.Count >= 1)
                        {
                            freeTextRows.AddRange(answerImageRows);
                        }                        
                    }
                    continue;
                }
                if (!string.IsNullOrEmpty(value.ColorCode))
                {
                    this.font.Color = style.GetColor(value.ColorCode);
                }
                cell = new PdfPCell(new Phrase(value.Description, this.font));

                //append table data
                if (value.DynamicDescription != null && value.DynamicDescription.Rows.Count > 0)
                {
                    describeRow = AppendTableData(value.DynamicDescription);
                    if (describeRow != null)
                    {
                        describeRows.Add(describeRow);
                    }
                }

                if (!string.IsNullOrEmpty(value.Observation))
                {
                    // Each observation becomes a separate full-width row in freeTextRows, in the
                    // same order as the answers.
                    freeTextRow = AppendObservations(value.Observation);
                    if (freeTextRow != null)
                    {
                        freeTextRows.Add(freeTextRow);
                    }
                }
                if (value.Images.Count() != 0)
                {
                    answerImageRows = AppendImages(value.Images);
                    if (answerImageRows.Count >= 1)
                    {
                        imageRows.AddRange(answerImageRows);
                    }
                }

                // Same grouping as in stringAppendAnswers: the third answer (key 2) completes a
                // row and resets the array to fresh padding.
                cells[key] = cell;

                if (key == 2)
                {
                    row = new PdfPRow(cells);
                    rows.Add(row);
                    key = 0;
                    cells = InitializeCellArray(this.baseTableColumns);
                }
                else
                {
                    key++;
                }
                if (imageRows.Count > 0)
                {
                    rows.AddRange(imageRows);
                    imageRows.Clear();
                }
            }

            if (key != 0)
            {
                row = new PdfPRow(cells);
                rows.Add(row);
            }

            if (freeTextRows.Count > 0)
            {
                rows.AddRange(freeTextRows);
            }

            if (describeRows.Count > 0)
            {
                rows.AddRange(describeRows);
            }
            return rows;
        }
        /// <summary>
        /// Returns count empty cells with the shared border, so that any row built from the array
        /// has one cell per column of the main table even when only some slots are filled.
        /// </summary>
        private PdfPCell[] InitializeCellArray(int count)
        {
            PdfPCell[] cells = new PdfPCell[count];
            PdfPCell cell;
            for (int i = 0; i <= count - 1; i++)
            {
                cell = new PdfPCell(new Phrase(""));
                cell.Border = this.borderStyle;
                cells[i] = cell;
            }
            return cells;
        }
        /// <summary>
        /// Renders a DataTable as a nested table in small italic: one header cell per column name,
        /// then every value as text, left to right and top to bottom. For example, 2 columns and 3
        /// rows give 2 header cells and 6 value cells.
        /// </summary>
        private PdfPRow AppendTableData(System.Data.DataTable dataTable)
        {
            this.font = style.GetFont(PDFStyle.SMALL_ITALIC);
            PdfPTable table = new PdfPTable(dataTable.Columns.Count);
            foreach (DataColumn item in dataTable.Columns)
            {
                //Add header to PdfPTable
                PdfPCell header = new PdfPCell(new Phrase(item.ColumnName, this.font));
                table.AddCell(header);
            }
            //Add all cells to PdfPTable
            for (int row = 0; row < dataTable.Rows.Count; row++)
            {
                for (int col = 0; col < dataTable.Columns.Count; col++)
                {
                    // Values are written with ToString, so a DBNull value shows as an empty cell.
                    table.AddCell(new Phrase(dataTable.Rows[row][col].ToString(), this.font));
                }
            }
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            // The nested table is wrapped in a single cell spanning the main table's width, and
            // that cell takes the first slot of a padded row.
            PdfPCell cell = new PdfPCell(table);
            cell.Border = this.borderStyle;
            cell.Colspan = this.baseTableColumns;
            cells[0] = cell;
            //Return complete Table as a cell of PdfPTable
            return new PdfPRow(cells);
        }
        /// <summary>
        /// Places the images three per row. Each key is resolved to a file path through
        /// Utilities.GetFilePath, and entries that resolve to an empty path are skipped without
        /// taking a slot. For example, four usable images give a full row plus a row with one image
        /// and two empty bordered cells; none gives an empty list.
        /// </summary>
        private List<PdfPRow> AppendImages(Dictionary<string, string> images)
        {
            string filepath;
            PdfPCell cell;
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            PdfPRow row;
            List<PdfPRow> imagerows = new List<PdfPRow>();
            int key = 0;
            foreach (KeyValuePair<string, string> value in images)
            {
                filepath = Utilities.GetFilePath(Utilities.FileType.ExecutionImage, value.Key);
                if (!string.IsNullOrEmpty(filepath))
                {
                    // Image.GetInstance loads the file from the resolved path, and the cell scales
                    // the image to fit its column.
                    cell = new PdfPCell(iTextSharp.text.Image.GetInstance(filepath));
                    cell.Padding = 5;
                    cells[key] = cell;
                    if (key == 2)
                    {
                        key = 0;
                        row = new PdfPRow(cells);
                        imagerows.Add(row);
                        cells = InitializeCellArray(this.baseTableColumns);
                    }
                    else
                    {
                        key++;
                    }
                }
            }
            if (key != 0)
            {
                row = new PdfPRow(cells);
                imagerows.Add(row);
            }
            return imagerows;
        }
        /// <summary>
        /// Wraps an observation in one full-width italic row, padded like the other helper rows.
        /// </summary>
        private PdfPRow AppendObservations(string observations)
        {
            this.font = style.GetFont(PDFStyle.SMALL_ITALIC);
            PdfPCell cell = new PdfPCell(new Phrase(observations, this.font));
            cell.Border = this.borderStyle;
            cell.Colspan = this.baseTableColumns;
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            cells[0] = cell;
            return new PdfPRow(cells);
        }
        private PdfPRow AppendFreeText(ReportDataAnswers Freetext)
        {
            this.font = style.GetFont(PDFStyle.SMALL_ITALIC);
            // Free text is shown as "Description : Observation", indented by eight spaces to set
            // it under its question.
            PdfPCell cell = new PdfPCell(new Phrase("        " + Freetext.Description + " : " + Freetext.Observation, this.font));
            cell.Border = this.borderStyle;
            cell.Colspan = this.baseTableColumns;
            PdfPCell[] cells = InitializeCellArray(this.baseTableColumns);
            cells[0] = cell;
            return new PdfPRow(cells);
        }

        /// <summary>
        /// Findings section; it always shows the "Sem Constatações" placeholder under its heading
        /// and reads nothing from the source.
        /// </summary>
        private PdfPTable CommentsTable()
        {
            PdfPTable tableLayout = new PdfPTable(5);

            ////Content for comments
            PDFStyle style = new PDFStyle();
            PdfPCell Comentscell = new PdfPCell(new Phrase("Constatações", style.HeaderFont()));
            Comentscell.Border = 0;
            Comentscell.Colspan = 5; //Span the width
            Comentscell.BorderWidth = 0;
            Comentscell.BorderWidthBottom = 1;
            Comentscell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            Comentscell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(Comentscell);

            PdfPCell cell = new PdfPCell(new Phrase("Sem Constatações", style.DetailsFont()));
            cell.Border = 0;
            cell.Colspan = 5;
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            tableLayout.AddCell(cell);

            return tableLayout;
        }

        private PdfPTable RecomnendationTable()
        {
            PdfPTable tableLayout = new PdfPTable(2);

            ////Content for observation
            PDFStyle style = new PDFStyle();
            PdfPCell recommendationsCell = new PdfPCell(new Phrase("Recomendações", style.HeaderFont()));
            recommendationsCell.Border = 0;
            recommendationsCell.Colspan = 2; //Span the width
            recommendationsCell.BorderWidth = 0;
            recommendationsCell.BorderWidthBottom = 1;
            recommendationsCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            recommendationsCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(recommendationsCell);

            // A non-empty recommendation list prints each item yielded by SelectMany over
            // RecommendationName as its own line prefixed with "   -"; an empty list shows "Sem
            // Recomendações".
            if (GasReport.dbRecommendations.Count > 0)
            {

                foreach (var rec in GasReport.dbRecommendations.SelectMany(r => r.RecommendationName))
                {
                    PdfPCell cell = new PdfPCell(new Phrase("   -" + rec, style.DetailsFont()));
                    cell.Border = 0;
                    cell.Colspan = 2;
                    cell.HorizontalAlignment = Element.ALIGN_LEFT;
                    tableLayout.AddCell(cell);
                }

            }
            else
            {
                PdfPCell cell = new PdfPCell(new Phrase("Sem Recomendações", style.DetailsFont()));
                cell.Border = 0;
                cell.Colspan = 2;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(cell);
            }



            return tableLayout;
        }

        /// <summary>
        /// Estimates printed lines for the critical defects from description length in
        /// 100-character steps: up to 100 characters count as 1, up to 200 as 2, and so on up to 5.
        /// Three defects of 80, 150 and 250 characters give 6.
        /// </summary>
        private int linelengthDefeitosCríticos()
        {
            int LineNumberCount = 0;
            foreach (var item in GasReport.dbCriticalQuestions)
            {
                int lenth = item.questionDescription.Length;

                if (lenth <= 100)
                    LineNumberCount += 1;
                else if (lenth <= 200)
                    LineNumberCount += 2;
                else if (lenth <= 300)
                    LineNumberCount += 3;
                else if (lenth <= 400)
                    LineNumberCount += 4;
                else if (lenth <= 500)
                    LineNumberCount += 5;
            }

            return LineNumberCount;
        }

        /// <summary>
        /// Same 100-character estimate as for critical defects, applied to dbNonCriticalQuestions;
        /// Create adds the result to the critical total.
        /// </summary>
        private int linelengthDefeitosNaoCríticos()
        {
            int LineNumberCount = 0;
            foreach (var item in GasReport.dbNonCriticalQuestions)
            {
                int lenth = item.questionDescription.Length;

                if (lenth <= 100)
                    LineNumberCount += 1;
                else if (lenth <= 200)
                    LineNumberCount += 2;
                else if (lenth <= 300)
                    LineNumberCount += 3;
                else if (lenth <= 400)
                    LineNumberCount += 4;
                else if (lenth <= 500)
                    LineNumberCount += 5;
            }

            return LineNumberCount;
        }

        private PdfPTable CriticalQuestionTable()
        {
            // Two columns with a full-width heading, then one full-width row per critical defect;
            // an empty list leaves just the heading.
            PdfPTable tableLayout = new PdfPTable(2);
            PDFStyle style = new PDFStyle();
            PdfPCell headerCell = new PdfPCell(new Phrase("Defeitos Críticos (Devem ser eliminados de imediato)", style.HeaderFont()));
            headerCell.Border = 0;
            headerCell.Colspan = 2; //Span the width
            headerCell.HorizontalAlignment = Element.ALIGN_LEFT; //0=Left, 1=Centre, 2=Right
            headerCell.BorderWidth = 0;
            headerCell.BorderWidthBottom = 1;
            headerCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            tableLayout.AddCell(headerCell);

            tableLayout.TotalWidth = 300f;
            //fix the absolute width of the table
            float[] widths = new float[] { 175f, 45f };
            // Sets the column proportions to 175:45, although every row below spans both columns.
            tableLayout.SetWidths(widths);
            foreach (var value in GasReport.dbCriticalQuestions)
            {
                PdfPCell cell = new PdfPCell(new Phrase(value.questionDescription.ToString(), style.DetailsFont()));
                cell.Border = 0;
                cell.Colspan = 2;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(cell);
            }
            return tableLayout;
        }

        private PdfPTable NonCritical_QuestionTable()
        {
            // Same layout as the critical defects table, with no column widths set, so the two
            // columns share the width equally.
            PdfPTable tableLayout = new PdfPTable(2);
            PDFStyle style = new PDFStyle();

            PdfPCell headerCell = new PdfPCell(new Phrase("Defeitos Não Críticos (Devem ser eliminados no prazo de 90 dias)", style.HeaderFont()));
            headerCell.Border = 0;
            headerCell.Colspan = 2; //Span the width
            headerCell.VerticalAlignment = Element.ALIGN_BOTTOM; //0=Left, 1=Centre, 2=Right
            headerCell.HorizontalAlignment = 6; //0=Left, 1=Centre, 2=Right
            headerCell.BorderWidth = 0;
            headerCell.BorderWidthBottom = 1;
            tableLayout.AddCell(headerCell);

            // Each non-critical defect takes its own full-width row, in list order.
            foreach (var value in GasReport.dbNonCriticalQuestions)
            {
                PdfPCell cell = new PdfPCell(new Phrase(value.questionDescription.ToString(), style.DetailsFont()));
                cell.Colspan = 2;
                cell.Border = 0;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.HorizontalAlignment = Element.ALIGN_LEFT;
                tableLayout.AddCell(cell);
            }
            return tableLayout;
        }
    }
}
