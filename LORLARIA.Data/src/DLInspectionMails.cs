/*
 * Reads mails that are linked to inspection communications. One method builds a filtered, paged
 * list for a client, and the other fetches a single mail with its body. Each call opens and
 * disposes its own pidevEntities context, so the methods share no state and need no call order.
 * The list method builds its optional filters into the database query, materializes it, then
 * applies the free-text filter and paging in memory.
 */
using System.Linq;
using LORLARIA.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    public class DLInspectionMails : Repository<PI_InspectionCommunication>, IDLInspectionMails
    {
        /// <summary>
        /// Mails sent for the client's inspections, newest first. Project, product, schedule and
        /// object narrow the list when above zero; the dates bound the schedule date. pageIndex is
        /// zero-based, and recordCount is the total before paging.
        /// </summary>
        public System.Collections.Generic.List<InspectionMail> GetInspectionMailList(int clientId, int projectId, int productId, long AgendamentorId, System.DateTime? fromDate, System.DateTime? toDate, long objectId, string filterText, int pageIndex, int pageSize, ref long recordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The inner join yields one row per linked communication record, so a mail linked
                // to several records appears several times. The client is reached through the
                // schedule's project.
                var query = from M in context.tblMails
                            join IC in context.PI_InspectionCommunication on M.MAIL_ID equals IC.MAIL_ID_tblMail
                            where IC.CH_tblAgendamentor.CH_tblProjectBasics.ClientId == clientId
                            select new { M, IC, A = IC.CH_tblAgendamentor };
                if (projectId > 0)
                    query = query.Where(a => a.A.ProjectId == projectId);
                if (productId > 0)
                    query = query.Where(a => a.A.CH_tblProjectServices.CH_tblMastserviceType.PIServiceTypeId == productId);
                if (AgendamentorId > 0)
                    query = query.Where(a => a.IC.AgendamentorId_CH_tblagendamentor == AgendamentorId);
                if (objectId > 0)
                    query = query.Where(a => a.A.ProjectObjectId == objectId);
                if (fromDate.HasValue)
                    query = query.Where(a => a.A.ScheduleDate >= fromDate);
                // toDate is compared as given, with no widening to the end of its day.
                if (toDate.HasValue)
                    query = query.Where(a => a.A.ScheduleDate <= toDate);

                // ToList runs the SQL here, so every row matching the structured filters is loaded
                // before the text filter, count and paging below.
                var result = query.OrderByDescending(a => a.M.MAIL_ID).Select(a => new InspectionMail
                {
                    EmailFrom = a.M.MAIL_FROM,
                    EmailTo = a.M.MAIL_TO,
                    EmailCC = a.M.MAIL_CC,
                    MailSubject = a.M.MAIL_SUBJECT,
                    MailId = a.M.MAIL_ID,
                    AgendamentorId = a.IC.AgendamentorId_CH_tblagendamentor,
                    AgendamentorCode = a.A.Code,
                    ProjectId = a.A.ProjectId,
                    PIServiceTypeId = a.A.CH_tblProjectServices.CH_tblMastserviceType.PIServiceTypeId,
                    InspectionCommunicationId = a.IC.ID
                }).ToList();

                if (!string.IsNullOrEmpty(filterText))
                {
                    // Only the search text is trimmed; the fields are lowercased but not trimmed,
                    // and matching is a substring test on each field.
                    string strFilter = filterText.Trim().ToLower();
                    // The null checks are needed because this runs in memory, where ToLower on a
                    // null field would throw.
                    result = result.Where(a => (a.MailSubject != null && a.MailSubject.ToLower().Contains(strFilter))
                                            || (a.EmailTo != null && a.EmailTo.ToLower().Contains(strFilter))
                                            || (a.EmailFrom != null && a.EmailFrom.ToLower().Contains(strFilter))
                                            || (a.AgendamentorCode != null && a.AgendamentorCode.ToLower().Contains(strFilter))).ToList();
                }
                recordCount = result.Count();
                // Example: pageIndex 2 with pageSize 10 skips 20 rows and returns rows 21 to 30. A
                // pageSize of 0 returns an empty list, while recordCount still holds the full
                // total.
                return result.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            }
        }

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
                                  // Unlike the list, this projection fills MailContent with the
                                  // message body but leaves the schedule code, project and service
                                  // type unset.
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
