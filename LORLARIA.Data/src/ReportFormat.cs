/*
 * Page layout of a report for a client and business vertical. It sets the page size and
 * orientation, the four margins, where the page number is printed, a format code and type, and
 * whether the format is visible.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class ReportFormat
    {
        public long ID { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<int> MarginBottom { get; set; }
        public Nullable<int> MarginLeft { get; set; }
        public Nullable<int> MarginRight { get; set; }
        public Nullable<int> MarginTop { get; set; }
        /// <summary>
        /// The page number position is a pair of doubles, while the margins are ints; neither
        /// carries a unit.
        /// </summary>
        public Nullable<double> PageNoXpos { get; set; }
        public Nullable<double> PageNoYpos { get; set; }
        public string PageSize { get; set; }
        /// <summary>
        /// A nullable numeric code kept apart from the long ID key, so it is not guaranteed to be
        /// present.
        /// </summary>
        public Nullable<int> ReportFormatCode { get; set; }
        public Nullable<bool> Visible { get; set; }
        public string Description { get; set; }
        public string PageOrientation { get; set; }
        public string ReportFormatType { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}
