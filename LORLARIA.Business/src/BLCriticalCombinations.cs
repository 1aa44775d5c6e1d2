/*
 * Maintains critical combination records, stored as PI_PassCutoffConfiguration rows that hold a
 * product, a description, a minimum score and a sort order. Paging and saving both resolve a
 * business vertical ID from the client and vertical pair through BLBusinessVerticals. Before
 * inserting or updating, saving checks the order number and the description against the product's
 * other records. Deleting is blocked while detail rows or checklist configurations still refer to
 * the record. Reading a missing record returns an empty object, and saving has no try/catch, so
 * its faults and errors reach the caller unwrapped.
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
    public class BLCriticalCombinations
    {
        #region Declarations
        /// <summary>
        /// Data-access object created in the constructor and used by every method.
        /// </summary>
        private readonly IDLCriticalCombinations _IDLCriticalCombinations;
        #endregion Declarations

        #region Constructor
        public BLCriticalCombinations()
        {
            _IDLCriticalCombinations = new DLCriticalCombinations();
        }
        #endregion Constructor

        #region Paging and Search
        /// <summary>
        /// Paging functionality with search
        /// </summary>
        /// <param name="searchText"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<CriticalCombinations> GetAllCriticalCombinationsPaging(int clientId, long verticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                BLBusinessVerticals objBLBusinessVerticals = new BLBusinessVerticals();
                // The list is scoped to the business vertical resolved here; RecordCount is set by
                // the data layer to the total number of matches.
                long businessVerticalID = objBLBusinessVerticals.GetBusinessVerticalId(clientId, verticalId);
                return _IDLCriticalCombinations.GetAllCriticalCombinationsPaging(businessVerticalID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllCriticalCombinationsPaging");
            }
        }
        #endregion Paging and Search

        #region CRUD Operations
        /// <summary>
        /// Method to Get Critical Combination Master details by ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public CriticalCombinations GetCriticalCombinationbyId(long ID)
        {
            try
            {
                CriticalCombinations objCriticalCombination = new CriticalCombinations();
                PI_PassCutoffConfiguration objData = _IDLCriticalCombinations.GetCriticalCombinationbyId(ID);
                // With no match, the default-constructed object is returned, so callers see ID 0
                // rather than null.
                if (objData != null)
                {
                    objCriticalCombination.ID = objData.ID;
                    objCriticalCombination.ProductId = objData.Id_Product;
                    objCriticalCombination.Description = objData.Description;
                    // A null stored minimum score is read as 0.
                    objCriticalCombination.MinimumScore = objData.MinScore.GetValueOrDefault();
                    objCriticalCombination.Order = objData.SortOrder;
                }
                return objCriticalCombination;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCriticalCombinationbyId");
            }
        }

        /// <summary>
        /// Method to Save Critical Combination detail
        /// </summary>
        /// <param name="objCriticalCombinations"></param>
        /// <returns></returns>
        public Int64 SaveCriticalCombinations(int clientId, int verticalId, CriticalCombinations objCriticalCombinations)
        {
            // The order is checked first, so a record that clashes on both order and description
            // gets the order message. Null product or order values are checked as 0.
            if (_IDLCriticalCombinations.CheckDuplicateOrder(objCriticalCombinations.ID, objCriticalCombinations.ProductId??default(int), objCriticalCombinations.Order??default(int)) > 0)
            {
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateOrderNumberCritcalCombination", "Order Number is already exists!. Please enter new number."), "SaveCriticalCombinations");
            }

            if (_IDLCriticalCombinations.CheckDuplicateRecords(objCriticalCombinations.ID, objCriticalCombinations.ProductId ?? default(int), objCriticalCombinations.Description  ) > 0)
            {
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCriticalCombinations");
            }

            PI_PassCutoffConfiguration objCriticalCombination = _IDLCriticalCombinations.GetCriticalCombinationbyId(objCriticalCombinations.ID);

            if (objCriticalCombination == null)
            {
                objCriticalCombination = new PI_PassCutoffConfiguration();
            }
            objCriticalCombination.ID = objCriticalCombinations.ID;
            // The vertical is resolved on every save, so an update rewrites the vertical link from
            // the current clientId and verticalId.
            objCriticalCombination.ID_BusinessVerticals = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
            
            objCriticalCombination.Id_Product = objCriticalCombinations.ProductId;
            objCriticalCombination.MinScore = objCriticalCombinations.MinimumScore;
            objCriticalCombination.SortOrder = objCriticalCombinations.Order;
            objCriticalCombination.Description = objCriticalCombinations.Description;
           
            
            // A positive ID updates the record and copies only the modifier fields; otherwise the
            // record is added with the creator fields. The timestamps come from the caller's
            // object, not from the clock.
            if (objCriticalCombination.ID > 0)
            {
                objCriticalCombination.ModifierUserId = objCriticalCombinations.ModifiedUserId;
                objCriticalCombination.ModifiedDate = objCriticalCombinations.ModifiedDate;
                _IDLCriticalCombinations.Update(new PI_PassCutoffConfiguration[] { objCriticalCombination });
            }
            else
            {
                objCriticalCombination.CreatorUserId = objCriticalCombinations.CreatedUserId;
                objCriticalCombination.CreationDate = objCriticalCombinations.CreatedDate;
                _IDLCriticalCombinations.Add(new PI_PassCutoffConfiguration[] { objCriticalCombination });
            }
            // For an added record, this is the ID the entity holds after Add.
            return objCriticalCombination.ID;
        }

        /// <summary>
        /// Method to Delete Critical Combination detail
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public Boolean DeleteCriticalCombinations(long ID)
        {
            try
            {
                // IDs of zero or below skip every check and still return true.
                if (ID > 0)
                {
                    // Both dependency checks must find zero references. Details are checked before
                    // checklist configuration, so the details message wins when both apply.
                    if (_IDLCriticalCombinations.GetCriticalCombinationDetailsDependency(ID) > 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_CriticalCombinationDependencyRecords", "Record used in Critical Combinations Details. Unable to delete"), "DeleteCriticalCombinations");
                    }

                    if (_IDLCriticalCombinations.GetCheckListConfigurationDependency(ID) > 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_ChecklistConfigurationDependencyRecords", "Record used in Checklist Configuration. Unable to delete"), "DeleteCriticalCombinations");
                    }

                    PI_PassCutoffConfiguration objData = new PI_PassCutoffConfiguration();
                    objData = _IDLCriticalCombinations.GetCriticalCombinationbyId(ID);
                    // A record that is already gone is skipped silently, and the method still
                    // reports success.
                    if (objData != null)
                    {
                        _IDLCriticalCombinations.Remove(new PI_PassCutoffConfiguration[] { objData });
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
                throw ExceptionContainer.PIException(ex, "DeleteCriticalCombinations");
            }
        }
        #endregion CRUD Operations
    }
}
