/*
 * Holds one master observation: its description, active flag, column type, audit fields, and
 * optional product and client keys. It also has references to a client and a service type and five
 * related collections, which the constructor creates as empty HashSets. Each
 * PI_TblObservationDetails item has a required ObserId_PI_TblMastObservation key, so every such
 * detail carries an observation key.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblMastObservation
{

    public PI_TblMastObservation()
    {

        this.CH_tblMastDiagnosticoObsColumns = new HashSet<CH_tblMastDiagnosticoObsColumns>();

        this.CH_tblServiceObservation = new HashSet<CH_tblServiceObservation>();

        this.PI_ChecklistExecutionObservations = new HashSet<PI_ChecklistExecutionObservations>();

        this.PI_CheckListObservation = new HashSet<PI_CheckListObservation>();

        this.PI_TblObservationDetails = new HashSet<PI_TblObservationDetails>();

    }


    public int ObserId { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Null here is neither active nor inactive, so filters must decide how to treat it; for
    /// example, Active == true leaves out null rows.
    /// </summary>
    public Nullable<bool> Active { get; set; }

    public string ColumnType { get; set; }

    public Nullable<int> CreatorUserID { get; set; }

    public Nullable<System.DateTime> CreationDate { get; set; }

    public Nullable<int> ModifierUserID { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public Nullable<int> Id_Product { get; set; }

    public Nullable<int> ClientID_CH_tblClientBasic { get; set; }



    public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }

    public virtual ICollection<CH_tblMastDiagnosticoObsColumns> CH_tblMastDiagnosticoObsColumns { get; set; }

    public virtual ICollection<CH_tblServiceObservation> CH_tblServiceObservation { get; set; }

    public virtual ICollection<PI_ChecklistExecutionObservations> PI_ChecklistExecutionObservations { get; set; }

    public virtual ICollection<PI_CheckListObservation> PI_CheckListObservation { get; set; }

    public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }

    public virtual ICollection<PI_TblObservationDetails> PI_TblObservationDetails { get; set; }

}
}
