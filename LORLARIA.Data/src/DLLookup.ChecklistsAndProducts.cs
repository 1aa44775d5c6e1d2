/*
 * Builds lookup lists of description/value pairs for checklists, clusters, functional users,
 * statuses, list-setting columns and products within the DLLookup partial class. Most methods open
 * a short-lived pidevEntities context, compose a LINQ query and materialize it with ToList before
 * the context is disposed. Products instead come from a stored procedure run through
 * DLADOConnection. Two private helpers narrow entity or establishment queries to a user's
 * assignments. The paged user lookup orders before skipping and reports the pre-paging total
 * through a ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity.Criteria;
using TL = PI.TranslationLayer.TranslationLayer;
using LORLARIA.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Joins checklist service types to the client's master service types and keeps rows that
        /// are active, allowed to execute and not templates. A null IsTemplate counts as not a
        /// template.
        /// </summary>
        public List<Lookup> GetAllLookupChecklist(int clientId, int languageId, int verticalId, long ParentID)
        {
            List<Lookup> result = new List<Lookup>();
            using (pidevEntities _db = new pidevEntities())
            {
                var row = (from C in _db.CH_tblMastserviceType
                           join P in _db.PI_TblMasterServiceType on C.PIServiceTypeId equals P.PIServiceTypeId
                           where P.ClientID_CH_tblClientBasic == clientId
                           && (C.IsTemplate == null || C.IsTemplate == false)
                           && C.Active == true && C.IsAllowExecution == true
                           orderby C.ServiceType
                           select C);
                // A ParentID of zero or below keeps every parent type. A positive value keeps only
                // checklists under that master service type.
                if (ParentID > 0)
                {
                    row = row.Where(a => a.PIServiceTypeId == ParentID);
                }

                // Distinct works on the projected Description/Value pairs, so a checklist repeated
                // by the join appears once. The final OrderBy sorts the distinct results by
                // description.
                return row.Select(a => new Lookup() { Description = a.ServiceType, Value = a.ServiceTypeId }).Distinct().OrderBy(a => a.Description).ToList();
            }
        }
        public List<Lookup> GetAllLookupChecklist(int clientId, int languageId, int verticalId, string parentIDs)
        {
            List<Lookup> result = new List<Lookup>();
            using (pidevEntities _db = new pidevEntities())
            {
                var row = (from C in _db.CH_tblMastserviceType
                           join P in _db.PI_TblMasterServiceType on C.PIServiceTypeId equals P.PIServiceTypeId
                           where P.ClientID_CH_tblClientBasic == clientId
                           && (C.IsTemplate == null || C.IsTemplate == false)
                           && C.Active == true && C.IsAllowExecution == true
                           orderby C.ServiceType
                           select C);
                if (!string.IsNullOrEmpty(parentIDs))
                {
                    // Each comma-separated piece goes through Convert.ToInt32, so "3,7" becomes
                    // [3, 7]. A piece that is not an integer, such as the empty piece in "3,,7",
                    // throws FormatException.
                    var P = parentIDs.Split(',').Select(a => Convert.ToInt32(a)).ToList();
                    if (P.Count() > 0)
                    {
                        // Joining against the in-memory ID list keeps only rows whose
                        // PIServiceTypeId is listed. Repeated IDs such as "3,3" duplicate the
                        // matches, and the Distinct below removes those duplicates.
                        row = row.Join(P, a => a.PIServiceTypeId, p => p, (a, p) => a);
                    }
                }
                // Results are de-duplicated on description and value, and no sort is applied after
                // Distinct in this overload.
                return row.Select(a => new Lookup() { Description = a.ServiceType, Value = a.ServiceTypeId }).Distinct().ToList();
            }
        }
        public List<Lookup> GetAllLookupCluster(int clientId, int languageId, int verticalId, long ParentID)
        {
            List<Lookup> result = new List<Lookup>();
            using (pidevEntities _db = new pidevEntities())
            {
                // Returns every active cluster by name, with no filter on client or parent.
                return _db.PI_Cluster.Where(PC => PC.IsActive == true).OrderBy(PC => PC.Name).Select(PC => new Lookup() { Description = PC.Name, Value = PC.ID }).Distinct().ToList();
            }

        }


        /// <summary>
        /// Returns a new empty list without touching the database.
        /// </summary>
        public List<Lookup> GetAllLookupCommissionPlans(int clientId, int languageId, int verticalId, int year, string quarter)
        {
            List<Lookup> result = new List<Lookup>();
            return result;
        }
        public List<Lookup> GetAllLookUpFunctionalUsers(int clientId, int languageId, int verticalId, long parentId, string Type, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> result = new List<Lookup>();
            using (pidevEntities _db = new pidevEntities())
            {
                IQueryable<CH_tblEmployeeBasics> mergedObjects;
                // "ENTEST" takes active employees whose designation has any non-null ShownIn. Any
                // other Type needs an exact ShownIn match, so a null Type matches no rows.
                if (Type == "ENTEST")
                {
                    mergedObjects = _db.CH_tblEmployeeBasics.Join(_db.CH_tblMastDesignation
                     , EB => EB.DesignationId
                     , DE => DE.DesignationId
                     , (EB, DE) => new { EB, DE })
                               .Where(h => h.DE.ShownIn != null
                                && h.EB.IsActive == true)
                                .Select(h => h.EB);
                }
                else
                {
                    mergedObjects = _db.CH_tblEmployeeBasics.Join(_db.CH_tblMastDesignation
                    , EB => EB.DesignationId
                    , DE => DE.DesignationId
                    , (EB, DE) => new { EB, DE })
                                 .Where(h => h.DE.ShownIn == Type && h.DE.ShownIn != null
                                  && h.EB.IsActive == true)
                                  .Select(h => h.EB);
                }

                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // Lowering both sides gives a case-insensitive substring match on the employee
                    // name.
                    mergedObjects = mergedObjects.Where(EB => EB.EmployeeName.ToLower().Contains(filterCondition.ToLower()));
                }
                mergedObjects = mergedObjects.OrderBy(a => a.EmployeeName);
                // Paging is zero-based: with pageSize 20 and pageIndex 2, rows 41 to 60 are
                // returned. Ordering by name first keeps pages stable, and recordCount holds the
                // total before paging.
                recordCount = mergedObjects.LongCount();
                return mergedObjects.Skip(pageSize * pageIndex).Take(pageSize).Select(BP => new Lookup() { Description = BP.EmployeeName, Value = BP.EmployeeId }).ToList();
            }

        }

        #region SecurityFilter
        /// <summary>
        /// A userId of 0 returns the query unchanged. Otherwise the user's assigned entity IDs and
        /// AccessAllEntities flag are read in a separate context before filtering.
        /// </summary>
        private IQueryable<PI_Entity> ApplyUserEntityAccess(IQueryable<PI_Entity> iQuery, int userId)
        {
            if (userId == 0)
                return iQuery;
            var entityIDs = new List<System.Int64>();
            Nullable<bool> bFilter = true;
            using (pidevEntities _db = new pidevEntities())
            {
                entityIDs = _db.PI_UserEntity.Where(UE => UE.EmployeeId_CH_tblEmployeeBasics == userId).Select(UE => UE.ID_PI_Entity).ToList();
                bFilter = _db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == userId).Select(a => a.AccessAllEntities).FirstOrDefault();
            }
            // Only an explicit false narrows the query. A true flag, a null flag or a missing
            // employee row (FirstOrDefault yields null) leaves it unfiltered. For example, false
            // with assignments [4, 9] keeps entities 4 and 9.
            if (bFilter == false)
                iQuery = iQuery.Where(EN => entityIDs.Contains(EN.ID));
            return iQuery;
        }

        /// <summary>
        /// Works like ApplyUserEntityAccess, using the user's establishment assignments and the
        /// AccessAllEstablishments flag.
        /// </summary>
        private IQueryable<PI_Establishment> ApplyUserObjectAccess(IQueryable<PI_Establishment> iQuery, int userId)
        {
            if (userId == 0)
                return iQuery;
            var establishmentIds = new List<System.Int64>();
            Nullable<bool> bFilter = true;
            using (pidevEntities _db = new pidevEntities())
            {
                establishmentIds = _db.PI_UserEstablishment.Where(UE => UE.EmployeeId_CH_tblEmployeeBasics == userId).Select(UE => UE.ID_PI_Establishment).ToList();
                bFilter = _db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == userId).Select(a => a.AccessAllEstablishments).FirstOrDefault();
            }
            if (bFilter == false)
                iQuery = iQuery.Where(EN => establishmentIds.Contains(EN.ID));
            return iQuery;
        }
        #endregion

        public List<Lookup> GetAllStatus(long businessVerticalId, int languageId, int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> result = new List<Lookup>();
            using (pidevEntities _db = new pidevEntities())
            {
                // Statuses are limited to one business vertical and ordered by ID before any text
                // filter, so the output follows ID order.
                var expression = (IQueryable<TM_Status>)_db.TM_Status
                     .Where(TMS => TMS.ID_BusinessVerticals == businessVerticalId).OrderBy(TMS => TMS.ID);
                // A null, empty or blank filterCondition applies no text filter.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    // A status matches when the filter text appears in either ComponentType or
                    // Description, ignoring case.
                    expression = expression.Where(a => a.ComponentType.ToLower().Contains(filterCondition.ToLower())
                                                || a.Description.ToLower().Contains(filterCondition.ToLower()));
                }

                // SubDescription repeats the ID as text, Type carries StatusClassification and
                // Attribute1 carries the status color.
                return expression.Select(a => new Lookup() { Description = a.Description, Value = a.ID, Type = a.StatusClassification, IsDefault = a.IsDefault, SubDescription = a.ID.ToString(), Attribute1 = a.Color }).ToList();
            }
        }

        public List<ListSettingsType> GetAllColumnsList()
        {
            List<ListSettingsType> result = new List<ListSettingsType>();
            using (pidevEntities _db = new pidevEntities())
            {
                // Maps every ListSettingsMasters row to its description and code, with no
                // filtering or ordering.
                result = _db.ListSettingsMasters.Select(LSM => LSM).Select(a => new ListSettingsType() { Description = a.Description, Value = a.Code }).ToList();
            }
            return result;
        }
        public List<Lookup> GetAllLookupProducts(int clientId, int languageId, int verticalId, int loginUserId)
        {
            List<Lookup> result = new List<Lookup>();
            // Products come from a stored procedure rather than the entity context.
            DLADOConnection connection = new DLADOConnection();

            // If OpenConnection returns false, no command runs and the empty list is returned.
            if (connection.OpenConnection())
            {
                // The format string has no placeholders, so the command text is just the procedure
                // name.
                SqlCommand myCommand = new SqlCommand(string.Format("[usp_GetProductList]", ""), connection.m_dbConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.Add("@ClientId", SqlDbType.Int).Value = clientId;
                myCommand.Parameters.Add("@VerticalId", SqlDbType.Int).Value = verticalId;
                myCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = loginUserId;

                // Each returned row must have Description, Value and IsDefault columns. A DBNull
                // in Value or IsDefault makes the Convert call throw, while a DBNull Description
                // becomes an empty string.
                result = connection.Execute(myCommand).Rows.Cast<DataRow>().Select(row => new Lookup()
                {
                    Description = row["Description"].ToString(),
                    Value = Convert.ToInt64(row["Value"]),
                    IsDefault = Convert.ToBoolean(row["IsDefault"])
                }).ToList();
            }

            // Holds the mapped rows, or the empty list when the connection did not open.
            return result;
        }
    }
}
