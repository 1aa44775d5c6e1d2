/*
 * Declares lookup by id and a bool existence check for INTERNALTABLE records.
 */
namespace LORLARIA.Data
{
    public interface IDLDynamicLookup : IRepository<INTERNALTABLE>
    {
        INTERNALTABLE GetbyId(long Id);
        bool IsExists(INTERNALTABLE it);        
    }
}
