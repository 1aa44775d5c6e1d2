/*
 * Declares the data-layer contract for CH_tblMastDesignation records, with two lookups, a paged
 * query filtered by showIn, insert, update, delete and int-returning checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLDesignation:IRepository<CH_tblMastDesignation>
    {
        CH_tblMastDesignation GetDesignationbyID(long ID);
        CH_tblMastDesignation GetDesignationbyDesignationID(long ID); //desigation id column 
        List<CH_tblMastDesignation> GetAllDesignationPaging(int ClientID, string searchShowIn, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(CH_tblMastDesignation objDesignation);
        long UpdateData(CH_tblMastDesignation objDesignation);
        void DeleteDesignation(long ID);
        /// <summary>
        /// The duplicate check is scoped by client and showIn as well as description.
        /// </summary>
        int CheckDuplicateRecords(int ClientID,long ID, string Description, string showIn);
        int CheckDuplicateCode(string Code, long ID);
        int CheckDependencyRecords(int ID);
        /// <summary>
        /// Takes no arguments, so its count is not narrowed by client.
        /// </summary>
        int GetCountOfDesignationId();
    }
}
