/*
 * Reads, creates and updates user notifications. The two list methods resolve client and vertical
 * to a business-vertical ID through BLBusinessVerticals and let the data layer fill the ref
 * counters. InsertNotification builds a PI_Notifications row with status "N" and code "WEB001" and
 * adds it. UpdateNotification sets an existing row's status to "O".
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using LORLARIA.Data;
using PI.Utility;
using System.Linq;

namespace LORLARIA.Business
{
    public class BLNotifications
    {
        #region Declaration

        /// <summary>
        /// Data-layer handle created in the constructor and shared by every method.
        /// </summary>
        private readonly IDLNotifications _dlNotifications;

        #endregion Declaration

        #region Constructor

        public BLNotifications()
        {
            _dlNotifications = new DLNotifications();
        }

        #endregion Constructor

       
        /// <summary>
        /// Method to Get All Notifications List
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="UserID"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="Status"></param>
        /// <param name="startIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="recordCount"></param>
        /// <param name="unRead"></param>
        /// <returns></returns>
        public List<Entity.Notifications> GetAllNotificationsList(int clientId, long verticalId, long UserID, DateTime? dateFrom, DateTime? dateTo, string Status, int startIndex, int pageSize, ref int recordCount,ref int unRead )
        {
            // recordCount and unRead are both passed by ref, so the data layer sets the total and
            // the unread count along with the returned list.
            var _vertId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            return _dlNotifications.GetAllNotificationsList(_vertId, UserID, dateFrom, dateTo, Status, startIndex, pageSize, ref recordCount, ref unRead); 
        }

        /// <summary>
        /// Method to Get All Notifications Paging
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="search"></param>
        /// <param name="status"></param>
        /// <param name="startIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<Entity.Notifications> GetAllNotificationsPaging(int clientId, long verticalId, DateTime? dateFrom, DateTime? dateTo, string search, string status, int startIndex, int pageSize, string jtSorting, ref int recordCount)
        {
            var _vertId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            // search and status are passed straight through, and recordCount comes back from the
            // data layer by ref.
            return _dlNotifications.GetAllNotificationsPaging(_vertId, dateFrom, dateTo, search, status, startIndex, pageSize, ref recordCount);
        }     

        /// <summary>
        /// Method to Insert Notification
        /// </summary>
        /// <param name="EmployeeId"></param>
        /// <param name="Title"></param>
        /// <param name="Message"></param>
        /// <param name="LoginUserId"></param>
        /// <param name="clientId">Client ID</param>
        /// <param name="verticalId">Vertical Id</param>
        /// <returns></returns>
        public long InsertNotification(int EmployeeId, string Title, string Message, int LoginUserId, int clientId, long verticalId)
        {
            // The vertical is resolved before the try block, so a failure there reaches the caller
            // without passing through the catch below.
            var _vertId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            try
            {
                using (pidevEntities objpidev = new pidevEntities())
                {
                    var _Empname = objpidev.CH_tblEmployeeBasics.Where(EB => EB.EmployeeId == EmployeeId).Select(EB => EB.EmployeeName).FirstOrDefault();

                    LORLARIA.Data.PI_Notifications nobj = new LORLARIA.Data.PI_Notifications();
                    nobj.ReferenceValue = "";
                    // The Title goes into the Message field and the message body into
                    // NotficationMessage, so anything reading this row must look in both fields.
                    nobj.Message = Title;
                    nobj.EmployeeId = EmployeeId;
                    nobj.CreatorUserId = LoginUserId;
                    nobj.ID = 0;
                    nobj.Status = "N";
                    nobj.NotificationCode = "WEB001";
                    nobj.IsSystemNotification = false;
                    nobj.NotficationMessage = Message;
                    nobj.ID_BusinessVerticals = _vertId;
                    nobj.CreationDate = DateTime.Now;
                    nobj.IsDelete = false;
                    // nobj.ID is read after Add, so any key the data layer assigns is what the
                    // caller receives.
                    _dlNotifications.Add(nobj);                
                    return nobj.ID;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Method to Update Notification Status By Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public long UpdateNotification(long Id)
        {
            try
            {
                // A missing notification throws 'Notification Not Exists'. With only the general
                // catch here, that exception is also passed through PIException with the method
                // name.
                var _getObj = _dlNotifications.GetNotificationbyId(Id);
                if (_getObj != null)
                {
                    // ID is set back to the requested Id before Update, and only Status changes,
                    // to "O"; the returned ID is therefore always the Id passed in.
                    _getObj.ID = Id;
                    _getObj.Status = "O";
                    _dlNotifications.Update(_getObj);
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(TranslationLayer.Translation.GetString("Msg_NotificationNotExists", "Notification Not Exists"), "UpdateNotification");
                }
                return _getObj.ID;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "UpdateNotification");
            }
        }
    }
}
