/*
 * Declares the repository for LocationMaster with a read by id, a paged list, insert, update,
 * delete, and an address lookup. It also has a duplicate check on code and description that takes
 * the record's own id.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLLocationMaster : IRepository<LocationMaster>
    {
        //GetLocation
        LocationMaster GetLocationbyID(long ID);

        //GetAllLoctions
        List<LocationMaster> GetAllLocationsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        //create
        long InsertData(LocationMaster objLocation);

        //update
        long UpdateData(LocationMaster objLocation);

        //delete
        void DeleteLocation(long ID);

        /// <summary>
        /// Takes an int client id and a postal code id and returns the address as a single string.
        /// </summary>
        string GetLocationAddress(int clientID, long postalCodeID);
        //entered code is unique or not?
        int CheckDuplicateRecords(string Code, string Description, long ID);
    }
}
