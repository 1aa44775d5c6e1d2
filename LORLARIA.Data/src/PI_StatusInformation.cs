/*
 * Holds a status entry's description, colour, group code and group description, a required
 * IDEN_ID, and an optional business vertical id with its object.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class PI_StatusInformation
    {
        public int ID { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public int IDEN_ID { get; set; }
        public string Color { get; set; }
        public string GroupCode { get; set; }
        public string GroupDescription { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
    
}
