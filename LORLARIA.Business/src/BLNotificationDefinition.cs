/*
 * Reads, checks and writes notification definitions. Reads, saves and deletes use a
 * DLADOConnection created for each call, while the duplicate and dependency checks go through the
 * IDLNotificationDefinition created in the constructor. The detail read combines three result
 * tables into one NotificationDefinition: the definition row, its To user-group ids and its CC
 * user-group ids. DeleteNotificationDefinition does not run the dependency check, so a caller that
 * wants that protection calls CheckNotificationDefinitionDependencyRecords first.
 */
using System;
using LORLARIA.Entity;
using LORLARIA.Data;
using PI.TranslationLayer;
using CH.Business;
using System.ServiceModel.Web;
using System.Data;
using System.Linq;
using CH.Entity.Service;
using System.Transactions;

namespace LORLARIA.Business
{
    public class BLNotificationDefinition : BaseBusiness
    {
        private readonly IDLNotificationDefinition _idlNotificationDefinition;

        public BLNotificationDefinition()
        {
            _idlNotificationDefinition = new DLNotificationDefinition();
        }

        /// <summary>
        /// Get Notification Definition Details by ID
        /// </summary>
        /// <param name="notificationID"></param>
        /// <returns></returns>
        public NotificationDefinition GetNotificationDefinitionDetailsbyId(long? notificationID)
        {
            try
            {
                DataSet loData = new DataSet();
                DLADOConnection dl = new DLADOConnection();
                // The tables are read by position: table 0 holds the definition row, table 1 the
                // To group ids and table 2 the CC group ids. If fewer than three tables come back,
                // the indexer throws and the general catch wraps the error.
                loData = dl.GetNotificationDefintion(notificationID);

                NotificationDefinition loNotification = new NotificationDefinition();

                // With no definition row, the method still returns a newly constructed
                // NotificationDefinition rather than null, and the group arrays below are still
                // filled. If several rows come back, only the first is used. Field<T> throws on a
                // DBNull in a non-nullable column such as NotifyBefore.
                if (loData.Tables[0].Rows.Count > 0)
                {
                    loNotification = (from DataRow item in loData.Tables[0].AsEnumerable()
                                 select new NotificationDefinition
                                 {
                                     ID = item.Field<long>("ID"),
                                     NotificationName = item.Field<string>("NotificationName"),
                                     NotifyBefore = item.Field<int>("NotifyBefore"),
                                     Recurrence = item.Field<int>("Recurrence"),
                                     NotifyUntil = item.Field<string>("NotifyUntil"),
                                     IsActive = item.Field<bool>("IsActive"),
                                     IsNotifyByEmail = item.Field<bool>("IsNotifyByEmail"),
                                     IsNotifyBySMS = item.Field<bool>("IsNotifyBySMS"),
                                     IsNotifyByPush = item.Field<bool>("IsNotifyByPush"),
                                     IncludeInitiator = item.Field<bool>("IncludeInitiator"),
                                     IncludeResponsible = item.Field<bool>("IncludeResponsible"),
                                 }).FirstOrDefault();
                }

                if (loData.Tables[1].Rows.Count > 0)
                {
                    // Distinct drops repeated group ids; for example, rows 4, 4 and 9 give [4, 9].
                    // When a table is empty, the property keeps its constructed value; the CC
                    // block below works the same way.
                    loNotification.ID_PI_UserGroup_To = (from r in loData.Tables[1].AsEnumerable()
                                                         select r.Field<long>("ID_PI_UserGroup_To")).Distinct().ToArray();
                }

                if (loData.Tables[2].Rows.Count > 0)
                {
                    loNotification.ID_PI_UserGroup_CC = (from r in loData.Tables[2].AsEnumerable()
                                                         select r.Field<long>("ID_PI_UserGroup_CC")).Distinct().ToArray();
                }

                return loNotification;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetNotificationDefinitionDetailsbyId");
            }
        }

        /// <summary>
        /// Validation for the duplication
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="notificationName"></param>
        /// <param name="notificationId"></param>
        /// <returns></returns>
        public Tuple<int, string> CheckDuplicationForNotificationDefinition(int clientId, string notificationName, int notificationId, string notificationCode)
        {
            // Returns the data layer's tuple unchanged and raises no fault for a duplicate, so the
            // caller has to read the tuple itself.
            return _idlNotificationDefinition.CheckDuplicationForNotificationDefinition(clientId, notificationName, notificationId, notificationCode);
        }

        /// <summary>
        /// To Save/New Notification Definition
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="loData"></param>
        /// <returns></returns>
        public long SaveNotificationDefinition(NotificationDefinition loData, int clientId, int verticalId, int languageId)
        {
            DLADOConnection dlData = new DLADOConnection();
            // No validation or duplicate check runs here. The ADO layer saves the definition and
            // its returned id is passed straight back.
            return dlData.SaveNotificationDefinition(loData, clientId, verticalId, languageId);
        }

        /// <summary>
        /// Notification Definition Dependency Check
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CheckNotificationDefinitionDependencyRecords(int clientId, int verticalId, int languageId, int id)
        {
            try
            {
                // Only Item2 is examined. The codes WD, WA and WFA each throw a translated fault
                // naming the blocking workflow link; any other code, including an empty one, lets
                // the method return true. Item1 is never read.
                Tuple<int, string> lostatus = _idlNotificationDefinition.CheckNotificationDefinitionDependencyRecordCount(id, "");

                if (lostatus.Item2 == "WD")
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_NotificationBPMDependency", "Record is mapped to Workflow Definition. Unable to delete"), "CheckNotificationDefinitionDependencyRecords");
                }

                if (lostatus.Item2 == "WA")
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_NotificationBPMActivityDependency", "Record is mapped to Workflow Activity. Unable to delete"), "CheckNotificationDefinitionDependencyRecords");
                }

                if (lostatus.Item2 == "WFA")
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_NotificationBPMFailedActivityDependency", "Record is mapped to Workflow Failed Activity. Unable to delete"), "CheckNotificationDefinitionDependencyRecords");
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> exception)
            {
                throw exception;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckNotificationDefinitionDependencyRecords");
            }
        }

        /// <summary>
        /// To Delete Notification Definition
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DeleteNotificationDefinition(int clientId, long id)
        {
            try
            {
                // An id of 0 or less does nothing yet still returns true, the same result as a
                // successful delete.
                if (id > 0)
                {
                    DLADOConnection dlData = new DLADOConnection();
                    dlData.DeleteNotificationDefinition(clientId, id);
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteNotificationDefinition");
            }
        }
    }
}
