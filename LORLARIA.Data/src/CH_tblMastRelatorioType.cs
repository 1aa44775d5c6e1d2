/*
 * Describes a report type with a description, an optional main report id and an optional day
 * count. It links to project basics, project report types, templates, sub-templates and two sets
 * of project objects. The constructor starts all six collections as empty HashSets.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastRelatorioType
    {
        public CH_tblMastRelatorioType()
        {
            this.CH_tblProjectBasics = new HashSet<CH_tblProjectBasics>();
            this.CH_tblProjectRelatarioType = new HashSet<CH_tblProjectRelatarioType>();
            this.CH_tblRelatorioSubTemplate = new HashSet<CH_tblRelatorioSubTemplate>();
            this.CH_tblRelatorioTemplate = new HashSet<CH_tblRelatorioTemplate>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
            // CH_tblProjectObjects and CH_tblProjectObjects1 hold the same type as separate sets;
            // an item added to one does not appear in the other.
            this.CH_tblProjectObjects1 = new HashSet<CH_tblProjectObjects>();
        }
    
        public int RelatorioTypeId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// MainRelatorioId and NoOfDays are nullable, so null means no value was set. Nothing here
        /// checks their range.
        /// </summary>
        public Nullable<int> MainRelatorioId { get; set; }
        public Nullable<int> NoOfDays { get; set; }
    
        public virtual ICollection<CH_tblProjectBasics> CH_tblProjectBasics { get; set; }
        public virtual ICollection<CH_tblProjectRelatarioType> CH_tblProjectRelatarioType { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplate> CH_tblRelatorioSubTemplate { get; set; }
        public virtual ICollection<CH_tblRelatorioTemplate> CH_tblRelatorioTemplate { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects1 { get; set; }
    }
}
