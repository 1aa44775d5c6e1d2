/*
 * Reads the detail rows of one pass-cutoff configuration. It fetches a row by ID, lists a
 * configuration's rows in pages ordered by NCCount, and counts rows that would duplicate a Result
 * within the same configuration.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCriticalCombinationsDetails : Repository<PI_PassCutoffConfigurationDetails>, IDLCriticalCombinationsDetails
    {
        public PI_PassCutoffConfigurationDetails GetCriticalCombinationDetailsbyId(long ID)
        {
            using (var db = new pidevEntities())
            {

                // Returns null when no detail row has this ID.
                PI_PassCutoffConfigurationDetails _Details = db.PI_PassCutoffConfigurationDetails.Where(a => a.ID == ID).FirstOrDefault();
                return _Details;
            }
        }

        public List<CriticalCombinationsDetails> GetAllCriticalCombinationsDetailsPaging(long ID, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var db = new pidevEntities())
            {
                // All details of the configuration are loaded and ordered ascending by NCCount
                // before paging, with no search filter.
                var CriticalCombinations = (from PC in db.PI_PassCutoffConfigurationDetails
                                            where PC.ID_PI_PassCutoffConfiguration == ID
                                            orderby PC.NCCount
                                            select new CriticalCombinationsDetails
                                            {
                                                ID = PC.ID,
                                                CriticalCombinationID = PC.ID_PI_PassCutoffConfiguration,
                                                NCCount = PC.NCCount,
                                                Operation = PC.Operation,
                                                Result = PC.Result,
                                                DisplayText = PC.DisplayText,
                                            }).ToList();

                // The count covers every detail of the configuration; Skip/Take then return one
                // page, e.g. start 0 and size 10 give the ten lowest NCCount rows.
                RecordCount = CriticalCombinations.Count();
                return CriticalCombinations.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public int CheckDuplicateRecords(long id ,string result, long criticalcombinationId)
        {
            using (var db = new pidevEntities())
            {

                // Result must be unique within a configuration; the row's own id is excluded, so
                // editing it without changing Result counts 0.
                var count = db.PI_PassCutoffConfigurationDetails.Where(a => a.Result ==result && a.ID_PI_PassCutoffConfiguration == criticalcombinationId && a.ID != id).Count();
                return count;
            }
        }
    }
}
