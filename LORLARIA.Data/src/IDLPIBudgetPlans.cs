/*
 * Declares data access for budget plans: the generic repository members for PI_BudgetPlan, plus
 * lookups by id and by year and month, duplicate and dependency checks, and an update that returns
 * a long.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Transactions;
namespace LORLARIA.Data
{
    public interface IDLPIBudgetPlans : IRepository<PI_BudgetPlan>
    {
        BudgetPlans GetBudgetPlanValues(int ID);
        /// <summary>
        /// Returns a list for one year and month, while GetMonthlyCommissionReportId returns a
        /// single long for the same pair.
        /// </summary>
        List<PI_BudgetPlan> GetMonthlyCommissionBudgetPlan(int year, int month);
        PI_BudgetPlan GetBudgetPlan(long ID);
        int CheckDependencyRecords(long budgetId);
        int CheckDuplicateRecords(long budgetId, string commissionPlan, int year, string quarter);
        long UpdateData(PI_BudgetPlan pData);
        int GetMonthlyCommissionReportCount(int year, int month, long budgetPlanid);
        long GetMonthlyCommissionReportId(int year, int month);
    }
}
