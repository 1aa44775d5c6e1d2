/*
 * Declares the repository for INTERNALTABLEATTRIBUTE, adding one read of all attributes for an
 * internal table id.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLInternalTableAttributes : IRepository<INTERNALTABLEATTRIBUTE>
    {
        List<INTERNALTABLEATTRIBUTE> GetAttributesByInternalTableId(long ID);  
       


    }
  
}
