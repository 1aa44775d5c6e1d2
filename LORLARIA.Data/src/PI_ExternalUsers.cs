/*
 * Holds an external user account: the UserId, password and email text, an active flag, the user
 * type, access level and owning client, and an optional link to an entity. It is also the parent
 * of grid columns, inspection comments, entities, establishments and entity-object assignments,
 * each started as an empty HashSet by the constructor.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ExternalUsers
    {
        public PI_ExternalUsers()
        {
            this.GridColumns = new HashSet<GridColumn>();
            this.INSPECTIONCOMMENTS = new HashSet<INSPECTIONCOMMENT>();
            this.PI_Entity = new HashSet<PI_Entity>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.PI_ExternalUsers_Entity_Object = new HashSet<PI_ExternalUsers_Entity_Object>();
        }
    
        /// <summary>
        /// The key is named Id here, not ID as in most sibling classes, and UserId is a separate
        /// string.
        /// </summary>
        public long Id { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public Nullable<bool> Active { get; set; }
        public string UserType { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> AccessLevelId_CH_tblAccessLevel { get; set; }
        public Nullable<bool> IsForceChangePassword { get; set; }
    
        public virtual CH_tblAccessLevel CH_tblAccessLevel { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<GridColumn> GridColumns { get; set; }
        public virtual ICollection<INSPECTIONCOMMENT> INSPECTIONCOMMENTS { get; set; }
        public virtual ICollection<PI_Entity> PI_Entity { get; set; }
        /// <summary>
        /// PI_Entity1 is a single entity reference, separate from the PI_Entity collection. The
        /// nullable ID_PI_Entity key sits beside it and is not synced with it in this class.
        /// </summary>
        public virtual PI_Entity PI_Entity1 { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<PI_ExternalUsers_Entity_Object> PI_ExternalUsers_Entity_Object { get; set; }
    }
}
