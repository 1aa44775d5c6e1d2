/*
 * Holds a type record with a description, a nullable boolean Type, an optional business vertical
 * key and audit fields. It links to a BUSINESSVERTICAL and to three related collections, which the
 * constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TblMastTypes
{

    public PI_TblMastTypes()
    {

        this.CH_tblMastDiagnostico = new HashSet<CH_tblMastDiagnostico>();

        this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();

        this.PI_ChecklistExecutionDetails = new HashSet<PI_ChecklistExecutionDetails>();

    }


    public int TypeId { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Null, false and true are three distinct values here, so a test such as Type == false does
    /// not match rows where Type was never set.
    /// </summary>
    public Nullable<bool> Type { get; set; }

    public Nullable<long> ID_BusinessVerticals { get; set; }

    public Nullable<int> CreatedUserId { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }



    public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }

    public virtual ICollection<CH_tblMastDiagnostico> CH_tblMastDiagnostico { get; set; }

    public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }

    public virtual ICollection<PI_ChecklistExecutionDetails> PI_ChecklistExecutionDetails { get; set; }

}
}
