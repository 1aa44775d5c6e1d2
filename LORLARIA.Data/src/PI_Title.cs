/*
 * Holds a title with its description, type text and audit fields, plus three related collections
 * that the constructor starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_Title
{

    public PI_Title()
    {

        this.PI_Entity = new HashSet<PI_Entity>();

        this.PI_Establishment = new HashSet<PI_Establishment>();

        this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();

    }


    public long ID { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// CreatedUserId and CreatedDate are not nullable. An unset instance therefore carries user 0
    /// and DateTime.MinValue instead of null, so set both when creating a title.
    /// </summary>
    public int CreatedUserId { get; set; }

    public System.DateTime CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public string TitleType { get; set; }



    public virtual ICollection<PI_Entity> PI_Entity { get; set; }

    public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }

    public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }

}
}
