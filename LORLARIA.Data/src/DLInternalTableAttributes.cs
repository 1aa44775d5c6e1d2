using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLInternalTableAttributes : Repository<INTERNALTABLEATTRIBUTE>, IDLInternalTableAttributes
    {
        /// <summary>
        /// This method is used to get the records set from dbset 
        /// </summary>
        /// <param name="ID">internal table id</param>
        /// <returns>list of internal table attributes</returns>
        public List<INTERNALTABLEATTRIBUTE> GetAttributesByInternalTableId(long ID)
        {
            using (var objPilib = new pidevEntities())
            {
                // Returns an empty list, never null, when the table has no attributes.
                List<INTERNALTABLEATTRIBUTE> lstInternalTableAttributes = objPilib.INTERNALTABLEATTRIBUTES.Where(a => a.ID_INTERNALTABLE == ID).Select(a => a).ToList();

                return lstInternalTableAttributes;
            }
        }
        

    }
}
