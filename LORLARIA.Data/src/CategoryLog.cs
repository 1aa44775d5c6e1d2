/*
 * Link row that ties a log id to a category, with a navigation reference back to Category.
 */
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public class CategoryLog
    {
        public int CategoryLogID { get; set; }
        public int CategoryID { get; set; }
        public int LogID { get; set; }

        public virtual Category Category { get; set; }
    }
}
