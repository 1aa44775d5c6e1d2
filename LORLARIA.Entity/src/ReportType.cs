/*
 * A minimal lookup row of a long ID and a description.
 */
namespace LORLARIA.Entity
{
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class ReportType
	{
	    public long ID { get; set; }
	    public string Description { get; set; }
	}
}
