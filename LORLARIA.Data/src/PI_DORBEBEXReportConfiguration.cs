/*
 * Scoring band for a client report configuration: a Description and a Color, a comparison type
 * key, and two double bounds value1 and value2, with audit stamps.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_DORBEBEXReportConfiguration
    {
        public long ID { get; set; }
        public string Color { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public string Description { get; set; }
        public long ID_PI_ClientReportsConfig { get; set; }
        /// <summary>
        /// An int, to match the int ID of PI_ComparisonType; it is null when no comparison is set.
        /// </summary>
        public Nullable<int> ID_PI_ComparisonType { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<int> ScoreConfigurationType { get; set; }
        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
    }
}
