/*
 * Maintains the detail rows of a critical combination. Each row is a
 * PI_PassCutoffConfigurationDetails linked to its parent through ID_PI_PassCutoffConfiguration,
 * and it carries an NC count, an operation, a result and display text. Paging lists the rows of
 * one parent, saving rejects duplicates before inserting or updating, and deleting removes a row
 * if it exists. Non-fault exceptions are wrapped by ExceptionContainer.PIException with the method
 * name.
 */
#region NameSpaces Using
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq.Expressions;
using LORLARIA.Data;
using LORLARIA.Entity;
using CH.Business;
using System.ServiceModel.Web;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.Data;
#endregion NameSpaces Using

namespace LORLARIA.Business
{
    public class BLCriticalCombinationsDetails
    {
        #region Declarations
        private readonly IDLCriticalCombinationsDetails _IDLCriticalCombinationsDetails;
        #endregion Declarations

        #region Constructor
        public BLCriticalCombinationsDetails()
        {
            // Data-access object built once per instance and shared by the paging, save and delete
            // methods.
            _IDLCriticalCombinationsDetails = new DLCriticalCombinationsDetails();
        }
        #endregion Constructor

        #region Paging and Search
        /// <summary>
        /// Paging functionality with search
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<CriticalCombinationsDetails> GetAllCriticalCombinationsDetailsPaging(long ID, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {

                // ID here identifies the parent critical combination, not a detail row. The data
                // layer sets RecordCount to the total count of matching rows.
                return _IDLCriticalCombinationsDetails.GetAllCriticalCombinationsDetailsPaging(ID, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllCriticalCombinationsDetailsPaging");
            }
        }
        #endregion Paging and Search

        #region CRUD Operations

        /// <summary>
        /// Method to Save Critical Combination Details
        /// </summary>
        /// <param name="objCriticalCombinations"></param>
        /// <returns></returns>
        public Int64 SaveCriticalCombinationsDetails(CriticalCombinationsDetails objCriticalCombinations)
        {
            try
            {
                // The row's own ID, its Result and its parent ID go to the duplicate query; any
                // count above zero rejects the save before anything is written.
                if (_IDLCriticalCombinationsDetails.CheckDuplicateRecords(objCriticalCombinations.ID, objCriticalCombinations.Result, objCriticalCombinations.CriticalCombinationID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCriticalCombinationsDetails");
                }
                // An existing row is loaded so the update works on the stored entity; a null
                // result means a new entity is built instead.
                PI_PassCutoffConfigurationDetails objCriticalCombinationDetails = _IDLCriticalCombinationsDetails.GetCriticalCombinationDetailsbyId(objCriticalCombinations.ID);

                if (objCriticalCombinationDetails == null)
                {
                    objCriticalCombinationDetails = new PI_PassCutoffConfigurationDetails();
                }
                objCriticalCombinationDetails.ID = objCriticalCombinations.ID;
                // CriticalCombinationID on the entity becomes the parent link column.
                objCriticalCombinationDetails.ID_PI_PassCutoffConfiguration = objCriticalCombinations.CriticalCombinationID;
                objCriticalCombinationDetails.NCCount = objCriticalCombinations.NCCount;
                objCriticalCombinationDetails.Operation = objCriticalCombinations.Operation;
                objCriticalCombinationDetails.Result = objCriticalCombinations.Result;
                objCriticalCombinationDetails.DisplayText = objCriticalCombinations.DisplayText;

                // A positive ID updates the row; zero or below adds it, and the returned ID is
                // whatever the entity holds after Add.
                if (objCriticalCombinationDetails.ID > 0)
                {
                    _IDLCriticalCombinationsDetails.Update(new PI_PassCutoffConfigurationDetails[] { objCriticalCombinationDetails });
                }
                else
                {
                    _IDLCriticalCombinationsDetails.Add(new PI_PassCutoffConfigurationDetails[] { objCriticalCombinationDetails });
                }
                return objCriticalCombinationDetails.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCriticalCombinationsDetails");
            }
        }

        /// <summary>
        /// Method to Delete Critical Combination Details
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Boolean DeleteCriticalCombinationsDetails(long ID)
        {
            try
            {
                // Non-positive IDs and rows that no longer exist both end in a true result without
                // any write.
                if (ID > 0)
                {
                    PI_PassCutoffConfigurationDetails objData = new PI_PassCutoffConfigurationDetails();
                    objData = _IDLCriticalCombinationsDetails.GetCriticalCombinationDetailsbyId(ID);
                    if (objData != null)
                    {
                        _IDLCriticalCombinationsDetails.Remove(new PI_PassCutoffConfigurationDetails[] { objData });
                    }
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteCriticalCombinationsDetails");
            }
        }
        #endregion CRUD Operations
    }
}
