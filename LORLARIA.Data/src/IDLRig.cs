/*
 * Adds to the RigMaster repository lookup, insert, update and delete, a paged listing scoped to
 * one location, and a duplicate check by code and description.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
namespace LORLARIA.Data
{
    public interface IDLRig : IRepository<RigMaster>
    {
        RigMaster GetRigbyID(long rigId);
        long InsertData(RigMaster objRig);
        long UpdateData(RigMaster objRig);
        void DeleteRig( long ID);
        /// <summary>
        /// The location id sits between jtSorting and the ref RecordCount.
        /// </summary>
        List<RigMaster> GetAllRigPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long ID_LocationMaster, ref long RecordCount);
        int CheckDuplicateRecords(string Code, string Description, long ID);
    }
}
