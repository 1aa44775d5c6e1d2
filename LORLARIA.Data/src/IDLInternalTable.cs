/*
 * Declares the repository for INTERNALTABLEVALUE records. It has reads by id, as an entity or as
 * an InternalTables view, insert and update returning a long, and lookup lists. It also has a
 * paged list under a parent id and two duplicate checks.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
        public interface IDLInternalTable : IRepository<INTERNALTABLEVALUE>
        {
                 INTERNALTABLEVALUE GetInternalTableValue(long pkId);

                 LORLARIA.Entity.InternalTables GetInternalTableValuebyId(long pkId);

                 long InsertData(INTERNALTABLEVALUE objinternal);

                 long UpdateData(INTERNALTABLEVALUE objinternal);

                 List<LORLARIA.Entity.Lookup> GetEntityType();

                 List<LORLARIA.Entity.Lookup> GetAllInternalTables(int ClientID);

                 /// <summary>
                 /// pageSize comes before pageIndex here, the opposite of the start-index-then-size
                 /// order used in the other paged calls.
                 /// </summary>
                 List<LORLARIA.Entity.InternalTables> GetAllInternalTablesByMasterID(string filterCondition, int pageSize, int pageIndex, long parentId, ref long recordCount);

                 /// <summary>
                 /// Returns an int, while InternalValueIsExists below returns a bool and takes no
                 /// Code argument.
                 /// </summary>
                 int CheckDuplicateInternalValues(long CategoryID, long pkID, string Code, string Description);
                 bool InternalValueIsExists(long ID, long CategoryID, string description);

        }
}
