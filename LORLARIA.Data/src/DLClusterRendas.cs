using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
namespace LORLARIA.Data
{
    public class DLClusterRendas : Repository<PI_ClusterRendas>, IDLClusterRendas
    {
        /// <summary>
        /// To retrieve record by Id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns>Object of PI_ClusterRendas</returns>
        public PI_ClusterRendas GetClusterRendasbyID(long ID)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                return pidevEntities.PI_ClusterRendas.Where(a => a.ID == ID).FirstOrDefault();
            }
        }
        public List<PI_ClusterRendas> GetAllClusterRendasPaging(int clusterId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                /// Search is to filter data.
                /// jtStartIndex is to get starting index of records.
                /// jtSorting is to sort the field name.
                /// jtPageSize is to get the total number of records for pagination.
                /// RecordCount is to get total count of records.
                Search = Search.Trim();
                // Every row for the cluster is loaded into memory here, so the search, sorting and
                // paging below run in LINQ to Objects rather than in SQL.
                List<PI_ClusterRendas> lstTechnology = pidevEntities.PI_ClusterRendas.Where(a => a.ID_PI_Cluster == clusterId).OrderBy(a => a.ClusterYear).ToList();

                // To filter data based on search text.
                if (Search.Trim() != string.Empty)
                {
                    // Search text is lowercased but the field strings are not; since the fields
                    // are numbers turned into text, this only matters for characters such as a
                    // decimal separator or exponent letter. Null numeric fields become an empty
                    // string, which matches no non-empty search.
                    lstTechnology = lstTechnology.Where(a => Convert.ToString(a.ClusterYear).Contains(Search.ToLower()) ||
                     Convert.ToString(a.FixedValue).Contains(Search.ToLower()) ||
                     Convert.ToString(a.VariableValue).Contains(Search.ToLower()) ||
                     Convert.ToString(a.Quarter1).Contains(Search.ToLower()) ||
                     Convert.ToString(a.Quarter2).Contains(Search.ToLower()) ||
                     Convert.ToString(a.Quarter3).Contains(Search.ToLower()) ||
                     Convert.ToString(a.Quarter4).Contains(Search.ToLower())).OrderBy(a => a.ClusterYear).ToList();
                }

                //sorting by the selected column
                switch (jtSorting)
                {
                    // These labels must equal the sort string the grid sends, as column name, a
                    // space, then ASC or DESC; anything else, quarter columns included, falls back
                    // to ascending year.
                    case "ClusterYear ASC":
                        lstTechnology = lstTechnology.OrderBy(a => a.ClusterYear).ToList();
                        break;
                    case "ClusterYear DESC":
                        lstTechnology = lstTechnology.OrderByDescending(a => a.ClusterYear).ToList();
                        break;
                    case "FixedValue ASC":
                        lstTechnology = lstTechnology.OrderBy(a => a.FixedValue).ToList();
                        break;
                    case "FixedValue DESC":
                        lstTechnology = lstTechnology.OrderByDescending(a => a.FixedValue).ToList();
                        break;
                    case "VariableValue ASC":
                        lstTechnology = lstTechnology.OrderBy(a => a.VariableValue).ToList();
                        break;
                    case "VariableValue DESC":
                        lstTechnology = lstTechnology.OrderByDescending(a => a.VariableValue).ToList();
                        break;
                    default:
                        lstTechnology = lstTechnology.OrderBy(a => a.ClusterYear).ToList();
                        break;
                }

                // To get total count.
                RecordCount = lstTechnology.Count();
                // To get data as per pagination.
                return lstTechnology.Skip(jtStartIndex).Take(jtPageSize).ToList<PI_ClusterRendas>();
            }
        }
        public long InsertData(PI_ClusterRendas objClusterRendas)
        {
            this.Add(objClusterRendas);
            // To return Primary Key after insert.
            return objClusterRendas.ID;
        }
        public long UpdateData(PI_ClusterRendas objClusterRendas)
        {
            this.Update(objClusterRendas);
            return objClusterRendas.ID;
        }
        /// <summary>
        /// To delete the data.
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteClusterRendas(long ID)
        {
            PI_ClusterRendas objClusterRendas = new PI_ClusterRendas();

            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // The entity is read in a context that is disposed before Remove runs, so Remove
                // gets a detached object. If no row matches, it gets null.
                objClusterRendas = pidevEntities.PI_ClusterRendas.Where(l => l.ID == ID).FirstOrDefault();
            }

            this.Remove(objClusterRendas);
        }
        /// <summary>
        /// To check duplicate records before insert.
        /// </summary>
        /// <param name="ClusterID"></param>
        /// <param name="ID"></param>
        /// <param name="Year"></param>
        /// <returns></returns>
        public int CheckDuplicateRecords(long ClusterID, long ID, int Year)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // Rows with the given ID are left out, so editing a record does not count itself
                // as a duplicate of its own year. Passing an ID that does not exist checks every
                // row of the cluster.
                return pidevEntities.PI_ClusterRendas.Where(a => a.ID_PI_Cluster == ClusterID && a.ClusterYear == Year && a.ID != ID).Count();
            }
        }
        /// <summary>
        /// To check records exist for the year and return count
        /// </summary>
        /// <param name="Year"></param>
        /// <returns></returns>
        public int CheckYear(int Year)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // This count covers all clusters, not just one.
                return pidevEntities.PI_ClusterRendas.Where(a => a.ClusterYear == Year).Count();
            }
        }


        /// <summary>
        /// Get QuarterlyTargetPoint for cluster rendas
        /// </summary>
        /// <param name="quarter"></param>
        /// <param name="Quarter1"></param>
        /// <param name="Quarter2"></param>
        /// <param name="Quarter3"></param>
        /// <param name="Quarter4"></param>
        /// <returns></returns>
        /// <summary>
        /// The renda of the establishment's current cluster for the year, with the target point of
        /// the given quarter; null when the establishment has no cluster renda for that year.
        /// </summary>
        public ClusterRendas GetEstablishmentClusterbyId(long? id, int year, int quarter)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                ClusterRendas objClusterRendas = (from e in pidevEntities.PI_Establishment
                                                  join r in pidevEntities.PI_ClusterRendas on e.ID_PI_Cluster equals r.ID_PI_Cluster
                                                  where e.ID == id && r.ClusterYear == year
                                                  select new ClusterRendas()
                                                  {
                                                      ID = r.ID,
                                                      ClusterID = r.ID_PI_Cluster,
                                                      Year = r.ClusterYear,
                                                      FixedValue = r.FixedValue,
                                                      VariableValue = r.VariableValue,
                                                      Quarter1 = r.Quarter1,
                                                      Quarter2 = r.Quarter2,
                                                      Quarter3 = r.Quarter3,
                                                      Quarter4 = r.Quarter4,
                                                      ClusterHeirarchy = e.PI_Cluster.ClusterHierarchy
                                                  }).FirstOrDefault();
                if (objClusterRendas != null)
                    objClusterRendas.QuarterlyTargetPoint = GetQuarterlyTargetPoint(quarter, objClusterRendas.Quarter1, objClusterRendas.Quarter2, objClusterRendas.Quarter3, objClusterRendas.Quarter4);
                return objClusterRendas;
            }
        }

        public int GetQuarterlyTargetPoint(int quarter, int? Quarter1, int? Quarter2, int? Quarter3, int? Quarter4)
        {
            // Quarter numbers outside 1 to 4, and quarters with no value set, both give 0, so the
            // caller cannot tell a missing target from a target of zero.
            switch (quarter)
            {
                case 1:
                    return Quarter1 ?? 0;
                case 2:
                    return Quarter2 ?? 0;
                case 3:
                    return Quarter3 ?? 0;
                case 4:
                    return Quarter4 ?? 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Get the ID of the cluster rendas record for the cluster and year
        /// </summary>
        /// <param name="ClusterID"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        public long GetClusterRendasDetailsByYear(long? ClusterID, int year)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // When no record exists for the cluster and year, this returns 0 (the default for
                // long), not null. A null ClusterID matches only rows whose cluster is null.
                return pidevEntities.PI_ClusterRendas.Where(a => a.ID_PI_Cluster == ClusterID && a.ClusterYear == year).Select(a => a.ID).FirstOrDefault();
            }
        }

        //To check whether the commission is calculate for specific quarter
        public Tuple<int, int, int, int> CheckCommissionCalculatedForSpecificQuarter(int clusterId, int year, string quarter1, string quarter2, string quarter3, string quarter4)
        {
            using (pidevEntities dc = new pidevEntities())
            {
                // The join yields one budget plan for every matching plan value, so a plan with
                // several values for the cluster is counted more than once in each quarter count.
                var query = dc.PI_BudgetPlan.Join(dc.PI_BudgetPlanValues, a => a.ID, b => b.ID_PI_BudgetPlan, (a, b) => new { a, b }).Where(h => h.a.Year == year && h.b.ID_PI_Cluster == clusterId).Select(h => h.a).AsQueryable();
                // Each ToList call runs the query against the database again, which means four
                // round trips. A quarter argument equal to null matches plans whose Quarter is
                // null.
                int ResultCount1 = query.ToList().Where(a => a.Quarter == quarter1).Count();
                int ResultCount2 = query.ToList().Where(a => a.Quarter == quarter2).Count();
                int ResultCount3 = query.ToList().Where(a => a.Quarter == quarter3).Count();
                int ResultCount4 = query.ToList().Where(a => a.Quarter == quarter4).Count();
                // The tuple items line up with quarter1 to quarter4 in the order they were passed
                // in.
                return Tuple.Create(ResultCount1, ResultCount2, ResultCount3, ResultCount4);
            }
        }
    }
}
