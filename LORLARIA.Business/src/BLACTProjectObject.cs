/*
 * Pages project-object rows from TGAIEPI joined to TIGTENT on AENTNFC, using the same skip/first
 * paging, filter and ref count pattern as the project list, through BLACTIntegration. The by-id
 * lookup queries TGAIPIN rather than TGAIEPI, and maps the row into ProjectBasics the same way the
 * project lookup does.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Data;
using System.Linq;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLACTProjectObject : BaseBusiness
    {
        #region ACT Project Object Elements

        public DataTable GetAllProjectObject(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, ref long recordCount)
        {
            try
            {
                // Three hidden columns are constants (hdn_ID, hdn_ScheduleId and
                // hdn_ProjectServiceId are 0), and APINNUM fills hdn_ProjectObjectId and
                // ProjectCode. A pageIndex of 1 with a pageSize of 25 skips 25 rows and returns up
                // to 25.
                string query = "Select skip " + (pageIndex * pageSize).ToString() + " first " + pageSize.ToString() + " 0 as hdn_ID, 0 as 'hdn_ScheduleId', APINNUM as 'hdn_ProjectObjectId', 0 as 'hdn_ProjectServiceId',en.AENTNOM as EntityName, en.AENTNFC as EntityNIF, APINNUM as ProjectCode FROM TGAIEPI po INNER JOIN TIGTENT en ON en.AENTNFC = po.AENTNFC";
                string countQuery = "Select count(*) FROM TGAIEPI po INNER JOIN TIGTENT en ON en.AENTNFC = po.AENTNFC";
                if (!string.IsNullOrEmpty(filterCondition))
                {
                    // Single quotes are doubled so that the filter stays inside the LIKE literal.
                    string safeFilter = filterCondition.Replace("'", "''");
                    if (query.Contains("WHERE"))
                    {
                        query += " AND APINNUM Like '%" + safeFilter + "%'";
                        countQuery += " AND APINNUM Like '%" + safeFilter + "%'";
                    }
                    else
                    {
                        query += " WHERE APINNUM Like '%" + safeFilter + "%'";
                        countQuery += " WHERE APINNUM Like '%" + safeFilter + "%'";
                    }
                }

                BLACTIntegration _BLACTIntegration = new BLACTIntegration();
                DataTable dtCount = _BLACTIntegration.ExecuteQuery(countQuery);
                // A null or empty count result gives a recordCount of 0.
                recordCount = dtCount != null && dtCount.Rows.Count > 0 ? Convert.ToInt64(dtCount.Rows[0][0]) : 0;
                return _BLACTIntegration.ExecuteQuery(query);

            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        public ProjectBasics GetProjectObjectbyId(string id)
        {
            try
            {
                ProjectBasics _ProjectBasics = new ProjectBasics();
                BLACTIntegration _BLACTIntegration = new BLACTIntegration();
                DataTable dtProject = new DataTable();
                // The lookup is by APINNUM on TGAIPIN, and a non-numeric APINNUM or AENTNFC throws
                // during conversion and is wrapped below.
                string query = "Select * FROM TGAIPIN WHERE APINNUM = '" + id?.Replace("'", "''") + "'";
                dtProject = _BLACTIntegration.ExecuteQuery(query);
                // When no row matches, an empty ProjectBasics is returned, not null.
                if (dtProject.Rows.Count > 0)
                {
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
                throw ExceptionContainer.PIException(ex, "GetProjectObjectbyId");
            }
        }

        #endregion
    }
}
