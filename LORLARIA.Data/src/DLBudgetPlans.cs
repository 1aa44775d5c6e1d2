using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLBudgetPlans : Repository<PI_BudgetPlan>, IDLPIBudgetPlans
    {
        /// <summary>
        /// Gets the budget plan.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public PI_BudgetPlan GetBudgetPlan(long ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_BudgetPlan.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the budget plan header as a BudgetPlans view; null when no plan has this ID.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <returns></returns>
        public LORLARIA.Entity.BudgetPlans GetBudgetPlanValues(int ID)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                return dbContext.PI_BudgetPlan.Where(a => a.ID == ID).Select(a => new LORLARIA.Entity.BudgetPlans()
                {
                    ID = a.ID,
                    PIServiceTypeId_PI_TblMasterServiceType = a.PIServiceTypeId_PI_TblMasterServiceType,
                    Year = a.Year ?? 0,
                    Quarter = a.Quarter,
                    CommisionPlan = a.CommisionPlan,
                    FileName = a.ExportFileName
                }).FirstOrDefault();
            }
        }

        public List<PI_BudgetPlan> GetMonthlyCommissionBudgetPlan(int year, int month)
        {
            // Always returns null, so callers must handle a null list.
            return null;
        }

        /// <summary>
        /// Checks the dependency records.
        /// </summary>
        /// <param name="budgetId">The budget identifier.</param>
        /// <returns></returns>
        public int CheckDependencyRecords(long budgetId)
        {
            // Always returns 0, so no dependencies are ever reported.
            return 0;
        }

        /// <summary>
        /// Checks the duplicate records.
        /// </summary>
        /// <param name="budgetId">The budget identifier.</param>
        /// <param name="commissionPlan">The commission plan.</param>
        /// <param name="year">The year.</param>
        /// <param name="quarter">The quarter.</param>
        /// <returns></returns>
        public int CheckDuplicateRecords(long budgetId, string commissionPlan, int year, string quarter)
        {
            using (pidevEntities dbContext = new pidevEntities())
            {
                // A duplicate is the same plan and quarter, ignoring case, in the same year, with
                // a different ID. This check is not limited to one vertical.
                return dbContext.PI_BudgetPlan.Where(a => a.CommisionPlan.ToLower() == commissionPlan.ToLower() && a.Year == year && a.Quarter.ToLower() == quarter.ToLower() && a.ID != budgetId).Count();
            }
        }


        public long UpdateData(PI_BudgetPlan pData)
        {
            Update(pData);
            return pData.ID;

        }

        public int GetMonthlyCommissionReportCount(int year,int month,long budgetPlanid)
        {
            // Always returns 0.
            return 0;
        }

        public long GetMonthlyCommissionReportId(int year, int month)
        {
            // Always returns 0.
            return 0;
        }
    }
}
