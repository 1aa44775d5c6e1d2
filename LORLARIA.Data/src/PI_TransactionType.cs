/*
 * Holds a transaction type: code, description, account sign, color code, document type, audit
 * fields, and an optional document number manager key with its reference. Its PI_Transaction set
 * starts empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_TransactionType
{

    public PI_TransactionType()
    {

        this.PI_Transaction = new HashSet<PI_Transaction>();

    }


    public long ID { get; set; }

    public string Code { get; set; }

    public string Description { get; set; }

    public short AccountSign { get; set; }

    public string ColorCode { get; set; }

    /// <summary>
    /// CreatedUserId is a required int, while CreatedDate is nullable. A new type therefore has
    /// user 0 but a null date until set.
    /// </summary>
    public int CreatedUserId { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public Nullable<long> ID_DocNoManager { get; set; }

    public string DocumentType { get; set; }



    public virtual DocNoManager DocNoManager { get; set; }

    public virtual ICollection<PI_Transaction> PI_Transaction { get; set; }

}
}
