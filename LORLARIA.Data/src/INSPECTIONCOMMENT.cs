/*
 * Holds one comment left by an external user on a CH_tblAgendamentor record. It has a required
 * creation date and navigation properties to both.
 */
using System;

namespace LORLARIA.Data
{
    public class INSPECTIONCOMMENT
    {
        public long ID { get; set; }
        public int AGENDAMENTORID_CH_TBLAGENDAMENTOR { get; set; }
        public long ID_PI_EXTERNALUSERS { get; set; }
        public string COMMENT { get; set; }
        public System.DateTime CREATIONDATE { get; set; }
        public virtual CH_tblAgendamentor CH_tblAgendamentor { get; set; }
        public virtual PI_ExternalUsers PI_ExternalUsers { get; set; }
    }
}
