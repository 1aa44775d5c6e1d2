/*
 * Entity for a vertical row. It holds a description, a default flag, audit columns, navigation
 * collections of records that point at it, and two references to other Vertical rows. The
 * navigation properties are virtual, which lets Entity Framework substitute lazy-loading proxies.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class Vertical
    {
        /// <summary>
        /// Fills every collection with an empty HashSet so a new Vertical can take related records
        /// before anything is loaded; without this, adding a child would throw on a null
        /// collection.
        /// </summary>
        public Vertical()
        {
            this.ATTRIBUTESFAMILies = new HashSet<ATTRIBUTESFAMILY>();
            this.BUSINESSVERTICALS = new HashSet<BUSINESSVERTICAL>();
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();
            this.PI_Lists = new HashSet<PI_Lists>();
            this.Translations = new HashSet<Translation>();
            this.TranslationsDummies = new HashSet<TranslationsDummy>();
        }
    
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<bool> IsDefault { get; set; }
        /// <summary>
        /// Unlike IsDefault, this flag is non-nullable, so a new instance starts as false.
        /// </summary>
        public bool REMOVE { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
    
        public virtual ICollection<ATTRIBUTESFAMILY> ATTRIBUTESFAMILies { get; set; }
        public virtual ICollection<BUSINESSVERTICAL> BUSINESSVERTICALS { get; set; }
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
        public virtual ICollection<PI_Lists> PI_Lists { get; set; }
        public virtual ICollection<Translation> Translations { get; set; }
        public virtual ICollection<TranslationsDummy> TranslationsDummies { get; set; }
        /// <summary>
        /// Single references to other Vertical rows; each stays null when no related row is set or
        /// loaded.
        /// </summary>
        public virtual Vertical Verticals1 { get; set; }
        public virtual Vertical Vertical1 { get; set; }
    }
}
