/*
 * Holds one transaction: its type, employee, and optional checklist execution, entity,
 * CH_tblAgendamentor and payment method. It also carries the value, paid amount, sign, dates,
 * document number, and device and user audit fields. Only ID_PI_TransactionType and
 * EmployeeId_ch_tblemployeebasics are required keys. The constructor starts both detail
 * collections empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
public partial class PI_Transaction
{

    public PI_Transaction()
    {

        this.PI_TransactionDetails = new HashSet<PI_TransactionDetails>();

        this.PI_TransactionDetails1 = new HashSet<PI_TransactionDetails>();

    }


    public long ID { get; set; }

    public Nullable<long> ID_PI_ChecklistExecution { get; set; }

    public Nullable<long> ID_PI_Entity { get; set; }

    public long ID_PI_TransactionType { get; set; }

    public int EmployeeId_ch_tblemployeebasics { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Each transaction keeps its own AccountSign. PI_TransactionType has a separate AccountSign,
    /// and nothing here keeps the two equal.
    /// </summary>
    public short AccountSign { get; set; }

    public string Code { get; set; }

    /// <summary>
    /// TransactionValue and PaidValue are non-nullable decimals, so a new transaction holds 0 for
    /// both rather than null.
    /// </summary>
    public decimal TransactionValue { get; set; }

    public Nullable<System.DateTime> TransactionDate { get; set; }

    public decimal PaidValue { get; set; }

    public string DocumentNumber { get; set; }

    public Nullable<long> CreatedDeviceId { get; set; }

    public Nullable<long> ModifiedDeviceId { get; set; }

    public Nullable<int> CreatedUserId { get; set; }

    public Nullable<System.DateTime> CreatedDate { get; set; }

    public Nullable<int> ModifiedUserId { get; set; }

    public Nullable<System.DateTime> ModifiedDate { get; set; }

    public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }

    public Nullable<long> ID_PI_PaymentMethod { get; set; }

    public string PaymentMethodReference { get; set; }



    public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }

    public virtual CH_tblEmployeeBasics CH_tblEmployeeBasics { get; set; }

    public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }

    public virtual PI_Entity PI_Entity { get; set; }

    public virtual PI_PaymentMethod PI_PaymentMethod { get; set; }

    public virtual PI_TransactionType PI_TransactionType { get; set; }

    /// <summary>
    /// PI_TransactionDetails and PI_TransactionDetails1 are independent sets. Each detail row has
    /// two transaction keys and two transaction references, so it can relate to this transaction
    /// through either.
    /// </summary>
    public virtual ICollection<PI_TransactionDetails> PI_TransactionDetails { get; set; }

    public virtual ICollection<PI_TransactionDetails> PI_TransactionDetails1 { get; set; }

}
}
