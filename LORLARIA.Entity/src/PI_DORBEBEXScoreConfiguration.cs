/*
 * Holds one score configuration entry: a configuration type, a comparison type both as id and as
 * text, two nullable double values, a color, display text and a report configuration id, with
 * audit fields.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class PI_DORBEBEXScoreConfiguration
    {
        public long ID { get; set; }
        public Nullable<int> ScoreConfigurationType { get; set; }
        public Nullable<int> ID_PI_ComparisonType { get; set; }
        /// <summary>
        /// value1 and value2 can each be null on their own, and nothing here orders them.
        /// </summary>
        public Nullable<double> value1 { get; set; }
        public Nullable<double> value2 { get; set; }
        public string Color { get; set; }
        public Nullable<int> CreatedUserID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Description { get; set; }
        public string ComparsionType { get; set; }
        public string DisplayText { get; set; }
        public long ID_PI_ClientReportsConfig { get; set; }
    }
}
