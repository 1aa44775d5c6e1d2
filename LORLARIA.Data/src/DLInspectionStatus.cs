using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Data access for inspection statuses, scoped by business vertical.
    /// </summary>
    public class DLInspectionStatus : Repository<PI_StatusInformation>, IDLInspectionStatus
    {
        /// <summary>
        /// Retrives a sorted page of the inspection statuses of a business vertical
        /// </summary>
        /// <param name="businessVerticalId">id of the business vertical</param>
        /// <returns>list of inspection status objects</returns>        
        public List<PI_StatusInformation> GetAllInspectionStatusPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            // All statuses of the vertical are loaded into memory. Search, sorting and paging then
            // run in memory rather than in the database.
            using (pidevEntities entityObject = new pidevEntities())
            {
                //get all records for specific business vertical
                var Query = (from a in entityObject.PI_StatusInformation where a.ID_BusinessVerticals == businessVerticalId orderby a.Description select a).ToList();
                // Search must not be null, because Trim is called on it. An empty or blank search
                // skips filtering.
                if (Search.Trim() != string.Empty)
                {
                    // Matching is a case-insensitive substring test on Description.
                    Query = Query.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // Only "Description ASC" and "Description DESC" are recognised. Any other sort
                // string falls back to ascending.
                switch (jtSorting)
                {
                    case "Description ASC":
                        Query = Query.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        Query = Query.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        Query = Query.OrderBy(a => a.Description).ToList();
                        break;
                }
                // The count is taken after filtering but before paging, so it is the total the
                // pager needs. With 23 matches, start 20 and size 10, three rows come back and
                // RecordCount is 23.
                RecordCount = Query.Count();
                return Query.Skip(jtStartIndex).Take(jtPageSize).ToList();

            }
        }

        /// <summary>
        /// Retrives the record's for specific id
        /// </summary>
        /// <param name="ID">unique id for inspectionstatus</param>
        /// <returns>type of inspection object</returns>        
        public PI_StatusInformation GetInspectionStatusbyID(int ID)
        {
            using (pidevEntities entityObject = new pidevEntities())
            {
                // Returns null when no status has this ID.
                return entityObject.PI_StatusInformation.Where(a => a.IDEN_ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Counts other statuses of the business vertical with the same description
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int CheckDuplicateDescription(int ID, long? businessVerticalId, string InspectionStatusDescription)
        {
            using (pidevEntities entityObject = new pidevEntities())
            {
                // Pass the status's own ID to leave it out when editing, or 0 for a new one. The
                // match is an exact description within the given vertical.
                return (entityObject.PI_StatusInformation.Where(a => a.Description == InspectionStatusDescription && ID != a.IDEN_ID && a.ID_BusinessVerticals == businessVerticalId)).Count();
            }
        }
    }
}
