using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// One item (value) of a configurable lookup list.
    /// </summary>
    public class BLLookupItems
    {
        public int Value { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// The items of the lookup lookupId, in description order. The lookup values have no
        /// parent of their own, so every item is returned; the callers pass 0 for parentId.
        /// </summary>
        public List<BLLookupItems> GetLookUpDataItems(int lookupId, int parentId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.PI_LookupValues.Where(a => a.ID_PI_LookupMaster == lookupId).OrderBy(a => a.Description).ToList()
                    .Select(a => new BLLookupItems { Value = (int)a.ID, Description = a.Description }).ToList();
            }
        }
    }
}
