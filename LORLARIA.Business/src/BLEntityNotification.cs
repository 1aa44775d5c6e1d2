/*
 * Loads, saves and deletes the notification settings attached to an entity. Reads come back from
 * DLADOConnection as a DataTable and are mapped row by row into EntityNotification objects. A save
 * first asks the IDLEntityNotification held in the field whether a matching record exists, and
 * only then writes through DLADOConnection. Each public method lets
 * WebFaultException<ExceptionContainer> pass out unchanged and wraps any other exception with
 * ExceptionContainer.PIException, tagged with a method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;
namespace LORLARIA.Business
{
    public class BLEntityNotification : BaseBusiness
    {
        #region variable
        /// <summary>
        /// Used only for the duplicate check in SaveEntityNotification; the other operations create
        /// a new DLADOConnection on each call.
        /// </summary>
        private readonly IDLEntityNotification _dlEntityNotification;
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public BLEntityNotification()
        {
            _dlEntityNotification = new DLEntityNotification();
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns an empty list, not null, when the query yields no rows.
        /// </summary>
        public List<EntityNotification> GetEntityNotification(long entityId)
        {
            try
            {
                DataTable dt = new DLADOConnection().GetEntityNotification(entityId);
                List<EntityNotification> list = new List<EntityNotification>();
                // ID has no DBNull guard, so a null ID makes Convert.ToInt32 throw, and the
                // generic catch wraps that error. The NotificationFor column is read twice: once
                // as an int and once as the name of the NotificationFor enum member. The enum cast
                // unboxes directly, so the column must hold the enum's underlying type, not just
                // any numeric type.
                if (dt.Rows.Count > 0)
                {
                    // Null columns fall back to 0 or an empty string.
                    list = dt.AsEnumerable().Select(row => new EntityNotification
                    {
                        ID = Convert.ToInt32(row["ID"]),
                        CreationDate = row["CreatedDate"] != DBNull.Value ? Convert.ToDateTime(row["CreatedDate"]) : default(DateTime),
                        CreatorUserId = (row["CreatedUserId"] != DBNull.Value ? Convert.ToInt32(row["CreatedUserId"]) : 0),
                        ID_PI_Entity = row["ID_PI_Entity"] != DBNull.Value ? Convert.ToInt32(row["ID_PI_Entity"]) : 0,
                        ID_PI_NotificationDefinition = row["ID_PI_NotificationDefinition"] != DBNull.Value ? Convert.ToInt32(row["ID_PI_NotificationDefinition"]) : 0,
                        NotificationFor = row["NotificationFor"] != DBNull.Value ? Convert.ToInt32(row["NotificationFor"]) : 0,
                        PIServiceTypeId_PI_TblMasterServiceType = row["PIServiceTypeId_PI_TblMasterServiceType"] != DBNull.Value ? Convert.ToInt32(row["PIServiceTypeId_PI_TblMasterServiceType"]) : 0,
                        NotificationApplyFor = row["NotificationFor"] != DBNull.Value ? ((NotificationFor)row["NotificationFor"]).ToString() : string.Empty,
                        NotificationName = row["NotificationName"] != DBNull.Value ? Convert.ToString(row["NotificationName"]) : string.Empty,
                        ProductDescription = row["Description"] != DBNull.Value ? Convert.ToString(row["Description"]) : string.Empty
                    }).ToList();
                }
                return list;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already in service form are rethrown as they are, so they are
                // not wrapped a second time.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other error, including a conversion failure in the row mapping, is wrapped
                // and tagged with this method's name.
                throw ExceptionContainer.PIException(ex, "GetEntityNotification");
            }
        }

        /// <summary>
        /// A record counts as a duplicate when the check returns a count above zero for the same
        /// entity, service type, notification definition and NotificationFor; objData.ID is passed
        /// to the check as well. Returns the long value that DLADOConnection.SaveEntityNotification
        /// produces.
        /// </summary>
        public long SaveEntityNotification(EntityNotification objData)
        {
            try
            {
                if (_dlEntityNotification.CheckEntityNotificationDuplication(objData.ID_PI_Entity, objData.PIServiceTypeId_PI_TblMasterServiceType, objData.ID_PI_NotificationDefinition,
                    objData.NotificationFor, objData.ID) > 0)
                {
                    // Throwing here stops the save, so nothing reaches DLADOConnection when a
                    // match exists.
                    throw ExceptionContainer.PIException(GetTranslationString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveEntityProductSetting");
                }
                return new DLADOConnection().SaveEntityNotification(objData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEntityNotification");
            }
        }

        public bool DeleteEntityNotification(long ID)
        {
            try
            {
                // Returns the data layer's bool result for this ID unchanged.
                return new DLADOConnection().DeleteEntityNotification(ID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteEntityNotification");
            }
        }

        #endregion Methods
    }
}
