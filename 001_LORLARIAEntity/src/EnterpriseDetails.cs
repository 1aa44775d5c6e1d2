namespace LORLARIA.Entity
{
    /// <summary>
    /// An enterprise (client) as listed for a user.
    /// </summary>
    public class EnterpriseDetails
    {
    }

    /// <summary>
    /// An external user's details.
    /// </summary>
    public class ExternalUser
    {
    }
}
