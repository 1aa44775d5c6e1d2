/*
 * Moves a cluster's yearly target rows between the data-layer PI_ClusterRendas entity and the
 * ClusterRendas business object, checking amounts and one-row-per-year duplicates before saves and
 * flagging quarters whose commission is already calculated. One DLClusterRendas instance, created
 * in the constructor, serves every method. Reads copy fields one to one, renaming ID_PI_Cluster to
 * ClusterID and ClusterYear to Year. Saves load the stored row or start a new one and pick update
 * or insert from the ID. Most methods pass WebFaultException<ExceptionContainer> on unchanged and
 * wrap other exceptions in a PIException tagged with the method name; the last two call the data
 * layer directly.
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
    /// <summary>
    /// Business rules for a cluster's yearly fixed and variable targets split by quarter.
    /// </summary>
    public class BLClusterRendas
    {
        /// <summary>
        /// Data-layer access shared by all methods of this instance; it is readonly and set only in
        /// the constructor.
        /// </summary>
        private readonly IDLClusterRendas _IDLClusterRendas;
        public BLClusterRendas()
        {
            _IDLClusterRendas = new DLClusterRendas();
        }
        /// <summary>
        /// The data layer sets RecordCount through the ref parameter; clusterId and Search are
        /// passed through as given, so filtering and sorting happen there.
        /// </summary>
        public List<ClusterRendas> GetAllClusterRendasPaging(int clusterId,string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // Rows are mapped field by field, and the CheckQuarterNCalculated flags are not
                // set here; only GetClusterRendasbyID fills them.
                return _IDLClusterRendas.GetAllClusterRendasPaging(clusterId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount)
                    .Select(a => new ClusterRendas()
                    {
                        ID = a.ID,
                        ClusterID = a.ID_PI_Cluster,
                        Year = a.ClusterYear,
                        FixedValue = a.FixedValue,
                        VariableValue = a.VariableValue,
                        Quarter1 = a.Quarter1,
                        Quarter2 = a.Quarter2,
                        Quarter3 = a.Quarter3,
                        Quarter4 = a.Quarter4
                    }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllClusterRendasPaging");
            }
        }
        public ClusterRendas GetClusterRendasbyID(int ID)
        {
            try
            {
                // An ID of zero or below skips the lookup and falls through to the invalid-entry
                // fault after this block.
                if (ID > 0)
                {
                    // A positive ID with no stored row makes objData null, and the next line fails
                    // with an exception wrapped by the general catch.
                    PI_ClusterRendas objData = _IDLClusterRendas.GetClusterRendasbyID(ID);
                    // The result object is created before the quarter check so the flags can be
                    // set first; the cluster ID goes through Convert.ToInt32, so a null
                    // ID_PI_Cluster is checked as cluster 0.
                    ClusterRendas objCluster = new ClusterRendas();
                    // Quarters are passed as the strings "1" to "4"; each result item is a count
                    // for that quarter, and any count above zero marks the quarter as already
                    // calculated.
                    var Quarters = _IDLClusterRendas.CheckCommissionCalculatedForSpecificQuarter(Convert.ToInt32(objData.ID_PI_Cluster), objData.ClusterYear, Convert.ToString(1), Convert.ToString(2), Convert.ToString(3), Convert.ToString(4));
                    // Example: counts of (2, 0, 0, 1) flag quarters 1 and 4 as calculated and
                    // leave quarters 2 and 3 unflagged.
                    if (Quarters.Item1 > 0)
                    {
                        objCluster.CheckQuarter1Calculated = true;
                    }
                    if (Quarters.Item2 > 0)
                    {
                        objCluster.CheckQuarter2Calculated = true;
                    }
                    if (Quarters.Item3 > 0)
                    {
                        objCluster.CheckQuarter3Calculated = true;
                    }
                    if (Quarters.Item4 > 0)
                    {
                        objCluster.CheckQuarter4Calculated = true;
                    }
                    // Stored values are copied after the flags and do not depend on them.
                    objCluster.ID = objData.ID;
                    objCluster.ClusterID = objData.ID_PI_Cluster;
                    objCluster.Year = objData.ClusterYear;
                    objCluster.FixedValue = objData.FixedValue;
                    objCluster.VariableValue = objData.VariableValue;
                    objCluster.Quarter1 = objData.Quarter1;
                    objCluster.Quarter2 = objData.Quarter2;
                    objCluster.Quarter3 = objData.Quarter3;
                    objCluster.Quarter4 = objData.Quarter4;
                    return objCluster;
                }
                // Reached only when ID is zero or below.
                throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidClusterRendas", "Invalid Cluster Rendas"), "GetClusterRendasbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetClusterRendasbyID");
            }
        }
        public long SaveClusterRendas(ClusterRendas objClusterRendas)
        {
            try
            {
                    // Only negative amounts are rejected, so zero is accepted; the message reused
                    // here is the mandatory-field text.
                    if (objClusterRendas.VariableValue < 0 || objClusterRendas.FixedValue < 0)
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveClusterRendas");
                    // One target row per cluster per year; a missing ClusterID is checked as 0,
                    // and the row's own ID is excluded so editing it passes.
                    if(_IDLClusterRendas.CheckDuplicateRecords(objClusterRendas.ClusterID.GetValueOrDefault(), objClusterRendas.ID, objClusterRendas.Year) > 0)
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveClusterRendas");
                    // The stored row is loaded so that an update changes that entity; a null
                    // result, as for ID 0, starts a new entity.
                    PI_ClusterRendas objData = _IDLClusterRendas.GetClusterRendasbyID(objClusterRendas.ID);
                    if (objData == null)
                        objData = new PI_ClusterRendas();
                    // The incoming ID is written over the loaded one and decides update or insert
                    // below, so a positive ID with no stored row still goes to Update, with a new
                    // entity.
                    objData.ID = objClusterRendas.ID;
                    objData.ID_PI_Cluster = objClusterRendas.ClusterID;
                    objData.ClusterYear = objClusterRendas.Year;
                    objData.FixedValue = objClusterRendas.FixedValue;
                    objData.VariableValue = objClusterRendas.VariableValue;
                    // This method stores the quarter values as given and does not compare them
                    // with the fixed or variable amounts.
                    objData.Quarter1 = objClusterRendas.Quarter1;
                    objData.Quarter2 = objClusterRendas.Quarter2;
                    objData.Quarter3 = objClusterRendas.Quarter3;
                    objData.Quarter4 = objClusterRendas.Quarter4;
                    // ID above zero means update and sets modified fields; otherwise insert sets
                    // creation fields.
                    if (objData.ID > 0)
                    {
                        // On update only the modified fields are set, so a loaded row keeps its
                        // stored creation date and creator.
                        objData.ModifiedDate = DateTime.Now;
                        objData.ModifiedUserID = objClusterRendas.ModifiedUserID;
                        _IDLClusterRendas.Update(objData);
                    }
                    else
                    {
                        // On insert only the creation fields are set; the modified fields stay
                        // unset.
                        objData.CreationDate = DateTime.Now;
                        objData.CreatorUserID = objClusterRendas.CreatorUserID;
                        _IDLClusterRendas.InsertData(objData);
                    }
                    // After InsertData this holds the new key only if the data layer writes the
                    // generated ID back to the entity; otherwise 0 is returned.
                    return objData.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveClusterRendas");
            }
        }
        /// <summary>
        /// Unlike cluster deletion in BLCluster, no dependency check runs before a target row is
        /// removed.
        /// </summary>
        public bool DeleteClusterRendas(int ID)
        {
            try
            {
                // The new instance is replaced at once by the lookup result; null means not found.
                PI_ClusterRendas objData = new PI_ClusterRendas();
                objData = _IDLClusterRendas.GetClusterRendasbyID(ID);
                if (objData != null)
                {
                    // Removal goes through the data layer; any failure there is wrapped by the
                    // general catch with this method's name.
                    _IDLClusterRendas.Remove(objData);
                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteClusterRendas");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteClusterRendas");
            }
        }
        /// <summary>
        /// These two methods have no try/catch, so data-layer exceptions reach the caller
        /// unwrapped.
        /// </summary>
        public ClusterRendas GetEstablishmentClusterbyId(long establishmentID, int year, int quarter)
        {
            // Returns the data layer's ClusterRendas for the establishment, year and quarter
            // without mapping, validation or wrapping.
            return _IDLClusterRendas.GetEstablishmentClusterbyId(establishmentID,year,quarter);
        }
        public long? GetClusterRendasDetailsByYear(long? ID_PI_Cluster, int year)
        {
           // The nullable cluster ID is passed on unchanged, so a null reaches the data layer,
           // which decides the result.
           return  _IDLClusterRendas.GetClusterRendasDetailsByYear(ID_PI_Cluster, year);
        }
    }
}
