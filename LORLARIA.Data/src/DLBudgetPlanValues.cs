using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLBudgetPlanValues : Repository<PI_BudgetPlanValues>, IDLPIBudgetPlanValues
    {
        /// <summary>
        /// Gets the budget plan values.
        /// </summary>
        /// <param name="budgetID">The budget identifier.</param>
        /// <returns></returns>
        public List<PI_BudgetPlanValues> GetBudgetPlanValues(long budgetID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // Returns an empty list when the plan has no values.
                return dbContext.PI_BudgetPlanValues.Where(a => a.ID_PI_BudgetPlan == budgetID).ToList();
            }
        }


        /// <summary>
        /// Deletes the budget plan values.
        /// </summary>
        /// <param name="budgetID">The budget identifier.</param>
        /// <returns></returns>
        public bool DeleteBudgetPlanValues(long budgetID)
        {

            using (pidevEntities dbContext = new pidevEntities())
            {
                // The query is built but not yet run. RemoveRange loads the matching rows and
                // marks them for deletion.
                var existingRows = dbContext.PI_BudgetPlanValues.Where(a => a.ID_PI_BudgetPlan == budgetID);

                dbContext.PI_BudgetPlanValues.RemoveRange(existingRows);
                // All rows for the plan are deleted in one save. If the plan has no rows, nothing
                // changes and the result is still true.
                dbContext.SaveChanges();
                return true;
            }
        }
    }
}
