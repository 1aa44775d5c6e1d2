/*
 * Data access for result descriptions grouped by service type. It fetches one by ID, counts exact
 * result-type matches, pages through a service type's results in ID order, and lists them all.
 * Each method uses its own short-lived context.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
namespace LORLARIA.Data
{
    public class DLChecklistResultType : Repository<PI_ResultDescription>, IDLChecklistResultType
    {
        public PI_ResultDescription GetResultTypeById(long resultTypeId)
        {
            // The new instance is replaced by the query result, so the method returns null when no
            // row has the ID.
            PI_ResultDescription data = new PI_ResultDescription();
            using (pidevEntities db = new pidevEntities())
            {
                data = db.PI_ResultDescription.Where(a => a.ID == resultTypeId).FirstOrDefault();
            }

            return data;
        }

        public int GetDuplicateResultTypeForChecklist(int? serviceTypeId, string resultType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The count does not exclude any ID, so an existing row also counts against
                // itself. The match on result type is exact.
                return db.PI_ResultDescription.Where(a => a.ResultType == resultType && a.ServiceTypeId_CH_tblMastServiceType == serviceTypeId).Count();
            }
        }

        public List<ChecklistResultType> GetAllResultTypePaging(long serviceTypeId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Ordering by ID happens in the database. DisplayValue maps to ResultDescription,
                // and every matching row is materialized before paging.
                var data = db.PI_ResultDescription.Where(RD => RD.ServiceTypeId_CH_tblMastServiceType == serviceTypeId)
                    .OrderBy(RD => RD.ID)
                    .Select(RD => new ChecklistResultType { ID = RD.ID, ServiceTypeId = RD.ServiceTypeId_CH_tblMastServiceType, ResultType = RD.ResultType, ResultDescription = RD.DisplayValue, Color = RD.Color }).ToList();

                // The total is taken before Skip and Take, so it reflects all rows for the service
                // type.
                RecordCount = data.Count();

                return data.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public List<PI_ResultDescription> GetResultDescriptionByChecklistId(int checklistId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The argument is compared with the service type column, so callers pass a service
                // type ID.
                return db.PI_ResultDescription.Where(a => a.ServiceTypeId_CH_tblMastServiceType == checklistId).ToList();
            }
        }
    }
}
