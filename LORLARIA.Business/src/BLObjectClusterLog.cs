/*
 * Reads and maintains a log of cluster and achieved-point changes per establishment, year and
 * quarter. A change retires the active row and adds a new one. Reads map the data entity
 * PI_ObjectClusterLog into ObjectClusterLog, each copying a different set of fields.
 * SaveAchievedPoints retires a row by its ID and then inserts a copy with the new points.
 * SaveImportClusterLog inserts a row built from imported values and then retires the previous
 * active row. SaveAchievedPoints and DoRollBack both refuse to proceed once the data layer reports
 * a calculated commission, and faults of type WebFaultException<ExceptionContainer> pass through
 * unwrapped while other exceptions are wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.WordReport;

namespace LORLARIA.Business
{
    public class BLObjectClusterLog
    {
        private readonly IDLObjectClusterLog _IDLObjectClusterLog;
        /// <summary>
        /// BaseBusiness instance used only for its client-specific GetCurrentDateTime, since this
        /// class does not derive from BaseBusiness.
        /// </summary>
        BaseBusiness getDate = new BaseBusiness();

        public BLObjectClusterLog()
        {
            _IDLObjectClusterLog = new DLObjectClusterLog();
        }

        # region To Get List Of Object Cluster Log

        /// <summary>
        /// To get all Object Cluster Log paging
        /// </summary>
        /// <param name="establishmentID">Establishment ID</param>
        /// <param name="active">Active/In-Active (true/false)</param>
        /// <param name="jtStartIndex">Pagination start index</param>
        /// <param name="jtPageSize">JTable Page Size for pagination</param>
        /// <param name="jtSorting">Pass the sorting for JTable</param>
        /// <param name="RecordCount">ref long for pagination</param>
        /// <returns>List of Object Cluster Log</returns>
        public List<ObjectClusterLog> GetAllObjectClusterLogPaging(long establishmentID, string Search, bool active, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // Search, active filtering, paging and sorting are done by the data layer.
                // RecordCount is handed to it by ref so the total it reports reaches the caller.
                // The listed fields are the only ones copied, so establishment and cluster-ID
                // fields stay unset in the returned items.
                return (from a in _IDLObjectClusterLog.GetAllObjectClusterLogPaging(establishmentID,Search, active, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                        select new ObjectClusterLog()
                        {
                            ID = a.ID,
                            Year = a.Year,
                            Quarter=a.Quarter,
                            GoalPoints=a.GoalPoints,
                            AcheivedPoints = a.AcheivedPoints,
                            ChangeType=a.ChangeType,
                            ClusterBefore=a.ClusterBefore,
                            ClusterAfter=a.ClusterAfter,
                            isActive = a.isActive,
                            CreationDate=a.CreationDate,
                            UserName=a.UserName
                        }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already of type WebFaultException<ExceptionContainer> are rethrown
                // without wrapping again; any other exception is wrapped below with the method
                // name.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllObjectClusterLogPaging");
            }
        }

        # endregion

        # region To Get Object Cluster Log

        /// <summary>
        /// To get Object Cluster Log by ID
        /// </summary>
        /// <param name="clientId">Client ID</param>
        /// <param name="verticalId">Vertical ID</param>
        /// <param name="languageId">Language ID</param>
        /// <param name="ID">Object Cluster Log ID</param>
        /// <returns>Object Cluster Log Details</returns>
        public ObjectClusterLog GetObjectClusterLogById(int clientId, int verticalId, int languageId, int ID)
        {
            try
            {
                // A non-positive ID is rejected with a translated "Invalid Cluster ID" fault
                // before any lookup.
                if (ID > 0)
                {
                    var objcluster = _IDLObjectClusterLog.GetObjectClusterLogById(ID);
                    // Only ID, Year, Quarter and AcheivedPoints are returned.
                    return new ObjectClusterLog()
                    {
                        ID = objcluster.ID,
                        Year = objcluster.Year,
                        Quarter = objcluster.Quarter,
                        AcheivedPoints = objcluster.AcheivedPoints
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId, "msg_InvalidClusterID", "Invalid Cluster ID"), "GetObjectClusterLogById");
                }

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObjectClusterLogById");
            }
        }
        # endregion

        /// <summary>
        /// To get Active Objec tCluster
        /// </summary>
        /// <param name="establishmentID">Object ID</param>
        /// <returns>Latest Active Object Cluster Log</returns>
        public ObjectClusterLog GetActiveObjectClusterLog(long establishmentID)
        {
            try
            {
                // A non-positive establishment ID and a missing active row both give null, so
                // callers must handle null.
                if (establishmentID > 0)
                {
                    var objcluster = _IDLObjectClusterLog.GetActiveObjectClusterLog(establishmentID);
                    if (objcluster != null)
                    {
                        // Unlike GetObjectClusterLogById, this copy also carries the from/to
                        // cluster IDs and the from/to rendas cluster IDs.
                        return new ObjectClusterLog()
                        {
                            ID = objcluster.ID,
                            Year = objcluster.Year,
                            Quarter = objcluster.Quarter,
                            AcheivedPoints = objcluster.AcheivedPoints,
                            ID_PI_Cluster_From=objcluster.ID_PI_Cluster_From,
                            ID_PI_Cluster_To=objcluster.ID_PI_Cluster_To,
                            ID_PI_ClusterRendas_From=objcluster.ID_PI_ClusterRendas_From,
                            ID_PI_ClusterRendas_To=objcluster.ID_PI_ClusterRendas_To
                        };
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetActiveObjectClusterLog");
            }
        }

        # region To Save Object Cluster Log

        /// <summary>
        /// To Save Object Cluster Log Details
        /// </summary>
        /// <param name="clientId">Client ID</param>
        /// <param name="objCluster">Object Cluster Log Items</param>
        /// <returns>Saved Object Cluster ID</returns>
        public long SaveAchievedPoints(int clientId, int verticalId, int languageId, ObjectClusterLog objCluster)
        {
            try
            {
                // Getting year and quaterly
                var objReference = _IDLObjectClusterLog.GetObjectClusterLogById(objCluster.ID);

                // Commission is checked for the establishment given in objCluster, but with the
                // year and quarter of the stored record that objCluster.ID points to.
                var IsCommissionCalculated = _IDLObjectClusterLog.CheckCommissionCalculated(Convert.ToInt32(objCluster.ID_PI_ESTABLISHMENT), Convert.ToInt32(objReference.Year), objReference.Quarter);
                // Any count above 0 blocks the change with a translated fault, so points for that
                // period cannot change once commission exists.
                if (IsCommissionCalculated > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId, "msg_CommissionCalculatedBefore", "Commission was already calculated. Not able to change the Achieved Points."), "SaveAchievedPoints");
                }

                if (objReference == null)
                {
                    objReference = new PI_ObjectClusterLog();
                }

                // TO SET OLD RECORDS ACTIVE AS FALSE
                objReference.ID = objReference.ID;
                objReference.isActive = false;
                // This update has to run before the ID is set to 0, because the same object is
                // then reused as the new row.
                _IDLObjectClusterLog.UpdateData(objReference);

                // TO INSERT NEW REOCRD WITH LATEST ACHIEVED POINTS
                objReference.ID = 0;
                // The reused entity, now with ID 0, keeps the old Year, Quarter, establishment,
                // goal and cluster fields. It takes the new points, change type and creator, a
                // fresh creation date and a cleared modified date.
                objReference.AcheivedPoints = objCluster.AcheivedPoints;
                objReference.isActive = true;
                objReference.ChangeType = objCluster.ChangeType;
                // Creation time comes from the client-specific clock of BaseBusiness.
                objReference.CreationDate = getDate.GetCurrentDateTime(clientId);
                objReference.ModifiedDate = null;
                objReference.CreatorUserID = objCluster.CreatorUserID;
                _IDLObjectClusterLog.InsertData(objReference);
                // Returns the ID present on the entity after InsertData.
                return objReference.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveAchievedPoints");
            }
        }
        # endregion

        /// <summary>
        /// Delegates to BLObject.GetObjectNamebyId. Unlike the other methods here it has no
        /// try/catch, so its exceptions pass up unwrapped.
        /// </summary>
        public string GetEstablishmentName(long parentId)
        {
            var bldObj = new BLObject();
            return bldObj.GetObjectNamebyId(parentId);
        }

        /// <summary>
        /// Builds a new active row from the import values and inserts it first. The previous active
        /// row is retired afterwards through UpdateActiveData, and only when activeClusterID is
        /// positive; with 0 or less only the insert runs.
        /// </summary>
        public long SaveImportClusterLog(ObjectClusterLog objCluster, long activeClusterID)
        {
            try
            {
                // TO FILL ALL THE FIELDS
                PI_ObjectClusterLog objReference = new PI_ObjectClusterLog();
                objReference.AcheivedPoints = objCluster.AcheivedPoints;
                objReference.ID_PI_Cluster_From = objCluster.ID_PI_Cluster_From;
                objReference.ID_PI_Cluster_To = objCluster.ID_PI_Cluster_To;
                objReference.ID_PI_ESTABLISHMENT = objCluster.ID_PI_ESTABLISHMENT;
                objReference.Quarter = objCluster.Quarter;
                objReference.Year = objCluster.Year;
                objReference.isActive = true;
                objReference.ChangeType = objCluster.ChangeType;
                objReference.GoalPoints = objCluster.GoalPoints;
                // Uses the server's DateTime.Now rather than the client-specific time used in
                // SaveAchievedPoints.
                objReference.CreationDate = DateTime.Now;
                objReference.CreatorUserID = objCluster.CreatorUserID;
                objReference.ID_PI_ClusterRendas_From = objCluster.ID_PI_ClusterRendas_From;
                objReference.ID_PI_ClusterRendas_To = objCluster.ID_PI_ClusterRendas_To;
                objReference.ID_PI_QuaterlyObjectiveImport = objCluster.ID_PI_QuaterlyObjectiveImport;

                // INSERT NEW REOCRD WITH LATEST ACHIEVED POINTS
                _IDLObjectClusterLog.InsertData(objReference);

                // TO SET OLD RECORDS ACTIVE AS FALSE               
                if (activeClusterID > 0)
                {
                    _IDLObjectClusterLog.UpdateActiveData(activeClusterID);                    
                }

                return objReference.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveImportClusterLog");
            }
        }

        /// <summary>
        /// Rolls back an import only when the data layer reports no calculated commission for it;
        /// otherwise a translated fault is thrown before any record is touched.
        /// </summary>
        public bool DoRollBack(int userId, int clientId, int verticalId, int languageId, long importId)
        {
            try
            {
                var CheckCommissionCount = _IDLObjectClusterLog.CheckAlreadyCommissionCalculated(importId);
                if (CheckCommissionCount > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId, "msg_CommissionCalculatedForObject", "Commission was already calculated. Not able to Rollback!"), "DoRollBack");
                }

                var objCLusterLogList = _IDLObjectClusterLog.GetRollBackRecord(importId);

                // Each record from GetRollBackRecord is rolled back on its own with the client,
                // user, establishment and record ID. An empty list changes nothing and still
                // returns true.
                foreach (var items in objCLusterLogList)
                {                
                    _IDLObjectClusterLog.RollbBackRecords(clientId, userId, items.ID_PI_ESTABLISHMENT, items.ID);

                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DoRollBack");
            }
        }

        /// <summary>
        /// Returns true or throws: a dependency count above 0 raises a translated fault, so this
        /// method never returns false.
        /// </summary>
        public bool CheckDependencyRecordsWhenObjectDeleted(long ID)
        {
            try
            {
                var count = _IDLObjectClusterLog.CheckDependencyRecordsWhenObjectDeleted(ID);
                if (count > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecordsObjectClusterLog", "Unable to delete. Record used in object log screen."), "CheckDependencyRecordsWhenObjectDeleted");
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckDependencyRecordsWhenObjectDeleted");
            }
        }


    }
}
