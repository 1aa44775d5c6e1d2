/*
 * Declares the repository for PI_LookupValues with a paged list under one lookup master, a read by
 * id, a duplicate-description check and insert. The paged list returns RecordCount through out,
 * not ref, so the caller need not assign it first and the implementation must assign it before
 * returning.
 */
using System;
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLLookUpValues : IRepository<PI_LookupValues>
    {
        //GetAllLkpValuesPaging
        List<PI_LookupValues> GetAllLookUpValuesPaging(string Search, Int64 LookUpMasterID, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);
        PI_LookupValues GetLookUpValuesbyID(long ID);

        /// <summary>
        /// Takes the record's own id together with its lookup master id, so the duplicate check is
        /// scoped to one master.
        /// </summary>
        int CheckDuplicateRecord(long ID, long ID_PI_LookupMaster, string Description);
        long InsertData(PI_LookupValues objLookUpValues);
    }
}
