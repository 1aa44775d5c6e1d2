using LORLARIA.Entity;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    /// <summary>
    /// Budget Plan Values for a particular budget plan
    /// </summary>
    /// <seealso cref="PI.Data.IRepository{PI.Entity.PI_BudgetPlanValues}" />
    public interface IDLPIBudgetPlanValues : IRepository<PI_BudgetPlanValues>
    {
        /// <summary>
        /// Gets the budget plan values.
        /// </summary>
        /// <param name="budgetID">The budget identifier.</param>
        List<PI_BudgetPlanValues> GetBudgetPlanValues(long budgetID);


        /// <summary>
        /// Deletes the budget plan values.
        /// </summary>
        /// <param name="budgetID">The budget identifier.</param>
        bool DeleteBudgetPlanValues(long budgetID);
    }
}
