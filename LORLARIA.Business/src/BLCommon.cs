/*
 * Gives callers read access to shared lookup data: lists, dashboard group lists, product details
 * for a schedule, contact, assignee and inspector email addresses, and parent IDs. Each method
 * forwards its arguments unchanged to one data-layer object created in the constructor and returns
 * its result. There is no exception wrapping, so data-layer exceptions reach the caller as they
 * are.
 */
using System.Collections.Generic;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;

namespace LORLARIA.Business
{
    public class BLCommon : BaseBusiness
    {
        private readonly IDLCommon _DLCommon;

        public BLCommon()
        {
            _DLCommon = new DLCommon();
        }

        /// <summary>
        /// parentId defaults to 0 when the caller omits it and is forwarded unchanged.
        /// </summary>
        public List<Lists> GetAllLists(int clientId, int languageId, int verticalId, int parentId = 0)
        {
            return _DLCommon.GetLists(clientId, languageId, verticalId, parentId);
        }

        public List<Lists> GetAllDashBoardGroupLists(int clientId, int languageId, int verticalId, int productId,  int parentId = 0)
        {
            return _DLCommon.GetDashBoardGroupLists(clientId, languageId, verticalId, productId, parentId);
        }

        public NotificationBasicDetails GetProductId(long ScheduleId)
        {
            return _DLCommon.GetProductId(ScheduleId);
        }

        public string GetTOContactEmailId(long id)
        {
            return _DLCommon.GetTOContactEmailId(id);
        }

        public string GetCCContactEmailId(long id)
        {
            return _DLCommon.GetCCContactEmailId(id);
        }

        /// <summary>
        /// isStorecontacts is forwarded as is, and the data layer decides how it changes the
        /// lookup.
        /// </summary>
        public string GetAssigendEmailId(long id,bool isStorecontacts)
        {
            return _DLCommon.GetAssigendEmailId(id, isStorecontacts);
        }

        public string GetInspectorEmailId(long id)
        {
            return _DLCommon.GetInspectorEmailId(id);
        }

        /// <summary>
        /// listCode defaults to an empty string. clientId, verticalId, id and listCode reach the
        /// data layer in that order.
        /// </summary>
        public long TogetParentId(int clientId,int verticalId,long id, string listCode = "")
        {

            return _DLCommon.TogetParentId(clientId, verticalId, id, listCode);
        }
    }
}
