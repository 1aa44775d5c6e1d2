/*
 * Reads and writes entity rows in a remote database that is reached only through BLACTIntegration,
 * which sends each SQL string to a web service. GetAllLookUpItems picks a builder for the lookup
 * type: one of three private list builders here, or BLACTObject for the object types. Each builder
 * adds a skip/first page clause and optional WHERE and LIKE terms, runs ExecuteQuery and maps the
 * rows to Lookup items. GetEntitybyId maps the first row matching AENTNFC into a dictionary.
 * SaveEntity loads a stored entity through DLEntity, builds one column/value list, then selects by
 * AENTNFC and sends an INSERT when nothing matches and an UPDATE otherwise.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using WELMERIA.Utilities;
using System.Linq;
using System.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// Excapsulates all Entity/Party/Business Entity related Business Operations
    /// </summary>
    public class BLACTEntity : BaseBusiness
    {
        /// <summary>
        /// Fetches all Lookups available in the System.
        /// </summary>
        /// <param name="clientId">Requesting Client ID.</param>
        /// <param name="languageId">Language of the Content being requested.</param>
        /// <param name="verticalId">Vertical ID of the Requesting Client</param>
        /// <param name="lookUpType">Type of the Lookup that needs to be fetched.</param>
        /// <param name="parentId">Parent Id.</param>
        /// <param name="filterCondition">Any Filter criteria to limit the LookUp list.</param>
        /// <returns>List of Lookups</returns>
        public List<Lookup> GetAllLookUpItems(int clientId, int languageId, int verticalId,
            Lookup.LookupTypes lookUpType, string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount
)
        {
              List<Lookup> lookupList = new List<Lookup>();
            // A lookup type with no case here falls through the switch, so the caller gets the
            // empty list created above.
            switch (lookUpType)
            {
                case Lookup.LookupTypes.Entity_Type:
                    lookupList = GetAllLookUpEntityType(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case Lookup.LookupTypes.Entity:
                    lookupList = GetAllLookUpEntity(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case Lookup.LookupTypes.NIF:
                    lookupList = GetAllLookUpEntityNIF(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case Lookup.LookupTypes.Object:
                    // Object lookups live in BLACTObject. A new instance is made for each call,
                    // and the same paging, parent and filter arguments are passed on unchanged.
                    BLACTObject objLookup = new BLACTObject();
                    lookupList = objLookup.GetAllLookUpObject(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case Lookup.LookupTypes.Object_NIF:
                    BLACTObject objectNIFLookup = new BLACTObject();
                    lookupList = objectNIFLookup.GetAllLookUpObjectNIF(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
            }
            return lookupList;
        }
        private List<Lookup> GetAllLookUpEntityType(int clientId, int languageId, int verticalId,
           string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lookupList = new List<Lookup>();
            
            // Paging uses skip then first, with pageIndex counting from zero. For example,
            // pageIndex 2 with pageSize 10 gives "skip 20 first 10", which skips 20 rows and
            // returns at most 10, while page 0 skips nothing.
            var Quary = "Select skip " + (pageIndex * pageSize).ToString() + " first " + pageSize.ToString() + " * FROM TIGTTEN";
            
            if (!string.IsNullOrEmpty(filterCondition))
            {
                // The filter matches anywhere in ATENDES because of the leading and trailing %.
                // SqlText doubles single quotes, so a filter of O'Brien is placed as 'O''Brien'
                // inside the literal.
                Quary = Quary + " WHERE ATENDES Like '%" + BLACTIntegration.SqlText(filterCondition) + "%'";
            }
          
            BLACTIntegration connection = new BLACTIntegration();
            DataTable dt = new DataTable();
            // ExecuteQuery catches its own failures, logs them and returns null in place of a
            // table.
            dt = connection.ExecuteQuery(Quary);
            if (dt.Rows.Count > 0)
            {
                // Each row becomes a Lookup with ATENDES as its text and ATENCOD converted to a
                // long. Convert.ToInt64 gives 0 for a null code and throws FormatException for
                // non-numeric text, and this method lets that exception reach the caller.
                lookupList = (from row in dt.AsEnumerable()
                              select new Lookup
                              {
                                  Description = row.Field<string>("ATENDES"),
                                  Value = Convert.ToInt64(row.Field<string>("ATENCOD"))

                              }).ToList();
            }
            return lookupList;
        }
        private List<Lookup> GetAllLookUpEntity(int clientId, int languageId, int verticalId,
           string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lookupList = new List<Lookup>();
            var Quary = "";
            
            // startRecord is the number of rows to skip. For example, pageIndex 3 with pageSize 25
            // gives 75.
            int startRecord = pageIndex * pageSize;
          

                // Only the two columns that the mapping below reads are selected.
                Quary = string.Format("Select skip {0} first {1} AENTNOM, AENTNFC FROM TIGTENT", startRecord, pageSize);
                if (!string.IsNullOrEmpty(parentId))
                {
                    // parentId is trimmed and rendered by SqlNumber, so "7" gives "ATENCOD = 7".
                    // Non-numeric text gives "ATENCOD = NULL", an SQL comparison that matches no
                    // rows.
                    Quary = string.Format("{0} WHERE ATENCOD = {1} ", Quary, BLACTIntegration.SqlNumber(parentId.Trim()));
                }
    
            if (!string.IsNullOrEmpty(filterCondition))
            {
                // At this point WHERE can only have come from the parentId clause, so the filter
                // is joined with AND when a parent was given and starts the clause otherwise.
                // Unlike the entity-type list, the name must begin with the filter: "Ab" becomes
                // LIKE 'Ab%'.
                if (Quary.Contains("WHERE"))
                    Quary = string.Format("{0} AND AENTNOM Like '{1}%'", Quary, BLACTIntegration.SqlText(filterCondition));
                else
                    Quary = string.Format("{0} WHERE AENTNOM Like '{1}%'", Quary, BLACTIntegration.SqlText(filterCondition));
            }
            BLACTIntegration connection = new BLACTIntegration();
            DataTable dt = new DataTable();
            dt = connection.ExecuteQuery(Quary);
            if (dt.Rows.Count > 0)
            {
                lookupList = (from row in dt.AsEnumerable()
                              select new Lookup
                              {
                                  // AENTNOM is kept as returned, while AENTNFC is trimmed and
                                  // converted to the numeric Value.
                                  Description = row.Field<string>("AENTNOM"),
                                  Value = Convert.ToInt64(row.Field<string>("AENTNFC").Trim())

                              }).ToList();

            }
            return lookupList;
        }

        private List<Lookup> GetAllLookUpEntityNIF(int clientId, int languageId, int verticalId,
           string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lookupList = new List<Lookup>();
            var Quary = "";
            
            int startRecord = pageIndex * pageSize;
            // Only AENTNFC is selected; the mapping below uses it for both the text and the value
            // of each Lookup.
            Quary = string.Format("Select skip {0} first {1} AENTNFC  FROM TIGTENT", startRecord, pageSize);
            // Here parentId reaches SqlNumber untrimmed. long.TryParse accepts surrounding spaces
            // with its default style, so " 7 " still gives 7.
            if (!string.IsNullOrEmpty(parentId))
                Quary = string.Format("{0} WHERE ATENCOD = {1}", Quary, BLACTIntegration.SqlNumber(parentId));

            if (!string.IsNullOrEmpty(filterCondition))
            {
                // The trimmed filter is a prefix on AENTNFC, so "123" matches values that start
                // with 123, within the parent's rows when a parent was given.
                if (Quary.Contains("WHERE"))
                    Quary = string.Format("{0} AND AENTNFC Like '{1}%'", Quary, BLACTIntegration.SqlText(filterCondition.Trim()));
                else
                    Quary = Quary + " WHERE AENTNFC Like '" + BLACTIntegration.SqlText(filterCondition.Trim()) + "%'";
            }

            BLACTIntegration connection = new BLACTIntegration();
            DataTable dt = new DataTable();
            // The query and the raw filter are traced before the call, and the row count is traced
            // after it.
            Logger.TraceLog(string.Format("NIF Search Query: {0} {1}",Quary,filterCondition), "");
            dt = connection.ExecuteQuery(Quary);
            
            Logger.TraceLog(string.Format("NIF Search Query Result count: {0}",dt.Rows.Count), "");

            if (dt.Rows.Count > 0)
            {
                lookupList = (from row in dt.AsEnumerable()
                              select new Lookup
                              {
                                  // Description and Value both come from AENTNFC: the trimmed
                                  // text, and the same text converted to a long.
                                  Description = (row.Field<string>("AENTNFC").Trim()),
                                  Value = Convert.ToInt64(row.Field<string>("AENTNFC").Trim())

                              }).ToList();


            }
            return lookupList;
        }


        /// <summary>
        /// Get the Entity By Id
        /// </summary>
        /// <param name="id">Entity Id</param>
        /// <returns>Entity Object</returns>
        public Dictionary<string, object> GetEntitybyId(string id)
        {
            try
            {
                PI_Entity entity = new PI_Entity();
                // The id is compared to AENTNFC as quoted text, with any single quotes in it
                // doubled by SqlText.
                string Quary = "Select * FROM TIGTENT WHERE AENTNFC = '"+BLACTIntegration.SqlText(id)+"'";
                BLACTIntegration connection = new BLACTIntegration();
                DataTable dt = new DataTable();
                Repository<PI_Entity> repository = new Repository<PI_Entity>();
                dt = connection.ExecuteQuery(Quary);
                // If ExecuteQuery failed it returned null, so reading Rows throws and the general
                // catch below wraps that error. When no row matches, entity stays the empty
                // PI_Entity created above, and that empty object is what gets turned into a
                // dictionary. When several rows match, only the first is used.
                if (dt.Rows.Count > 0)
                {
                    entity = (from row in dt.AsEnumerable()
                        select new PI_Entity()
                        {
                            Name = row.Field<string>("AENTNOM"),
                            NIF = row.Field<string>("AENTNFC"),
                            Observations = row.Field<string>("AENTOBS"),
                            Address = row.Field<string>("AENTMOR"),
                            PostalCode = row.Field<string>("AENTCPO"),
                            Location = row.Field<string>("AENTLOC")

                        }).FirstOrDefault();
                }
                return repository.AssignEntityToDictionary(entity);
            }
            catch (WebFaultException<ExceptionContainer> e)
            {
                // Web faults already carrying an ExceptionContainer are passed on as they are; any
                // other error is wrapped by PIException with this method's name.
                throw e;
            }
            
            catch (Exception exp)
            {
                throw ExceptionContainer.PIException(exp, "GetEntitybyId");
            }
        }
        /// <summary>
        /// Save Entity
        /// </summary>
        /// <param name="clientId">Client Id</param>
        /// <param name="languageId">Language Id</param>
        /// <param name="verticalId">Vertical Id</param>
        /// <param name="entityId">Entity Id</param>
        /// <returns></returns>
        public bool SaveEntity(int clientId, int languageId, int verticalId, long entityId)
        {
            try
            {
                PI_Entity entity = new PI_Entity();
                DLEntity dlEntity = new DLEntity();
                List<CustomDictionary> list = new List<CustomDictionary>();
                CustomDictionary query = new CustomDictionary();
                // The local record is loaded first and its own fields are written remotely.
                entity = dlEntity.GetEntitybyId(entityId, clientId);
                // UserId is a fixed literal stored in AUTLLOG. It is not derived from clientId or
                // from any other argument.
                string UserId = "9501";
                // Each CustomDictionary pairs a column name with its value, and query is
                // reassigned to a new instance before each add. The order of the adds fixes the
                // column order of both the INSERT and the UPDATE text built below.
                query.Key = "AENTNFC"; query.Value = entity.NIF;
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "ATENCOD"; query.Value = "01";
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "AENTNOM"; query.Value = entity.Name;
                list.Add(query);
                query = new CustomDictionary();
                // Address, Location and PostalCode fall back to an empty string when null, so
                // their values are still strings for the quoting test in the loop. NIF and Name
                // have no such fallback.
                query.Key = "AENTMOR"; query.Value = entity.Address == null ? "" : entity.Address;
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "AENTLOC"; query.Value = entity.Location == null ? "" : entity.Location;
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "AENTCPO"; query.Value = entity.PostalCode == null ? "" : entity.PostalCode;
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "ACAECO1"; query.Value = "56301";
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "AUTLLOG"; query.Value = UserId;
                list.Add(query);
                query = new CustomDictionary();
                // The timestamp comes from GetACTSysDate in the base class, and its runtime type
                // decides in the loop whether it is quoted.
                query.Key = "AENTDUA"; query.Value = GetACTSysDate(); 
                list.Add(query);
                query = new CustomDictionary();
                query.Key = "AENTTRE"; query.Value = "D";
                list.Add(query);
                string colName = string.Empty;
                string value = string.Empty;
                string updateValues = string.Empty;
                // One pass builds three aligned strings: the column list, the VALUES list and the
                // SET list. Values whose runtime type is String are quoted and escaped, and any
                // other type is appended unquoted in its ToString form. A null value makes GetType
                // throw, and the general catch wraps that error.
                foreach (CustomDictionary items in list)
                {
                    colName = colName + items.Key + ",";
                    if (items.Value.GetType().Name == "String")
                    {
                        value = value + "'" + BLACTIntegration.SqlText(items.Value.ToString()) + "',";
                        updateValues = updateValues + items.Key + " = '" + BLACTIntegration.SqlText(items.Value.ToString()) + "',";
                    }
                    else
                    {
                        value = value + items.Value + ",";
                        updateValues = updateValues + items.Key + " = " + items.Value + ",";
                    }
                }
                
                 // Each string ends with one trailing comma, which is removed here. Ten entries
                 // are always added, so none of the strings is empty; for example,
                 // "AENTNFC,ATENCOD," becomes "AENTNFC,ATENCOD".
                 colName = colName.Remove(colName.Length - 1);
                 value = value.Remove(value.Length - 1);
                 updateValues = updateValues.Remove(updateValues.Length - 1);

                 string strQuery;
                  // Whether a row already exists is decided by AENTNFC alone, and that choice
                  // selects insert or update below.
                  string Data = string.Format("Select * FROM TIGTENT WHERE AENTNFC = '{0}'",BLACTIntegration.SqlText(entity.NIF));
                BLACTIntegration connection = new BLACTIntegration();
                DataTable dt = new DataTable();
                dt = connection.ExecuteQuery(Data);

                // No matching row means an INSERT of every listed column. Otherwise the UPDATE
                // sets all of them, including AENTNFC with its unchanged value, on every row with
                // that AENTNFC. A null table from a failed lookup throws here and is wrapped
                // below.
                if (dt.Rows.Count == 0)
                {
                    // insert
                    strQuery = "INSERT INTO TIGTENT (" + colName + ") Values( " + value + ")";
                }
                else
                    //update
                    strQuery = "UPDATE TIGTENT SET " + updateValues +" WHERE AENTNFC = '"+BLACTIntegration.SqlText(entity.NIF)+"'" ;



                // The result is true only when the service reports a non-zero
                // SaveOrUpdateDataResult. A failed service call returns false rather than
                // throwing.
                return connection.ExecuteNonQuery(strQuery);
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                // Validation and web-fault exceptions are rethrown as they are; any other failure
                // becomes a PIException tagged "SaveEntity".
                throw e;
            }
            catch (WebFaultException<ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception exp)
            {
                throw ExceptionContainer.PIException(exp, "SaveEntity");
            }
        }

    }
}
