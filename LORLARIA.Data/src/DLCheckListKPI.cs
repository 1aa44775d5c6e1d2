/*
 * Reads, pages, checks for duplicates and deletes checklist KPI records scoped to a business
 * vertical. Reads open a fresh pidevEntities context per call. Inserts, updates and deletes go
 * through the inherited repository methods Add, Update and Remove. Paging loads every KPI of the
 * vertical into memory, then filters, sorts, counts and slices the list there. Code lookups let
 * callers map between a KPI's code and its ID, returning null or 0 when nothing matches.
 */
using CH.Business.Core;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLCheckListKPI : Repository<PI_ChecklistKPI>, IDLCheckListKPI
    {
        #region Public Methods

        public PI_ChecklistKPI GetChecklistKPIbyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no KPI has this ID.
                return db.PI_ChecklistKPI.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        public List<PI_ChecklistKPI> GetAllChecklistKPIPaging(long? BusinessVerticalId, string Search, Int32 jtStartIndex, Int32 jtPageSize, string jtSorting, ref Int64 RecordCount)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The whole vertical is materialised here; filtering, sorting and paging below all
                // act on this in-memory list. Search must not be null, because Trim is called on
                // it.
                List<PI_ChecklistKPI> lstChecklistKPI = db.PI_ChecklistKPI.Where(a => a.ID_BusinessVerticals == BusinessVerticalId).OrderBy(a => a.Description).ToList();

                //Filtering
                if (Search.Trim() != string.Empty)
                {
                    // This runs in memory; a null Description, Code or Usage, or a SortOrder
                    // without a value, is skipped rather than matched.
                    lstChecklistKPI = lstChecklistKPI.Where(a => (a.Description != null && a.Description.ToLower().Contains(Search.ToLower())) ||
                                                                 (a.Code != null && a.Code.ToLower().Contains(Search.ToLower())) ||
                                                                 (a.Usage != null && a.Usage.ToLower().Contains(Search.ToLower())) ||
                                                                 (a.SortOrder.HasValue && a.SortOrder.Value.ToString().Contains(Search))).OrderBy(a => a.Description).ToList();
                }

                //Sorting
                switch (jtSorting)
                {
                    // The sort keys match the strings a grid sends, such as "Code DESC". Any other
                    // value, including null, falls to the default Description ascending.
                    case "Description ASC":
                        lstChecklistKPI = lstChecklistKPI.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        lstChecklistKPI = lstChecklistKPI.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "Code ASC":
                        lstChecklistKPI = lstChecklistKPI.OrderBy(a => a.Code).ToList();
                        break;
                    case "Code DESC":
                        lstChecklistKPI = lstChecklistKPI.OrderByDescending(a => a.Code).ToList();
                        break;
                    default:
                        lstChecklistKPI = lstChecklistKPI.OrderBy(a => a.Description).ToList();
                        break;
                }

                // RecordCount is taken after filtering and before paging. With 45 matches,
                // jtStartIndex 40 and jtPageSize 10, RecordCount is 45 and 5 rows come back.
                RecordCount = lstChecklistKPI.Count();
                return lstChecklistKPI.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public long InsertData(PI_ChecklistKPI objChecklistKPI)
        {
            Add(objChecklistKPI);
            // The ID is read after Add returns, so it holds whatever key the entity carries at
            // that point.
            return objChecklistKPI.ID;
        }

        public long UpdateData(PI_ChecklistKPI objChecklistKPI)
        {
            Update(objChecklistKPI);
            return objChecklistKPI.ID;
        }

        public void DeleteChecklistKPI(long ID)
        {
            // The placeholder object is replaced by the lookup result. When no row has this ID,
            // null is what gets passed to Remove.
            PI_ChecklistKPI a = new PI_ChecklistKPI();
            using (pidevEntities db = new pidevEntities())
            {
                a = db.PI_ChecklistKPI.Where(l => l.ID == ID).FirstOrDefault<PI_ChecklistKPI>();
            }
            // The lookup context is disposed before Remove runs, so the entity handed over is no
            // longer tracked by it.
            Remove(a);
        }

        public int CheckDuplicateCode(long ID, string Code)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Both sides are lower-cased, so "ab1" clashes with "AB1". The row with the given
                // ID is excluded, which lets a record keep its own code on update. Any result
                // above 0 means another KPI already uses the code.
                return db.PI_ChecklistKPI.Where(a => a.Code.ToLower() == Code.ToLower() && a.ID != ID).Count();
            }
        }

        public int CheckDuplicateDescription(long ID, string Description)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Same duplicate rule as for Code, applied to Description.
                return db.PI_ChecklistKPI.Where(a => a.Description.ToLower() == Description.ToLower() && a.ID != ID).Count();
            }
        }

        public int CheckDependencyRecords(int ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts checklist configurations that reference this KPI; 0 means none do.
                return db.PI_ChecklistConfiguration.Where(a => a.ID_PI_ChecklistKPI == ID).Count();
            }
        }

        public List<ChecklistKPI> GetAllKPIDetails(long? BusinessVerticalId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                List<ChecklistKPI> allChecklistKPIlist = new List<ChecklistKPI>();
                // For Code "K1" and Description "Speed", CodeDescription is "K1    - Speed". A
                // null Description gives "K1    - ".
                allChecklistKPIlist = db.PI_ChecklistKPI.Where(a => a.ID_BusinessVerticals == BusinessVerticalId)
                                                        .Select(a => new ChecklistKPI
                                                        {
                                                            ID = a.ID,
                                                            Code = a.Code,
                                                            CodeDescription = a.Code + "    - " + (a.Description == null ? "" : a.Description)
                                                        }).ToList();
                return allChecklistKPIlist;
            }
        }

        public string GetKPICodebyId(long Id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no KPI has this ID.
                string KPICode = db.PI_ChecklistKPI.Where(a => a.ID == Id).Select(a => a.Code).FirstOrDefault<String>();
                return KPICode;
            }
        }

        public bool isExistsKPICode(string KPICode)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Only the argument is trimmed; the stored code is compared as it is, with no case
                // change in the code.
                return db.PI_ChecklistKPI.Any(a => a.Code == KPICode.Trim());
            }
        }

        public long GetIdbyKPICode(string KPICode)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns 0 when no KPI has the trimmed code.
                long KPIId = db.PI_ChecklistKPI.Where(a => a.Code == KPICode.Trim()).Select(a => a.ID).FirstOrDefault<long>();
                return KPIId;
            }
        }


        #endregion
    }
}
