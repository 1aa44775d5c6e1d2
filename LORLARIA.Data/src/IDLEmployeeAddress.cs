/*
 * Declares lookup by user id, with int-returning insert and update, for CH_tblEmployeeAddress
 * records.
 */
namespace LORLARIA.Data
{
    public interface IDLEmployeeAddress : IRepository<CH_tblEmployeeAddress>
    {
        CH_tblEmployeeAddress GetUserAddressbyUserID(int UserID);
        int InsertData(CH_tblEmployeeAddress objData);
        int UpdateData(CH_tblEmployeeAddress objData);
    }
}
