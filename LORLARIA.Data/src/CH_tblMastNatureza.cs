/*
 * Describes a natureza record with a description, validity length and type, bookmark text, owning
 * client id, ERP code, active flag and an installation type id. It links to many related sets:
 * elements, service classes, report sub-templates, checklist, establishment, object group, default
 * value, validity setting and project object records. The constructor starts each of these nine
 * sets as an empty HashSet, so code can add to any of them at once. The single references to
 * client and installation type are not set here and start null.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastNatureza
    {
        public CH_tblMastNatureza()
        {
            this.CH_tblMastElements = new HashSet<CH_tblMastElements>();
            this.CH_tblMastServiceClass = new HashSet<CH_tblMastServiceClass>();
            this.CH_tblRelatorioSubTemplate = new HashSet<CH_tblRelatorioSubTemplate>();
            this.PI_ChecklistManagement = new HashSet<PI_ChecklistManagement>();
            this.PI_Establishment = new HashSet<PI_Establishment>();
            this.PI_ObjectGroupObjectTypes = new HashSet<PI_ObjectGroupObjectTypes>();
            this.PI_ProjectDefaultValues = new HashSet<PI_ProjectDefaultValues>();
            this.PI_ValidityDateSetting = new HashSet<PI_ValidityDateSetting>();
            this.CH_tblProjectObjects = new HashSet<CH_tblProjectObjects>();
        }
    
        public int NaturezaId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// ValdidtyDuration and ValdidtyType are stored as given; nothing here checks that they
        /// agree or that the duration is positive.
        /// </summary>
        public Nullable<int> ValdidtyDuration { get; set; }
        public string ValdidtyType { get; set; }
        public string BookMarkText { get; set; }
        /// <summary>
        /// ClientID and ID_PI_DGEG_InstalltionType are nullable keys that nothing here ties to the
        /// CH_tblClientBasic and PI_DGEG_InstallationType references, so a changed id leaves the
        /// reference as it was.
        /// </summary>
        public Nullable<int> ClientID { get; set; }
        public string ERP_Code { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<long> ID_PI_DGEG_InstalltionType { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ICollection<CH_tblMastElements> CH_tblMastElements { get; set; }
        public virtual PI_DGEG_InstallationType PI_DGEG_InstallationType { get; set; }
        public virtual ICollection<CH_tblMastServiceClass> CH_tblMastServiceClass { get; set; }
        public virtual ICollection<CH_tblRelatorioSubTemplate> CH_tblRelatorioSubTemplate { get; set; }
        public virtual ICollection<PI_ChecklistManagement> PI_ChecklistManagement { get; set; }
        public virtual ICollection<PI_Establishment> PI_Establishment { get; set; }
        public virtual ICollection<PI_ObjectGroupObjectTypes> PI_ObjectGroupObjectTypes { get; set; }
        public virtual ICollection<PI_ProjectDefaultValues> PI_ProjectDefaultValues { get; set; }
        public virtual ICollection<PI_ValidityDateSetting> PI_ValidityDateSetting { get; set; }
        public virtual ICollection<CH_tblProjectObjects> CH_tblProjectObjects { get; set; }
    }
}
