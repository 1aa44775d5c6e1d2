/*
 * Reads lookup lists from the database and shapes each row into a LORLARIA.Entity.Lookup, mostly a
 * Description and a Value, for callers of IDLLookup. Each method opens and disposes its own
 * pidevEntities context or ADO connection, so calls share no state and can run in any order. Four
 * methods run the same join of PI_LookupValues to PI_LookupMaster and differ only in the master
 * description they select. One method pages and counts its results through a ref parameter, and
 * one reads rows from a stored procedure instead of Entity Framework.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public partial class DLLookup : IDLLookup
    {
        /// <summary>
        /// Builds one query from PI_TblMasterServiceType joined to the user's
        /// CH_tblEmployeeServices rows for the client, narrows it step by step, then counts it and
        /// takes one page. Because the query stays an IQueryable until LongCount and ToList, each
        /// Where is added to the same SQL statement rather than run in memory.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupInspectionProducts(int clientId, int languageId, int verticalId,
            int userId, long parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                var availableServiceTypes = (from P in dbContext.PI_TblMasterServiceType
                                             join ES in dbContext.CH_tblEmployeeServices on
                                             P.PIServiceTypeId equals ES.ID_PI_TblMasterServiceType
                                             where ES.EmployeeId == userId && P.ClientID_CH_tblClientBasic == clientId
                                             orderby P.Description
                                             select new { P, ES });
                // A parentId above zero keeps only service types in that attributes family; zero
                // or a negative value keeps only top-level types whose ID_AttributesFamily is
                // null.
                if (parentId > 0)
                    availableServiceTypes = availableServiceTypes.Where(a => a.P.ID_AttributesFamily == parentId);
                else
                    availableServiceTypes = availableServiceTypes.Where(a => !a.P.ID_AttributesFamily.HasValue);
                // A null, empty or whitespace-only filter adds no condition. Otherwise the match
                // is a case-insensitive substring test on the untrimmed filter text, so " ab" must
                // match with its leading space.
                if (!string.IsNullOrEmpty(filterCondition?.Trim()))
                {
                    availableServiceTypes = availableServiceTypes.Where(a => a.P.Description.ToLower().Contains(filterCondition.ToLower()));
                }
                // The count runs before Skip and Take, so recordCount holds the total of all
                // filtered rows, not the size of the returned page.
                recordCount = availableServiceTypes.LongCount();
                // pageIndex is zero-based: with pageSize 10 and pageIndex 2 the query skips 20
                // rows and returns rows 21 to 30. Distinct is applied after Take, so a page can
                // hold fewer than pageSize items when identical Lookup projections fall inside it.
                var results = availableServiceTypes.Skip(pageIndex * pageSize).Take(pageSize).Select(a => new LORLARIA.Entity.Lookup
                {
                    Description = a.P.Description,
                    Value = a.P.PIServiceTypeId,
                    IsDefault = a.ES.IsDefault,
                }).Distinct().ToList();
                return results;
            }
        }

        /// <summary>
        /// Returns the values under the client's "HorizondalDeployment" lookup master, sorted by
        /// description with surrounding spaces ignored. If the client has no such master, the join
        /// matches nothing and the list is empty.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupHorizondalDeployment(int clientId)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                var lookupValueTable = dbContext.PI_LookupValues;
                var lookupMasterTable = dbContext.PI_LookupMaster;
                var result = (from LV in lookupValueTable
                              join LM in lookupMasterTable on LV.ID_PI_LookupMaster equals LM.ID
                              where (LM.Description == "HorizondalDeployment" && LM.ClientID_CH_tblClientBasic == clientId)
                              orderby LV.Description.Trim() ascending
                              select LV).Select(a => new LORLARIA.Entity.Lookup()
                              {
                                  Description = a.Description,
                                  Value = a.ID,
                              }).ToList();
                return result;
            }
        }

        /// <summary>
        /// Uses the same join and ordering as the deployment lookup, but selects the client's
        /// "NCClassification" master.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllLookupNCClassification(int clientId)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                var lookupValueTable = dbContext.PI_LookupValues;
                var lookupMasterTable = dbContext.PI_LookupMaster;
                var result = (from LV in lookupValueTable
                              join LM in lookupMasterTable on LV.ID_PI_LookupMaster equals LM.ID
                              where (LM.Description == "NCClassification" && LM.ClientID_CH_tblClientBasic == clientId)
                              orderby LV.Description.Trim() ascending
                              select LV).Select(a => new LORLARIA.Entity.Lookup()
                              {
                                  Description = a.Description,
                                  Value = a.ID,
                              }).ToList();
                return result;
            }
        }

        /// <summary>
        /// Uses the same join and ordering, but selects the client's "DocumentValueType" master.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllValueType(int clientId)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                var lookupValueTable = dbContext.PI_LookupValues;
                var lookupMasterTable = dbContext.PI_LookupMaster;
                var result = (from LV in lookupValueTable
                              join LM in lookupMasterTable on LV.ID_PI_LookupMaster equals LM.ID
                              where (LM.Description == "DocumentValueType" && LM.ClientID_CH_tblClientBasic == clientId)
                              orderby LV.Description.Trim() ascending
                              select LV).Select(a => new LORLARIA.Entity.Lookup()
                              {
                                  Description = a.Description,
                                  Value = a.ID,
                              }).ToList();
                return result;
            }
        }

        /// <summary>
        /// Uses the same join and ordering, but selects the client's "DocNoType" master.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetAllDocNoType(int clientId)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                var lookupValueTable = dbContext.PI_LookupValues;
                var lookupMasterTable = dbContext.PI_LookupMaster;
                var result = (from LV in lookupValueTable
                              join LM in lookupMasterTable on LV.ID_PI_LookupMaster equals LM.ID
                              where (LM.Description == "DocNoType" && LM.ClientID_CH_tblClientBasic == clientId)
                              orderby LV.Description.Trim() ascending
                              select LV).Select(a => new LORLARIA.Entity.Lookup()
                              {
                                  Description = a.Description,
                                  Value = a.ID,
                              }).ToList();
                return result;
            }
        }

        /// <summary>
        /// Calls the stored procedure usp_GetEmailTemplateDescriptionList and returns an empty list
        /// when OpenConnection does not return true. Each row's ID goes into Category_ID rather
        /// than Value, so callers must read that property.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetEmailTemplateDescriptions(int clientId, string ProductId)
        {
            List<LORLARIA.Entity.Lookup> listLookup = new List<LORLARIA.Entity.Lookup>();
            DLADOConnection connection = new DLADOConnection();
            if (connection.OpenConnection() == true)
            {
                string query = string.Empty;
                SqlCommand cmd = new SqlCommand(string.Format("[usp_GetEmailTemplateDescriptionList]"), connection.m_dbConnection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                // The product identifier is sent as an NVarChar string, not as a number.
                cmd.Parameters.Add("@ProductId", System.Data.SqlDbType.NVarChar).Value = ProductId;

                DataTable dT = connection.Execute(cmd);
                listLookup = dT.Rows.Cast<DataRow>()
                .Select(row => new LORLARIA.Entity.Lookup()
                {
                    Category_ID = Convert.ToInt32(row["ID"]),
                    Description = row["Description"].ToString()
                }).ToList();
            }
            return listLookup;
        }

        /// <summary>
        /// Lists the task types of one business vertical, ordered by name, with the record's
        /// IsDefault flag carried through.
        /// </summary>
        public List<LORLARIA.Entity.Lookup> GetTaskTypes(long businessVerticalID)
        {
            List<LORLARIA.Entity.Lookup> Tasktypes = new List<LORLARIA.Entity.Lookup>();
            using (var dbContext = new pidevEntities())
            {
                Tasktypes = (from TT in dbContext.PI_TaskType
                             where TT.ID_BusinessVerticals == businessVerticalID
                             orderby TT.TaskType ascending
                             select new LORLARIA.Entity.Lookup()
                             {
                                 Description = TT.TaskType,
                                 Value = TT.ID,
                                 IsDefault = TT.IsDefault,
                                 Type = TT.IsNonConformity == false ? "O" : "N"
                             }).ToList<LORLARIA.Entity.Lookup>();
            };
            return Tasktypes;
        }
    }
}
