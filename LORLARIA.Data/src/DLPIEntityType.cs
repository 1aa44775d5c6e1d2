/*
 * Manages entity-type rows per client, following the pattern of the other lookup repositories: key
 * lookup, in-memory search and paging, duplicate and reference counts, and insert, update and
 * delete through the repository. Delete first loads the row in its own context and then passes it
 * to Remove.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLPIEntityType : Repository<PI_EntityType>, IDLPIEntityType
    {
        public PI_EntityType GetEntityTypebyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_EntityType.Where(a => a.ID == ID).FirstOrDefault();
                return data;
            }
        }

        public List<PI_EntityType> GetAllEntityTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var result = context.PI_EntityType.Where(a => (a.ClientID == ClientID)).OrderBy(a => a.Description).ToList();

                if (Search.Trim() != string.Empty)
                {
                    // Here a term matches if it appears in either Description or EntityType, with
                    // both compared in lower case; sorting still uses Description only.
                    result = result.Where(a => a.Description.ToLower().Contains(Search.ToLower()) || a.EntityType.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }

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

                // Example: 12 rows after the search with jtStartIndex 0 and jtPageSize 10 give
                // RecordCount 12 and the first 10 rows.
                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public long InsertData(PI_EntityType objEntityType)
        {
            Add(objEntityType);
            return objEntityType.ID;
        }

        public long UpdateData(PI_EntityType objEntityType)
        {
            Update(objEntityType);
            return objEntityType.ID;
        }

        public void DeleteEntityType(long ID)
        {
            PI_EntityType obj = new PI_EntityType();
            using (pidevEntities context = new pidevEntities())
            {
                // If no row has this ID, obj is null when it reaches Remove.
                obj = context.PI_EntityType.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(obj);
        }

        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Excluding the row's own ID lets an unchanged description pass on update. For a
                // new row, the ID passed must match no existing row, or that row is skipped.
                var result = context.PI_EntityType.Where(a => (a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.ID != ID)).Count();
                return result;
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Counts entities of this type; a count above zero means the type is still in use.
                var result = context.PI_Entity.Where(a => (a.ID_PI_EntityType == ID)).Count();
                return result;
            }
        }
    }
}
