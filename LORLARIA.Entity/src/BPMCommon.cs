/*
 * Defines three data holders with no behaviour. Two are label/value pairs for charts that differ
 * only in whether the value is a nullable int or text. The third is a checklist result type record
 * with audit fields and nullable flags.
 */
using System;

namespace LORLARIA.Entity
{
    public class ChartData
    {
        public string label { get; set; }
        /// <summary>
        /// Null means no numeric value is present, so a reader must handle it instead of assuming
        /// zero.
        /// </summary>
        public Nullable<int> value { get; set; }
    }

    public class ChartSummary
    {
        public string label { get; set; }
        public string value { get; set; }
    }

    public class ChecklistResultType
    {
        public long ID { get; set; }
        public Nullable<int> ServiceTypeId { get; set; }
        public string ResultType { get; set; }
        public string ResultDescription { get; set; }
        public string Color { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<bool> EnableValidityDate { get; set; }
        public Nullable<bool> MandatoryValidityDate { get; set; }
        public Nullable<bool> RemoveValidityDateFromObject { get; set; }
        public Nullable<bool> AllowToCloneInspection { get; set; }
    }
}
