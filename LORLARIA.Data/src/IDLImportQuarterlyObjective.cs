/*
 * Declares the repository for PI_QuaterlyObjectiveImport records. It has save and insert calls
 * that return a long, a paged list bounded by two dates, a count keyed by file name, and delete
 * and read by id. Year and quarter for one import come back as strings.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLImportQuarterlyObjective : IRepository<PI_QuaterlyObjectiveImport>
    {
        long SaveQuaterlyObjectiveImport(PI_QuaterlyObjectiveImport objData);

        List<PI_QuaterlyObjectiveImport> GetImportDetailsPaging(string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount);
        int GetImportFileExistCount(string filename);

        bool DeleteImportDetailsRecords(long ID);

        /// <summary>
        /// It takes no arguments, so which records it touches is decided by the implementation
        /// alone.
        /// </summary>
        long RollBackActive();

        PI_QuaterlyObjectiveImport GetImportRecordById(long importId);
        long InsertData(PI_QuaterlyObjectiveImport objImport);
        string GetYear(long importId);
        string GetQuarter(long importId);
    }
}
