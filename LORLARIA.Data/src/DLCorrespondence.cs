/*
 * Reads service communication records and their linked mail rows for a communication page. Each
 * method opens its own pidevEntities context and disposes it before returning. GetEntityEmailList
 * builds one query that joins communications to mails for a single entity. It then narrows that
 * query by text search, read state and date range, applies the requested sort, counts the filtered
 * rows and returns one page of them. The other two methods look up a single communication or a
 * single mail body by id.
 */
#region namespace
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;
using System.Data;
using PI.TranslationLayer;
#endregion


namespace LORLARIA.Data
{
    public class DLCorrespondence : Repository<PI_ServiceCommunication>, IDLCorrespondence
    {
        #region Get Mails for communication page
        /// <summary>
        /// SingleOrDefault returns null when no row has this id and throws if more than one row
        /// shares it.
        /// </summary>
        public PI_ServiceCommunication GetCorrespondenceById(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {

                return (from SC in context.PI_ServiceCommunication
                        where SC.ID == ID
                        select SC).SingleOrDefault();
            }
        }

        /// <summary>
        /// jtSorting is matched against the six listed "field ASC/DESC" strings, and any other
        /// value, including null, sorts newest first. recordCount receives the filtered total
        /// before paging.
        /// </summary>
        public List<ServiceCommunication> GetEntityEmailList(long entityId, string search, Nullable<DateTime> fromDate, Nullable<DateTime> toDate, MailReadStatus readStatus, int jtStartIndex, int jtPageSize, string jtSorting, ref long recordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {

                if (toDate != null && toDate != DateTime.MinValue)
                {
                    // Makes the end date inclusive. A toDate at midnight becomes 23:59:59 of the
                    // same day, so records from later that day still pass the range filter.
                    toDate = toDate.Value.AddDays(1).AddSeconds(-1);
                }

                string email = CommunicationType.Email.ToString();
                string phone = CommunicationType.Phone.ToString();
                var filterResult = (from SC in context.PI_ServiceCommunication
                                    join M in context.tblMails on SC.Mail_ID_TblMail equals M.MAIL_ID
                                    where SC.ID_PI_Entity == entityId
                                    orderby SC.CommunicationDate descending
                                    select new ServiceCommunication
                                    {
                                        ID = SC.ID,
                                        ID_PI_Entity = SC.ID_PI_Entity,
                                        Mail_id_tblMail = M.MAIL_ID,
                                        CommunicationDateTime = SC.CommunicationDate,
                                        CommunicationType = (SC.CommunicationType == "E" ? email : (SC.CommunicationType == "P" ? phone : "")),
                                        MAIL_SUBJECT = M.MAIL_SUBJECT,
                                        IsViewed = SC.IsViewed
                                    }).AsQueryable();
                if (!string.IsNullOrEmpty(search))
                {
                    // The lowercased search text is matched against either the mapped type name or
                    // the mail subject. The ordering applied here is replaced by the sort switch
                    // further down.
                    filterResult = filterResult.Where(a => a.CommunicationType.ToLower().Contains(search.ToLower()) ||
                                                          (a.MAIL_SUBJECT.ToLower().Contains(search.ToLower()))).OrderByDescending(a => a.CommunicationDateTime).AsQueryable();
                }


                //서치를 unread에 할 때는 tre가 false이거나 isViewed에 null 들어가 있는게 unread 
                if (readStatus == MailReadStatus.UnRead)//(unread mail)
                {
                    filterResult = filterResult.Where(a => a.IsViewed != true);
                }
                else if (readStatus == MailReadStatus.Read)
                {
                    filterResult = filterResult.Where(a => a.IsViewed == true);
                }

                // 서치를 from To 할 때 
                if (fromDate != null && toDate != null && fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                {         
                        // The range filter applies only when both bounds are set and not
                        // DateTime.MinValue. A lone fromDate or toDate is ignored.
                        filterResult = filterResult.Where(a => a.CommunicationDateTime >= fromDate && a.CommunicationDateTime <= toDate);
                 }


                switch (jtSorting)
                {
                    case "CommunicationDateTime ASC":
                        filterResult = filterResult.OrderBy(a => a.CommunicationDateTime).AsQueryable();
                        break;
                    case "CommunicationDateTime DESC":
                        filterResult = filterResult.OrderByDescending(a => a.CommunicationDateTime).AsQueryable();
                        break;
                    case "CommunicationType ASC":
                        filterResult = filterResult.OrderBy(a => a.CommunicationType).AsQueryable();
                        break;
                    case "CommunicationType DESC":
                        filterResult = filterResult.OrderByDescending(a => a.CommunicationType).AsQueryable();
                        break;
                    case "MAIL_SUBJECT ASC":
                        filterResult = filterResult.OrderBy(a => a.MAIL_SUBJECT).AsQueryable();
                        break;
                    case "MAIL_SUBJECT DESC":
                        filterResult = filterResult.OrderByDescending(a => a.MAIL_SUBJECT).AsQueryable();
                        break;
                    default:
                        filterResult = filterResult.OrderByDescending(a => a.CommunicationDateTime).AsQueryable();
                        break;
                }

                // Counting before Skip and Take gives the caller the total number of filtered
                // rows, which it needs for its paging controls.
                recordCount = filterResult.Count<ServiceCommunication>();

                // For example, jtStartIndex 20 with jtPageSize 10 returns rows 21 to 30 of the
                // sorted result. ToList runs the query while the context is still open.
                return filterResult.Skip(jtStartIndex).Take(jtPageSize).ToList<ServiceCommunication>();
            }
        }


        #endregion Get Mails for communication page


        public string GetMailMessagebyId(long MailId)
        {
            using (pidevEntities context = new pidevEntities())
            {

                var result = (from M in context.tblMails
                              where M.MAIL_ID == MailId
                              select M.MAIL_MESSAGE);
                // Returns the message text, or null when no mail has this id.
                return result.SingleOrDefault<string>();
            }
        }


    }
}
