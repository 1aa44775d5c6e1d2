/*
 * Manages which products a user is linked to by reading and writing CH_tblEmployeeServices rows
 * through the IDLUsersProduct data layer created in the constructor. The read methods project rows
 * to lists of product IDs or to UserSettings entries. SaveUsersProduct replaces a user's whole
 * product set: it calls DeleteAllUsersProduct first, then inserts one row per product and flags
 * one of them as the default. Every method except ProvideProductAccessToUser passes
 * WebFaultException<ExceptionContainer> through and wraps other exceptions with
 * ExceptionContainer.PIException.
 */
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;
using System;
using LORLARIA.Entity;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLUsersProduct : BaseBusiness
    {
        private readonly IDLUsersProduct _IDLUsersProduct;
        public BLUsersProduct()
        {
            _IDLUsersProduct = new DLUsersProduct();
        }
        public List<int> GetProductsbyUserID(int UserID)
        {
            try
            {
                // A row with no product ID adds 0 to the list rather than being skipped.
                return _IDLUsersProduct.GetProductsByUserID(UserID).Select(a => a.ID_PI_TblMasterServiceType.GetValueOrDefault()).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetProductsbyUserID"); }
        }
         public List<int> GetProductsbyTeamID(int TeamID)
        {
            try
            {
                // Team products come from a different column,
                // PIServiceTypeId_PI_TblMasterServiceType, which is read as it is.
                return _IDLUsersProduct.GetProductsByTeamID(TeamID).Select(a => a.PIServiceTypeId_PI_TblMasterServiceType).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetProductsByTeamID"); }
        }

        public List<UserSettings> GetUsersDefaultProductChecklist(int userId)
        {
            try
            {
                return _IDLUsersProduct.GetUsersDefaultProductChecklist(userId).Select(a => new UserSettings()
                {
                    EmployeeServicesId = a.EmployeeServicesId,
                    ID_PI_TblMasterServiceType = a.ID_PI_TblMasterServiceType,
                    ServiceTypeId_CH_tblMastServiceType = a.ServiceTypeId_CH_tblMastServiceType
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetUsersDefaultProductChecklist"); }
        }
        public bool SaveUsersProduct(int userId, List<int> productIds, int productID, int checklistID)
        {
            try
            {
                // An empty productIds list, or a userId of zero or below, returns false without
                // deleting anything, so an empty list cannot clear a user's products.
                if (productIds.Count > 0 && userId > 0)
                {
                    // Existing rows are removed before the new ones are inserted, so the result is
                    // a full replacement rather than a merge.
                    DeleteAllUsersProduct(userId);
                    foreach (int pId in productIds)
                    {
                        var tblEmployeeServices = new CH_tblEmployeeServices();

                        tblEmployeeServices.ID_PI_TblMasterServiceType = pId;
                        tblEmployeeServices.EmployeeId = userId;
                        // Only the row whose ID equals productID is default and carries the
                        // checklist, and a checklistID of 0 or below stores null. Example:
                        // productIds [3, 5], productID 5 and checklistID 0 give row 3 as
                        // non-default and row 5 as default with no checklist. Each entry, repeats
                        // included, is inserted as its own row.
                        if (pId == productID)
                        {
                            tblEmployeeServices.IsDefault = true;
                            if (checklistID > 0)
                            {
                                tblEmployeeServices.ServiceTypeId_CH_tblMastServiceType = checklistID;
                            }
                            else
                            {
                                tblEmployeeServices.ServiceTypeId_CH_tblMastServiceType = null;
                            }

                        }
                        else
                        {
                            tblEmployeeServices.IsDefault = false;
                        }

                        _IDLUsersProduct.InsertData(tblEmployeeServices);
                    }
                    return true;
                }
                return false;
                
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveUsersProduct"); }
        }
        public bool DeleteAllUsersProduct(int UserID)
        {
            try
            {
                if (UserID > 0)
                {
                    _IDLUsersProduct.DeleteAllProductsBuUserID(UserID);
                    return true;
                }
                return false;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteAllUsersProduct"); }
        }
        public bool ProvideProductAccessToUser(int userId, int verticalId, int languageId, int clientId, int businessverticalsID, int PIServiceTypeId)
        { 
            // There is no try/catch here, so data-layer exceptions reach the caller unwrapped.
            return _IDLUsersProduct.ProvideProductAccessToUser(userId, verticalId,languageId,clientId,businessverticalsID,PIServiceTypeId);
        }
        
    }
}
