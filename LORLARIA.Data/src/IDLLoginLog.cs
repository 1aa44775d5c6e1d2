namespace LORLARIA.Data
{
    /// <summary>
    /// Login log entries use only the repository operations.
    /// </summary>
    public interface IDLLoginLog : IRepository<PI_LoginLog>
    {
    }
}
