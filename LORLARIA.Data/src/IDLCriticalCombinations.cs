/*
 * Declares the data-layer contract for PI_PassCutoffConfiguration records: a paged query by
 * business vertical, lookup by id, and int-returning dependency and duplicate checks.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLCriticalCombinations : IRepository<PI_PassCutoffConfiguration>
    {
        List<CriticalCombinations> GetAllCriticalCombinationsPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        PI_PassCutoffConfiguration GetCriticalCombinationbyId(long ID);
        int GetCriticalCombinationDetailsDependency(long ID);
        int GetCheckListConfigurationDependency(long ID);
        int CheckDuplicateRecords(long ID, int productId, string Name);
        /// <summary>
        /// Checks order values for duplicates within one product, excluding the given ID.
        /// </summary>
        int CheckDuplicateOrder(long ID, int productId, int order);
    }
}
