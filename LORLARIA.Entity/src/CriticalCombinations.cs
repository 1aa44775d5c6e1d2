/*
 * Stores a critical combination with a description, a required minimum score, product details, an
 * optional order, and creation and modification stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class CriticalCombinations
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public int MinimumScore { get; set; }
        public string ProductDescription { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<int> Order { get; set; }
        /// <summary>
        /// CreatedUserId and CreatedDate are non-nullable, so an unset record reads 0 and
        /// DateTime.MinValue.
        /// </summary>
        public int CreatedUserId { get; set; }
        public System.DateTime CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
