using System.Linq.Expressions;


namespace LORLARIA.Data
{
    /// <summary>
    /// .Net class DLPeriodicInspection
    /// </summary>
    public class DLPeriodicInspection : Repository<PI_PeriodicInspection>, IDLPeriodicInspection
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public DLPeriodicInspection()
            : base()
        {
        }
    }
}
