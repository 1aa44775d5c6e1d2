/*
 * Extends ContractAssets with the fields of one scheduled job run: job id, schedule name and
 * dates, job type, start time, inspection and success counts, and a record count. Warning 1591 is
 * switched off just for this class and restored after it.
 */
namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	#pragma warning disable 1591

	    public partial class NotificationHistory : ContractAssets
	    {
	        public long JobID { get; set; }
	
	        public string ScheduleName { get; set; }
	
	        public string JobType { get; set; }
	
	        public Nullable<System.DateTime> JobStartDateTime { get; set; }
	
	        public Nullable<int> InspectionCount { get; set; }
	
	        public Nullable<int> SuccessCount { get; set; }
	
	        public Nullable<System.DateTime> ScheduleStartDate { get; set; }
	
	        public Nullable<System.DateTime> ScheduleEndDate { get; set; }
	
	        public int RecordCount { get; set; }
	    }

	#pragma warning restore 1591
}
