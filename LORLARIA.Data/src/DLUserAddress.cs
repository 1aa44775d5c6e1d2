/*
 * Reads and saves an employee's address row. The lookup opens its own context, and insert and
 * update use the inherited repository methods.
 */
using System.Linq;
using System.Linq.Expressions;
using LORLARIA.Entity;
using LORLARIA.Data;

namespace LORLARIA.Data
{
    public class DLUserAddress : Repository<CH_tblEmployeeAddress>,IDLEmployeeAddress
    {

        public CH_tblEmployeeAddress GetUserAddressbyUserID(int UserID)
        {
            using (var dbContext = new pidevEntities())
            {
                // Returns the first address stored for the employee, or null if there is none.
                var userAddress = dbContext.CH_tblEmployeeAddress.Where(a => a.EmployeeId == UserID)
               .Select(a => a).FirstOrDefault();
                return userAddress;
            }
        }

        public int InsertData(CH_tblEmployeeAddress objData)
        {
            Add(objData);
            return objData.EmployeeAddressId;
        }

        public int UpdateData(CH_tblEmployeeAddress objData)
        {
            Update(objData);
            return objData.EmployeeAddressId;
        }
    }
}
