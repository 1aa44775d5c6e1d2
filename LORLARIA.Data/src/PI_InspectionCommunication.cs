/*
 * Entity record holding a nullable mail id and a nullable CH_tblAgendamentor id, with navigations
 * to CH_tblAgendamentor, CH_tblProjectBasics and CH_tblRelatorioTemplate. Key columns are declared
 * only for the mail and CH_tblAgendamentor links.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_InspectionCommunication
    {
        public long ID { get; set; }
        public Nullable<long> MAIL_ID_tblMail { get; set; }
        public Nullable<int> AgendamentorId_CH_tblagendamentor { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
    }
}
