/*
 * Repository contract for ServiceToken with an insert and an update that each return a long, an
 * existence check by token string, and a fetch by token.
 */
namespace LORLARIA.Data.Users
{
    public interface IDLServiceToken : IRepository<ServiceToken>
    {
        long InsertData(ServiceToken objData);
        bool CheckServiceTokenAvailableOrNot(string token);
        ServiceToken getServiceToken(string token);
        long UpdateData(ServiceToken objData);
    }
}
