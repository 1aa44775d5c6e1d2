/*
 * Describes one attribute family: descriptions, origin, type and required-location and
 * required-contact flags. It also holds audit values and references to its attributes, a client
 * record, a vertical and PI_Lists entries.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class ATTRIBUTESFAMILY
    {
        public ATTRIBUTESFAMILY()
        {
            // Collections start empty, not null, so attributes or lists can be added straight
            // after construction.
            this.ATTRIBUTES = new HashSet<ATTRIBUTE>();
            this.PI_Lists = new HashSet<PI_Lists>();
        }
    
        public long ID { get; set; }
        public string ATT_FAM_DESC_S { get; set; }
        public string ATT_FAM_DESC_L { get; set; }
        public string ATT_FAM_ORIGIN { get; set; }
        public string TYPE { get; set; }
        public long ID_VERTICALS { get; set; }
        /// <summary>
        /// This key is a non-nullable int, while the other keys here are long, so a family always
        /// carries a client value.
        /// </summary>
        public int ID_CLIENTBASIC { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public bool LOCATION_REQUIRED { get; set; }
        public bool CONTACT_REQUIRED { get; set; }
        public Nullable<bool> IsDynamicUI { get; set; }
    
        public virtual ICollection<ATTRIBUTE> ATTRIBUTES { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual Vertical Vertical { get; set; }
        public virtual ICollection<PI_Lists> PI_Lists { get; set; }
    }
}
