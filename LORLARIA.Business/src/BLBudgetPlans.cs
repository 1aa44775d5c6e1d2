using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel.Web;
using LORLARIA.Data;
using CH.Business;
using LORLARIA.Entity;
using System.IO;
using LORLARIA.WordReport;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer for budget/commission plans, their values, and the ERP export state of
    /// monthly commission reports.
    /// </summary>
    public class BLBudgetPlans
    {
        public readonly IDLPIBudgetPlans _IDLPIBudgetPlans;
        public readonly IDLPIBudgetPlanValues _IDLPIBudgetPlanValues;
        public BLBudgetPlans()
        {
            _IDLPIBudgetPlans = new DLBudgetPlans();
            _IDLPIBudgetPlanValues = new DLBudgetPlanValues();
        }

        # region To Get List Of Plan Values

        /// <summary>
        /// To get Plan Values
        /// </summary>
        /// <param name="id">Plan ID</param>
        /// <returns>Plan Values</returns>
        public BudgetPlans GetBudgetPlanValues(int id)
        {
            try
            {
                //To get plan values on ID
                var objbudgetplans = _IDLPIBudgetPlans.GetBudgetPlanValues(id);

                //Check if record exist  checkdependencies
                if (objbudgetplans != null)
                {
                    if (objbudgetplans.ID > 0)
                    {
                        // ERPIntegrationCount holds the number of dependent records.
                        // DeleteCommissionPlan refuses deletion when the same count is above zero.
                        // A missing plan is returned as null.
                        objbudgetplans.ERPIntegrationCount = _IDLPIBudgetPlans.CheckDependencyRecords(objbudgetplans.ID);
                    }
                }

                return objbudgetplans;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetBudgetPlanValues");
            }
        }

        # endregion

        /// <summary>
        /// To Get Monthly Commission
        /// </summary>
        /// <param name="Year">Year</param>
        /// <param name="Month">Month</param>
        /// <returns>Montly Commission</returns>
        public List<BudgetPlans> GetMonthlyCommissionBudgetPlan(int Year, int Month)
        {
            try
            {
                return null;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMonthlyCommissionBudgetPlan");
            }
        }

        /// <summary>
        /// To Delete Commission Plan Details
        /// </summary>
        /// <param name="budgetId">Budget Plan ID</param>
        /// <returns>True / False</returns>
        public bool DeleteCommissionPlan(long budgetId)
        {
            try
            {
                // A plan already used in the monthly process cannot be deleted. The translated
                // fault passes through the first catch unchanged.
                var count = _IDLPIBudgetPlans.CheckDependencyRecords(budgetId);
                if (count > 0)
                {
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("msg_CommissionPlanDependency", "This record was already used in monthly process. Unable to delete the record"),"DeleteCommissionPlan");
                }

                // Plan values are removed before the plan itself, so child rows go first.
                _IDLPIBudgetPlanValues.DeleteBudgetPlanValues(budgetId); //Delete Commission Plan Values
                PI_BudgetPlan objBudget = _IDLPIBudgetPlans.GetBudgetPlan(budgetId);
                _IDLPIBudgetPlans.Remove(objBudget); //Delete Commission Plan
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteCommissionPlan");
            }
        }

        /// <summary>
        /// Update ERP Integration Status.
        /// </summary>
        /// <param name="id">Budgetplan table Id</param>
        /// <param name="exportedFileName">Exported Document File Name</param>
        /// <returns>Returns ERP Updated Id.</returns>
        public long UpdateERPIntegrateStatus(long id, string exportedFileName)
        {
            try
            {
                // The plan is marked as exported and given its file name. The file name is what
                // DeleteMonthlyExportedRecord later uses to locate the exported file.
                PI_BudgetPlan budgetPlan = _IDLPIBudgetPlans.GetBudgetPlan(id);
                budgetPlan.ERPIntegration = true;
                budgetPlan.ExportFileName = exportedFileName;
                return _IDLPIBudgetPlans.UpdateData(budgetPlan);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateERPIntegrateStatus");
            }
        }

        /// <summary>
        /// Get Count Of Monthly Commission Report.
        /// </summary>
        /// <param name="year">Commission Year.</param>
        /// <param name="month">Commission Month.</param>
        /// <param name="budgetPlanid">Budgetplan table Id</param>
        /// <returns>Count Of Monthly Commission Report</returns>
        public int GetMonthlyCommissionReportCount(int year, int month, long budgetPlanid)
        {
            try
            {
                return _IDLPIBudgetPlans.GetMonthlyCommissionReportCount(year, month, budgetPlanid);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMonthlyCommissionReportCount");
            }
        }

        /// <summary>
        /// To delete exported monthly commission record
        /// </summary>
        /// <param name="year">Selected Year</param>
        /// <param name="month">Selected Month</param>
        /// <returns>budgetPlanId</returns>
        public long DeleteMonthlyExportedRecord(int year, int month)
        {
            try
            {
                // The plan record is removed through DeleteCommissionPlan and its dependency check
                // before the exported file, so a refused delete keeps the file.
                long budgetPlanId = _IDLPIBudgetPlans.GetMonthlyCommissionReportId(year, month);
                PI_BudgetPlan budgetPlan = _IDLPIBudgetPlans.GetBudgetPlan(budgetPlanId);
                this.DeleteCommissionPlan(budgetPlanId); //deleteing commission plan record
                if (budgetPlan != null)
                {
                    string exportedFilePath = Utilities.GetFilePath(Utilities.FileType.MonthlyCommissionReport, budgetPlan.ExportFileName);
                    // An empty path from GetFilePath means there is no file to remove.
                    if (!string.IsNullOrEmpty(exportedFilePath))
                    {
                        if (File.Exists(exportedFilePath))
                        {
                            File.Delete(exportedFilePath); //Deleting exported excel file
                        }
                    }
                }

                return budgetPlanId;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteMonthlyExportedRecord");
            }
        }

        public int CheckDuplicateRecords(long budgetId, string commissionPlan, int year, string quarter)
        {
            try
            {
                // The data layer's count is passed through unchanged. budgetId goes along with
                // plan name, year and quarter.
                return _IDLPIBudgetPlans.CheckDuplicateRecords(budgetId, commissionPlan, year, quarter);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex) 
            {
                throw ExceptionContainer.PIException(ex, "CheckDuplicateRecords");
            }
        }
    }
}
