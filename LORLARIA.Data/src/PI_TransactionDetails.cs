/*
 * Holds one detail row of a transaction: the paid amount, an optional checklist execution key, an
 * optional CH_tblAgendamentor key, audit fields, and two required transaction keys.
 */
namespace LORLARIA.Data
{
    using System;
    
public partial class PI_TransactionDetails
{

    public long ID { get; set; }

    public long ID_PI_Transaction { get; set; }

    public Nullable<long> ID_PI_ChecklistExecution { get; set; }

    public decimal PaidValue { get; set; }

    public Nullable<int> CreatedUserId { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }

    /// <summary>
    /// ID_PI_Transaction and ID_PI_Transaction_Parent are both non-nullable longs. Every detail
    /// therefore carries two transaction keys, and a key left unset reads 0.
    /// </summary>
    public long ID_PI_Transaction_Parent { get; set; }



    public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }

    public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }

    public virtual PI_Transaction PI_Transaction { get; set; }

    public virtual PI_Transaction PI_Transaction1 { get; set; }

}
}
