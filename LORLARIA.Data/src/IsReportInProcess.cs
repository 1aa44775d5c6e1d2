/*
 * Holds an in-process flag with a report type and an optional report ID.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class IsReportInProcess
    {
        public int IsReportInProcess1 { get; set; }
        public string ReprotType { get; set; }
        public Nullable<int> ReprotID { get; set; }
    }
}
