/*
 * Reads, inserts and deletes project service rows and counts how many CH_tblAgendamentor rows
 * reference a service. Reads and deletes each open their own pidevEntities context and save within
 * it, while inserts use the inherited Add. Deletion picks between two paths depending on how many
 * services the project object has.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLProjectServices : Repository<CH_tblProjectServices>, IDLProjectServices
    {
        public CH_tblProjectServices GetProjectServicebyId(long id)
        {
            using (pidevEntities conEntities = new pidevEntities())
            {
                // Looks up by ProjectServiceId only, with no deletion filter, and returns null
                // when absent.
                return conEntities.CH_tblProjectServices.Where(a => a.ProjectServiceId == id).FirstOrDefault();
            }
        }

        /// <summary>
        /// get ProjectService On Project Object Id
        /// </summary>
        /// <param name="projectobjectid"></param>
        /// <returns></returns>
        public List<CH_tblProjectServices> GetProjectServicebyProjectObjectId(long projectobjectid)
        {
            List<CH_tblProjectServices> result = new List<CH_tblProjectServices>();
            using (pidevEntities con = new pidevEntities())
            {
                // Returns every service for the object. ToList gives an empty list when none
                // match.
                result = con.CH_tblProjectServices.Where(a => a.ProjectObjectId == projectobjectid).ToList();
            }
            result = result == null ? new List<CH_tblProjectServices>() : result;
            return result;
        }

        /// <summary>
        /// insert project Services
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long insertData(CH_tblProjectServices objData)
        {
            Add(objData);
            // Returns the ProjectServiceId the entity holds after the inherited Add.
            return objData.ProjectServiceId;
        }

        /// <summary>
        /// Delete Project Service by Project Service id
        /// </summary>
        /// <param name="projectobjectid"></param>
        public void DeleteProjectServicebyProjectObjectID(int projectobjectid, int projectSeviceId)
        {
            using (pidevEntities con = new pidevEntities())
            {
                // The service count for the object decides the path. With exactly one row, that
                // row is removed whatever projectSeviceId is. With several rows, only the row with
                // projectSeviceId is removed. With none, nothing is deleted.
                List<CH_tblProjectServices> lstProService = con.CH_tblProjectServices.Where(a => a.ProjectObjectId == projectobjectid).ToList();
                if (lstProService.Count == 1)
                {
                    con.CH_tblProjectServices.RemoveRange(lstProService);
                    con.SaveChanges();
                }
                else if (lstProService.Count > 1)
                {
                    // The second path looks the service up by its own id alone, and does nothing
                    // if it is missing.
                    var obj = con.CH_tblProjectServices.Where(a => a.ProjectServiceId == projectSeviceId).FirstOrDefault();
                    if (obj != null)
                    {
                        con.CH_tblProjectServices.Remove(obj);
                        con.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Check Project Service Dependency
        /// </summary>
        /// <param name="projectSeviceId"></param>
        /// <returns></returns>
        public int CheckProjectServiceDependency(int projectSeviceId)
        {
            using (pidevEntities con = new pidevEntities())
            {
                // A non-zero result means agenda rows still reference the service.
                return con.CH_tblAgendamentor.Where(a => a.ProjectServiceId == projectSeviceId).Count();
            }
        }
    }
}
