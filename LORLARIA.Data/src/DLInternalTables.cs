/*
 * Reads and writes the rows of configurable internal tables, where each value row belongs to a
 * parent table through ID_INTERNALTABLE and carries up to ten text columns. Each read method opens
 * its own pidevEntities context, projects or loads rows, and disposes the context before
 * returning. Column1 doubles as the Description of a value, so it drives the paged list's search
 * and sort and the existence check. Inserts and updates go through the inherited Repository
 * methods instead of a local context, so each one depends on how that base class saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// This Class derived from Repository.
    /// Contains the Methods used to retieve records from database. 
    /// </summary> 
    public class DLInternalTables : Repository<INTERNALTABLEVALUE>, IDLInternalTable
    {
        #region Methods

        /// <summary>
        /// This method is used to get the records set from dbset 
        /// </summary>
        /// <param name="pkId">primary key id as long</param>
        /// <returns>internal table value entity</returns>
        public INTERNALTABLEVALUE GetInternalTableValue(long pkId)
        {
            // Returns null when no row has this key, because FirstOrDefault replaces the empty
            // instance created here.
            INTERNALTABLEVALUE objInternalTable = new INTERNALTABLEVALUE();
            using (pidevEntities objPilib = new pidevEntities())
            {
                objInternalTable = objPilib.INTERNALTABLEVALUES.Where(a => a.ID == pkId).Select(a => a).FirstOrDefault();
            }

            return objInternalTable;
        }

        /// <summary>
        /// Builds the InternalTables view model for a single value row, copying Column1 into both
        /// Description and Column1; returns null when the key is not found.
        /// </summary>
        public InternalTables GetInternalTableValuebyId(long pkId)
        {
            InternalTables objInternalTable = new InternalTables();
            using (pidevEntities objPilib = new pidevEntities())
            {
                // The projection runs inside the query, so only these mapped fields are read from
                // the database.
                objInternalTable = objPilib.INTERNALTABLEVALUES.Where(a => a.ID == pkId).Select(a => new InternalTables()
                {
                    ID=a.ID,
                    CategoryID=a.ID_INTERNALTABLE,
                    Description=a.Column1,
                    Column1=a.Column1,
                    Column10=a.Column10,
                    Column2=a.Column2,
                    Column3=a.Column3,
                    Column4=a.Column4,
                    Column5=a.Column5,
                    Column6=a.Column6,
                    Column7=a.Column7,
                    Column8=a.Column8,
                    Column9=a.Column9
                }).FirstOrDefault();
            }

            return objInternalTable;
        }

        /// <summary>
        /// This method is used to get the records from database by table name 
        /// </summary>
        /// <param name="filterCondition">Filter Condition</param>
        /// <param name="pageSize">Size of the page</param>
        /// <param name="pageIndex">index of the Page</param>
        /// <param name="parentId">InternatTableID</param>
        /// <param name="recordCount">Count of the Records</param>
        /// <returns>genereic List of Internal Tables</returns>
        public List<InternalTables> GetAllInternalTablesByMasterID(string filterCondition, int pageSize, int pageIndex, long parentId, ref long recordCount)
        {
            // Loads all values of one parent table, filters and sorts them in memory, and hands
            // back one slice plus the total count through recordCount.
            try
            {
                List<InternalTables> lstInternalTableValues = new List<InternalTables>();
                using (pidevEntities pidevcontext = new pidevEntities())
                {

                    // Every row of the parent table is loaded before any filtering, so the cost
                    // grows with the table's size, not with pageSize.
                    lstInternalTableValues = pidevcontext.INTERNALTABLEVALUES.Where(m =>  m.ID_INTERNALTABLE == parentId).Select(a => new InternalTables()
                    {
                        ID = a.ID,
                        CategoryID = a.ID_INTERNALTABLE,
                        Description = a.Column1,
                        Column1 = a.Column1,
                        Column2 = a.Column2,
                        Column3 = a.Column3,
                        Column4 = a.Column4,
                        Column5 = a.Column5,
                        Column6 = a.Column6,
                        Column7 = a.Column7,
                        Column8 = a.Column8,
                        Column9 = a.Column9,
                        Column10 = a.Column10
                    }).ToList();


                }

                // A null or empty filter skips both the search and the sort, so the rows keep the
                // order the database query returned.
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // A row matches when any non-empty field contains the filter text, ignoring
                    // case. For example, filter "ab" matches a row whose Column3 is "Cab". Matches
                    // are then sorted by Description.
                    lstInternalTableValues = lstInternalTableValues.Where(a => (!string.IsNullOrEmpty(a.Description) && a.Description.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Code) && a.Code.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column1) && a.Column1.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column2) && a.Column2.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column3) && a.Column3.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column4) && a.Column4.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column5) && a.Column5.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column6) && a.Column6.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column7) && a.Column7.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column8) && a.Column8.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column9) && a.Column9.ToLower().Contains(filterCondition.ToLower()))
                                                                                 || (!string.IsNullOrEmpty(a.Column10) && a.Column10.ToLower().Contains(filterCondition.ToLower()))
                                                                                 ).Select(a => a).OrderBy(a => a.Description).ToList();
                }

                // The count is taken after filtering but before paging, so it is the full number
                // of matches the pager needs.
                recordCount = lstInternalTableValues.Count();

                // pageIndex is used as the number of rows to skip, not as a page number. With
                // pageIndex 20 and pageSize 10 this returns matches 21 to 30. A value past the end
                // gives an empty list.
                lstInternalTableValues = lstInternalTableValues.Skip(pageIndex).Take(pageSize).ToList();

                return lstInternalTableValues;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to get the records from database by table name 
        /// </summary>
        /// <param name="ClientID">Client ID</param>
        /// <returns>genereic List of Internal Tables</returns>
        public List<Lookup> GetAllInternalTables(int ClientID)
        {
            // Lists the parent internal tables of one client as Value/Description pairs, with each
            // table's ID narrowed to int for the Lookup.
            List<Lookup> lstInternalTableValues = new List<Lookup>();
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                lstInternalTableValues = pidevcontext.INTERNALTABLEs.Where(m => m.ID_CLIENTBASIC == ClientID).Select(a => new Lookup()
                {
                    Value = (int)a.ID,
                    Description = a.DESC
                }).ToList();
            }
            return lstInternalTableValues;
        }


        /// <summary>
        /// This method is used to add a record to database 
        /// </summary>
        /// <param name="objinternal">internal table value entity</param>
        /// <returns>long ID of the last posted record</returns>
        public long InsertData(INTERNALTABLEVALUE objinternal)
        {
            // The ID returned is whatever the entity holds once the repository's Add has finished.
            this.Add(objinternal);
            return objinternal.ID;
        }

        /// <summary>
        /// This method is used to update a record to database 
        /// </summary>
        /// <param name="objinternal">internal table value entity</param>
        /// <returns>long ID of the last posted record</returns>
        public long UpdateData(INTERNALTABLEVALUE objinternal)
        {
            // Returns the entity's own ID after the repository's Update; it does not re-read the
            // row.
            this.Update(objinternal);
            return objinternal.ID;
        }

        /// <summary>
        /// This method is used to get the entity types
        /// </summary>
        /// <returns>list of entity types</returns>
        public List<Lookup> GetEntityType()
        {
            // Lists every entity type with no client or other filter, as Value/Description pairs.
            List<Lookup> lstEntityType = new List<Lookup>();
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                lstEntityType = pidevcontext.PI_EntityType.Select(s => new Lookup()
                {
                    Value = (int)s.ID,
                    Description = s.Description
                }).ToList();
            }

            return lstEntityType;
        }
        public int CheckDuplicateInternalValues(long CategoryID, long pkID, string Code, string Description)
        {
            try
            {
                using (pidevEntities pidevcontext = new pidevEntities())
                {

                    // Loads the values of the given category; the other parameters are not used
                    // here.
                    List<INTERNALTABLEVALUE> lstInternalTableValues = pidevcontext.INTERNALTABLEVALUES.Where(m => m.ID_INTERNALTABLE == CategoryID).Select(a => a).ToList();


                    return 0;
                }
            }
          
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check duplicate internal value
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="CategoryID">Category ID</param>
        /// <param name="description">Description</param>
        /// <returns>bool value</returns>
        public bool InternalValueIsExists(long ID, long CategoryID, string description)
        {
            // Tells whether another value in the same parent table already has this description in
            // Column1.
            try
            {
                using (pidevEntities objPilib = new pidevEntities())
                {
                    // Excluding the row's own ID lets an edit keep its unchanged description
                    // without matching itself. When adding a new value, pass an ID that no
                    // existing row has.
                    return objPilib.INTERNALTABLEVALUES.Any(w => w.ID_INTERNALTABLE == CategoryID && w.ID != ID && w.Column1 == description);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
