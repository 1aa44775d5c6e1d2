/*
 * Declares ShowInTypes. Numerically, ENTEST (3) equals Entity (1) | Establishment (2).
 */
namespace LORLARIA.Entity
{
    public partial class Designation
    {
        public enum ShowInTypes
        {
            All = 0,
            Entity = 1,
            Establishment = 2,
            ENTEST = 3
        }
    }
}
