/*
 * Declares the data-layer contract for PI_PassCutoffConfigurationDetails records: a paged query
 * under a parent id, a lookup and a duplicate check.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLCriticalCombinationsDetails : IRepository<PI_PassCutoffConfigurationDetails>
    {
        List<CriticalCombinationsDetails> GetAllCriticalCombinationsDetailsPaging(long ID, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        PI_PassCutoffConfigurationDetails GetCriticalCombinationDetailsbyId(long ID);
        /// <summary>
        /// Scopes the duplicate check on result text to one critical combination id.
        /// </summary>
        int CheckDuplicateRecords(long id, string result, long criticalcombinationId);
    }
}
