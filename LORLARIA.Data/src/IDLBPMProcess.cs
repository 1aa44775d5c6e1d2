/*
 * Adds one paged, sortable listing of BPM process rows, which returns a count through its ref
 * parameter.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLBPMProcess : IRepository<PI_BPMProcess>
    {
        List<PI_BPMProcess> GetAllBPMProcess(long GetAllBPMProcess, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
    }
}
