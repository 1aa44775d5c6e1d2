/*
 * Holds one PI_RequestType row: a description, a RowNo, client and service type ids, a category
 * and active and default flags. It also has an optional client object, an optional service type
 * object and five collections of related records.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_RequestType
    {
        public PI_RequestType()
        {
            // Each of the five collections starts as its own empty HashSet, so a new instance can
            // be filled without null checks; a collection is null only if a caller assigns null to
            // it.
            this.CH_tblAgendamentor = new HashSet<CH_tblAgendamentor>();
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.PI_PhraseTextStyleMapping = new HashSet<PI_PhraseTextStyleMapping>();
            this.PI_ProjectDefaultValues = new HashSet<PI_ProjectDefaultValues>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<int> RowNo { get; set; }
        public Nullable<int> ClientID { get; set; }
        public string Category { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterServiceType { get; set; }
        /// <summary>
        /// IsActive and IsDefault are nullable, so code that reads them must treat null as a third
        /// state, separate from true and false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsDefault { get; set; }
    
        public virtual ICollection<CH_tblAgendamentor> CH_tblAgendamentor { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<PI_PhraseTextStyleMapping> PI_PhraseTextStyleMapping { get; set; }
        public virtual ICollection<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
    
}
