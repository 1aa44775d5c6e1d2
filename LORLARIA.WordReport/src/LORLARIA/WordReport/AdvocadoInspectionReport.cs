/*
 * Holds the data for a gas inspection report and draws the header and footer on each page of the
 * PDF built with iTextSharp. DataSourceforGasReport gathers the entity, installer, inspection and
 * result fields, together with lists of QuestionAnswerDetails, FluidList, Appliance and
 * Recommendations entries. ITextEvents is a PdfPageEventHelper. OnOpenDocument creates the font,
 * the direct content and the templates. OnEndPage uses them to write the page number and a header
 * table on every page, and OnCloseDocument writes into the footer template after the last page.
 * The three callbacks share those fields, so OnOpenDocument has to run before the other two.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using LORLARIA.TranslationLayer;
namespace LORLARIA.WordReport
{
    public class DataSourceforGasReport
    {
        #region Public Properties

        public long dbEntityId;

        /// <summary>
        /// The fluid and appliance lists start empty, so callers can add to them without a null
        /// check; the question and recommendation lists get no value here and stay null until
        /// assigned.
        /// </summary>
        public DataSourceforGasReport()
        {
            List<FluidList> fluidList = new List<FluidList>();
            List<Appliance> applianceList = new List<Appliance>();
            DataTable table = new DataTable();
            // dttable1 and dttable2 both receive the same DataTable instance, so rows or columns
            // added through one are visible through the other until either property is given a new
            // table.
            dttable1 = table;
            dttable2 = table;
            dbFluidList = fluidList;
            dbApplianceList = applianceList;
        }

        public string dbEntityName { get; set; }
        public string dbEntityAddresses { get; set; }
        public string dbEntityDoorNo { get; set; }
        public string dbEntityFloor { get; set; }
        public string dbEntityBlock { get; set; }
        public string dbEntityPostalCode { get; set; }
        public string dbEntityLocation { get; set; }
        public string dbPlanningName { get; set; }

        public string dbProjectCode { get; set; }
        public string dbAffectedby { get; set; }
        public string dbInstallerName { get; set; }
        public string dbLicenseInstaller { get; set; }
        public string dbTermLiability { get; set; }
        public string dbDistributor { get; set; }
        public string dbSupplierNumber { get; set; }
        public string dbConsumerNumber { get; set; }
        public string dbRequestType { get; set; }
        public string dbInspectionType { get; set; }
        public string dbNaturaza { get; set; }
        public string dbGasType { get; set; }
        public DateTime dbInspectionDate { get; set; }
        public DateTime dbInspectionTime { get; set; }
        public long dbTechnicoId { get; set; }
        public string dbTechnicoName { get; set; }
        public string dbLicenceNumber { get; set; }
        public List<QuestionAnswerDetails> dbCriticalQuestions { get; set; }
        public List<QuestionAnswerDetails> dbNonCriticalQuestions { get; set; }

        public string dbFluidUsed { get; set; }
        public List<FluidList> dbFluidList { get; set; }
        public List<Appliance> dbApplianceList { get; set; }
        public string dbObservation { get; set; }
        public List<Recommendations> dbRecommendations { get; set; }
        public long dbScheduleId { get; set; }

        public string dbProjectObjectCode { get; set; }
        public string dbResult { get; set; }
        public string dbScheduleCode { get; set; }
        /// <summary>
        /// Name of the signature images: CUS_&lt;RequrenteImage&gt;.png for the requester and
        /// &lt;RequrenteImage&gt;.png for the inspector, in the signatures folder.
        /// </summary>
        public string RequrenteImage { get; set; }
        public DataTable dttable1 { get; set; }
        public DataTable dttable2 { get; set; }
        #endregion
    }

    /// <summary>
    /// One question with its answer; formulaValue, isMultipleAnswer and isDynamicAnswer are
    /// nullable, so an unset value stays null instead of reading as zero or false.
    /// </summary>
    public class QuestionAnswerDetails
    {
        public long questionId
        {
            get;
            set;
        }
        public string questionDescription
        {
            get;
            set;
        }
        public string responce
        {
            get;
            set;
        }
        public string formulaHeader
        {
            get;
            set;
        }

        public decimal? formulaValue
        {
            get;
            set;
        }

        public bool? isMultipleAnswer
        {
            get;
            set;
        }

        public bool? isDynamicAnswer
        {
            get;
            set;
        }


    }
    /// <summary>
    /// One measurement row; the time and both readings are kept as strings, so any parsing or
    /// numeric check is left to the code that fills or reads them.
    /// </summary>
    public class FluidList
    {
        public string dbEquipment { get; set; }
        public string dbTime { get; set; }
        public string dbInitialValue
        {
            get;
            set;
        }
        public string dbFinalValue
        {
            get;
            set;
        }
        public string dbTestType
        {
            get;
            set;
        }



    }
    public class Appliance
    {

        public string ApplianceName { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Type { get; set; }


    }

    /// <summary>
    /// Groups recommendation texts under one id and name; RecommendationName holds the texts and is
    /// null until assigned.
    /// </summary>
    public class Recommendations
    {
        public long GroupId { get; set; }
        public string GroupName { get; set; }
        public List<string> RecommendationName { get; set; }



    }

    /// Derived PDF page event
    public class ITextEvents : PdfPageEventHelper
    {
        /// <summary>
        /// These are set in OnOpenDocument and read in OnEndPage and OnCloseDocument; they stay
        /// null if that callback did not run or ended in one of its caught exceptions.
        /// </summary>
        private PdfContentByte cb;
        private PdfTemplate headerTemplate, footerTemplate;
        private BaseFont bf = null;
        private string _header;
        /// <summary>
        /// Fixed once when the document opens, so every page header shows the same date, while the
        /// header time reads DateTime.Now again on each page.
        /// </summary>
        private DateTime PrintTime = DateTime.Now;
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }
        public override void OnOpenDocument(PdfWriter writer, Document document)
        {
            try
            {
                PrintTime = System.DateTime.Now;
                // Helvetica with CP1252 encoding, not embedded; the same font both measures and
                // draws the page number.
                bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                cb = writer.DirectContent;
                // The footer template is reserved here but only filled in OnCloseDocument, after
                // every page already refers to it.
                headerTemplate = cb.CreateTemplate(100, 100);
                footerTemplate = cb.CreateTemplate(50, 50);
            }
            catch (DocumentException)
            {
            }
            catch (System.IO.IOException)
            {
            }
        }
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            base.OnEndPage(writer, document);
            iTextSharp.text.Font baseFontNormal = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12f, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black);
            // Same face and size as baseFontNormal, in bold; it is used for the date and time
            // cells.
            iTextSharp.text.Font baseFontBig = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12f, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
            Phrase p1Header = new Phrase("Sample Header Here", baseFontNormal);
            // Three columns. The first row puts the header phrase between two empty cells, the
            // second is one cell spanning all three columns, and the third holds the date, an
            // empty cell and the time.
            PdfPTable table = new PdfPTable(3);
            PdfPCell cell = new PdfPCell();
            PdfPCell cell1 = new PdfPCell(p1Header);
            PdfPCell cell2 = new PdfPCell();
            //Add page number
            string pageNumber = Translation.GetString("lbl_Page", "Página ");
            // With the default label, which already ends in a space, page 3 gives "Página", two
            // spaces, then 3.
            pageNumber = pageNumber + " " + writer.PageNumber;
            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            // The text starts 470 points from the left edge and 20 points above the bottom, in
            // 8-point type.
            cb.SetTextMatrix(document.PageSize.GetLeft(470), document.PageSize.GetBottom(20));
            cb.ShowText(pageNumber);
            cb.EndText();
            // The drawn width of the label shifts the footer template to the right of the
            // 550-point mark by the same amount.
            float len = bf.GetWidthPoint(pageNumber, 8);
            cb.AddTemplate(footerTemplate, document.PageSize.GetLeft(550) + len, document.PageSize.GetBottom(20));
            //Set Header and Footer contents
            PdfPCell cell3 = new PdfPCell(new Phrase("Sub Header Description", baseFontNormal));
            PdfPCell cell4 = new PdfPCell(new Phrase(Translation.GetString("lbl_Date", "Data: ") + PrintTime.ToShortDateString(), baseFontBig));
            PdfPCell cell5 = new PdfPCell();
            PdfPCell cell6 = new PdfPCell(new Phrase(Translation.GetString("lbl_Time", "Hora: ") + String.Format("{0:t}", DateTime.Now), baseFontBig));
            cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell1.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell2.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell3.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell4.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell5.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell6.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            cell1.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
            cell2.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell3.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell4.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell5.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell6.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell3.Colspan = 3;
            cell.Border = 0;
            cell1.Border = 0;
            cell2.Border = 0;
            cell3.Border = 0;
            cell4.Border = 0;
            cell5.Border = 0;
            cell6.Border = 0;
            table.AddCell(cell);
            table.AddCell(cell1);
            table.AddCell(cell2);
            table.AddCell(cell3);
            table.AddCell(cell4);
            table.AddCell(cell5);
            table.AddCell(cell6);
            // WriteSelectedRows places the table using TotalWidth, leaving 40 points on each side.
            // On a 595-point page the table is 515 points wide and starts at x = 40.
            table.TotalWidth = document.PageSize.Width - 80f;
            table.WidthPercentage = 70;
            // The y argument is the table's top edge. Adding TotalHeight to document.Top therefore
            // puts the bottom of the table on the top margin line, with the table in the margin
            // above the body. Rows 0 to -1 means all rows.
            table.WriteSelectedRows(0, -1, (document.PageSize.Width - table.TotalWidth) / 2, document.Top + table.TotalHeight, writer.DirectContent);
            base.OnEndPage(writer, document);
        }
        /// <summary>
        /// Runs after the last page. Anything written into footerTemplate here shows wherever
        /// OnEndPage added that template, on every page. Here it sets the font and the origin
        /// inside a text block.
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            base.OnCloseDocument(writer, document);
            footerTemplate.BeginText();
            footerTemplate.SetFontAndSize(bf, 8);
            footerTemplate.SetTextMatrix(0, 0);
            footerTemplate.EndText();

        }
    }
}
