namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A company (entity) with its contact and address data; the transactions entity plus its
    /// code, other companies and audit fields.
    /// </summary>
    public class Entity : Transactions.Entity
    {
        public string Code { get; set; }
        public string OtherCompanies { get; set; }
        public bool IsDeleted { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public string APIResponse { get; set; }
    }
}
