/*
 * Keeps natureza lookup rows per client. It fetches by key or by exact description, pages a
 * case-insensitive search for display, and counts duplicates and references so a caller can refuse
 * a save or delete. Writes go through the inherited repository's Add and Update. Reads each use a
 * short-lived pidevEntities context.
 */
using LORLARIA.Entity;
using PI.TranslationLayer;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLNatureza : Repository<CH_tblMastNatureza>, IDLNatureza
    {
        #region IDLNatureza Members

        public CH_tblMastNatureza GetNaturezabyID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.CH_tblMastNatureza.Where(a => a.NaturezaId == ID).FirstOrDefault();
                return data;
            }
        }

        /// <summary>
        /// Matches Description exactly, with no client filter, and returns the first key found or 0
        /// when nothing matches.
        /// </summary>
        public long GetNaturezaIDbyCode(string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var data = context.CH_tblMastNatureza.Where(a => a.Description == Description).Select(x => x.NaturezaId).FirstOrDefault();
                return data;
            }
        }

        #endregion

        #region IDLNatureza Members

        /// <summary>
        /// Same in-memory approach as the other lookup repositories: the client's rows are filtered
        /// by a case-insensitive substring, ordered by Description as jtSorting asks, counted into
        /// RecordCount, then paged with Skip and Take.
        /// </summary>
        public List<CH_tblMastNatureza> GetAllNaturezasPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var result = context.CH_tblMastNatureza.Where(a => (a.ClientID == ClientID)).OrderBy(a => a.Description).ToList();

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

        #endregion

        #region IDLNatureza Members

        public long InsertData(CH_tblMastNatureza objNatureza)
        {
            Add(objNatureza);
            // Returns the key as found on objNatureza after Add; its value is whatever Add leaves
            // there.
            return objNatureza.NaturezaId;
        }

        public long UpdateData(CH_tblMastNatureza objNatureza)
        {
            Update(objNatureza);
            return objNatureza.NaturezaId;
        }

        #endregion

        #region IDLNatureza Members

        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // A nonzero count means another row of this client already uses the description,
                // ignoring case. The row being edited is left out by its own ID.
                var result = context.CH_tblMastNatureza.Where(a => (a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.NaturezaId != ID)).Count();
                return result;
            }
        }

        #endregion

        #region IDLNatureza Members

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                int result = 0;

                // Project objects are checked first and returned on their own when any exist. The
                // result is therefore the count from the first table with references, not the sum.
                // Example: 2 project objects and 5 establishments give 2; 0 project objects and 5
                // establishments give 5.
                result = context.CH_tblProjectObjects.Where(a => (a.NaturezaId == ID)).Count();

                if (result > 0)
                {
                    return result;
                }

                result = context.PI_Establishment.Where(a => (a.NaturezaId_CH_tblMastNatureza == ID)).Count();

                return result;
            }
        }

        #endregion
    }
}
