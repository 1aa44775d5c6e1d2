using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{    
    public class DLUserEntity : Repository<PI_UserEntity>, IDLUserEntity
    {     
        /// <summary>
        /// Inserts the UserEntity
        /// </summary>
        /// <param name="lstData">List of data</param>
        /// <returns>True after the records are saved</returns>
        public bool InsertData(List<PI_UserEntity> lstData)
        {
            // The list is saved through its own context instead of the base repository. An empty
            // list saves nothing and still returns true.
            using (pidevEntities dc = new pidevEntities())
            {
                dc.PI_UserEntity.AddRange(lstData);
                dc.SaveChanges();
            }
            // This is always true; a failure shows up as an exception from SaveChanges, not as
            // false.
            return true;
        }

        /// <summary>
        /// Get the count in database table assigned to entities
        /// </summary>
        /// <param name="employeeID">employee id of logged in user</param>
        /// <returns>count of the records</returns>
        public long GetUserEntity(int employeeID)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                /// Find the query count in the records.
                return pidevEntities.PI_UserEntity.Where(a => a.EmployeeId_CH_tblEmployeeBasics == employeeID).Count();
            }           
        }

        /// <summary>
        /// Delete all the entities assigned to employee
        /// </summary>
        /// <param name="employeeID">Employee Id - Unique Id for selected employee</param>
        public void DeleteEntity(int employeeID)
        {
            /// Take the employee for given Id
            List<PI_UserEntity> objUserEntity = new List<PI_UserEntity>();

            // The rows are loaded and then removed one by one in the same context. An employee
            // with no rows leads to a SaveChanges call that changes nothing.
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                objUserEntity = pidevEntities.PI_UserEntity.Where(l => l.EmployeeId_CH_tblEmployeeBasics == employeeID).ToList();
                /// remove the users
                pidevEntities.PI_UserEntity.RemoveRange(objUserEntity);
                /// commit the changes
                pidevEntities.SaveChanges();
            }            
        }

        /// <summary>
        /// ID here is the entity's ID_PI_Entity, not the primary key of the PI_UserEntity row. This
        /// removes every duplicate assignment of that entity to the employee.
        /// </summary>
        public void DeleteEachEntity(int employeeID, int ID)
        {
            /// Take the employee for given Id
            List<PI_UserEntity> objUserEntity = new List<PI_UserEntity>();

            using (pidevEntities pidevEntities = new pidevEntities())
            {
                objUserEntity = pidevEntities.PI_UserEntity.Where(l => l.EmployeeId_CH_tblEmployeeBasics == employeeID && l.ID_PI_Entity==ID).ToList();
                /// remove the users
                pidevEntities.PI_UserEntity.RemoveRange(objUserEntity);
                /// commit the changes
                pidevEntities.SaveChanges();
            }
        }


        /// <summary>
        /// Count the records in UserEntity table 
        /// </summary>
        /// <param name="employeeId"></param>
        /// <returns></returns>
        public int SelectedEntityCount(int employeeId)
        {
            List<PI_UserEntity> objUserEntity = new List<PI_UserEntity>();
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // This gives the same count as GetUserEntity, except that the result is an int.
                return pidevEntities.PI_UserEntity.Where(a => a.EmployeeId_CH_tblEmployeeBasics == employeeId).Count();
            }
        }



        /// <summary>
        /// The parameter named UserID is compared with the employee ID column. The method returns
        /// true even when no row matched.
        /// </summary>
        public bool DeleteUserEntityByID(int UserID, int entityID)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                List<PI_UserEntity> objUserEntity = new List<PI_UserEntity>();
                objUserEntity = pidevEntities.PI_UserEntity.Where(a => a.EmployeeId_CH_tblEmployeeBasics == UserID && a.ID_PI_Entity == entityID).ToList();
                pidevEntities.PI_UserEntity.RemoveRange(objUserEntity);
                // To commit changes
                pidevEntities.SaveChanges();
                return true;
            }
        }

        public int CheckUserEntityExists(int UserID, int entityID)
        {
            using (pidevEntities pidevEntities = new pidevEntities())
            {
                // This is a count, not a flag, so a value above 1 means the same entity was
                // assigned to the employee more than once.
                return pidevEntities.PI_UserEntity.Where(a => a.EmployeeId_CH_tblEmployeeBasics == UserID && a.ID_PI_Entity == entityID).Count();
            }
        }

    }
}
