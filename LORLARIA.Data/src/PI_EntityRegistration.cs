/*
 * Stores a registration record with a name, company, telephone, NIF, email, country code, user
 * type and an active flag. It has two optional links: ClientID_Ch_tblClientBasic with its
 * CH_tblClientBasic reference, and MAIL_ID_tblMail with its tblMail reference.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_EntityRegistration
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Company { get; set; }
        public string Telephone { get; set; }
        public string NIF { get; set; }
        public string Email { get; set; }
        public Nullable<bool> Active { get; set; }
        /// <summary>
        /// GUID is plain text, and nothing here generates it or checks its format.
        /// </summary>
        public string GUID { get; set; }
        public string UserType { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ClientID_Ch_tblClientBasic { get; set; }
        public string CountryCode { get; set; }
        public Nullable<long> MAIL_ID_tblMail { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual tblMail tblMail { get; set; }
    }
}
