/*
 * Reads and writes establishment rows in TIGTLTR through BLACTIntegration. The two lookup builders
 * share one query shape: a skip/first page, an optional exact AENTNFC match taken from parentId,
 * and an optional substring filter. They differ only in whether the filter searches ALTRCOD or
 * AENTNFC, and both map rows to Lookups with ALTRCOD as the text and AENTNFC as the value.
 * GetObjectbyId reads the row matching an AENTNFC and ALTRCOD pair into a dictionary, while
 * SaveObject loads a stored establishment through DLObject, builds a column/value list and sends
 * an INSERT or an UPDATE depending on whether that pair already exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel.Web;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using WELMERIA.Utilities;
using System.Linq;

namespace LORLARIA.Business
{
    /// <summary>
    /// Excapsulates all Object Business related Business Operations
    /// </summary>
    public class BLACTObject : BaseBusiness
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
            // Only Object and Object_NIF are handled; every other type returns the empty list
            // created above.
            switch (lookUpType)
            {
                case Lookup.LookupTypes.Object:
                    lookupList = GetAllLookUpObject(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                case Lookup.LookupTypes.Object_NIF:
                    lookupList = GetAllLookUpObjectNIF(clientId, languageId, verticalId, parentId, filterCondition, pageSize, pageIndex, ref recordCount);
                    break;
                default:
                    break;
            }

            return lookupList;

        }

        public List<Lookup> GetAllLookUpObject(int clientId, int languageId, int verticalId,
           string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lookupList = new List<Lookup>();

            // Page size and index become the skip/first clause. For example, pageIndex 1 with
            // pageSize 50 gives "skip 50 first 50", which is the second page of up to fifty rows.
            var Quary = "Select skip " + (pageIndex * pageSize).ToString() + " first " + pageSize.ToString() + " * FROM TIGTLTR";

            // When a parentId is given, the list is limited to that owner's tax number.
            if (!string.IsNullOrEmpty(parentId))
                Quary = Quary + " WHERE AENTNFC = '" + BLACTIntegration.SqlText(parentId) + "'";
            

            // The filter matches anywhere in ALTRCOD, so "12" becomes LIKE '%12%'.
            if (!string.IsNullOrEmpty(filterCondition))
            {

                // The WHERE branch is taken when a parentId was given; otherwise the else branch
                // starts the clause.
                if (Quary.Contains("WHERE"))
                    Quary = Quary + " AND ALTRCOD Like '%" + BLACTIntegration.SqlText(filterCondition) + "%'";
                else
                    Quary = Quary + " WHERE ALTRCOD Like '%" + BLACTIntegration.SqlText(filterCondition) + "%'";
            }



            BLACTIntegration connection = new BLACTIntegration();
            DataTable dt = new DataTable();
            dt = connection.ExecuteQuery(Quary);
            // There is no row-count check here, so an empty table simply maps to an empty list.
            // ALTRCOD is trimmed for the text, and AENTNFC is trimmed and converted to a long for
            // the value, so a non-numeric AENTNFC throws FormatException to the caller.
            lookupList = (from row in dt.AsEnumerable()
                          select new Lookup
                          {
                              Description = (row.Field<string>("ALTRCOD").Trim()),
                              Value = Convert.ToInt64(row.Field<string>("AENTNFC").Trim())

                          }).ToList();
            return lookupList;
        }

        public List<Lookup> GetAllLookUpObjectNIF(int clientId, int languageId, int verticalId,
           string parentId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            List<Lookup> lookupList = new List<Lookup>();

            var Quary = "Select skip " + (pageIndex * pageSize).ToString() + " first " + pageSize.ToString() + " * FROM TIGTLTR";

            // As in GetAllLookUpObject, the caller's parentId limits the list to that owner.
            if (!string.IsNullOrEmpty(parentId))
                Quary = Quary + " WHERE AENTNFC = '" + BLACTIntegration.SqlText(parentId) + "'";

            // This is the only difference from GetAllLookUpObject: the substring filter searches
            // AENTNFC. "50" therefore matches any AENTNFC containing 50, within the parent's rows
            // or across the whole table.
            if (!string.IsNullOrEmpty(filterCondition))
            {

                if (Quary.Contains("WHERE"))
                    Quary = Quary + " AND AENTNFC Like '%" + BLACTIntegration.SqlText(filterCondition) + "%'";
                else
                    Quary = Quary + " WHERE AENTNFC Like '%" + BLACTIntegration.SqlText(filterCondition) + "%'";
            }



            BLACTIntegration connection = new BLACTIntegration();
            DataTable dt = new DataTable();
            dt = connection.ExecuteQuery(Quary);
            // The mapping is the same as in GetAllLookUpObject: ALTRCOD trimmed as the text and
            // AENTNFC as the numeric value.
            lookupList = (from row in dt.AsEnumerable()
                          select new Lookup
                          {
                              Description = (row.Field<string>("ALTRCOD").Trim()),
                              Value = Convert.ToInt64(row.Field<string>("AENTNFC").Trim())

                          }).ToList();
            return lookupList;
        }

        /// <summary>
        /// Get the Object By Id
        /// </summary>
        /// <param name="nif">NIF of the Object owner</param>
        /// <param name="name">Object code</param>
        /// <returns>Object Object</returns>
        public Dictionary<string, object> GetObjectbyId(string nif, string name)
        {
            try
            {
                BLACTIntegration connection = new BLACTIntegration();
                DataTable dt = new DataTable();
                Repository<PI_Establishment> objE = new Repository<PI_Establishment>();
                PI_Establishment objEstablishment = new PI_Establishment();
                
                // The nif and name together pick the row.
                string Quary = string.Format("Select * FROM TIGTLTR WHERE AENTNFC = '{0}' AND ALTRCOD = '{1}'",BLACTIntegration.SqlText(nif),BLACTIntegration.SqlText(name));
                dt = connection.ExecuteQuery(Quary);
                // If ExecuteQuery failed and returned null, reading Rows throws and the error ends
                // in the PIException below. With no match, the empty PI_Establishment created
                // above is converted instead, and with several matches only the first row is used.
                if (dt.Rows.Count > 0)
                {
                    objEstablishment = (from row in dt.AsEnumerable()
                                        select new PI_Establishment()
                                        {
                                            NIF = row.Field<string>("AENTNFC"),
                                            NameofEstablishment = row.Field<string>("ALTRCOD"),
                                            Addresses = row.Field<string>("ALTRMOR"),
                                            Location = row.Field<string>("ALTRLOC"),
                                            PostalCode = row.Field<string>("ALTRCPO"),
                                            District= row.Field<string>("ADISCOD"),
                                            County = row.Field<string>("ACOPCOD"),
                                            Telephone= row.Field<string>("ALTRTEL"),
                                            EMail= row.Field<string>("ALTREMA"),
                                        }).FirstOrDefault();
                }
                    return objE.AssignEntityToDictionary(objEstablishment);
            }
            catch (WebFaultException<ExceptionContainer> e)
            {
                // Web faults pass through unchanged; other errors are wrapped with the name
                // "GetObjectbyId".
                throw e;
            }
            
            catch (Exception exp)
            {
                throw ExceptionContainer.PIException(exp, "GetObjectbyId");
            }
        }
        /// <summary>
        /// Save Object
        /// </summary>
        /// <param name="clientId">Client Id</param>
        /// <param name="languageId">Language Id</param>
        /// <param name="verticalId">Vertical Id</param>
        /// <param name="objectId">Object Id</param>
        /// <returns></returns>
        public bool SaveObject(int clientId, int languageId, int verticalId, long objectId)
        {
            try
            {
                PI_Establishment objeEntity = new PI_Establishment();
                DLObject objO = new DLObject();
                List<CustomDictionary> list = new List<CustomDictionary>();
                CustomDictionary objQuary = new CustomDictionary();
                // The stored establishment is loaded and its own fields are saved.
                objeEntity = objO.GetObjectbyId(objectId, clientId, 0);
                // UserId is a fixed literal written to both AUTLLOG and AUTLLO1. None of the
                // method's parameters feed into it.
                string UserId = "9501";

                // The list order sets the column order of the INSERT and of the SET clause.
                // AENTNFC and ALTRCOD come first and are also the pair that the existence check
                // below uses.
                objQuary.Key = "AENTNFC"; objQuary.Value = objeEntity.NIF;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRCOD"; objQuary.Value = objeEntity.NameofEstablishment;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ATLTCOD"; objQuary.Value = "E";
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                // Address, location, postal code, telephone and e-mail are each stored as an empty
                // string when null, so the loop still treats them as strings to quote. NIF and
                // NameofEstablishment have no such fallback.
                objQuary.Key = "ALTRMOR"; objQuary.Value = objeEntity.Addresses == null ? "" : objeEntity.Addresses;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRLOC"; objQuary.Value = objeEntity.Location == null ? "" : objeEntity.Location;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRCPO"; objQuary.Value = objeEntity.PostalCode == null ? "" : objeEntity.PostalCode;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ACAECOD"; objQuary.Value = "56301";
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                // A null District or County is saved as the empty string.
                objQuary.Key = "ADISCOD"; objQuary.Value = objeEntity.District == null ? "" : objeEntity.District;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ACOPCOD"; objQuary.Value = objeEntity.County == null ? "" : objeEntity.County;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRTEL"; objQuary.Value = objeEntity.Telephone == null ? "" : objeEntity.Telephone;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTREMA"; objQuary.Value = objeEntity.EMail == null ? "" : objeEntity.EMail;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRSIT"; objQuary.Value = "L";
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "AUTLLOG"; objQuary.Value = UserId;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                // GetACTSysDate is called separately for ALTRDUA and ALTRDRE, and its runtime type
                // decides in the loop whether each value is quoted.
                objQuary.Key = "ALTRDUA"; objQuary.Value = GetACTSysDate();
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "AUTLLO1"; objQuary.Value = UserId;
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ALTRDRE"; objQuary.Value = GetACTSysDate();
                list.Add(objQuary);
                objQuary = new CustomDictionary();
                objQuary.Key = "ACOPCO1"; objQuary.Value = "1416";
                list.Add(objQuary);
                objQuary = new CustomDictionary();

                
                string colName = string.Empty;
                string value = string.Empty;
                string moquery = string.Empty;
                // Builds the column list, the VALUES list and the SET list in one pass so their
                // entries stay aligned. String values are quoted and escaped, and any other type
                // goes in unquoted through ToString. A null value throws at GetType and is caught
                // and wrapped below.
                foreach (CustomDictionary items in list)
                {
                    colName = colName + items.Key + ",";
                    if (items.Value.GetType().Name == "String")
                    {
                        value = value + "'" + BLACTIntegration.SqlText(items.Value.ToString()) + "',";
                        moquery = moquery + items.Key + " = '" + BLACTIntegration.SqlText(items.Value.ToString()) + "',";
                    }
                    else
                    {
                        value = value + items.Value + ",";
                        moquery = moquery + items.Key + " = " + items.Value + ",";
                    }
                }

                // Seventeen entries are always added, so each string has exactly one trailing
                // comma to drop; for example, "X = 'a'," becomes "X = 'a'".
                colName = colName.Remove(colName.Length - 1);
                value = value.Remove(value.Length - 1);
                moquery = moquery.Remove(moquery.Length - 1);



                 string strQuery;
                 // A row counts as existing only when both AENTNFC and ALTRCOD match, the same
                 // pair that GetObjectbyId reads by.
                 string Data = string.Format("Select * FROM TIGTLTR WHERE AENTNFC = '{0}' AND ALTRCOD = '{1}'", BLACTIntegration.SqlText(objeEntity.NIF),BLACTIntegration.SqlText(objeEntity.NameofEstablishment));
                BLACTIntegration connection = new BLACTIntegration();
                DataTable dt = new DataTable();
                dt = connection.ExecuteQuery(Data);

                // No match inserts all seventeen columns. A match updates all of them, including
                // the two key columns with their unchanged values, on every row with that pair.
                if (dt.Rows.Count == 0)
                {
                    // insert
                    strQuery = "INSERT INTO TIGTLTR (" + colName + ") Values( " + value + ")";
                }
                else
                    //update
                    strQuery = "Update TIGTLTR SET " + moquery + " WHERE AENTNFC = '" + BLACTIntegration.SqlText(objeEntity.NIF) + "' AND ALTRCOD = '" + BLACTIntegration.SqlText(objeEntity.NameofEstablishment) + "'";



                // Returns true only for a non-zero SaveOrUpdateDataResult; service failures return
                // false instead of throwing.
                return connection.ExecuteNonQuery(strQuery);
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException e)
            {
                // Validation and web-fault exceptions are rethrown unchanged; anything else
                // becomes a PIException tagged "SaveObject".
                throw e;
            }
            catch (WebFaultException<ExceptionContainer> e)
            {
                throw e;
            }
            catch (Exception exp)
            {
                throw ExceptionContainer.PIException(exp, "SaveObject");
            }
        }
    }
}
