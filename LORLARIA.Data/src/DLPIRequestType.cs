/*
 * Manages request types per client, with the same lookup, search paging, and duplicate and
 * dependency counts as the sibling repositories. It adds a step that clears the client's default
 * flag. That reset saves through its own context, separately from the repository's Add and Update.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLPIRequestType : Repository<PI_RequestType>, IDLPIRequestType
    {
        public PI_RequestType GetRequestTypebyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_RequestType.Where(a => a.ID == ID).FirstOrDefault();
                return data;
            }
        }

        public List<PI_RequestType> GetAllRequestTypesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Rows are sorted here, again after filtering, and once more in the switch. The
                // switch decides the final order.
                var result = context.PI_RequestType.Where(a => (a.ClientID == ClientID)).OrderBy(a => a.Description).ToList();

                if (Search.Trim() != string.Empty)
                {
                    result = result.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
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

                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public long InsertData(PI_RequestType objRequestType)
        {
            Add(objRequestType);
            return objRequestType.ID;
        }

        public long UpdateData(PI_RequestType objRequestType)
        {
            Update(objRequestType);
            return objRequestType.ID;
        }

        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // ID excludes the row being edited, so that row does not count as its own
                // duplicate.
                var result = context.PI_RequestType.Where(a => (a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.ID != ID)).Count();
                return result;
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // References are looked up in CH_tblAgendamentor only.
                var result = context.CH_tblAgendamentor.Where(a => (a.ID_PI_RequestType == ID)).Count();
                return result;
            }
        }

        /// <summary>
        /// Sets IsDefault to false on every default row of the client and saves; when there are
        /// none, nothing is saved. The result is always true, so it carries no success information.
        /// Afterwards the client has no default request type until one is set again.
        /// </summary>
        public bool UpdateExistingDefaultStatus(int clientID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.PI_RequestType.Where(a => a.IsDefault == true && a.ClientID == clientID).ToList();
                if (data.Count > 0)
                {
                    data.ForEach(x => x.IsDefault = false);
                    // The rows were loaded by this context, so it tracks the flag changes, and one
                    // SaveChanges call writes them all.
                    context.SaveChanges();
                }

                return true;
            }
        }
    }
}
