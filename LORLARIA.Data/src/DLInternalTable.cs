/*
 * Entity classes for client-scoped internal tables and their attribute columns, shaped like Entity
 * Framework generated code. Scalar properties mirror table columns, and virtual properties are
 * navigations to related rows.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;


namespace LORLARIA.Data
{
    public partial class INTERNALTABLE
    {
        public INTERNALTABLE()
        {
            // The navigation collections start empty rather than null, so a new table can have
            // attributes, values and checklist configurations added straight away.
            this.ATTRIBUTES = new HashSet<ATTRIBUTE>();
            this.INTERNALTABLEATTRIBUTES = new HashSet<INTERNALTABLEATTRIBUTE>();
            this.INTERNALTABLEVALUES = new HashSet<INTERNALTABLEVALUE>();
            this.PI_ChecklistConfiguration = new HashSet<PI_ChecklistConfiguration>();
        }

        public long ID { get; set; }
        public string DESC { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<System.DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<System.DateTime> MODIFIEDDATE { get; set; }
        /// <summary>
        /// Nullable link to the owning client, matching the CH_tblClientBasic navigation.
        /// </summary>
        public Nullable<int> ID_CLIENTBASIC { get; set; }

        public virtual ICollection<ATTRIBUTE> ATTRIBUTES { get; set; }
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<INTERNALTABLEATTRIBUTE> INTERNALTABLEATTRIBUTES { get; set; }
        public virtual ICollection<INTERNALTABLEVALUE> INTERNALTABLEVALUES { get; set; }
        public virtual ICollection<PI_ChecklistConfiguration> PI_ChecklistConfiguration { get; set; }
    }

    public partial class INTERNALTABLEATTRIBUTE
    {
        public long ID { get; set; }
        /// <summary>
        /// Nullable foreign key to the owning internal table, reached through the INTERNALTABLE
        /// navigation.
        /// </summary>
        public Nullable<long> ID_INTERNALTABLE { get; set; }
        public string COLUMNID { get; set; }
        public Nullable<bool> LOOKUPVISIBLE { get; set; }
        public string TRANSLATION_KEY { get; set; }
        public string DATATYPE { get; set; }

        public virtual INTERNALTABLE INTERNALTABLE { get; set; }
    }
}
