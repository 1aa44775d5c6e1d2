/*
 * Stores a corrective action group with an optional numeric Code, an optional product, a
 * description and two label strings.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CorrectiveActionsGroup
    {
        public int ID { get; set; }
        public Nullable<int> Code { get; set; }
        public Nullable<int> Id_Product { get; set; }
        public string Description { get; set; }
        public string PIServiceGroup { get; set; }
        public string GroupType { get; set; }
    }
}
