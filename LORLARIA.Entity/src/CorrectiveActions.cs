/*
 * Stores one corrective action with a description and a category, optionally tied to a group and a
 * product.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CorrectiveActions
    {
        public int Id { get; set; }
        public Nullable<int> ID_PI_CorrectiveActionsGroup { get; set; }
        public string Description { get; set; }
        public Nullable<int> ProductId { get; set; }
        public string Category { get; set; }
    }
}
