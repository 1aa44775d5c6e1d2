/*
 * Reads status, user, lookup-value, list group-by and saved-filter data and shapes each result as
 * a list of Lookup objects. Each querying method opens its own pidevEntities context in a using
 * block, filters and joins tables, and projects rows into Lookup. ToList runs before the block
 * ends, so the results are materialized before the context is disposed. The methods share no state
 * and can be called in any order. The three KPI methods query nothing.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using LORLARIA.Entity;

    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Keeps only rows for the given business vertical whose ID is in the fixed set.
        /// Description and Type both take the row's Description.
        /// </summary>
        public List<Lookup> GetAllStatusInformation(long businessVerticalId)
        {
            List<Lookup> lookups = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                // Distinct drops rows whose projected Description, Value and Type all match.
                lookups = db.PI_StatusInformation.Where(a => a.ID_BusinessVerticals == businessVerticalId
                    && (a.ID == 1  || a.ID == 7 || a.ID == 4 || a.ID == 9 || a.ID == 10 || a.ID == 16 || a.ID == 18 || a.ID == 19 || a.ID == 20 || a.ID == 21 || a.ID == 22 || a.ID == 23)
                ).AsQueryable().Select(a => new Lookup
                {
                    Description = a.Description,
                    Value = a.ID,
                    Type = a.Description
                }).Distinct().ToList();
            }

            return lookups;
        }

        /// <summary>
        /// Gets all activity status information.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns>List of Lookup objects.</returns>
        public List<Lookup> GetActivityStatusInformation(long businessVerticalId)
        {
            List<Lookup> lookups = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                lookups = db.PI_StatusInformation.Where(a => a.ID_BusinessVerticals == businessVerticalId
                    && (a.ID == 7  || a.ID == 9 || a.ID == 10 || a.ID == 29 || a.ID == 30)
                ).AsQueryable().Select(a => new Lookup
                {
                    Description = a.GroupDescription,
                    Value = a.ID,
                    Type = a.Description
                }).Distinct().ToList();
            }

            return lookups;
        }

        /// <summary>
        /// Gets all the status group information.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical id.</param>
        /// <returns>A list of Lookup class objects.</returns>
        public List<Lookup> GetStatusGroupInformation(long businessVerticalId)
        {
            List<Lookup> lookups = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                // Reads every PI_BPMActivityStatus row with no filter. StatusCode goes into
                // SubDescription.
                lookups = db.PI_BPMActivityStatus.Select(a => a).AsQueryable().Select(a => new Lookup
                {
                    Description = a.StatusDescription,
                    SubDescription = a.StatusCode,
                    Type = a.StatusDescription,
                    Value = a.ID
                }).ToList();
            }

            return lookups;
        }

        /// <summary>
        /// Builds the same projection as GetStatusGroupInformation but limits rows to a fixed set
        /// of activity-status IDs.
        /// </summary>
        public List<Lookup> GetStatusGroupInformationByID(long businessVerticalId)
        {
            List<Lookup> lookups = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                lookups = db.PI_BPMActivityStatus.Where(a => a.ID == 1 || a.ID == 2 || a.ID == 3 || a.ID == 5 || a.ID == 6 || a.ID == 7).AsQueryable().Select(a => new Lookup
                {
                    Description = a.StatusDescription,
                    SubDescription = a.StatusCode,
                    Type = a.StatusDescription,
                    Value = a.ID
                }).ToList();
            }

            return lookups;
        }

        /// <summary>
        /// Returns employees joined to a user group, optionally narrowed to those linked to one
        /// entity.
        /// </summary>
        public List<Lookup> GetUserGroupUsersList(int clientID, long parentId)
        {
            List<Lookup> lookups = new List<Lookup>();

            using (pidevEntities db = new pidevEntities())
            {
                // The inner join drops employees whose ID_PI_UserGroup matches no PI_UserGroup
                // row.
                var users = db.CH_tblEmployeeBasics.Join(db.PI_UserGroup, a => a.ID_PI_UserGroup, b => b.ID, (a, b) => a).AsQueryable();

                // A parentId of zero or less skips the entity filter and returns every grouped
                // employee.
                if (parentId > 0)
                {
                    // There is no Distinct here, so an employee with two PI_UserEntity rows for
                    // the same entity is returned twice.
                    users = users.Join(db.PI_UserEntity, a => a.EmployeeId, b => b.EmployeeId_CH_tblEmployeeBasics, (a, b) => new { a, b }).Where(a => a.b.ID_PI_Entity == parentId).Select(a => a.a).AsQueryable();
                }

                // Attribute1 carries the group ID as text so callers can tell which group each
                // user belongs to.
                lookups = users.Select(a => new Lookup
                {
                    Description = a.EmployeeName,
                    SubDescription = a.EmployeeCode,
                    Value = a.EmployeeId,
                    Attribute1 = a.ID_PI_UserGroup.ToString()
                }).ToList();
            }

            return lookups;
        }

        /// <summary>
        /// Loads values whose master row is named "DocumentType" for the client. Sorting uses the
        /// trimmed text, so " Beta" sorts as "Beta", but the returned Description keeps its spaces.
        /// </summary>
        public List<Lookup> GetAllLookupDocumentType(int clientId)
        {
            List<Lookup> lst = new List<Lookup>();

            using (pidevEntities ctx = new pidevEntities())
            {
                // The first ToList runs the query. The second Select builds Lookup objects in
                // memory.
                return (from LV in ctx.PI_LookupValues join LM in ctx.PI_LookupMaster on LV.ID_PI_LookupMaster equals LM.ID where LM.Description == "DocumentType" && LM.ClientID_CH_tblClientBasic == clientId select LV).OrderBy(x => x.Description.Trim()).ToList().Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Same pattern as GetAllLookupDocumentType, but with the "TaskSeverityStatus" master.
        /// </summary>
        public List<Lookup> GetAllLookupSeverityStatus(int clientId)
        {
            List<Lookup> lst = new List<Lookup>();

            using (pidevEntities ctx = new pidevEntities())
            {
                return (from LV in ctx.PI_LookupValues join LM in ctx.PI_LookupMaster on LV.ID_PI_LookupMaster equals LM.ID where LM.Description == "TaskSeverityStatus" && LM.ClientID_CH_tblClientBasic == clientId select LV).OrderBy(x => x.Description.Trim()).ToList().Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Same pattern as GetAllLookupDocumentType, but with the "SubTaskCategory" master.
        /// </summary>
        public List<Lookup> GetAllLookupTaskCategory(int clientId)
        {
            List<Lookup> lst = new List<Lookup>();

            using (pidevEntities ctx = new pidevEntities())
            {
                return (from LV in ctx.PI_LookupValues join LM in ctx.PI_LookupMaster on LV.ID_PI_LookupMaster equals LM.ID where LM.Description == "SubTaskCategory" && LM.ClientID_CH_tblClientBasic == clientId select LV).OrderBy(x => x.Description.Trim()).ToList().Select(a => new Lookup { Description = a.Description, Value = a.ID }).ToList();
            }
        }

        /// <summary>
        /// Finds the group-by columns of the list with the given code, client and vertical.
        /// </summary>
        public List<Lookup> GetAllLookupGroupByColumns(int clientId, int languageId, int verticalId, int userId, string listCode)
        {
            List<Lookup> lst = new List<Lookup>();

            using (pidevEntities ctx = new pidevEntities())
            {
                // Rows are ordered by ColumnOrder. Type carries the GroupByColumn name and
                // Description the display label.
                return (from gb in ctx.PI_ListsGroupByColumns join lg in ctx.PI_Lists on gb.ID_PI_Lists equals lg.ID where lg.ListCode == listCode && lg.ClientID_CH_tblClientBasic == clientId && lg.ID_Verticals == verticalId select gb).OrderBy(x => x.ColumnOrder).ToList().Select(a => new Lookup { Description = a.DisplayLabel, Value = a.ID , Type = a.GroupByColumn }).ToList();
            }
        }

        /// <summary>
        /// Returns saved filters on lists with the given code owned by the employee userId.
        /// </summary>
        public List<Lookup> GetMyfavoriteFilter(int clientId, int verticalId, int userId, string listCode)
        {
            List<Lookup> lookup = new List<Lookup>();

            using (pidevEntities ctx = new pidevEntities())
            {
                // Type holds the owning list's ID as a string.
                return (from LS in ctx.PI_Lists join LF in ctx.PI_ListsFilter on LS.ID equals LF.ID_PI_Lists where LS.ListCode == listCode && LF.EmployeeId_CH_tblEmployeeBasics == userId select LF).ToList().Select(a => new Lookup { Description = a.FilterName, Value = a.ID, Type = a.ID_PI_Lists.ToString() }).ToList();
            }
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<Lookup> GetKPIIndicator()
        {
            return new List<Lookup>();
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<Lookup> GetKPITypes()
        {
            return new List<Lookup>();
        }

        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<Lookup> GetKPIFileTypes()
        {
            return new List<Lookup>();
        }
    }
}
