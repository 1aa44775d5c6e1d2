/*
 * One row of an inspection import: a nullable batch key ID_PI_INSP_IMPORT, agendamentor and
 * project object keys with their navigations, and a RecordStatus string.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_INSP_IMPORT_DETAILS
    {
        public long ID { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<long> ID_PI_INSP_IMPORT { get; set; }
        public Nullable<int> ProjectObjectId_CH_tblProjectObjects { get; set; }
        public string RecordStatus { get; set; }
    
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual CH_tblProjectObjects CH_tblProjectObjects { get; set; }
    }
}
