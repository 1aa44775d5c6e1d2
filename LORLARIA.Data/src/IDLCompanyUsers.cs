/*
 * Declares fetch, insert, update and delete for CompanyUser records keyed by user id and client
 * id.
 */
namespace LORLARIA.Data
{
    public interface IDLCompanyUsers : IRepository<CompanyUser>
    {
        CompanyUser GetCompanyUserbyUserID(int UserID,int ClientId);
        long InsertData(CompanyUser objData);
        long UpdateData(CompanyUser objData);
        long DeleteData(int UserID, int ClientId);
    }
}
