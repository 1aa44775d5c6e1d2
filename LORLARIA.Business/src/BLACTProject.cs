/*
 * Lists, loads and saves ACT project records in table TGAIPIN, sending every SQL statement as a
 * string through BLACTIntegration.ExecuteQuery or ExecuteNonQuery. The list method pages rows that
 * are joined to TIGTENT on AENTNFC and returns the total count through a ref parameter. The lookup
 * maps a single TGAIPIN row into a ProjectBasics object. The save method reads a project from
 * BLProjectBasics, builds a key/value list of column values, and then issues either an INSERT or
 * an UPDATE, depending on whether a row with the same APINNUM already exists.
 */
using LORLARIA.Business;
using LORLARIA.Business.CommonModule;
using CH.Business;
using CH.Data;
using LORLARIA.Data;
using LORLARIA.Entity;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel.Web;


namespace LORLARIA.Business
{
    public class BLACTProject : BaseBusiness
    {
        #region ACT Project Elements

        /// <summary>
        /// Returns one page of projects. pageIndex is zero-based and becomes the skip count, so
        /// pageIndex 2 with pageSize 10 gives "skip 20 first 10", which is rows 21 to 30.
        /// recordCount receives the total of all matching rows, not the size of the page.
        /// </summary>
        public DataTable GetAllProject(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                // hdn_ID is always the constant 0, and APINNUM is returned twice, as hdn_ProjectID
                // and as ProjectCode.
                string query = "Select skip "+(pageIndex * pageSize).ToString() + " first " + pageSize.ToString() + " 0 as hdn_ID, APINNUM as hdn_ProjectID,en.AENTNOM as EntityName, en.AENTNFC as EntityNIF, APINNUM as ProjectCode FROM TGAIPIN pr INNER JOIN TIGTENT en ON en.AENTNFC = pr.AENTNFC";
                // The count uses the same FROM and JOIN as the page query, and the same filter is
                // appended to both, so recordCount and the pages stay consistent.
                string countQuery = "Select count(*) FROM TGAIPIN pr INNER JOIN TIGTENT en ON en.AENTNFC = pr.AENTNFC";
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // Doubling each single quote keeps the filter text inside the quoted SQL
                    // literal, so O'Brien becomes O''Brien.
                    string safeFilter = filterCondition.Replace("'", "''");
                    // The base query contains no WHERE, so as written the WHERE branch runs, and
                    // the AND branch applies only if a WHERE clause appears in the base text.
                    if (query.Contains("WHERE"))
                    {
                        query += " AND APINNUM Like '%" + safeFilter + "%'";
                        countQuery += " AND APINNUM Like '%" + safeFilter + "%'";
                    }
                    else
                    {
                        // The % on both sides matches the filter anywhere in APINNUM, so "12"
                        // matches "0123" and "1200".
                        query += " WHERE APINNUM Like '%" + safeFilter + "%'";
                        countQuery += " WHERE APINNUM Like '%" + safeFilter + "%'";
                    }
                }

                BLACTIntegration _BLACTIntegration = new BLACTIntegration();
                // The count runs first so that recordCount is set before the page is fetched; a
                // null or empty result gives 0.
                DataTable dtCount = _BLACTIntegration.ExecuteQuery(countQuery);
                recordCount = dtCount != null && dtCount.Rows.Count > 0 ? Convert.ToInt64(dtCount.Rows[0][0]) : 0;
                return _BLACTIntegration.ExecuteQuery(query);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public ProjectBasics GetProjectbyId(string id)
        {
            try
            {
                ProjectBasics _ProjectBasics = new ProjectBasics();
                BLACTIntegration _BLACTIntegration = new BLACTIntegration();
                DataTable dtProject = new DataTable();
                // A null id leaves an empty quoted literal in the WHERE clause.
                string query = "Select * FROM TGAIPIN WHERE APINNUM = '" + id?.Replace("'", "''") +"'";
                dtProject = _BLACTIntegration.ExecuteQuery(query);
                // When no row is found, the method returns the empty ProjectBasics created above
                // rather than null.
                if(dtProject.Rows.Count > 0)
                {
                    // APINNUM fills ProjectId, ProjectName and ProjectCode, and ProjectId is
                    // parsed with Convert.ToInt64, so a non-numeric code throws and reaches the
                    // catch below. Only the first row is used if several match.
                    _ProjectBasics = dtProject.AsEnumerable().Select(row => new ProjectBasics()
                    {
                        ProjectId = Convert.ToInt64(row.Field<string>("APINNUM")),
                        ProjectName = row.Field<string>("APINNUM"),
                        ProjectCode = row.Field<string>("APINNUM"),
                        EntityId_PI_Entity = Convert.ToInt32(row.Field<string>("AENTNFC"))
                    }).FirstOrDefault();
                }

                return _ProjectBasics;

            }
            catch (Exception ex)
            {
                // Every failure is wrapped by ExceptionContainer.PIException, tagged with the
                // method name.
                throw ExceptionContainer.PIException(ex, "GetProjectbyId");
            }
        }

        /// <summary>
        /// Only ProjectCode is taken from the project loaded by projectId and clientId; every other
        /// column gets a fixed literal or the ACT system date.
        /// </summary>
        public bool SaveProject(int clientId, int languageId, int verticalId, int projectId)
        {
            try
            {
                
                ProjectBasics _projectEntity = new ProjectBasics();
                BLProjectBasics _blProject = new BLProjectBasics();
                CustomDictionary _dictionaryObj = new CustomDictionary();
                //Get project Entity from PI 
                _projectEntity = _blProject.GetProjectbyId(projectId, clientId);
                // This fixed user value is written to all three user columns: AUTLLO1, AUTLLO2 and
                // AUTLLO3.
                string user = "9501";

                // The order of this list sets the column order of both the INSERT column list and
                // the UPDATE SET list.
                List<CustomDictionary> _dictionary = new List<CustomDictionary>();

                // This APINNUM entry is found again after the loop and serves as the key for the
                // existence check and the UPDATE WHERE clause.
                _dictionaryObj = new CustomDictionary { Key = "APINNUM", Value = _projectEntity.ProjectCode };_dictionary.Add(_dictionaryObj); // Nº Projeto
                _dictionaryObj = new CustomDictionary { Key = "APINSIT", Value = "2" };_dictionary.Add(_dictionaryObj); // Nº DO ESTADO 
                _dictionaryObj = new CustomDictionary { Key = "AUTLLO1", Value = user };_dictionary.Add(_dictionaryObj); //UTILIZADOR DE CRIAÇÃO
                _dictionaryObj = new CustomDictionary { Key = "AENTNFC", Value = "500000000" };_dictionary.Add(_dictionaryObj); // NIF 
                _dictionaryObj = new CustomDictionary { Key = "ALTRCOD", Value = "38E003" };_dictionary.Add(_dictionaryObj); //CÓDIGO DE INTERVENÇÃO 
                // The runtime type of GetACTSysDate's result decides, in the loop below, whether
                // the value is quoted.
                _dictionaryObj = new CustomDictionary { Key = "APINDDI", Value = GetACTSysDate() };_dictionary.Add(_dictionaryObj); // DATA DE DESPACHO 
                _dictionaryObj = new CustomDictionary { Key = "ADISCOD", Value = "14" };_dictionary.Add(_dictionaryObj); //CÓDIGO DOS DISTRITOS 
                _dictionaryObj = new CustomDictionary { Key = "ACOPCOD", Value = "16" };_dictionary.Add(_dictionaryObj); //CÓDIGO DA DELEGAÇÃO 
                _dictionaryObj = new CustomDictionary { Key = "ACOPCO1", Value = "1416" };_dictionary.Add(_dictionaryObj); //CÓDIGO DE SEDE DE FREGUESIA (Zonas para PT)               
                // Integer values such as 10 are written without quotes, while string values such
                // as "2" above are quoted.
                _dictionaryObj = new CustomDictionary { Key = "APINNTE", Value = 10 };_dictionary.Add(_dictionaryObj); //TOTAL DE TRABALHADORES 
                _dictionaryObj = new CustomDictionary { Key = "APINNEA", Value = 1 };_dictionary.Add(_dictionaryObj);
                _dictionaryObj = new CustomDictionary { Key = "APINTRE", Value = 0 };_dictionary.Add(_dictionaryObj); //TOTAL DE TRABALHADORES A RECIBOS VERDES 
                _dictionaryObj = new CustomDictionary { Key = "APINEST", Value = "N" };_dictionary.Add(_dictionaryObj); //ESTATÍSTICAS 
                _dictionaryObj = new CustomDictionary { Key = "APINNVI", Value = 0 };_dictionary.Add(_dictionaryObj); //VGEND PLAN-H5 
                _dictionaryObj = new CustomDictionary { Key = "APINNIN", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H5-INFRAÇÕES 
                _dictionaryObj = new CustomDictionary { Key = "APINNMA", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H5-MEDIDAS 
                _dictionaryObj = new CustomDictionary { Key = "APINNCO", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H5-INFRAÇÕES-POR-MEDIDAS 
                _dictionaryObj = new CustomDictionary { Key = "APINNPA", Value = 0 };_dictionary.Add(_dictionaryObj); //VGEND PLAN-H6 
                _dictionaryObj = new CustomDictionary { Key = "APINNAV", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H6-INFRAÇÕES 
                _dictionaryObj = new CustomDictionary { Key = "APINNPC", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H6-MEDIDAS 
                _dictionaryObj = new CustomDictionary { Key = "APINNSU", Value = 0 };_dictionary.Add(_dictionaryObj); //VGENDPLAN-H6-INFRAÇÕES-POR-MEDIDAS 
                _dictionaryObj = new CustomDictionary { Key = "APINNNM", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H5 
                _dictionaryObj = new CustomDictionary { Key = "APINNNQ", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H5-INFRAÇÕES 
                _dictionaryObj = new CustomDictionary { Key = "APINNND", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H5-MEDIDAS
                _dictionaryObj = new CustomDictionary { Key = "APINNRO", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H5-INFRAÇÕES-POR-MEDIDAS
                _dictionaryObj = new CustomDictionary { Key = "APINNPE", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H6
                _dictionaryObj = new CustomDictionary { Key = "APINICO", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H6-INFRAÇÕES
                _dictionaryObj = new CustomDictionary { Key = "APINIPA", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H6-MEDIDAS
                _dictionaryObj = new CustomDictionary { Key = "APINIAV", Value = 0 };_dictionary.Add(_dictionaryObj); //IGHIG-PLAN-H6-INFRAÇÕES-POR-MEDIDAS
                _dictionaryObj = new CustomDictionary { Key = "APINIPC", Value = 0 };_dictionary.Add(_dictionaryObj); //IGTEGPLAN-H1
                _dictionaryObj = new CustomDictionary { Key = "APINISU", Value = 0 };_dictionary.Add(_dictionaryObj); //IGTEGPLAN-H1-SECTORIAIS
                _dictionaryObj = new CustomDictionary { Key = "APININM", Value = 0 };_dictionary.Add(_dictionaryObj); //IGE-PLAN-H159
                _dictionaryObj = new CustomDictionary { Key = "APINNDT", Value = 0 };_dictionary.Add(_dictionaryObj); //IGE-PLAN-H159-EXCEPCIONAIS
                _dictionaryObj = new CustomDictionary { Key = "APINDRE", Value = GetACTSysDate() };_dictionary.Add(_dictionaryObj); // DATA DE REGISTO
                _dictionaryObj = new CustomDictionary { Key = "AUTLLO2", Value = user };_dictionary.Add(_dictionaryObj); //UTILIZADOR DE REGISTO 
                _dictionaryObj = new CustomDictionary { Key = "APINDUA", Value = GetACTSysDate() };_dictionary.Add(_dictionaryObj); // DATA DE ÚLTIMA ALTERAÇÃO 
                _dictionaryObj = new CustomDictionary { Key = "AUTLLO3", Value = user };_dictionary.Add(_dictionaryObj); //UTILIZADOR DE ÚLTIMA ALTERAÇÃO

                // A single pass over the list fills all three strings, each of which ends in a
                // trailing comma.
                string columnNames = string.Empty, columnValues = string.Empty, updateValues = string.Empty;
                foreach (CustomDictionary item in _dictionary)
                {
                    columnNames += item.Key + ",";

                    // String values are quoted with their single quotes doubled, and others are
                    // written as ToString. APINSIT "2" adds "'2'," and "APINSIT = '2',", while
                    // APINNTE 10 adds "10," and "APINNTE = 10,". A null Value, such as a null
                    // ProjectCode, throws at GetType and ends up wrapped by the last catch.
                    if (item.Value.GetType().Name == "String")
                    {
                        columnValues += "'" + item.Value?.ToString()?.Replace("'", "''") + "',";

                        updateValues += item.Key + " = '" + item.Value?.ToString()?.Replace("'", "''") + "',";
                    }
                    else
                    {
                        columnValues += item.Value?.ToString() + ",";
                        updateValues += item.Key + " = " + item.Value?.ToString() + ",";
                    }
                    
                }
                // The list always has entries, so each string ends in a comma and removing its
                // last character is in range.
                columnNames = columnNames.Remove(columnNames.Length - 1);
                columnValues = columnValues.Remove(columnValues.Length - 1);
                updateValues = updateValues.Remove(updateValues.Length - 1);
                // Find returns the APINNUM entry, and its value is escaped again before it goes
                // into both the lookup and the UPDATE WHERE clause.
                string apinnum = _dictionary.Find(item => item.Key == "APINNUM").Value.ToString();
                string safeApinnum = apinnum.Replace("'", "''");
                string query = string.Format("Select * FROM TGAIPIN WHERE APINNUM = '{0}'", safeApinnum);
                BLACTIntegration _BLACTIntegration = new BLACTIntegration();
                DataTable dtProjectData = new DataTable();
                dtProjectData = _BLACTIntegration.ExecuteQuery(query);
                // With no existing row the method inserts. Otherwise it updates, and the UPDATE
                // rewrites every listed column, including the creation user and the APINNUM column
                // itself.
                if (dtProjectData.Rows.Count == 0)
                {
                    query = "INSERT INTO TGAIPIN (" + columnNames + ") Values( " + columnValues + ")";
                }
                else
                {
                    query = "Update TGAIPIN SET " + updateValues + " WHERE APINNUM = '" + safeApinnum + "'";
                }

                // The result is the bool returned by ExecuteNonQuery.
                return _BLACTIntegration.ExecuteNonQuery(query);
                
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {

                // Entity validation errors are rethrown as they are, without PIException wrapping.
                throw ex;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // WebFaultException is rethrown unwrapped, so a fault that has already been shaped
                // reaches the service layer unchanged.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure, including the NullReferenceException from a null value, is
                // wrapped with the name "SaveProject".
                throw ExceptionContainer.PIException(ex, "SaveProject");
            }
        }
        #endregion
    }
}
