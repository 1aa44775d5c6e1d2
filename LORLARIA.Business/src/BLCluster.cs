/*
 * Business layer for clusters: each public method works through an IDLCluster data object created
 * in the constructor, converts between PI_Cluster data rows and Cluster entities, and validates
 * before writes and deletes. Every method except LoadCurrentQuarter shares one error pattern: a
 * WebFaultException<ExceptionContainer> is rethrown as is, and any other exception is wrapped by
 * ExceptionContainer.PIException with the method's label. SaveCluster runs its checks in a fixed
 * order (mandatory fields, duplicate code or name, duplicate hierarchy) before it loads and writes
 * the row, so a failed check leaves the data untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

namespace LORLARIA.Business
{
    public class BLCluster
    {
        /// <summary>
        /// Data access object, built once per BLCluster instance and used by every data call in
        /// this class.
        /// </summary>
        private readonly IDLCluster _IDLCluster;
        public BLCluster()
        {
            _IDLCluster = new DLCluster();
        }
        /// <summary>
        /// Returns one page of clusters; RecordCount is handed by ref straight through to the data
        /// layer's paging call.
        /// </summary>
        public List<Cluster> GetAllClusterPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // A null ClusterHierarchy on a data row becomes 0 in the entity, here and in
                // GetClusterbyID.
                return _IDLCluster.GetAllClusterPaging(Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                    .Select(a => new Cluster()
                    {
                        ID = a.ID,
                        Code = a.Code,
                        Name = a.Name,
                        IsActive = a.IsActive,
                        ClusterHierarchy = a.ClusterHierarchy.GetValueOrDefault(0)
                    }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllClustersPaging");
            }
        }
        public Cluster GetClusterbyID(long ID)
        {
            try
            {
                // An ID of 0 or below skips the lookup and raises the translated invalid-ID
                // message instead.
                if (ID > 0)
                {
                    // If the data layer returns null for a positive ID, reading its fields throws,
                    // and the general catch wraps that under GetClusterbyID.
                    PI_Cluster objData = _IDLCluster.GetClusterbyID(ID);
                    return new Cluster()
                    {
                        ID = objData.ID,
                        Code = objData.Code,
                        Name = objData.Name,
                        IsActive = objData.IsActive,
                        ClusterHierarchy = objData.ClusterHierarchy.GetValueOrDefault(0)
                    };
                }
                throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidClusterID", "Invalid Cluster ID"), "GetClusterbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetClusterbyID");
            }
        }
        public long SaveCluster(Cluster objCluster)
        {
            try
            {
                // The save is rejected only when Name and Code are both blank after trimming; one
                // filled field is enough to pass this check.
                if (objCluster.Name.Trim() == string.Empty && objCluster.Code.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveCluster");
                // A count above zero counts as a conflict; the cluster's own ID is passed along
                // with code and name, and no write has happened yet.
                if (_IDLCluster.CheckDuplicateRecords(objCluster.ID, objCluster.Code, objCluster.Name) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCluster");
                // Same pattern for the hierarchy value: a count above zero stops the save before
                // anything is written.
                if (_IDLCluster.CheckDuplicateClusterHierarchy(objCluster.ID,objCluster.ClusterHierarchy) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_ClusterHierarchyDuplicateRecords", "Selected Cluster Hierarchy already assigned to another cluster.. Please try another value"), "SaveCluster");
                // Edits reuse the loaded row; when the lookup returns null a fresh PI_Cluster is
                // built, so one code path fills both cases.
                PI_Cluster objData = _IDLCluster.GetClusterbyID(objCluster.ID);
                if (objData == null)
                    objData = new PI_Cluster();
                objData.ID = objCluster.ID;
                objData.Code = objCluster.Code;
                objData.Name = objCluster.Name;
                objData.IsActive = objCluster.IsActive;
                objData.ClusterHierarchy = objCluster.ClusterHierarchy;
                // ID above 0 means update and stamps only the modified fields; otherwise insert
                // stamps only the creation fields.
                if (objData.ID > 0)
                {
                    objData.ModifiedDate = DateTime.Now;
                    objData.ModifiedUserID = objCluster.ModifiedUserID;
                    _IDLCluster.Update(objData);
                }
                else
                {
                    objData.CreationDate = DateTime.Now;
                    objData.CreatorUserID = objCluster.CreatorUserID;
                    _IDLCluster.InsertData(objData);
                }
                // On the insert path the returned value is whatever objData.ID holds after
                // InsertData.
                return objData.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCluster");
            }
        }
        public bool DeleteCluster(int ID)
        {
            try
            {
                // Both dependency counts must be zero before the row is even loaded; a non-zero
                // count in either raises the dependency message.
                if (_IDLCluster.CheckDependencyRecords(ID) == 0 && _IDLCluster.CheckClusterRendasDependency(ID)==0) 
                {
                    PI_Cluster objData = new PI_Cluster();
                    // The lookup result replaces the new PI_Cluster, so a missing row reaches the
                    // record-not-found branch below.
                    objData = _IDLCluster.GetClusterbyID(ID);
                    if (objData != null)
                    {
                       _IDLCluster.Remove(objData);
                        return true;
                    }
                    else
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCluster");
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteCluster");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteCluster");
            }
        }
        /// <summary>
        /// Pass-through: the data layer builds the Cluster entity itself, and a null
        /// id_ClusterHierarchy is handed on unchanged.
        /// </summary>
        public Cluster GetNextClusterByClusterHeirarchy(int? id_ClusterHierarchy)
        {
            try
            {
                return _IDLCluster.GetNextHeirarchyCluster(id_ClusterHierarchy);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetNextClusterByClusterHeirarchy");
            }
        }

        /// <summary>
        /// Returns the same count that DeleteCluster requires to be zero before deleting.
        /// </summary>
        public int CheckClusterRendasDependency(int clusterId)
        {
            try
            {
                return _IDLCluster.CheckClusterRendasDependency(clusterId);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckClusterRendasDependency");
            }
        }

        /// <summary>
        /// Maps the local clock's month to a calendar quarter in three-month bands: 1–3 gives 1,
        /// 4–6 gives 2, 7–9 gives 3, and 10–12 fall to the else branch as 4. For example, month 8
        /// fails the first two tests and matches 6 &lt; 8 &lt; 10, returning 3. It has no try block
        /// and no data access.
        /// </summary>
        public int LoadCurrentQuarter()
        {
            int quarter = 0;
            int month = DateTime.Now.Month;
            if (month > 0 && month < 4)
            {
                quarter = 1;
            }
            else if (month >3 && month < 7)
            {
                quarter = 2;
            }
            else if (month >6 && month <10)
            {
                quarter = 3;
            }
            else
            {
                quarter = 4;
            }
            return quarter;
        }
    }
}
