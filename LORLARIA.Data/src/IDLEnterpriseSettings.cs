/*
 * Declares lookups of PI_EnterpriseSettings by record id or by client id.
 */
namespace LORLARIA.Data
{
    public interface IDLEnterpriseSettings : IRepository<PI_EnterpriseSettings>
    {
        PI_EnterpriseSettings GetSettingsbyID(long ID);
        PI_EnterpriseSettings GetSettingsbyClientID(int ClientID);       
    }
}
