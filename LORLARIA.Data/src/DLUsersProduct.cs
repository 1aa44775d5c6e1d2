using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for employee-to-service links. Rows are CH_tblEmployeeServices, keyed by
    /// EmployeeId and service type.
    /// </summary>
    public class DLUsersProduct : Repository<CH_tblEmployeeServices>, IDLUsersProduct
    {
        /// <summary>
        /// Function to Get Products by User IDs
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<CH_tblEmployeeServices> GetProductsByUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Returns an empty list when the employee has no services, never null.
                return DataEntities.CH_tblEmployeeServices.Where(a => a.EmployeeId == UserID).ToList();
            }
        }

        /// <summary>
        /// Function to Get Products by Team IDs 
        /// </summary>
        /// <param name="TeamID"></param>
        /// <returns></returns>
        public List<PI_UserGroupProduct> GetProductsByTeamID(int TeamID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Reads the team's product rows from PI_UserGroupProduct, not from the employee
                // table this repository is built on.
                return DataEntities.PI_UserGroupProduct.Where(a => a.ID_PI_UserGroup == TeamID).ToList();
            }
        }

        /// <summary>
        /// Function to Get User's Default Product Checklist
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<CH_tblEmployeeServices> GetUsersDefaultProductChecklist(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Rows whose IsDefault is null are excluded, along with those that are false.
                return DataEntities.CH_tblEmployeeServices.Where(a => a.EmployeeId == UserID && a.IsDefault == true).ToList();
            }
        }

        /// <summary>
        /// Function to delete all the products in database by EmployeeId
        /// </summary>
        /// <returns></returns>		
        public int DeleteAllProductsBuUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {

                //Get all products of User
                List<CH_tblEmployeeServices> lstUsersProduct = new List<CH_tblEmployeeServices>();
                // All of the user's rows are loaded first, because RemoveRange needs tracked
                // entities in this same context.
                lstUsersProduct = DataEntities.CH_tblEmployeeServices.Where(a => a.EmployeeId == UserID).ToList();

                //Delete all products of User
                DataEntities.CH_tblEmployeeServices.RemoveRange(lstUsersProduct);

                // Returns the number of rows deleted. It is 0 when the user had no services.
                return (DataEntities.SaveChanges());
            }
        }

        /// <summary>
        /// Function to insert record in data base
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public int InsertData(CH_tblEmployeeServices objData)
        {

            Add(objData);

            // EmployeeServicesId is read after Add, so it is the key only once the row is saved.
            return objData.EmployeeServicesId;
        }



        /// <summary>
        /// Function to provide product access fo the user
        /// </summary>
        /// <param name="userId">User Id</param>
        /// <param name="verticalId">Vertical Id</param>
        /// <param name="languageId">Language Id</param>
        /// <param name="clientId">Client Id</param>
        /// <param name="businessverticalsID">Business Vertical Id</param>
        /// <param name="PIServiceTypeId">Service Type Id</param>
        /// <returns></returns>
        public bool ProvideProductAccessToUser(int userId, int verticalId, int languageId, int clientId, int businessverticalsID, int PIServiceTypeId)
        {
            // Of the parameters, only userId and PIServiceTypeId are stored. The vertical,
            // language, client and business vertical values are not written.
            CH_tblEmployeeServices objUserGroupProduct = new CH_tblEmployeeServices();

            objUserGroupProduct.EmployeeId = userId;
            objUserGroupProduct.ID_PI_TblMasterServiceType = PIServiceTypeId;
            objUserGroupProduct.IsDefault = false;

            using (pidevEntities DataEntities = new pidevEntities())
            {
                   
                // Add runs through the inherited repository, not through the DataEntities opened
                // above. The method returns true whenever Add does not throw.
                Add(objUserGroupProduct);
            }
            return true;
        }

        /// <summary>
        /// Function to delete all the products in database by productID
        /// </summary>
        /// <returns></returns>		
        public int DeleteUserProductbyProductId(int productID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {

                //Get all user products of the product
                List<CH_tblEmployeeServices> lstUsersProduct = new List<CH_tblEmployeeServices>();
                // Every user's link to this service type is removed, not just one user's. The
                // return value is the number of rows deleted.
                lstUsersProduct = DataEntities.CH_tblEmployeeServices.Where(a => a.ID_PI_TblMasterServiceType == productID).ToList();

                //Delete all user products of the product
                DataEntities.CH_tblEmployeeServices.RemoveRange(lstUsersProduct);

                return (DataEntities.SaveChanges());
            }
        }

    }
}
