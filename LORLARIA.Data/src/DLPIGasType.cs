/*
 * Handles gas-type rows per client. It provides lookup by key, a search page built in memory,
 * duplicate and usage counts, and insert and update through the inherited repository. Every read
 * opens its own pidevEntities context and disposes it before returning.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLPIGasType : Repository<PI_GasType>, IDLPIGasType
    {
        public PI_GasType GetGasTypebyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_GasType.Where(a => a.ID == ID).FirstOrDefault();
                return data;
            }
        }
        public List<PI_GasType> GetAllGasTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // All of the client's rows are read before filtering. Paging cost therefore grows
                // with the size of the client's table, not with the page size.
                var result = context.PI_GasType.Where(a => (a.ClientID == ClientID)).OrderBy(a => a.Description).ToList();

                if (Search.Trim() != string.Empty)
                {
                    result = result.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

                // Anything other than "Description DESC" gives ascending order.
                switch (jtSorting)
                {
                    case "Description ASC":
                        result = result.OrderBy(a => a.Description).ToList(); break;

                    case "Description DESC":
                        result = result.OrderByDescending(a => a.Description).ToList(); break;

                    default:
                        result = result.OrderBy(a => a.Description).ToList(); break;
                }

                RecordCount = result.Count();

                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public long InsertData(PI_GasType objGasType)
        {
            Add(objGasType);
            // The returned ID is read from objGasType after Add runs.
            return objGasType.ID;
        }

        public long UpdateData(PI_GasType objGasType)
        {
            Update(objGasType);
            return objGasType.ID;
        }

        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // The description comparison ignores case, so "Argon" and "ARGON" count as
                // duplicates within the same client; the row's own ID is excluded.
                var result = context.PI_GasType.Where(a => (a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.ID != ID)).Count();
                return result;
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Usage is measured only by project basics rows that reference this gas type.
                var result = context.CH_tblProjectBasics.Where(a => (a.ID_PI_GasType == ID)).Count();
                return result;
            }
        }
    }
}
