/*
 * Passes inspection mail queries straight to the data layer, a filtered paged list and a single
 * mail by id, with no checks of its own.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
namespace LORLARIA.Business
{
    public class BLInspectionMails : BaseBusiness
    {
        IDLInspectionMails _dlInspectionMails;
        public BLInspectionMails()
        {
            _dlInspectionMails = new DLInspectionMails();
        }

        
        /// <summary>
        /// Filters and paging go unchanged to the data layer; recordCount is passed by ref so the
        /// caller's variable receives whatever total it sets.
        /// </summary>
        public List<InspectionMail> GetInspectionMailList(int clientId, int projectId, int productId,long agendamentorId, DateTime? fromDate, DateTime? toDate, long objectId, string filterText, int pageIndex, int pageSize, ref long recordCount)
        {
            return _dlInspectionMails.GetInspectionMailList(clientId, projectId, productId, agendamentorId, fromDate, toDate, objectId, filterText, pageIndex, pageSize, ref recordCount);
        }
        public InspectionMail GetMailDetailbyID(int mailId)
        {
            return _dlInspectionMails.GetMailDetailbyID(mailId);
        }
    }
}
