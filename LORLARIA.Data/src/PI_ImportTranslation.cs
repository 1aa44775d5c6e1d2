/*
 * Entity record with a long ID and a virtual navigation to BUSINESSVERTICAL; no key column for
 * that link is declared in this class.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ImportTranslation
    {
        public long ID { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}
