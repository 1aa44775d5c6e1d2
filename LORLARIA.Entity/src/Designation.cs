/*
 * Stores a designation: two int keys, a description, an optional client and active flag, a code,
 * and a ShownIn string that nothing here converts to ShowInTypes.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class Designation
    {
        public int DesignationIdIdent { get; set; }
        public int DesignationId { get; set; }
        public string Description { get; set; }
        public Nullable<int> ClientID { get; set; }
        public string ShownIn { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Code { get; set; }
    }

}
