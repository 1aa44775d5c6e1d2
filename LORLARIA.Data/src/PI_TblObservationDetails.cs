/*
 * Holds one list item of a master observation, with audit fields. ObserId_PI_TblMastObservation is
 * a required int, so a detail always carries an observation key, and that key reads 0 if never
 * set.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TblObservationDetails
{

    public int ID { get; set; }

    public int ObserId_PI_TblMastObservation { get; set; }

    public string ListItem { get; set; }

    public Nullable<int> CreatorUserID { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public Nullable<int> ModifierUserID { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }



    public virtual PI_TblMastObservation PI_TblMastObservation { get; set; }

}
}
