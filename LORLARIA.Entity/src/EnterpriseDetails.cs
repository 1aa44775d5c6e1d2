namespace LORLARIA.Entity
{
    /// <summary>
    /// An enterprise (client) as listed for a user.
    /// </summary>
    public class EnterpriseDetails
    {
        public int ClientID { get; set; }
        public string ClientName { get; set; }
    }
}
