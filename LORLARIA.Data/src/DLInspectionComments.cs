/*
 * Serves inspection comments by schedule id for the data layer. Both methods, as written, build
 * and return a new empty list without reading any data, whatever scheduleId is passed.
 */
using System.Collections.Generic;
using LORLARIA.Entity;
using CH.Business;

namespace LORLARIA.Data
{
    public class DLInspectionComments : Repository<INSPECTIONCOMMENT>, LORLARIA.Data.IDLInspectionComments
    {

        public List<LORLARIA.Entity.InspectionComments> GetAllInspectionCommentsbyScheduleId(int scheduleId)
        {
            List<LORLARIA.Entity.InspectionComments> lstAllComments = new List<LORLARIA.Entity.InspectionComments>();
            return lstAllComments;
        }

        public List<LORLARIA.Entity.InspectionComments> GetAllInspectionCommentsNew(int scheduleId)
        {
            List<LORLARIA.Entity.InspectionComments> lstAllComments = new List<LORLARIA.Entity.InspectionComments>();
            return lstAllComments;
        }

    }
}
