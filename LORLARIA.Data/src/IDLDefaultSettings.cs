/*
 * Declares default and per-user settings access without extending IRepository, so these three
 * members make up its whole contract.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    public interface IDLDefaultSettings 
    {
        DefaultSettings GetDefaultSettings(int clientId, long verticalId,int ComponentId);
        UserSettingsDetails GetUserSettings(int clientId, long verticalId, int userId);
        /// <summary>
        /// Takes the same UserSettingsDetails type that GetUserSettings returns, and returns a
        /// long.
        /// </summary>
        long SaveUserSettings(UserSettingsDetails objData);
    }
}
