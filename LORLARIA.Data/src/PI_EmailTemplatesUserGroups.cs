/*
 * Links one email template to one user group and records who created and modified the link. Both
 * keys are nullable, and each has a matching reference property.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_EmailTemplatesUserGroups
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_EmailTemplates { get; set; }
        public Nullable<long> ID_PI_UserGroup { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    
        public virtual PI_EmailTemplates PI_EmailTemplates { get; set; }
        public virtual PI_UserGroup PI_UserGroup { get; set; }
    }
}
