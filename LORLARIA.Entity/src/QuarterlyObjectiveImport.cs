/*
 * Tracks one quarterly objective import file: code, name, success, error and total counts, status,
 * deletion and rollback markers, audit fields, year and quarter.
 */
using System;

namespace LORLARIA.Entity
{
    public class QuarterlyObjectiveImport
    {
        public long ID { get; set; }
        public string FileCode { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Success, error and total counts are each nullable and set separately; nothing checks
        /// that success plus error equals Total_Records.
        /// </summary>
        public Nullable<int> Import_Success_Count { get; set; }
        public Nullable<int> Import_Error_Count { get; set; }
        public string FileStatus { get; set; }
        /// <summary>
        /// Deleted and IsRollBack are nullable bools, so each has three states: true, false or
        /// null.
        /// </summary>
        public Nullable<bool> Deleted { get; set; }

        public int CreatedUserId { get; set; }

        /// <summary>
        /// CreatedDate is not nullable; if never set it holds DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        public Nullable<int> ModifiedUserId { get; set; }

        public Nullable<DateTime> ModifiedDate { get; set; }
        public Nullable<int> Total_Records { get; set; }
        public string EmployeeName { get; set; }
        public string ErrorMessage { get; set; }
        public Nullable<bool> IsRollBack { get; set; }
        public long RollBackActiveID { get; set; }
        public long RollBackDisableID { get; set; }

        public string dbYear { get; set; }

        public string dbQuarter { get; set; }
    }
}
