namespace LORLARIA.Data
{
    using LORLARIA.Entity;

    /// <summary>
    /// Contains all DL functions of Enterprise Entity
    /// </summary>
    public interface IDLEnterpriseEntity : IRepository<EnterpriseEntity>
    {
        /// <summary>
        /// Entity lookup needs both the client and the entity id.
        /// </summary>
        LORLARIA.Entity.EnterpriseEntity GetEnterpriseEntitybyEntityId(int clientId, long entityId);
    }
}
