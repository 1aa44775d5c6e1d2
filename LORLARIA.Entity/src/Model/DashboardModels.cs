namespace LORLARIA.Entity.Model
{
    using System;

    /// <summary>
    /// A count row of the dashboard graphs: a name (such as a month) and its count.
    /// </summary>
    public class cr<TName, TCount>
    {
        public TName name { get; set; }
        public TCount count { get; set; }
    }

    /// <summary>
    /// The dashboard graph request: the company and the kind of record counted (Contracts,
    /// ContractAssets, Services).
    /// </summary>
    public class cr<TCompany, TEntity, TOther>
    {
        public TCompany companyId { get; set; }
        public TEntity entity { get; set; }
    }

    /// <summary>
    /// A contract that has service communications.
    /// </summary>
    public class ServiceContracts
    {
        public long ContractIds { get; set; }
    }

    /// <summary>
    /// A contract asset as listed for one customer.
    /// </summary>
    public class ContractAssetsCustomer
    {
        public long ID { get; set; }
        public string ContractName { get; set; }
        public string AssetName { get; set; }
        public string AssetStatus { get; set; }
        public string ServiceType { get; set; }
        public string ServiceStatus { get; set; }
        public string CurrenyDisplay { get; set; }
        public Nullable<int> CustomerId { get; set; }
        public Nullable<DateTime> SignatureDate { get; set; }
        public Nullable<DateTime> SignaturePossibleDate { get; set; }
        public Nullable<DateTime> ContractToDate { get; set; }
    }
}
