/*
 * Declares the repository for INSPECTIONCOMMENT records, adding two reads that each take an int
 * schedule id and return a list of InspectionComments.
 */
using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLInspectionComments : IRepository<INSPECTIONCOMMENT>
    {
        List<LORLARIA.Entity.InspectionComments> GetAllInspectionCommentsbyScheduleId(int scheduleId);
        List<LORLARIA.Entity.InspectionComments> GetAllInspectionCommentsNew(int scheduleId);
    }
}
