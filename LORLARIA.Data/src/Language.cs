/*
 * Holds one language row, with its codes, default and active flags, audit columns, and collections
 * of related clients, employees, customer languages, translations and import rows.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class Language
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so items can be added before any load
        /// without null checks.
        /// </summary>
        public Language()
        {
            this.CH_tblClientBasic = new HashSet<CH_tblClientBasic>();
            this.CH_tblEmployeeBasics = new HashSet<CH_tblEmployeeBasics>();
            this.CustomerLanguages = new HashSet<CustomerLanguage>();
            this.Translations = new HashSet<Translation>();
            this.TranslationsDummies = new HashSet<TranslationsDummy>();
            this.PI_INSP_IMPORT = new HashSet<PI_INSP_IMPORT>();
        }
        public long ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// This class does nothing to ensure only one language is marked default.
        /// </summary>
        public bool IsDefault { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// The audit columns are nullable, so a row can exist without creator or modifier data.
        /// </summary>
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        public string ERPCode { get; set; }
        public string INTCode { get; set; }
        /// <summary>
        /// IsActive is nullable, so besides true and false it can also be unset.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }

        public virtual ICollection<CH_tblClientBasic> CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblEmployeeBasics> CH_tblEmployeeBasics { get; set; }
        public virtual ICollection<CustomerLanguage> CustomerLanguages { get; set; }
        public virtual ICollection<Translation> Translations { get; set; }
        public virtual ICollection<TranslationsDummy> TranslationsDummies { get; set; }
        public virtual ICollection<PI_INSP_IMPORT> PI_INSP_IMPORT { get; set; }
    }
}
