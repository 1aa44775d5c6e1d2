/*
 * Reads and replaces a user's region assignments, each optionally tied to a designation, through
 * the IDLUsersRegions data layer created in the constructor. Saving deletes all of the user's
 * existing region rows, then inserts one CH_tblEmployeeRegions row per region, pairing RegionIds
 * and DesignationIds by position. Each method lets WebFaultException<ExceptionContainer> through
 * and wraps other exceptions with ExceptionContainer.PIException.
 */
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLUsersRegion
    {
        private readonly IDLUsersRegions _IDLUsersRegions;
        public BLUsersRegion()
        {
            _IDLUsersRegions = new DLUsersRegions();
        }
        public List<int> GetRegionsbyUserID(int UserID)
        {
            try
            {
                return _IDLUsersRegions.GetRegionsByUserID(UserID).Select(a => a.RegionId.GetValueOrDefault()).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetRegionsbyUserID"); }
        }
        /// <summary>
        /// Maps region ID to designation ID, storing a missing designation as 0. A row with a null
        /// RegionId, or two rows with the same RegionId, makes Value or Add throw, and the general
        /// catch wraps that error.
        /// </summary>
        public Dictionary<int,int> GetRegionsAndDesignationsByUserID(int UserID)
        {
            try
            {
                var Response = new Dictionary<int, int>();

                foreach (var Record in _IDLUsersRegions.GetRegionsAndDesignationsByUserID(UserID))
                {
                    Response.Add(  Record.RegionId.Value
                                 , Record.DesignationId_CH_tblMastDesignation.HasValue == false ? 0
                                                                                                : Record.DesignationId_CH_tblMastDesignation.Value 
                               );
                }

                return Response;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "GetRegionsAndDesignationsByUserID"); }
        }
        public bool SaveUsersRegion(int UserID, List<int> RegionIds, List<int?> DesignationIds)
        {
            try
            {
                // When RegionIds is empty or UserID is zero or below, nothing is deleted and the
                // method returns false.
                if (RegionIds.Count > 0 && UserID > 0)
                {
                    DeleteAllUsersRegion(UserID);
                    
                    for (int i = 0; i < RegionIds.Count; i++)
                    {
                        var Region = new CH_tblEmployeeRegions();

                        Region.RegionId = RegionIds[i];
                        Region.EmployeeId = UserID;
                        // DesignationIds must be at least as long as RegionIds. A designation of 0
                        // is stored as null and is also written back into the caller's list:
                        // RegionIds [4, 7] with DesignationIds [0, 2] inserts (4, null) and (7, 2)
                        // and leaves the list as [null, 2].
                        if (DesignationIds[i] == 0)
                        {
                            DesignationIds[i] = null;
                        }
                        Region.DesignationId_CH_tblMastDesignation = DesignationIds[i];

                        _IDLUsersRegions.InsertData(Region);
                    }
                    
                    return true;
                }
                return false;
                
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "SaveUsersRegion"); }
        }
        public bool DeleteAllUsersRegion(int UserID)
        {
            try
            {
                if (UserID > 0)
                {
                    _IDLUsersRegions.DeleteAllRegionsByUserID(UserID);
                    return true;
                }
                return false;
            }
            catch (WebFaultException<ExceptionContainer> ex) { throw ex; }
            catch (Exception ex) { throw ExceptionContainer.PIException(ex, "DeleteAllUsersRegion"); }
        }
        
    }
}
