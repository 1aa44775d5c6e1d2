/*
 * Reads INTERNALTABLE rows by id and checks whether a description is already used within a client,
 * opening and disposing a context for each call.
 */
using System.Linq; 
namespace LORLARIA.Data
{
    public class DLDynamicLookup : Repository<INTERNALTABLE>, IDLDynamicLookup
    {
        public INTERNALTABLE GetbyId(long Id)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Null when no row has this ID.
                return context.INTERNALTABLEs.Where(IT => IT.ID == Id).FirstOrDefault();
            }
        }

        public bool IsExists(INTERNALTABLE it)
        {
            using (pidevEntities context = new pidevEntities())
            {
                var Isexists = false;
                // An ID of 0 counts as a new record, so any row of the same client with the same
                // DESC matches; otherwise the record itself is excluded, so saving it again does
                // not report a duplicate.
                if (it.ID == 0)
                {
                    Isexists = context.INTERNALTABLEs.Any(x => x.ID_CLIENTBASIC == it.ID_CLIENTBASIC && x.DESC == it.DESC);
                }
                else
                {
                    Isexists = context.INTERNALTABLEs.Any(x => x.ID_CLIENTBASIC == it.ID_CLIENTBASIC && x.DESC == it.DESC && x.ID != it.ID);
                }
                return Isexists;

            }
        }
    }
}
