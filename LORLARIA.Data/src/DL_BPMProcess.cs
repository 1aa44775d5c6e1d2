/*
 * Data-access class for BPM process entities, built on the generic Repository base.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity;



namespace LORLARIA.Data
{
    public class DL_BPMProcess : Repository<LORLARIA.Entity.PI_BPMProcess>, IDLBPMProcess
    {
        /// <summary>
        /// Returns a new empty list on every call; none of the arguments is read, and RecordCount
        /// keeps whatever value the caller passed in.
        /// </summary>
        public List<LORLARIA.Entity.PI_BPMProcess> GetAllBPMProcess(long GetAllBPMProcessint, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            List<LORLARIA.Entity.PI_BPMProcess> lstAlerts = new List<LORLARIA.Entity.PI_BPMProcess>();
            return lstAlerts;
        }

    }
}
