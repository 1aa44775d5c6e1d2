/*
 * Holds one report row for a BPM activity: name, employee, description, observation, status text,
 * sort order and image name.
 */
using System;

namespace LORLARIA.Data
{
    public class GetReportBPMExecutionReviewAll_Result
    {
        public string ActivityName { get; set; }
        /// <summary>
        /// Date is plain text, while ModifiedDate is a nullable DateTime.
        /// </summary>
        public string Date { get; set; }
        public string EmployeeName { get; set; }
        public string Description { get; set; }
        public string Observation { get; set; }
        public string StatusDescription { get; set; }
        public int SortOrder { get; set; }
        public string ImageName { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
