/*
 * Repository contract for CH_tblEmployeeRegions that reads a user's rows, with or without
 * designations, deletes them all, or inserts one.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLUsersRegions : IRepository<CH_tblEmployeeRegions>
    {
        List<CH_tblEmployeeRegions> GetRegionsByUserID(int UserID);
        List<CH_tblEmployeeRegions> GetRegionsAndDesignationsByUserID(int UserID);
        int DeleteAllRegionsByUserID(int UserID);
        int InsertData(CH_tblEmployeeRegions objData);
    }
}
