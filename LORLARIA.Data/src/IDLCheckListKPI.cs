/*
 * Declares the data-layer contract for PI_ChecklistKPI records: code and id lookups, a paged query
 * that writes RecordCount back through ref, insert and update returning long, and duplicate and
 * dependency checks returning int.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLCheckListKPI : IRepository<PI_ChecklistKPI>
    {
        /// <summary>
        /// BusinessVerticalId is a nullable long here and in the paged query, so null is an
        /// accepted argument.
        /// </summary>
        List<ChecklistKPI> GetAllKPIDetails(long? BusinessVerticalId);
        string GetKPICodebyId(long Id);
        bool isExistsKPICode(string KPICode);
        long GetIdbyKPICode(string KPICode);
        PI_ChecklistKPI GetChecklistKPIbyID(long ID);
        List<PI_ChecklistKPI> GetAllChecklistKPIPaging(long? BusinessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_ChecklistKPI objLocation);
        long UpdateData(PI_ChecklistKPI objLocation);
        void DeleteChecklistKPI(long ID);
        int CheckDuplicateCode(long ID, string Code);
        int CheckDuplicateDescription(long ID, string Description);
        /// <summary>
        /// Takes an int ID while the other members use long, so a long id needs an explicit cast to
        /// call it.
        /// </summary>
        int CheckDependencyRecords(int ID);
    }
}
