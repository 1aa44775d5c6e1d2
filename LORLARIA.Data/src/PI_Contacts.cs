/*
 * Contact person tied to a parent record through ParentID, holding phone, fax, mobile, e-mail,
 * role, type and department text, report-sending settings and audit stamps. It links to one
 * service type from each master table and to collections of project objects and external-user
 * links. The constructor creates both collections empty.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Contacts
    {
        /// <summary>
        /// Both sets start empty so links can be added to a new contact with Add; a setter can
        /// still swap in another collection or null.
        /// </summary>
        public PI_Contacts()
        {
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
            this.PI_ExternalUsers_Entity_Object = new HashSet<PI_ExternalUsers_Entity_Object>();
        }
    
        public long ID { get; set; }
        public string Company { get; set; }
        public string ContactName { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> DesignationId_CH_tblMastDesignation { get; set; }
        public string EMail { get; set; }
        public string Fax { get; set; }
        public Nullable<bool> IsMainContact { get; set; }
        public string Mobile { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string Observations { get; set; }
        /// <summary>
        /// Non-nullable long, so a new contact has ParentID 0 until it is assigned.
        /// </summary>
        public long ParentID { get; set; }
        public string Role { get; set; }
        /// <summary>
        /// The SendReportTo text and the nullable SendReports flag are separate, and neither is
        /// checked against the other here.
        /// </summary>
        public string SendReportTo { get; set; }
        public Nullable<bool> SendReports { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
        public string Telephone { get; set; }
        public string Type { get; set; }
        public string Department { get; set; }
    
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
        public virtual ICollection<PI_ExternalUsers_Entity_Object> PI_ExternalUsers_Entity_Object { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
