using System.Collections.Generic;

namespace LORLARIA.Business
{
    /// <summary>
    /// The documents a user can open from the front office.
    /// </summary>
    public class Documentlist
    {
        public List<DocumentsFOAccess> Documents { get; set; }
    }
}
