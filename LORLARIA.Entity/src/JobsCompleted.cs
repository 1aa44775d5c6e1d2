/*
 * Summarises a finished job with an inspection count, a success count, an end time that may be
 * null and a status string.
 */
namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class JobsCompleted
	{
	    public long ID { get; set; }
	    public int InspectionCount { get; set; }
	    public int SuccessCount { get; set; }
	    public Nullable<System.DateTime> JobEndDateTime { get; set; }
	    public string JobStatus { get; set; }
	}
}
