/*
 * Extends the PI_CorrectiveActionsGroup repository with a lookup by id, a lookup by product and
 * group type, and duplicate and dependency checks keyed by int ids.
 */
using LORLARIA.Entity;
namespace LORLARIA.Data
{
    public interface IDLPICorrectiveActionsGroup : IRepository<PI_CorrectiveActionsGroup>
    {
        PI_CorrectiveActionsGroup GetCorrectiveActionsGroupByID(int id);
        int CheckDuplicationCorrectiveActionGroup(int productId, int id, string description, string GroupType);
        PI_CorrectiveActionsGroup GetCorrectiveActionGroupbyProductId(int productId, string groupType);
        int CheckDependencyCorrectiveActionGroup(int id);
    }
}
