/*
 * Entity record describing one list or report definition for a client and a vertical. It holds a
 * code, description, stored procedure name, display screen and sort order, plus flags that choose
 * which filter groups, chart kinds and PDF export apply. It also holds chart size bounds and an
 * Xpos/Ypos position. ParentId_PI_Lists holds the id of a parent row.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Lists
    {
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        /// <summary>
        /// ID_Verticals is a non-nullable long, so a new record holds 0 until it is set, while the
        /// Vertical navigation can still be null.
        /// </summary>
        public long ID_Verticals { get; set; }
        /// <summary>
        /// Each nullable bool flag in this class has three states; code that tests flag == true
        /// treats null as off.
        /// </summary>
        public Nullable<bool> IsDashboardGroup { get; set; }
        public Nullable<bool> IsReport { get; set; }
        public string ListCode { get; set; }
        public Nullable<long> productId { get; set; }
        public string Description { get; set; }
        public Nullable<int> DisplayScreen { get; set; }
        public Nullable<long> ID_PI_ChartType { get; set; }
        public Nullable<bool> InspectionFilterGroup { get; set; }
        public Nullable<bool> InvoiceFilterGroup { get; set; }
        public Nullable<bool> IsFromToDateEnable { get; set; }
        public Nullable<bool> LiftFilterGroup { get; set; }
        public Nullable<bool> ObjectFilterGroup { get; set; }
        public Nullable<int> ParentId_PI_Lists { get; set; }
        public Nullable<int> ReportFormatCode_ExportPDF { get; set; }
        public Nullable<int> SortOrder { get; set; }
        public string StoredProcedure { get; set; }
        /// <summary>
        /// Each chart size is its own nullable int, and no range is enforced between them here, so
        /// a width, its minimum and its maximum are stored exactly as given.
        /// </summary>
        public Nullable<int> ChartCanvasHeight { get; set; }
        public Nullable<int> ChartHeight { get; set; }
        public Nullable<int> ChartMaxHeight { get; set; }
        public Nullable<int> ChartMaxWidth { get; set; }
        public Nullable<int> ChartMinHeight { get; set; }
        public Nullable<int> ChartMinWidth { get; set; }
        public Nullable<int> ChartWidth { get; set; }
        public Nullable<long> ID_AttributesFamily { get; set; }
        public Nullable<bool> IsBarChart { get; set; }
        public Nullable<bool> IsChartEnable { get; set; }
        public Nullable<bool> IsChecklistMandatory { get; set; }
        public Nullable<bool> IsDashboardReport { get; set; }
        public Nullable<bool> IsExportToPDF { get; set; }
        public Nullable<bool> IsPieChart { get; set; }
        public Nullable<bool> IsProductMandatory { get; set; }
        /// <summary>
        /// Xpos and Ypos are nullable longs, unlike the int chart sizes.
        /// </summary>
        public Nullable<long> Xpos { get; set; }
        public Nullable<long> Ypos { get; set; }
    
        public virtual ATTRIBUTESFAMILY ATTRIBUTESFAMILY { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}
