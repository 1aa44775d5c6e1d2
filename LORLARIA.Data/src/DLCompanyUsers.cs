/*
 * Reads, adds and deletes the company-user row that links one employee to one client, with the
 * employee ID and client ID together picking the row. Lookup and delete each open their own
 * short-lived database context. Insert and update go through the inherited repository methods and
 * report the row's ID.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLCompanyUsers : Repository<CompanyUser>, IDLCompanyUsers
    {
        /// <summary>
        /// Deletes the company user record of a user for a client
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="ClientId"></param>
        /// <returns></returns>
        public long DeleteData(int UserID, int ClientId)
        {
            using (var dbContext = new pidevEntities())
            {
                // deleting the record from the databse
                var objcompanyUser = dbContext.CompanyUsers.Where(w => w.EmployeeId_CH_tblEmployeeBasics == UserID && w.ClientID_CH_tblClientBasic == ClientId).FirstOrDefault();
                dbContext.CompanyUsers.Remove(objcompanyUser);
                dbContext.SaveChanges();
                // The removed entity object still carries its key after SaveChanges, so its ID can
                // be returned.
                return objcompanyUser.ID;
            }
        }

        public CompanyUser GetCompanyUserbyUserID(int UserID, int ClientId)
        {
            using (var dbContext = new pidevEntities())
            {

                var user = (from a in dbContext.CompanyUsers
                            where a.EmployeeId_CH_tblEmployeeBasics == UserID && a.ClientID_CH_tblClientBasic == ClientId
                            select a).FirstOrDefault();
                // This is null when no row matches the employee and client pair.
                return user;
            }
        }

        public long InsertData(CompanyUser objData)
        {
            // The ID is read from the passed object after the inherited Add has run.
            Add(objData);
            return objData.ID;
        }

        public long UpdateData(CompanyUser objData)
        {
            Update(objData);
            return objData.ID;
        }
    }
}
