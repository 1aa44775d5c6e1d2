/*
 * Object group entity with an int ID, a Code and a Description, owned by a business vertical
 * through the non-nullable ID_BUSINESSVERTICALS.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ObjectsGroup
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public long ID_BUSINESSVERTICALS { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}
