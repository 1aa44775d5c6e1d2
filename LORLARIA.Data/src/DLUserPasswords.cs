/*
 * Keeps a password history for each account, with internal employees and external users told apart
 * by the IsExternalUser flag while both share the same ID column. It reads the latest three
 * entries of an account. When an account has no history, it seeds a first entry from the account's
 * current credentials. It also deletes all entries for an ID.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    public  class DLUserPasswords : Repository<PI_PasswordHistory>, IDLUserPasswordHistory
    {
        /// <summary>
        /// Gets the three latest password history entries of an employee
        /// </summary>
        /// <param name="EmployeeID"></param>
        /// <returns></returns>
        public List<UserPasswordHistory> GetEmployeePasswordHistory(int EmployeeID, bool IsExternalUser = false)
        {
             // This empty list is replaced by the query result, so an employee with no history
             // gets an empty list.
             List<UserPasswordHistory> employeePasswordHistory = new List<UserPasswordHistory>();
            try
            {
                using (var dbContext = new pidevEntities())
                {

                    // Newest first by CreationDate, limited to three entries, of the given kind of user only.
                    employeePasswordHistory = dbContext.PI_PasswordHistory.Where(a =>a.EmployeeId_CH_tblEmployeeBasics==EmployeeID && a.IsExternalUser == IsExternalUser)
                        .OrderByDescending(a=>a.CreationDate).Select(a => new UserPasswordHistory {
                            EmployeeId_CH_tblEmployeeBasics = a.EmployeeId_CH_tblEmployeeBasics,
                            UserName = a.UserName,
                            Password= a.Password}).Take(3).ToList();

                    return employeePasswordHistory;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns true only for an external user who already has history. Otherwise, the first
        /// call for an account seeds one entry from its current user name and password and returns
        /// false. An internal employee who already has history also gets false.
        /// </summary>
        public bool GetPasswordPeriodic(int EmployeeID,bool IsExternalUser,bool ISExternalV2User)
        {
            try
            {
                using (var dbContext = new pidevEntities())
                {
                    if (IsExternalUser==false)
                    {
                        // This is the newest internal entry for the employee, and only its
                        // presence is checked.
                        var passwordhistory = dbContext.PI_PasswordHistory.Where(a => a.EmployeeId_CH_tblEmployeeBasics == EmployeeID && a.IsExternalUser == false).OrderByDescending(a => a.CreationDate).FirstOrDefault();
                        if (passwordhistory==null)
                        {
                            PI_PasswordHistory pR = new PI_PasswordHistory();
                            // The seed copies the employee's current credentials, so the history
                            // starts from them.
                            var user= dbContext.CH_tblEmployeeBasics.Where(a => a.EmployeeId == EmployeeID).FirstOrDefault();
                            pR.EmployeeId_CH_tblEmployeeBasics =user.EmployeeId;
                            pR.UserName = user.UserName;
                            pR.Password = user.Password;
                            pR.CreationDate = DateTime.Now;
                            pR.IsExternalUser = false;
                            // The entry is saved through the inherited Add, not through the local
                            // context opened above.
                            Add(pR);
                            return false;
                        }
                    }
                    if (IsExternalUser==true)
                    {
                        var passwordhistory = dbContext.PI_PasswordHistory.Where(a => a.EmployeeId_CH_tblEmployeeBasics == EmployeeID && a.IsExternalUser == true).OrderByDescending(a => a.CreationDate).FirstOrDefault();
                        if (passwordhistory != null)
                        {
                            return true;
                        }
                        else
                        {
                            PI_PasswordHistory pR = new PI_PasswordHistory();
                            var externalUser = dbContext.PI_ExternalUsers.Where(a => a.Id == EmployeeID).FirstOrDefault();
                            // The external user's Id is cast to int to fit the shared employee ID
                            // column.
                            pR.EmployeeId_CH_tblEmployeeBasics = (int)externalUser.Id;
                            pR.UserName = externalUser.UserId;
                            pR.Password = externalUser.Password;
                            pR.CreationDate = DateTime.Now;
                            pR.IsExternalUser = true;
                            Add(pR);
                            return false;
                        }
                    }
                    // Only an internal employee who already has history reaches this line.
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Deletes the password history of an employee
        /// </summary>
        /// <param name="employeeID"></param>
        public void DeletePasswordHistory(int employeeID)
        {
            List<PI_PasswordHistory> pI_PasswordHistory = new List<PI_PasswordHistory>();
            using (var dbcontext = new pidevEntities())
            {
                // No IsExternalUser filter is applied, so internal and external entries that share
                // this ID are both removed.
                pI_PasswordHistory=dbcontext.PI_PasswordHistory.Where(a => a.EmployeeId_CH_tblEmployeeBasics == employeeID).ToList();
                dbcontext.PI_PasswordHistory.RemoveRange(pI_PasswordHistory);
                // One SaveChanges call removes all the entries, and with no entries it writes
                // nothing.
                dbcontext.SaveChanges();
            }
        }
    }
}
