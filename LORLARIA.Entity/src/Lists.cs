/*
 * Describes one configurable list or report: its code, the name of a stored procedure, its client
 * and vertical, which filter groups and date range apply, and how it shows as a chart or dashboard
 * entry. Almost every field is nullable, so an absent setting reads null rather than false or 0.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class Lists
    {
        public long ID { get; set; }
        public string ListCode { get; set; }
        public string StoredProcedure { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<bool> IsReport { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_Verticals { get; set; }
        public Nullable<bool> InspectionFilterGroup { get; set; }
        public Nullable<bool> ObjectFilterGroup { get; set; }

        public Nullable<bool> LiftFilterGroup { get; set; }
        public Nullable<int> DisplayScreen { get; set; }
        public Nullable<bool> InvoiceFilterGroup { get; set; }
        public Nullable<bool> IsFromToDateEnable { get; set; }
        public Nullable<bool> IsChartEnable { get; set; }
        public Nullable<bool> IsPieChart { get; set; }
        public Nullable<bool> IsBarChart { get; set; }
        public Nullable<bool> IsDashboardReport { get; set; }
        public Nullable<bool> IsDashboardGroup { get; set; }
        /// <summary>
        /// Same type as ID but nullable, and null leaves the parent unset.
        /// </summary>
        public Nullable<long> ParentId_PI_Lists { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public Nullable<long> ID_PI_ChartType { get; set; }
        /// <summary>
        /// Width and height each come with a min and a max value; all are nullable ints, and
        /// nothing in this class checks that a value lies between its min and max.
        /// </summary>
        public Nullable<int> ChartWidth { get; set; }
        public Nullable<int> ChartMinWidth { get; set; }
        public Nullable<int> ChartMaxWidth { get; set; }
        public Nullable<int> ChartHeight { get; set; }
        public Nullable<int> ChartMinHeight { get; set; }
        public Nullable<int> ChartMaxHeight { get; set; }
        public Nullable<int> ChartCanvasHeight { get; set; }
        public Nullable<long> ID_AttributesFamily { get; set; }
        public Nullable<long> Xpos { get; set; }
        public Nullable<long> Ypos { get; set; }
        /// <summary>
        /// A string kept next to the numeric ID_PI_ChartType, and the class does not keep the two
        /// in step.
        /// </summary>
        public string ChartType { get; set; }
        public Nullable<long> ProductId { get; set; }
        public Nullable<bool> IsProductMandatory { get; set; }
        public Nullable<bool> IsChecklistMandatory { get; set; }
        public Nullable<bool> IsExportToPDF { get; set; }
        public Nullable<int> ReportFormatCode_ExportPDF { get; set; }
    }
}
