using System.Linq;
using LORLARIA.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    public class DLInspectionMails : Repository<PI_InspectionCommunication>, IDLInspectionMails
    {
        /// <summary>
        /// Returns null when the mail has no linked inspection communication row, because the inner
        /// join drops it.
        /// </summary>
        public InspectionMail GetMailDetailbyID(int mailId)
        {
            using (pidevEntities context = new pidevEntities())
            {

                var result = (from M in context.tblMails
                              join IC in context.PI_InspectionCommunication on M.MAIL_ID equals IC.MAIL_ID_tblMail
                              where M.MAIL_ID == mailId
                              select new InspectionMail
                              {
                                  EmailFrom = M.MAIL_FROM,
                                  EmailTo = M.MAIL_TO,
                                  EmailCC = M.MAIL_CC,
                                  MailSubject = M.MAIL_SUBJECT,
                                  MailContent = M.MAIL_MESSAGE,
                                  MailId = M.MAIL_ID,
                                  AgendamentorId = IC.AgendamentorId_CH_tblagendamentor,
                                  InspectionCommunicationId = IC.ID

                              });
                // If several communication rows share this mail, only the first is returned, in an
                // order the query does not fix.
                return result.FirstOrDefault<InspectionMail>();
            }
        }
    }
}
