/*
 * Describes one job request: its type, a status string, a free-form parameter string, and request,
 * start and end times, each of which may be null.
 */
namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class JOBRunner
	{
	    public long ID { get; set; }
	    public string Status { get; set; }
	    public Nullable<System.DateTime> RequestTime { get; set; }
	    public string JobType { get; set; }
	    public Nullable<System.DateTime> StartTime { get; set; }
	    public Nullable<System.DateTime> EndTime { get; set; }
	    public string Parameter { get; set; }
	}
}
