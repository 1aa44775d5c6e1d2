/*
 * Bill-of-material data shaped as a three-level tree: a PhaseBOMModel holds ActivityBOMModel
 * entries, and each activity holds ChecklistExecutionDetailsBOM lines. BPMActivitiesExecutionBOM
 * repeats the descriptive component fields of a line. It has no own ID, no checklist-detail link,
 * no booking quantity, no IsNew flag and no total.
 */
using System;
using System.Collections.Generic;
namespace LORLARIA.Entity
{

	public class ChecklistExecutionDetailsBOM
	{
		public long ID { get; set; }
		public Nullable<long> ID_PI_CheckListExecutionDetails { get; set; }
        public Nullable<long> ID_PI_BPMActivitiesExecution { get; set; }
        public Nullable<long> ID_PI_BPMActivitiesExecutionBOM { get; set; }
        public string UNSPSCCode { get; set; }
        public string ShortDescription { get; set; }
        public Decimal Price { get; set; }
		public string ComponentDescription { get; set; }
		public string Section { get; set; }
		/// <summary>
		/// Section, Length and Usage are strings, so any numeric use of them needs parsing outside
		/// this class.
		/// </summary>
		public string Length { get; set; }
		public string Usage { get; set; }
		public Decimal BookingQty { get; set; }
        public bool IsNew { get; set; }
        /// <summary>
        /// TotalCost is stored as set; it is not derived here from Price and BookingQty.
        /// </summary>
        public decimal TotalCost { get; set; }

    }
    public class BPMActivitiesExecutionBOM
    {
        public Nullable<long> ID_PI_BPMActivitiesExecution { get; set; }
        public string UNSPSCCode { get; set; }
        public string ShortDescription { get; set; }
        public Decimal Price { get; set; }
        public string ComponentDescription { get; set; }
        public string Section { get; set; }
        public string Length { get; set; }
        public string Usage { get; set; }
    }

    public class ActivityBOMModel
    {
        public long Id { get; set; }
        public Nullable<long> PhaseId { get; set; }
        public string ActivityName { get; set; }
        public List<ChecklistExecutionDetailsBOM> ChecklistExecutionDetailsBOMModel { get; set; }
    }

    public class PhaseBOMModel
    {
        public long Id { get; set; }
        public Nullable<long> PhaseId { get; set; }
        public string ActivityName { get; set; }
        /// <summary>
        /// The lists in these models are not initialized and are null until assigned.
        /// </summary>
        public List<ActivityBOMModel> ActivityBOMModel { get; set; }
    }

}
