/*
 * Stores a designation with two integer ids, a description, an optional client id and client
 * reference, a ShownIn string, a nullable active flag and a code.
 */
namespace LORLARIA.Data {
    using System;
    
    public partial class CH_tblMastDesignation {
        public int DesignationIdIdent { get; set; }
        public int DesignationId { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientID { get; set; }
        public string ShownIn { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Code { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}
