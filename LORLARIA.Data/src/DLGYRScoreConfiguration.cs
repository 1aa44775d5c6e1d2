/*
 * Reads and writes score configuration rows of PI_DORBEBEXReportConfiguration, and each method
 * opens and disposes its own pidevEntities context. The paging method joins each row to its
 * comparison type and builds a display text. It then filters, sorts and pages the list in memory
 * and reports the filtered count through a ref parameter. CheckDuplicateRecords counts other rows
 * with the same type, comparison and values, while InsertData and UpdateData pass the entity to
 * the inherited Repository Add and Update and return its ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using LORLARIA.Entity;
using PI.BusinessLogic;

namespace LORLARIA.Data
{
    public class DLGYRScoreConfiguration : Repository<PI_DORBEBEXReportConfiguration>, IDLGYRScoreConfiguration
    {
        /// <summary>
        /// Identity value for Comparsion type.This Id represent the comparsion between two values
        /// </summary>
        private const int _ID_ComparsionTwoValues = 3;

        /// <summary>
        /// Method to Get all DORBEBEX ScoreConfiguration Paging
        /// </summary>
        /// <param name="businessVerticalId"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<PI_DORBEBEXScoreConfiguration> GetAllDORBEBEXScoreConfigurationPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            // The context lives only for this call, so everything returned has been loaded into a
            // list before the using block disposes it.
            using (var ent = new pidevEntities())
            {
                // Inner join: a configuration whose ID_PI_ComparisonType has no matching
                // PI_ComparisonType row is left out of the list and of RecordCount.
                var configurations = (from a in ent.PI_DORBEBEXReportConfiguration
                                              join b in ent.PI_ComparisonType
                                              on a.ID_PI_ComparisonType equals b.ID
                                              select new
                                              {
                                                  a,
                                                  b
                                              }).OrderBy(a => a.a.Description);

                // ToList runs the query and loads every configuration row, and the search, sorting
                // and paging below work on this in-memory list. DisplayText puts the comparison
                // text between both values only for comparison type 3. For example, value1 10,
                // value2 20 and text "to" give "10 to 20". Any other type with value1 10 and text
                // ">" gives "> 10".
                List<PI_DORBEBEXScoreConfiguration> lstDorbebexRef = configurations.Select(a => new PI_DORBEBEXScoreConfiguration
                   {
                       Color = a.a.Color,
                       ComparsionType = a.b.ComparisonType,
                       CreatedDate = a.a.CreatedDate,
                       CreatedUserID = a.a.CreatedUserID,
                       Description = a.a.Description,
                       ID = a.a.ID,
                       ID_PI_ComparisonType = a.a.ID_PI_ComparisonType,
                       ModifiedDate = a.a.ModifiedDate,
                       ModifiedUserID = a.a.ModifiedUserID,
                       ScoreConfigurationType = a.a.ScoreConfigurationType,
                       value1 = a.a.value1,
                       value2 = a.a.value2,
                       DisplayText = ((a.a.ID_PI_ComparisonType == _ID_ComparsionTwoValues) ? (a.a.value1 + " " + a.b.DisplayText + " " + a.a.value2) : (a.b.DisplayText + " " + a.a.value1)),
                       ID_PI_ClientReportsConfig = a.a.ID_PI_ClientReportsConfig

                   }).ToList();
                

                // A search of only spaces counts as no search. Otherwise a row stays when its
                // Description contains the text, ignoring case, and all other rows are dropped
                // before counting.
                if (Search.Trim() != string.Empty)
                {
                    lstDorbebexRef = (from a in lstDorbebexRef
                                          where (a.Description.ToLower().Contains(Search.ToLower()))
                                          orderby a.Description
                                          select a).ToList();
                }
                // Any jtSorting other than the two Description strings, including null, falls back
                // to ascending Description, so the order set during the search is always replaced
                // here.
                switch (jtSorting)
                {
                    case "Description ASC":
                        lstDorbebexRef = lstDorbebexRef.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        lstDorbebexRef = lstDorbebexRef.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        lstDorbebexRef = lstDorbebexRef.OrderBy(a => a.Description).ToList();
                        break;
                }
                // RecordCount is the number of rows after the search but before paging, so the
                // caller can work out the page count.
                RecordCount = lstDorbebexRef.Count();
                // jtStartIndex is a row offset, not a page number: start 20 with page size 10
                // returns rows 21 to 30 of the sorted list.
                return lstDorbebexRef.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// To get details of DORBEBEXScoreConfiguration
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public PI_DORBEBEXReportConfiguration GetDORBEBEXScoreConfigurationbyID(long ID)
        {
            using (var ent = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return ent.PI_DORBEBEXReportConfiguration.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// This Method check is any duplicate Rows
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="ScoreConfigurationType"></param>
        /// <param name="comparsionType"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public int CheckDuplicateRecords(long ID, int ScoreConfigurationType, int comparsionType, double? value1, double? value2)
        {
            using (var ent = new pidevEntities())
            {

                // Counts other rows with the same configuration type, comparison type and both
                // values. The row with the given ID is left out so that an edited row does not
                // match itself, and a result above zero marks a duplicate.
                return ent.PI_DORBEBEXReportConfiguration.Where(a => a.ScoreConfigurationType == ScoreConfigurationType && a.ID_PI_ComparisonType == comparsionType && a.ID != ID && a.value1 == value1 && a.value2 == value2).Count();
            }
        }
        /// <summary>
        /// Method to Insert Data
        /// </summary>
        /// <param name="objStatus"></param>
        /// <returns></returns>
        public long InsertData(PI_DORBEBEXReportConfiguration objStatus)
        {
            Add(objStatus);
            // Returns whatever ID the entity holds once the inherited Add has run.
            return objStatus.ID;
        }
        /// <summary>
        /// Method to Update Data
        /// </summary>
        /// <param name="objStatus"></param>
        /// <returns></returns>
        public long UpdateData(PI_DORBEBEXReportConfiguration objStatus)
        {
            Update(objStatus);
            // Returns the ID the entity holds after the inherited Update.
            return objStatus.ID;
        }
    }
}
