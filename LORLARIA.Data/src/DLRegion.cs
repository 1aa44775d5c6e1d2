/*
 * Data access for region master rows. It offers a lookup by id, a searchable, sorted and paged
 * list for one client, insert, update and delete through the inherited Repository methods, and two
 * counts that callers can run before saving or deleting. The first count finds case-insensitive
 * duplicate descriptions. The second finds rows in other tables that reference the region. Each
 * query opens its own pidevEntities context and materialises results before that context is
 * disposed.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLRegion : Repository<CH_tblMastRegions>, IDLRegion
    {     
        /// <summary>
        /// Function to get region object based on id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public CH_tblMastRegions GetRegionbyID(long ID)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // FirstOrDefault yields null when no region has this id.
                CH_tblMastRegions objMASTRegions = DataEntities.CH_tblMastRegions.Where(a => a.RegionId == ID).FirstOrDefault();
                return objMASTRegions;
            }

        }

        /// <summary>
        /// Function to get all records
        /// </summary>
        /// <param name="ClientID"></param>
        /// <returns></returns>
        public List<CH_tblMastRegions> GetAllRegionsPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                // Only the filter by client runs in the database; ToList pulls all of that
                // client's regions into memory, and the search, sort, count and paging below run
                // as LINQ to Objects.
                IEnumerable<CH_tblMastRegions> lstRegions = DataEntities.CH_tblMastRegions.Where(a => a.ClientID == ClientID).OrderBy(a => a.Description).ToList();
                // Search must not be null; an empty or whitespace-only string skips the filter.
                if (Search.Trim() != string.Empty)
                {
                    // Case-insensitive substring match, so a search of "nor" keeps a region
                    // described "North".
                    lstRegions = lstRegions.Where(a => a.Description.ToLower().Contains(Search.ToLower())).OrderBy(a => a.Description).ToList();
                }
                // Only these two exact strings are recognised; any other value, including null,
                // falls to ascending description order.
                switch (jtSorting)
                {
                    case "Description ASC":lstRegions = lstRegions.OrderBy(a => a.Description).ToList();break;
                    case "Description DESC":lstRegions = lstRegions.OrderByDescending(a => a.Description).ToList();break;
                    default:lstRegions = lstRegions.OrderBy(a => a.Description).ToList();break;

                }
               
                // RecordCount is the total after filtering but before paging: with 45 matches,
                // start 20 and size 10, it is 45 and the page holds matches 21 to 30.
                RecordCount = lstRegions.Count();
                // A start index past the end returns an empty list.
                return lstRegions.Skip(jtStartIndex).Take(jtPageSize).ToList();


            }
        }

        /// <summary>
        /// Function to insert record in data base
        /// </summary>
        /// <param name="objRegions"></param>
        /// <returns></returns>
        public long InsertData(CH_tblMastRegions objRegions)
        {
            
            Add(objRegions);

            // Returns RegionId as it reads after Add has run.
            return objRegions.RegionId;
        }

        /// <summary>
        /// Function to update record in data base
        /// </summary>
        /// <param name="objRegions"></param>
        /// <returns></returns>
        public long UpdateData(CH_tblMastRegions objRegions)
        {
            Update(objRegions);
            return objRegions.RegionId;

        }

        public void DeleteRegions(long ID)
        {
            CH_tblMastRegions objMASTRegions = new CH_tblMastRegions();

            using (pidevEntities DataEntities = new pidevEntities())
            {
                // The row is fetched here and this context is disposed before Remove runs, so
                // Remove gets an entity that this context no longer tracks.
                objMASTRegions = DataEntities.CH_tblMastRegions.Where(l => l.RegionId == ID).FirstOrDefault();

            }

            Remove(objMASTRegions);

        }

        /// <summary>
        /// Returns how many other regions of the same client share this description, ignoring case.
        /// The row with ID is left out, so when editing you pass the region's own id to keep it
        /// from counting itself. A result of 0 means the description is free.
        /// </summary>
        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (pidevEntities DataEntities = new pidevEntities())
            {
                return DataEntities.CH_tblMastRegions.Where(a => a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.RegionId != ID).OrderBy(a => a.Description).Count();
            }
        }

        /// <summary>
        /// Checks five referencing tables in a fixed order and returns the count from the first one
        /// with any match. For example, 0 employee links and 3 entities returns 3 without querying
        /// the later tables. It returns 0 only when no table refers to the region.
        /// </summary>
        public int CheckDependencyRecords(int ID)
        {
            int recordCount = 0;

            using (pidevEntities DataEntities = new pidevEntities())
            {
                recordCount = DataEntities.CH_tblEmployeeRegions.Where(a => a.RegionId == ID).Count();
                if (recordCount > 0)
                {
                    return recordCount;
                }

                recordCount = DataEntities.PI_Entity.Where(a => a.RegionId_CH_tblMastRegions == ID).Count();
                if (recordCount > 0)
                {
                    return recordCount;
                }

                recordCount = DataEntities.CH_tblProjectObjects.Where(a => a.RegionId_CH_tblMastRegions == ID).Count();
                if (recordCount > 0)
                {
                    return recordCount;
                }

                recordCount = DataEntities.PI_Establishment.Where(a => a.RegionId_CH_tblMastRegions == ID).Count();
                if (recordCount > 0)
                {
                    return recordCount;
                }

                recordCount = DataEntities.PI_PostalCode.Where(a => a.RegionId_CH_tblMastRegions == ID).Count();
                if (recordCount > 0)
                {
                    return recordCount;
                }

                // Reached only when every check above found 0.
                return recordCount;

            }
        }
    }
}
