/*
 * Holds one risk scale step: an int ScaleId, a description, a nullable decimal scale, long and
 * short report texts, a color code and an optional client id.
 */
namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class RiskScale
	{
	    public int ScaleId { get; set; }
	    public string Description { get; set; }
	    public Nullable<decimal> Scale { get; set; }
	    public string ReportDisplayText { get; set; }
	    public string ReportShortDisplayText { get; set; }
	    public string ColorCode { get; set; }
	    public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
	}
}
