/*
 * One row of the inspection verification summary: four nullable counts, so a database NULL arrives
 * as null rather than zero.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class USP_GetInspectionverificationSummary_Result
    {
        public Nullable<int> Initiated { get; set; }
        public Nullable<int> Schedule { get; set; }
        public Nullable<int> Cancelled { get; set; }
        public Nullable<int> InspectionClosed { get; set; }
    }
}
