/*
 * Pairs a required CH_tblAgendamentor key with an optional LastSentDate.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_dvInspectionMails
    {
        public int AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<System.DateTime> LastSentDate { get; set; }
    }
}
