namespace LORLARIA.Data
{
    /// <summary>
    /// Periodic inspections use only the repository operations.
    /// </summary>
    public interface IDLPeriodicInspection : IRepository<PI_PeriodicInspection>
    {
    }
}
