/*
 * Carries one sign-up: name, company, contact details, password, language, mail verification flag
 * and a GUID, plus the client, vertical, entity, object, product, role, hierarchy, designation,
 * access level and business vertical keys assigned to it.
 */
using System;

namespace LORLARIA.Entity
{
  public  class UserRegistration
    {
        public long ID { get; set; }
        public string FullName { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public string Password { get; set; }
        public long? LanguageId { get; set; }
        public bool? MailVerified { get; set; }
        public int? CreatorUserId { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? ModifierUserId { get; set; }
        public DateTime? ModifiedDate { get; set; }
        /// <summary>
        /// UniqueGUID has no initializer and this class never generates one, so it holds a value
        /// only once code assigns it.
        /// </summary>
        public Guid UniqueGUID { get; set; }
        public int ClientId { get; set; }
        public int VerticalId { get; set; }
        public long EntityId { get; set; }
        public long ObjectId { get; set; }
        public int ProductId { get; set; }
        public int RoleId { get; set; }
        public long OrgHierarchyId { get; set; }
        public int DesignationId { get; set; }
        public int AccessLevelId { get; set; }
        public long ID_BusinessVertical { get; set; }

    }
}
