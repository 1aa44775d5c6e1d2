/*
 * Reads, adds, changes and removes the rows that link an employee to a business vertical. The
 * lookup and the delete each open and dispose their own pidevEntities context, and both match on
 * the employee id and the vertical id together. Insert and update go through the inherited Add and
 * Update methods and return the row's ID.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLBusinessVerticalUsers : Repository<BUSINESSVERTICALUSER>, IDLBusinessVerticalUsers
    {
        public long DeleteData(int UserID, long businessverticalId)
        {
            using (pidevEntities dbcontext = new pidevEntities())
            {
                // When several rows share the same employee and vertical pair, FirstOrDefault
                // picks one, and only that row is removed.
                BUSINESSVERTICALUSER objDetails = dbcontext.BUSINESSVERTICALUSERS.Where(w => w.EmployeeId_ch_tblEmployeeBasics == UserID
                                                                                   && w.ID_BusinessVerticals == businessverticalId).FirstOrDefault();
                dbcontext.BUSINESSVERTICALUSERS.Remove(objDetails);
                dbcontext.SaveChanges();
                // objDetails can still be read after SaveChanges, so its ID is returned even
                // though the row is gone.
                return objDetails.ID;
            }
        }
        public BUSINESSVERTICALUSER GetBusinessVerticalUserbyUserID(int UserID, long businessverticalId)
        {
            using (pidevEntities dbcontext = new pidevEntities())
            {
                return dbcontext.BUSINESSVERTICALUSERS.Where(a => a.EmployeeId_ch_tblEmployeeBasics == UserID
                                                            && a.ID_BusinessVerticals == businessverticalId).FirstOrDefault();
            }
        }
        public long InsertData(BUSINESSVERTICALUSER objData)
        {
            Add(objData);
            return objData.ID;
        }
        public long UpdateData(BUSINESSVERTICALUSER objData)
        {
            Update(objData);
            return objData.ID;
        }
    }
}
