/*
 * Renders an inspection report as an A4 PDF with iTextSharp, using a ClientDetails record and a
 * flat list of ReportData entries. Create first writes the front sections in a fixed order: logo
 * header, client name and address, title, inspection grid, client details, inspection details,
 * comments, recommendations and signature footer. It then starts a new page for the checklist. The
 * checklist is a single three-column table: heading entries become full-width cells, and each
 * answered question becomes a list of rows built by AppendQuestionAnswers and its helpers. Those
 * helpers share the style and font fields, and style must be created by AppendLevel or
 * AppendQuestionAnswers before the other Append methods run.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LORLARIA.TranslationLayer;
using WELMERIA.Utilities;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// ReportDatasource must be set before Create runs, because Create enumerates it without a null
    /// check. The style and font fields persist on the instance between calls.
    /// </summary>
    public class PropertyAudit
    {
        /// <summary>
        /// Created on first use by AppendLevel or AppendQuestionAnswers and reused after that.
        /// AppendAnswer, AppendAnswers, AppendTableData, AppendObservations and AppendFreeText read
        /// it without a null check, so they rely on one of those two methods having run first.
        /// </summary>
        PropertyAuditStyle style;
        /// <summary>
        /// Scratch font shared by the Append methods. Each one overwrites it with the font it needs
        /// before building cells, so its value means nothing between calls.
        /// </summary>
        Font font;
        /// <summary>
        /// Never assigned in this class, so it keeps the int default of 0. iTextSharp treats 0 as
        /// no border on every cell that uses this value.
        /// </summary>
        int borderStyle;

        /// <summary>
        /// Style codes passed to PropertyAuditStyle.GetFont and GetStyle: the first for question
        /// cells, the second for answer cells.
        /// </summary>
        int questionStyleCode = 6;
        int answerStyleCode = 7;
        /// <summary>
        /// Column count of the checklist table and of every cell array built for it. AppendAnswers
        /// and AppendImages close a row when slot 2 is filled, and many cells span 3, so those
        /// places assume this value stays 3.
        /// </summary>
        int baseTableColumns = 3;

        /// <summary>
        /// Only stores the client record; nothing is read from it until Create runs.
        /// </summary>
        public PropertyAudit(ClientDetails clientInfo)
        {
            ClientInfo = clientInfo;
        }

        #region Public Properties

        /// <summary>
        /// Ordered checklist entries. Those whose LevelType is "L" become heading cells; all others
        /// are questions whose Answers list is read.
        /// </summary>
        public List<ReportData> ReportDatasource { get; set; }

        #endregion

        #region Private Properties

        private ClientDetails ClientInfo { get; set; }

        #endregion

        #region Private Methods

        private void Init()
        { }
        #endregion
        #region Public Methods

        public string Create() 
        {
            // Base location for the main report PDF; the report file name is appended to it below.
            // When ClientInfo or its InspectionCode is null, no file is written and Create returns
            // this base value unchanged.
            string ReportFileName = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);
            if (ClientInfo != null && ClientInfo.InspectionCode != null)
            {
                // Recomputes the same base value before the file name is added to it.
                ReportFileName = Utilities.GetFileType(Utilities.FileType.MainReportPDF, false);

                // Example: with ReportFileName 123, the result is the base followed by 123.pdf. A
                // null ReportFileName formats as empty text, which gives the base followed by
                // .pdf.
                ReportFileName = string.Format("{0}{1}.pdf", ReportFileName,
System.Convert.ToString(ClientInfo.ReportFileName));

                // FileMode.Create overwrites any existing report of the same name. FileShare.None
                // keeps other readers out until fs is closed at the end of this block.
                FileStream fs = new FileStream(ReportFileName, FileMode.Create, FileAccess.Write, FileShare.None);


                // Only a page size is passed, so margins stay at the iTextSharp defaults.
                iTextSharp.text.Document document = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(PageSize.A4));
                // The writer binds the document to the stream. The page event handler is attached
                // before document.Open, so it is in place when the first page begins.
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
                writer.PageEvent = new ITextEvents();
                {
                    document.Open();

                    Paragraph ParaObjec;
                    // Filled after the front sections and added to the document only once every
                    // entry has been processed.
                    PdfPTable checklistTable = new PdfPTable(baseTableColumns);
                    
                    // Supplies the header and details fonts for the front sections; the checklist
                    // cells use the style field instead.
                    PropertyAuditStyle FontObj = new PropertyAuditStyle();
                    ParaObjec = new Paragraph();
                    {

                        // Single-space paragraphs serve as vertical spacers between sections.
                        document.Add(new Paragraph(" "));

                        PdfPTable HeaderImageTable = new PdfPTable(1);
                        // The table created on the line above is replaced by the one the helper
                        // returns; the same pattern repeats for each section below.
                        HeaderImageTable = HeaderTemplate();
                        document.Add(HeaderImageTable);
                        document.Add(new Paragraph(" "));

                        // Client name, address and translated report title are centered beneath
                        // the logo. Name and title use the header font and the address uses the
                        // details font.
                        ParaObjec = new Paragraph(new Phrase(ClientInfo.clientName, FontObj.HeaderFont()));
                        ParaObjec.Alignment = Element.ALIGN_CENTER;
                        document.Add(ParaObjec);

                        ParaObjec = new Paragraph(new Phrase(ClientInfo.clientAddress, FontObj.DetailsFont()));
                        ParaObjec.Alignment = Element.ALIGN_CENTER;
                        document.Add(ParaObjec);
                        ParaObjec = new Paragraph(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                            ("lblReportTitle", "Relatório de Recepção de Veículo"), FontObj.HeaderFont()));
                        ParaObjec.Alignment = Element.ALIGN_CENTER;
                        document.Add(ParaObjec);
                        document.Add(new Paragraph(" "));


                        PdfPTable InspcTable = new PdfPTable(1);
                        // Inspection number, result, date and time come first, then client
                        // details, then inspection details.
                        InspcTable = InspectionCode();
                        document.Add(InspcTable);

                        document.Add(new Paragraph(" "));
                        PdfPTable ClientTable = new PdfPTable(1);
                        ClientTable = EntityAddress();
                        document.Add(ClientTable);

                        document.Add(new Paragraph(" "));
                        PdfPTable InspectionDetailsTbl = new PdfPTable(1);
                        InspectionDetailsTbl = InspectionDetails();
                        document.Add(InspectionDetailsTbl);




                        document.Add(new Paragraph(" "));
                        PdfPTable CommTbl = new PdfPTable(1);
                        // Comments and recommendations follow the inspection details, each
                        // preceded by a spacer.
                        CommTbl = CommentsTable();
                        document.Add(CommTbl);

                        document.Add(new Paragraph(" "));
                        PdfPTable RecomTbl = new PdfPTable(1);
                        RecomTbl = RecomnendationTable();
                        document.Add(RecomTbl);

                        document.Add(new Paragraph(" "));
                        document.Add(new Paragraph(" "));
                        document.Add(new Paragraph(" "));
                        PdfPTable SignTbl = new PdfPTable(1);
                        // Signature footer comes after three spacers; NewPage then moves the
                        // checklist onto a fresh page.
                        SignTbl = FooterImages();
                        document.Add(SignTbl);
                        document.Add(new Paragraph(" "));
                        document.NewPage();


                    }
                    // Heading cells are held back instead of written at once. The pending headings
                    // are written before the next question that has at least one executed answer,
                    // and the list is emptied once they are written, so a section keeps its
                    // heading when its first questions have no executed answer. If two headings
                    // come in a row and are followed by an answered question, both are written.
                    List<PdfPCell> level = new List<PdfPCell>();
                    // Entries are handled strictly in list order, so a heading must come before
                    // the questions it belongs to.
                    foreach (var p in ReportDatasource)
                    {
                        // A heading cell spans all three columns, so each one added through
                        // AddCell fills a complete row of the table.
                        if (p.LevelType == "L")
                        {
                            PdfPCell levelCell = AppendLevel(p);
                            level.Add(levelCell);
                        }
                        else
                        {
                            // A question with no answers, or with none executed, is skipped; its
                            // pending headings wait for the next answered question.
                            if (p.Answers.Count > 0 && IsExecuted(p.Answers))
                            {
                                foreach (PdfPCell pcell in level)
                                {
                                    // Pending headings go in through AddCell and the question rows
                                    // go straight into Rows. Because each heading completes its
                                    // own row, the headings stay above the question in the output.
                                    checklistTable.AddCell(pcell);
                                }
                                level = new List<PdfPCell>();
                                // These rows already hold three cells each, so they bypass AddCell
                                // and are appended directly.
                                List<PdfPRow> rows = this.AppendQuestionAnswers(p);
                                checklistTable.Rows.AddRange(rows);
                            }
                        }
                    }

                    // The checklist is added as a single table after the last entry.
                    // document.Close writes out the remaining PDF content before fs is closed.
                    document.Add(checklistTable);
                    document.Close();
                    fs.Close();
                }
            }
            // Returns the full path of the written PDF, or only the base value when the null check
            // above failed.
            return ReportFileName;
        }



        /// <summary>
        /// Returns true at the first answer with IsExecuted set, and false for an empty list. For
        /// example, answers flagged false, true, false give true after the second item.
        /// </summary>
        private bool IsExecuted(List<ReportDataAnswers> reportDataAnswer)
        {
            bool result = false;
            foreach (var p in reportDataAnswer)
            {
                if (p.IsExecuted)
                {
                    result = true;
                    break;
                }

            }
            return result;
        }

        /// <summary>
        /// Builds a two-column signature block of four rows: translated customer and inspector
        /// labels, the two signature images, the entity and technician names, and the inspection
        /// date under each column. Every slot gets a cell, blank if needed, so the left and right
        /// columns stay aligned.
        /// </summary>
        private PdfPTable FooterImages()
        {
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPTable table = new PdfPTable(2);
            string inspectionDate = "";
            // A missing inspection date prints as empty text. ToShortDateString follows the
            // current culture's short date pattern.
            if (ClientInfo.ProcessInspectionDate != null)
            {
                inspectionDate = ClientInfo.ProcessInspectionDate.Value.ToShortDateString();
            }
            else
            {
                inspectionDate = "";
            }




              PdfPCell cell1 = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_CustomerName", "Customer"), FontObj.HeaderFont()));
            cell1.Colspan = 1;
            cell1.Border = 0;
            cell1.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            table.AddCell(cell1);

            PdfPCell cell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_Auditor",
                "Inspector Name"), FontObj.HeaderFont()));
            cell.Border = 0;
            cell.Colspan = 1;
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cell.VerticalAlignment = PdfPCell.ALIGN_RIGHT;
            table.AddCell(cell);


            // Customer signature file is the Signatures base plus "CUS_", RequrenteImage and
            // ".png". For RequrenteImage 42 that is the base followed by CUS_42.png.
            string ClientSignImgPath = Utilities.GetFileType(Utilities.FileType.Signatures, false);
            ClientSignImgPath = string.Format("{0}{1}{2}{3}", ClientSignImgPath, "CUS_",
            ClientInfo.RequrenteImage, ".png");
            // If the file is absent, a blank cell takes its slot, so the inspector signature still
            // lands in the right-hand column.
            if (File.Exists(@ClientSignImgPath))
            {
                iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(@ClientSignImgPath);
                // Scaled to 17 percent of its natural size, the same factor used for the header
                // logo.
                gif.ScalePercent(17f);
                PdfPCell pcell = new PdfPCell(gif);
                pcell.Border = 0;
                pcell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                table.AddCell(pcell);
            }
            else
            {
                PdfPCell pcell = new PdfPCell(new Phrase(""));
                pcell.Border = 0;
                pcell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                table.AddCell(pcell);
            }



            string AuditSignImgPath = Utilities.GetFileType(Utilities.FileType.Signatures, false);

            // Inspector signature file uses the same RequrenteImage value without the "CUS_"
            // prefix, so for 42 it is the base followed by 42.png.
            AuditSignImgPath = string.Format("{0}{1}{2}", AuditSignImgPath,
                ClientInfo.RequrenteImage, ".png");
            if (File.Exists(@AuditSignImgPath))
            {
                iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(@AuditSignImgPath);
                gif.ScalePercent(17f);
                PdfPCell pcell = new PdfPCell(gif);
                pcell.Border = 0;
                pcell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                pcell.VerticalAlignment = PdfPCell.ALIGN_RIGHT;

                table.AddCell(pcell);
            }
            else
            {
                PdfPCell pcell = new PdfPCell(new Phrase(""));
                pcell.Border = 0;
                pcell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                pcell.VerticalAlignment = PdfPCell.ALIGN_RIGHT;
                table.AddCell(pcell);
            }
            // Names row: entity name under the customer column, technician name under the
            // inspector column.
            PdfPCell cell2 = new PdfPCell(new Phrase(System.Convert.ToString(ClientInfo.EntityName),
                FontObj.DetailsFont()));
            cell2.Border = 0;

            cell2.Colspan = 1;
            cell2.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            table.AddCell(cell2);

            PdfPCell cell3 = new PdfPCell(new Phrase(System.Convert.ToString(ClientInfo.Technicianname),
                FontObj.DetailsFont()));
            cell3.Border = 0;
            cell3.Colspan = 1;
            cell3.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cell3.VerticalAlignment = PdfPCell.ALIGN_RIGHT;
            table.AddCell(cell3);

            // The same date string fills both bottom cells, one under each signature.
            PdfPCell cell4 = new PdfPCell(new Phrase(inspectionDate,
                FontObj.DetailsFont()));
            cell4.Border = 0;
            cell4.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            table.AddCell(cell4);

            PdfPCell cell5 = new PdfPCell(new Phrase(inspectionDate,
                FontObj.DetailsFont()));
            cell5.Border = 0;
            cell5.VerticalAlignment = PdfPCell.ALIGN_RIGHT;
            cell5.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            table.AddCell(cell5);

            return table;
        }

        /// <summary>
        /// Builds a three-column header row holding the client logo at the left.
        /// </summary>
        private PdfPTable HeaderTemplate()
        {

            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPTable headerTable = new PdfPTable(baseTableColumns);
            string ClientLogo = Utilities.GetFileType(Utilities.FileType.ClientLogo, false);
            // Tries a client-specific logo named from ClientId plus "_Logo.png" first, then falls
            // back to "Logo.png" in the same folder. For ClientId 7 it tries 7_Logo.png before
            // Logo.png.
            ClientLogo = string.Format("{0}{1}{2}", ClientLogo, ClientInfo.ClientId, "_Logo.png");
            if (!File.Exists(ClientLogo))
            {
                ClientLogo = Utilities.GetFileType(Utilities.FileType.ClientLogo, false);
                ClientLogo = string.Format("{0}{1}", ClientLogo, "Logo.png");
            }
            // With a logo, the image cell (span 1) and the filler below (span 2) fill the three
            // columns exactly.
            if (File.Exists(ClientLogo))
            {

                iTextSharp.text.Image jpgHeader = iTextSharp.text.Image.GetInstance(ClientLogo);

                jpgHeader.ScalePercent(17f);

                PdfPCell cellHeader = new PdfPCell(jpgHeader);
                cellHeader.Colspan = 1;
                cellHeader.Border = 0;
                cellHeader.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                headerTable.AddCell(cellHeader);
            }
            else
            {
                // Without any logo file, a blank cell of span 2 stands in for the image.
                PdfPCell cellHeader = new PdfPCell(new Phrase(""));
                cellHeader.Colspan = 2;
                cellHeader.Border = 0;
                cellHeader.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                headerTable.AddCell(cellHeader);
            }

            // Blank filler that spans the columns beside the logo.
            PdfPCell cell2Header = new PdfPCell(new Phrase(""));
            cell2Header.Colspan = 2;
            cell2Header.Border = 0;
            cell2Header.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            headerTable.AddCell(cell2Header);

            return headerTable;
        }


        /// <summary>
        /// Client details block on a three-column table: a title underlined by a bottom rule, then
        /// name, address, phone and email, each a translated label plus value spanning all three
        /// columns.
        /// </summary>
        private PdfPTable EntityAddress()
        {
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPTable clientTable = new PdfPTable(baseTableColumns);
            PdfPCell headerCell1 = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                ("lbl_PDFClientDetails", "Client details"), FontObj.HeaderFont()));
            headerCell1.Colspan = 3;
            // BorderWidth 0 clears every side first; setting the bottom to 1 afterwards leaves
            // only an underline.
            headerCell1.BorderWidth = 0f;
            headerCell1.BorderWidthBottom = 1f;
            headerCell1.HorizontalAlignment = Element.ALIGN_MIDDLE;
            headerCell1.VerticalAlignment = PdfPCell.ALIGN_LEFT;
            clientTable.AddCell(headerCell1);
            PdfPCell ClientNameCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFClientName", "Name : ") +
                System.Convert.ToString(ClientInfo.EntityName), FontObj.DetailsFont()));
            ClientNameCell.Colspan = 3;
            ClientNameCell.Border = 0;
            ClientNameCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            ClientNameCell.HorizontalAlignment = Element.ALIGN_LEFT;
            clientTable.AddCell(ClientNameCell);
            // The address is concatenated directly; unlike the other lines, it is not passed
            // through Convert.ToString.
            PdfPCell ClientAddressCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFReportAddress", "Address : ") + ClientInfo.Address,
                FontObj.DetailsFont()));
            ClientAddressCell.Colspan = 3;
            ClientAddressCell.Border = 0;
            ClientAddressCell.HorizontalAlignment = Element.ALIGN_LEFT;
            ClientAddressCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            clientTable.AddCell(ClientAddressCell);

            PdfPCell TelephoneCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                ("lbl_PDFTelephone", "Phone : ") +
                System.Convert.ToString(ClientInfo.Telephone), FontObj.DetailsFont()));
            TelephoneCell.Colspan = 3;
            TelephoneCell.Border = 0;
            TelephoneCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            TelephoneCell.HorizontalAlignment = Element.ALIGN_LEFT;
            clientTable.AddCell(TelephoneCell);
            PdfPCell EmailCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
             ("lbl_PDFEMail", "Email : ") + System.Convert.ToString(ClientInfo.Email), FontObj.DetailsFont()));
            EmailCell.Colspan = 3;
            EmailCell.Border = 0;
            EmailCell.HorizontalAlignment = Element.ALIGN_LEFT;
            EmailCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            clientTable.AddCell(EmailCell);





            return clientTable;


        }

        /// <summary>
        /// Two-column grid: a title spanning both columns with a bottom rule, request type and
        /// model side by side, then GasType on a full-width row. What the labels read depends on
        /// the translation keys.
        /// </summary>
        private PdfPTable InspectionDetails()
        {
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPTable inspectionTable = new PdfPTable(2);
            PdfPCell InspectionDetailsCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFInspectionDetails", "Inspection Details"), FontObj.HeaderFont()));
            InspectionDetailsCell.Colspan = 2;
            // Border 0 removes all sides, and the later BorderWidthBottom leaves an underline
            // under the title.
            InspectionDetailsCell.Border = 0;
            InspectionDetailsCell.BorderWidthBottom = 1;
            InspectionDetailsCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
            InspectionDetailsCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
            inspectionTable.AddCell(InspectionDetailsCell);

            PdfPCell RequestTypeCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_InspectionType",
                "Inspection Type") + " : " +
                this.ClientInfo.RequestType, FontObj.DetailsFont()));
            RequestTypeCell.Colspan = 1;
            RequestTypeCell.Border = 0;
            RequestTypeCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            RequestTypeCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionTable.AddCell(RequestTypeCell);

            PdfPCell InspectionEnvCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFInspectionEnvironment", "Inspection Environment : ") + this.ClientInfo.Model, FontObj.DetailsFont()));
            InspectionEnvCell.Colspan = 1;
            InspectionEnvCell.Border = 0;
            InspectionEnvCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            InspectionEnvCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionTable.AddCell(InspectionEnvCell);

            PdfPCell GasTypeCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFGasType", "Frequency : ") + this.ClientInfo.GasType, FontObj.DetailsFont()));
            GasTypeCell.Colspan = 2;
            GasTypeCell.Border = 0;
            GasTypeCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            GasTypeCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionTable.AddCell(GasTypeCell);

            return inspectionTable;
        }

        /// <summary>
        /// Two-by-two grid: inspection number and result on the first row, date and time on the
        /// second. A null result, date or time shows as empty text after its label.
        /// </summary>
        private PdfPTable InspectionCode()
        {


            PdfPTable inspectionCodesTable = new PdfPTable(2);
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPCell InspectionNoCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFInspectionNo", "Nº :") + " " +
                System.Convert.ToString(ClientInfo.InspectionCode), FontObj.DetailsFont()));
            InspectionNoCell.Colspan = 1;
            InspectionNoCell.Border = 0;
            InspectionNoCell.BorderWidthBottom = 0f;
            InspectionNoCell.HorizontalAlignment = Element.ALIGN_MIDDLE;
            InspectionNoCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
            inspectionCodesTable.AddCell(InspectionNoCell);

            string InspectionResult = "";
            if (ClientInfo.InsepctionResult == null)
            {
                InspectionResult = "";
            }
            else
            {
                InspectionResult = ClientInfo.InsepctionResult;
            }
            PdfPCell InspectionResultCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                ("lbl_PDFInspectionResult", "Inspection Result:") + " " +
                InspectionResult, FontObj.DetailsFont()));
            InspectionResultCell.Colspan = 1;
            InspectionResultCell.Border = 0;
            InspectionResultCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
            InspectionResultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionCodesTable.AddCell(InspectionResultCell);







            string inspectionDate = "";
            if (ClientInfo.ProcessInspectionDate != null)
            {
                inspectionDate = ClientInfo.ProcessInspectionDate.Value.ToShortDateString();
            }
            else
            {
                inspectionDate = "";
            }
            PdfPCell InspectionDateCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_PDFDataInspection", "Inspection Date :") + " " +
                    inspectionDate, FontObj.DetailsFont()));
            InspectionDateCell.Colspan = 1;
            InspectionDateCell.Border = 0;
            InspectionDateCell.VerticalAlignment = PdfPCell.ALIGN_LEFT;
            InspectionDateCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionCodesTable.AddCell(InspectionDateCell);

            string InspectionTime = "";
            if (ClientInfo.ProcessInspectionTime != null)
            {
                // Formatted as 24-hour hours and minutes, so a time of 2:05 in the afternoon
                // prints as 14:05.
                InspectionTime = ClientInfo.ProcessInspectionTime.Value.ToString("HH:mm");
            }
            else
            {
                InspectionTime = "";
            }
            PdfPCell InspectionTimeCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_InspectionTime", "Inspection Time : ") +
                InspectionTime, FontObj.DetailsFont()));
            InspectionTimeCell.Colspan = 1;
            InspectionTimeCell.Border = 0;
            InspectionTimeCell.VerticalAlignment = Element.ALIGN_MIDDLE;
            InspectionTimeCell.HorizontalAlignment = Element.ALIGN_LEFT;
            inspectionCodesTable.AddCell(InspectionTimeCell);

            return inspectionCodesTable;
        }

        /// <summary>
        /// One-cell, five-column table showing score over total. For example, ScaleValue 42 and
        /// TotalscaleValue 50 print as the label followed by 42/50.
        /// </summary>
        private PdfPTable ScaleValueDetails()
        {
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPTable scaleValueTable = new PdfPTable(5);
            PdfPCell TotalScoreCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString("lbl_TotalScore", "Pontuação total: ") +
                System.Convert.ToString(this.ClientInfo.ScaleValue) + "/"
                 + System.Convert.ToString(this.ClientInfo.TotalscaleValue),
                FontObj.HeaderFont()));

            TotalScoreCell.Border = 0;
            TotalScoreCell.Colspan = 5;
            TotalScoreCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            scaleValueTable.AddCell(TotalScoreCell);
            return scaleValueTable;
        }



        /// <summary>
        /// Builds a full-width heading cell whose font and styling come from PropertyAuditStyle for
        /// the entry's HeadingLevel. GetStyle returns the cell to use, so its result replaces
        /// levelCell. Creates the shared style on first use.
        /// </summary>
        private PdfPCell AppendLevel(ReportData value)
        {
            if (style == null)
            {
                style = new PropertyAuditStyle();
                
            }

            font = style.GetFont(value.HeadingLevel);
            PdfPCell levelCell = new PdfPCell(new Phrase(value.Description, font));
            levelCell.Colspan = 3;
            levelCell.Border = borderStyle;
            levelCell = style.GetStyle(levelCell, value.HeadingLevel);
            levelCell.VerticalAlignment = Element.ALIGN_MIDDLE;

            return levelCell;
        }

        /// <summary>
        /// Turns one question into an ordered list of three-slot rows: the question row first, then
        /// any multi-answer rows, the data-table row, the free-text or observation row, and image
        /// rows. Only answers with IsExecuted set are used.
        /// </summary>
        private List<PdfPRow> AppendQuestionAnswers(ReportData value)
        {

            // Three blank cells, so every slot of the question row exists even when the question
            // is hidden or has no answer cell.
            PdfPCell[] cells = InitializeCellArray(baseTableColumns);

            PdfPCell questionCell;
            PdfPCell answerCell = null;
            PdfPRow rowContent;
            List<PdfPRow> tableRows = new List<PdfPRow>();
            List<PdfPRow> answerRows = new List<PdfPRow>();
            PdfPRow tableDataRow = null;
            PdfPRow freeTextRow = null;
            List<PdfPRow> imageRows = new List<PdfPRow>();
            if (style == null)
            {
                style = new PropertyAuditStyle();
            }

            font = style.GetFont(questionStyleCode);
            questionCell = new PdfPCell(new Phrase(value.Description, font));
            questionCell.Colspan = 3;
            questionCell.Border = borderStyle;
            questionCell = style.GetStyle(questionCell, questionStyleCode);


            // A hidden question leaves slot 0 blank, but its answers, tables and images are still
            // emitted.
            if (!value.HideInReport)
            {
                cells[0] = questionCell;
            }
            if (value.Answers != null)
            {
                var answers = value.Answers.Where(a => a.IsExecuted == true).ToList();
                // Exactly one executed answer keeps everything on the question row or directly
                // below it. Two or more go through AppendAnswers, and none leaves the question row
                // alone.
                if (answers.Count == 1)
                {
                    ReportDataAnswers answer = answers.FirstOrDefault();
                    // A single free-text answer has no answer cell, so the question keeps its full
                    // three-column span and the text goes on its own row below.
                    if (answer.IsFreeText)
                    {
                        freeTextRow = AppendFreeText(answer);
                        if (answer.Images.Count>0)
                        {
                            imageRows = AppendImages(answer.Images);
                        }
                    }
                    else
                    {
                        // This is the same first executed answer already held in answer.
                        ReportDataAnswers data = value.Answers.Where(a => a.IsExecuted == true).FirstOrDefault();
                        answerCell = AppendAnswer(data);
                        if (data.DynamicDescription != null && data.DynamicDescription.Rows.Count > 0)
                        {
                            tableDataRow = AppendTableData(data.DynamicDescription);
                        }
                        if (!string.IsNullOrEmpty(data.Observation))
                        {
                            freeTextRow = AppendObservations(data.Observation);
                        }
                        if (data.Images.Count > 0)
                        {
                            imageRows = AppendImages(data.Images);
                        }
                        // The question cell already sits in cells[0], so narrowing it to span 2
                        // here changes the row: question across columns 0 and 1, answer in column
                        // 2.
                        questionCell.Colspan = 2;
                    }
                }
                else if (answers.Count > 1)
                {
                    answerRows = this.AppendAnswers(answers);
                }
            }


            // The answer cell is styled with the question style code before it takes slot 2.
            if (answerCell != null)
            {
                answerCell = style.GetStyle(answerCell, questionStyleCode);
                cells[2] = answerCell;
            }


            // Example: one answer with a data table, an observation and four images whose paths
            // all resolve gives the question row, the table row, the observation row, an image row
            // of three and an image row of one.
            rowContent = new PdfPRow(cells);
            tableRows.Add(rowContent);

            if (answerRows.Count > 0)
            {
                tableRows.AddRange(answerRows);
            }

            if (tableDataRow != null)
            {
                tableRows.Add(tableDataRow);
            }

            if (freeTextRow != null)
            {
                tableRows.Add(freeTextRow);
            }
            if (imageRows.Count > 0)
            {
                tableRows.AddRange(imageRows);
            }

            return tableRows;

        }

        /// <summary>
        /// Answer text, right-aligned in a single column. A non-empty ColorCode recolors the font
        /// fetched from the style before the phrase is built.
        /// </summary>
        private PdfPCell AppendAnswer(ReportDataAnswers value)
        {
            font = style.GetFont(answerStyleCode);

            if (!string.IsNullOrEmpty(value.ColorCode))
            {
                font.Color = style.GetColor(value.ColorCode);
            }
            return new PdfPCell(new Phrase(value.Description, font)) { HorizontalAlignment = PdfPCell.ALIGN_RIGHT, Colspan = 1, Border = borderStyle };
        }

        /// <summary>
        /// Lays out several executed answers. Choice answers are packed three to a row. Free-text
        /// answers, their images and any observations collect in fTextRows, and data tables collect
        /// in tableDataRows; both lists are appended after the answer rows.
        /// </summary>
        private List<PdfPRow> AppendAnswers(List<ReportDataAnswers> values)
        {
            List<PdfPRow> tableRows = new List<PdfPRow>();
            PdfPRow rowData;

            List<PdfPRow> tableDataRows = new List<PdfPRow>();
            PdfPRow dynamicTableRowData;


            List<PdfPRow> fTextRows = new List<PdfPRow>();
            PdfPRow freeTextRow;

            List<PdfPRow> imagesRow = new List<PdfPRow>();
            List<PdfPRow> images;

            PdfPCell[] cells = InitializeCellArray(baseTableColumns);

            PdfPCell answerCell;
            int insertIndex = 0;

            foreach (ReportDataAnswers data in values)
            {
                // The font is fetched again for each answer before any color is applied to it.
                font = style.GetFont(answerStyleCode);

                if (data.IsFreeText)
                {
                    freeTextRow = AppendFreeText(data);
                    if (freeTextRow != null)
                    {
                        fTextRows.Add(freeTextRow);
                    }
                    // Images of a free-text answer stay next to its text in fTextRows.
                    if (data.Images.Count() != 0)
                    {
                        images = AppendImages(data.Images);
                        if (images.Count >= 1)
                        {
                            fTextRows.AddRange(images);
                        }

                    }

                }
                else
                {
                    if (!string.IsNullOrEmpty(data.ColorCode))
                    {
                        font.Color = style.GetColor(data.ColorCode);
                    }
                    answerCell = new PdfPCell(new Phrase(data.Description, font));
                    answerCell = style.GetStyle(answerCell, answerStyleCode);
                    if (data.DynamicDescription != null && data.DynamicDescription.Rows.Count > 0)
                    {
                        dynamicTableRowData = AppendTableData(data.DynamicDescription);
                        if (dynamicTableRowData != null)
                        {
                            tableDataRows.Add(dynamicTableRowData);
                        }
                    }
                    if (!string.IsNullOrEmpty(data.Observation))
                    {
                        freeTextRow = AppendObservations(data.Observation);
                        if (freeTextRow != null)
                        {
                            fTextRows.Add(freeTextRow);
                        }
                    }
                    // A choice answer's images go into tableRows as soon as the answer is placed,
                    // so they can come before the row that holds the answer while that row is
                    // still filling. Example: answer A with images and answer B without give A's
                    // image rows first, then the row A, B, blank.
                    if (data.Images.Count() != 0)
                    {
                        images = AppendImages(data.Images);
                        if (images.Count >= 1)
                        {
                            imagesRow.AddRange(images);
                        }

                    }


                    cells[insertIndex] = answerCell;
                    // Filling slot 2 completes a row: the row is stored and a fresh blank array is
                    // started, so answers four to six go on the next row.
                    if (insertIndex == 2)
                    {
                        rowData = new PdfPRow(cells);
                        tableRows.Add(rowData);
                        insertIndex = 0;
                        cells = InitializeCellArray(baseTableColumns);
                    }
                    else
                    {
                        insertIndex++;
                    }
                    if (imagesRow.Count > 0)
                    {
                        tableRows.AddRange(imagesRow);
                        imagesRow.Clear();
                    }
                }

            }
            // A partly filled last row is still emitted, and its empty slots keep their blank
            // cells. Five answers give one full row, then a row holding two answers.
            if (insertIndex != 0)
            {
                rowData = new PdfPRow(cells);
                tableRows.Add(rowData);
            }

            // Here free-text rows come before data-table rows, whereas AppendQuestionAnswers puts
            // the table row first for a single answer.
            if (fTextRows.Count > 0)
            {
                tableRows.AddRange(fTextRows);
            }
            if (tableDataRows.Count > 0)
            {
                tableRows.AddRange(tableDataRows);
            }

            return tableRows;
        }

        /// <summary>
        /// Returns count new blank cells with the shared border, so a PdfPRow always has a cell in
        /// every slot. A count of 0 gives an empty array.
        /// </summary>
        private PdfPCell[] InitializeCellArray(int count)
        {
            PdfPCell[] cells = new PdfPCell[count];
            for (int i = 0; i <= count - 1; i++)
            {
                PdfPCell cell = new PdfPCell(new Phrase(""));
                cell.Border = borderStyle;
                cells[i] = cell;
            }

            return cells;
        }

        /// <summary>
        /// Renders a DataTable as a nested table with one column per DataColumn: a header row of
        /// column names styled with code 4, then each value's ToString in row order. The nested
        /// table fills one cell spanning all three checklist columns.
        /// </summary>
        private PdfPRow AppendTableData(System.Data.DataTable dataTable)
        {
            font = FontFactory.GetFont("Helvetica", 9f);

            PdfPTable dtable = new PdfPTable(dataTable.Columns.Count);
            PdfPCell cell;

            foreach (DataColumn column in dataTable.Columns)
            {
                cell = new PdfPCell(new Phrase(column.ColumnName, font));
                cell = style.GetStyle(cell, 4);
                dtable.AddCell(cell);
            }

            for (int rows = 0; rows < dataTable.Rows.Count; rows++)
            {
                for (int columns = 0; columns < dataTable.Columns.Count; columns++)
                {
                    // DBNull values print as empty text, since DBNull.ToString returns an empty
                    // string.
                    dtable.AddCell(new Phrase(dataTable.Rows[rows][columns].ToString(), font));
                }
            }

            PdfPCell[] cells = InitializeCellArray(baseTableColumns);
            cell = new PdfPCell(dtable);
            cell.Border = borderStyle;
            cell.Colspan = 3;
            cells[0] = cell;

            return new PdfPRow(cells);
        }

        /// <summary>
        /// Only the dictionary keys are used. Each key is resolved to a file through
        /// Utilities.GetFilePath, and the images are placed three per row with 5 points of padding.
        /// A key that resolves to an empty path is skipped without taking a slot. Example: four
        /// usable images give a full row and a row with one image and two blanks.
        /// </summary>
        private List<PdfPRow> AppendImages(Dictionary<string, string> images)
        {
            string path;
            PdfPCell imageCell;
            PdfPCell[] cells = InitializeCellArray(baseTableColumns);
            PdfPRow imageRow;

            List<PdfPRow> imageRows = new List<PdfPRow>();

            int index = 0;
            foreach (var kvp in images)
            {
                path = Utilities.GetFilePath(Utilities.FileType.ExecutionImage, kvp.Key);
                if (!string.IsNullOrEmpty(path))
                {
                    imageCell = new PdfPCell(iTextSharp.text.Image.GetInstance(path));
                    imageCell.Padding = 5f;
                    imageCell.Border = 0;
                    cells[index] = imageCell;
                    if (index == 2)
                    {
                        index = 0;
                        imageRow = new PdfPRow(cells);
                        imageRows.Add(imageRow);
                        cells = InitializeCellArray(baseTableColumns);
                    }
                    else
                    {
                        index++;
                    }
                }
            }

            if (index != 0)
            {
                imageRow = new PdfPRow(cells);
                imageRows.Add(imageRow);
            }
            return imageRows;
        }

        /// <summary>
        /// Observation text in the small italic style, on one row spanning all three columns.
        /// </summary>
        private PdfPRow AppendObservations(string observations)
        {
            font = style.GetFont(PropertyAuditStyle.SMALL_ITALIC);

            PdfPCell[] cells = InitializeCellArray(baseTableColumns);
            PdfPCell cell = new PdfPCell(new Phrase(observations, font));
            cell.Border = borderStyle;
            cell.Colspan = 3;
            cells[0] = cell;

            return new PdfPRow(cells);
        }

        /// <summary>
        /// The free-text row reads Description, " : ", Observation. A null part concatenates as
        /// empty text, so a missing observation leaves "Description : ".
        /// </summary>
        private PdfPRow AppendFreeText(ReportDataAnswers Freetext)
        {
            font = style.GetFont(PropertyAuditStyle.NORMAL);

            PdfPCell[] cells = InitializeCellArray(baseTableColumns);
            PdfPCell cell = new PdfPCell(new Phrase(Freetext.Description + " : " + Freetext.Observation, font));
            cell.Border = borderStyle;
            cell.Colspan = 3;
            cells[0] = cell;

            return new PdfPRow(cells);
        }
        /// <summary>
        /// Five-column comments block: translated title, then the observation indented by four
        /// spaces or the translated no-comments text, then a blank line cell for spacing. The
        /// observation counts as present only when it is neither null nor empty.
        /// </summary>
        private PdfPTable CommentsTable()
        {
            PdfPTable commentsTable = new PdfPTable(5);
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPCell TitleCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                ("lbl_Comments", "Comentários"), FontObj.HeaderFont()));
            TitleCell.Border = 0;
            TitleCell.Colspan = 5;
            TitleCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            commentsTable.AddCell(TitleCell);
            if (ClientInfo.Observation != string.Empty &&
                ClientInfo.Observation != null)
            {
                PdfPCell CommantsCell = new PdfPCell(new Phrase("    " +
                    Convert.ToString(ClientInfo.Observation), FontObj.DetailsFont()));
                CommantsCell.Border = 0;
                CommantsCell.Colspan = 5;
                CommantsCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                commentsTable.AddCell(CommantsCell);

            }
            else
            {
                PdfPCell CommantsCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                    ("lbl_NoComments", "     Sem comentários"), FontObj.DetailsFont()));
                CommantsCell.Border = 0;
                CommantsCell.Colspan = 5;
                CommantsCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                commentsTable.AddCell(CommantsCell);
            }
            PdfPCell BlankCell = new PdfPCell(new Phrase("\n"));
            BlankCell.Border = 0;
            BlankCell.Colspan = 5;
            BlankCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            commentsTable.AddCell(BlankCell);
            return commentsTable;
        }

        /// <summary>
        /// Lists each recommendation on its own full-width row, prefixed with three spaces and a
        /// dash. An empty list gives the translated no-recommendations text instead. Recomendations
        /// must be non-null, because its Count is read directly.
        /// </summary>
        private PdfPTable RecomnendationTable()
        {
            PdfPTable recommendationsTable = new PdfPTable(2);
            PropertyAuditStyle FontObj = new PropertyAuditStyle();
            PdfPCell TitleCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                ("lbl_Recommendations", "Recomendações"), FontObj.HeaderFont()));
            TitleCell.Border = 0;
            TitleCell.Colspan = 2;
            TitleCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            recommendationsTable.AddCell(TitleCell);
            if (ClientInfo.Recomendations.Count > 0)
            {
                foreach (string row in ClientInfo.Recomendations)
                {
                    PdfPCell CommantsCell = new PdfPCell(new Phrase
                        ("   -" + row.ToString(), FontObj.DetailsFont()));
                    CommantsCell.Border = 0;
                    CommantsCell.Colspan = 2;
                    CommantsCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    recommendationsTable.AddCell(CommantsCell);
                }
            }
            else
            {
                PdfPCell CommantsCell = new PdfPCell(new Phrase(LORLARIA.TranslationLayer.Translation.GetString
                    ("lbl_NoRecommendations", "     Sem Recomendações"), FontObj.DetailsFont()));
                CommantsCell.Border = 0;
                CommantsCell.Colspan = 2;
                CommantsCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                recommendationsTable.AddCell(CommantsCell);
            }
            return recommendationsTable;


        }



        #endregion

    }


}
