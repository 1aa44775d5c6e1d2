/*
 * Maintains the links between employees and establishments as PI_UserEstablishment rows, and also
 * clears an employee's grid column settings. Each method opens its own pidevEntities context, and
 * each method that writes saves within that context, so every call commits on its own and no state
 * is shared between calls. Methods that take an entity first collect that entity's establishment
 * IDs from PI_Establishment. They then act on the link rows whose establishment ID is in that set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;
using System.Data.Entity;

namespace LORLARIA.Data
{
    public class DLUserEstablishment : Repository<PI_UserEstablishment>, IDLUserEstablishment
    {
        /// <summary>
        /// Adds every row in the list with a single SaveChanges; returns true whenever no exception
        /// is thrown.
        /// </summary>
        public bool InsertData(List<PI_UserEstablishment> lstData)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                dbContext.PI_UserEstablishment.AddRange(lstData);
                dbContext.SaveChanges();
            }

            return true;
        }

        /// <summary>
        /// Returns how many establishment links the employee has, not an ID; 0 means none.
        /// </summary>
        public long GetUserEstablishment(int employeeID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_UserEstablishment.Where(a => a.EmployeeId_CH_tblEmployeeBasics == employeeID).Count();


            }
        }

        /// <summary>
        /// Removes every establishment link of the employee; with no links, SaveChanges has nothing
        /// to write.
        /// </summary>
        public void DeleteEstablishment(int employeeID)
        {
            List<PI_UserEstablishment> _objLstEstablishment = new List<PI_UserEstablishment>();

            using (pidevEntities dbContext = new pidevEntities())
            {
                _objLstEstablishment = dbContext.PI_UserEstablishment.Where(l => l.EmployeeId_CH_tblEmployeeBasics == employeeID).ToList();
                dbContext.PI_UserEstablishment.RemoveRange(_objLstEstablishment);
                dbContext.SaveChanges();

            }

        }

        /// <summary>
        /// Involved in save Establishment(s) settings.
        /// </summary>
        public void DeleteEachEstablishment(int employeeID, int ID)
        {
            List<PI_UserEstablishment> _objLstEstablishment = new List<PI_UserEstablishment>();

            using (pidevEntities dbContext = new pidevEntities())
            {
                // Only the single employee–establishment pair is matched, so the employee's other
                // links stay.
                _objLstEstablishment = dbContext.PI_UserEstablishment.Where(l => l.EmployeeId_CH_tblEmployeeBasics == employeeID && l.ID_PI_Establishment == ID).ToList();
                dbContext.PI_UserEstablishment.RemoveRange(_objLstEstablishment);
                dbContext.SaveChanges();

            }

        }

        /// <summary>
        /// Replaces the employee's links for one entity with exactly one link per establishment of
        /// that entity. For example, if the entity has establishments 10 and 11 and the employee is
        /// linked only to 10, link 10 is removed and links 10 and 11 are added.
        /// </summary>
        public void InsertBulkDatabyEntityId(int userId, int employeeId, int entityId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {

                List<long> establishmentIdList = dbContext.PI_Establishment
                                                          .Where(a => a.ID_PI_Entity == entityId)
                                                          .Select(a => a.ID)
                                                          .ToList();

                List<PI_UserEstablishment> _objUserEstablishment = new List<PI_UserEstablishment>();

                var objEstablishment = dbContext.PI_UserEstablishment
                                              .Join(dbContext.PI_Establishment,
                                              ues => ues.ID_PI_Establishment,
                                              ust => ust.ID,
                                              (ues, ust) => new { ues, ust })
                                              .Where(fe => fe.ues.EmployeeId_CH_tblEmployeeBasics == employeeId && fe.ust.ID_PI_Entity == entityId)
                                              .Select(x => x.ues);
                // RemoveRange only marks the old links as deleted; they are written together with
                // the new rows at the single SaveChanges below.
                dbContext.PI_UserEstablishment.RemoveRange(objEstablishment);

                foreach (long establishmentId in establishmentIdList)
                {

                    PI_UserEstablishment _objUserEst = new PI_UserEstablishment();
                    _objUserEst.EmployeeId_CH_tblEmployeeBasics = employeeId;
                    _objUserEst.ID_PI_Establishment = establishmentId;
                    // The creation stamp uses the server's local time.
                    _objUserEst.CreationDate = DateTime.Now;
                    _objUserEst.CreatorUserId = userId;
                    _objUserEstablishment.Add(_objUserEst);
                }

                // SaveChanges is called only inside this branch, so for an entity with no
                // establishments nothing is written.
                if (establishmentIdList.Count > 0)
                {
                    dbContext.PI_UserEstablishment.AddRange(_objUserEstablishment);
                    dbContext.SaveChanges();
                }
            }

        }

        public void DeleteBulkDatabyEntityId(int employeeId, int entityId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // The ID list is loaded into memory first, so the Contains below becomes a
                // set-membership filter in the query.
                List<long> ids = dbContext.PI_Establishment.Where(a => a.ID_PI_Entity == entityId).Select(a => a.ID).ToList();

                var objEstablishment = dbContext.PI_UserEstablishment.Where(a => a.EmployeeId_CH_tblEmployeeBasics == employeeId && ids.Contains(a.ID_PI_Establishment));

                // Count() runs one query and RemoveRange enumerates the same query again to load
                // the rows.
                if (objEstablishment.Count() > 0)
                {
                    dbContext.PI_UserEstablishment.RemoveRange(objEstablishment);
                    dbContext.SaveChanges();
                }
            }

        }

        /// <summary>
        /// userID is compared with the employee column. The method returns true whether or not any
        /// link existed.
        /// </summary>
        public bool DeleteUserEstablishmentByID(int userID, int establishmentID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                List<PI_UserEstablishment> objUserEstablishment = dbContext.PI_UserEstablishment.Where(a => a.ID_PI_Establishment == establishmentID && a.EmployeeId_CH_tblEmployeeBasics == userID).ToList();

                if (objUserEstablishment.Count > 0)
                {
                    dbContext.PI_UserEstablishment.RemoveRange(objUserEstablishment);
                    dbContext.SaveChanges();
                }

                return true;
            }
        }

        /// <summary>
        /// Removes the links of every employee to the given establishment.
        /// </summary>
        public bool DeleteUsersObjectWhenObjectDelete(long ID)
        {
            using (pidevEntities dbcontext = new pidevEntities())
            {
                List<PI_UserEstablishment> _objData = new List<PI_UserEstablishment>();
                _objData = dbcontext.PI_UserEstablishment.Where(a => a.ID_PI_Establishment == ID).ToList();
                dbcontext.PI_UserEstablishment.RemoveRange(_objData);
                dbcontext.SaveChanges();
                return true;
            }

        }

        /// <summary>
        /// Returns the number of links for the pair; a value above 0 means the link exists.
        /// </summary>
        public int CheckUserEstablishmentExists(int userId, int establishmentID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_UserEstablishment.Where(a => a.EmployeeId_CH_tblEmployeeBasics == userId && a.ID_PI_Establishment == establishmentID).Count();
            }
        }

        public int CheckUserEstablishmentExistsForEntity(int userId, int entityId)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {

                List<long> estIds = dbContext.PI_Establishment.Where(a => a.ID_PI_Entity == entityId).Select(a => a.ID).ToList();
                // Counts the user's links across all establishments of the entity; 0 when the
                // entity has none.
                return dbContext.PI_UserEstablishment.Where(a => a.EmployeeId_CH_tblEmployeeBasics == userId && estIds.Contains(a.ID_PI_Establishment)).Count();
            }
        }

        /// <summary>
        /// Deletes every GridColumns row stored for the employee; this touches grid settings, not
        /// establishment links.
        /// </summary>
        public void DeleteGridColumns(int EmployeeId)
        {

            using (pidevEntities DbContext = new pidevEntities())
            {
                List<GridColumn> columns = new List<GridColumn>();
                columns = DbContext.GridColumns.Where(a => a.EmployeeId_CH_tblEmployeeBasics == EmployeeId).ToList();
                DbContext.GridColumns.RemoveRange(columns);
                DbContext.SaveChanges();
            }
        }

    }
}
