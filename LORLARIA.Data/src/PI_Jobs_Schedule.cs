/*
 * Entity record with a long ID and virtual navigations to CH_tblRelatorioTemplate,
 * PI_EmailTemplates and PI_TblMasterServiceType; PI_Jobs_Completed carries these same three links.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_Jobs_Schedule
    {
        public long ID { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
        public virtual PI_EmailTemplates PI_EmailTemplates { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
    }
}
