/*
 * Holds a town code with a description, an optional county key and reference, and an optional
 * client key. Its set of postal codes starts empty in the constructor.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TownCode
{

    public PI_TownCode()
    {

        this.PI_PostalCode = new HashSet<PI_PostalCode>();

    }


    public long ID { get; set; }

    public string Description { get; set; }

    public Nullable<long> ID_County { get; set; }

    public Nullable<int> ClientID { get; set; }



    public virtual PI_County PI_County { get; set; }

    public virtual ICollection<PI_PostalCode> PI_PostalCode { get; set; }

}
}
