/*
 * Category entity with its linked CategoryLog rows; the constructor starts CategoryLogs as an
 * empty HashSet so logs can be added straight away.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class Category 
    {
        public Category()
        {
        this.CategoryLogs = new HashSet<CategoryLog>();
        }

        public int CategoryID { get; set; }
        public string CategoryName { get; set; }

        public virtual ICollection<CategoryLog> CategoryLogs { get; set; }

    }
}
