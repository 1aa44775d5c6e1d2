/*
 * Holds one list item text for an observation, linked by an int observation id of the same type as
 * MultiLineObservation.ObserId, plus creator and modifier ids and dates.
 */
namespace LORLARIA.Entity
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using System.Data.Entity.Spatial;
	
	public partial class ObservationDetails
	{
	    public int ID { get; set; }
	    public int ObserId_PI_TblMastObservation { get; set; }
	    public string ListItem { get; set; }
	    public Nullable<int> CreatorUserID { get; set; }
	    public Nullable<System.DateTime> CreationDate { get; set; }
	    public Nullable<int> ModifierUserID { get; set; }
	    public Nullable<System.DateTime> ModifiedDate { get; set; }
	}
}
