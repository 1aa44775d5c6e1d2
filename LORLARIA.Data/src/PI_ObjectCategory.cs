/*
 * Object category entity holding a Description with creation and modification stamps;
 * PI_ObjectSubCategory rows hold a category id through ID_PI_ObjectCategory.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectCategory
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public string Description { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
    }
}
