/*
 * One import batch of quarterly objective data. It records the source file's name, code and
 * status, who created it and when, and counts of total, succeeded and failed records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_QuaterlyObjectiveImport
    {
        public long ID { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public int CreatedUserId { get; set; }
        /// <summary>
        /// Deleted and IsRollBack are nullable, so null is a third state beside true and false, and
        /// readers must decide how to treat it.
        /// </summary>
        public Nullable<bool> Deleted { get; set; }
        public string FileCode { get; set; }
        public string FileName { get; set; }
        public string FileStatus { get; set; }
        public Nullable<int> Import_Error_Count { get; set; }
        public Nullable<int> Import_Success_Count { get; set; }
        public Nullable<bool> IsRollBack { get; set; }
        public Nullable<int> Total_Records { get; set; }
    }
}
