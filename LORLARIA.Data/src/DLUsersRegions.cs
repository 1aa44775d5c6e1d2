using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for employee-to-region links in CH_tblEmployeeRegions.
    /// </summary>
    public class DLUsersRegions : Repository<CH_tblEmployeeRegions>, IDLUsersRegions
    {
        /// <summary>
        /// Function to Get All Regions by UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<CH_tblEmployeeRegions> GetRegionsByUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Returns an empty list when the employee has no regions.
                return DataEntities.CH_tblEmployeeRegions.Where(a => a.EmployeeId == UserID).ToList();
            }
        }

         /// <summary>
        /// Function to Get All Regions and Designations by UserID
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<CH_tblEmployeeRegions> GetRegionsAndDesignationsByUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // This runs the same query as GetRegionsByUserID. Only the region link rows are
                // returned, with no separate designation filter.
                return DataEntities.CH_tblEmployeeRegions.Where(a => a.EmployeeId == UserID).ToList();
            }
        }
        /// <summary>
        /// Function to delete all the Regions in database by EmployeeId
        /// </summary>
        /// <returns></returns>		
        public int DeleteAllRegionsByUserID(int UserID)
        {
            using (pidevEntities DataEntities = new pidevEntities()) 
	        {
                //Get all Regions of User
                List<CH_tblEmployeeRegions> lstregions = new List<CH_tblEmployeeRegions>();
                // The rows are loaded into this context so that RemoveRange can delete them with a
                // single SaveChanges.
                lstregions = DataEntities.CH_tblEmployeeRegions.Where(a => a.EmployeeId == UserID).ToList();

                //Delete all Regions of User
                DataEntities.CH_tblEmployeeRegions.RemoveRange(lstregions);

                // Returns the number of rows deleted. It is 0 when the user had no regions.
                return (DataEntities.SaveChanges());
	        }
        }

        /// <summary>
        /// Function to insert record in data base
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public int InsertData(CH_tblEmployeeRegions objData)
        {
            
            Add(objData);

            // EmployeeRegionId holds the new key only once Add has saved.
            return objData.EmployeeRegionId;
        }
      
    }
}
