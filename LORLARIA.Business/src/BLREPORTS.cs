/*
 * Forwards report requests to the data layer: each public method of BLReports builds a new
 * DLReports and returns its DataTable or DataSet as is. The class holds no fields, so calls share
 * no state and can run in any order. Both catch clauses rethrow the caught object, so callers get
 * the data layer's WebFaultException<ExceptionContainer> or other exception type unchanged.
 */
using CH.Business;
using System;
using System.ServiceModel.Web;
using System.Data;
using LORLARIA.Data;
using LORLARIA.Entity;


namespace LORLARIA.Business
{
    public class BLReports
    {
        /// <summary>
        /// Both identifiers pass straight through; the DataTable is whatever the data layer builds,
        /// with no filtering or reshaping here.
        /// </summary>
        public DataTable InspectionMaster(int projectid, long ObjectID)
        {
            try
            {
                return new DLReports().InspectionMaster(projectid, ObjectID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // The WebFaultException<ExceptionContainer> clause must stay above the general
                // Exception clause, since a more specific catch has to come first; both rethrow
                // the same object, so the split makes no difference to callers.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a DataSet, so the caller gets every table the data layer fills for this
        /// projectid and tag string, not just one.
        /// </summary>
        public DataSet BHAInspectionReportDetail(int projectid, string TagId)
        {
            try
            {
                return new DLReports().BHAInspectionReportDetail(projectid, TagId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet DrillInspectionReportDetail(int projectid, string TagId)
        {
            try
            {
                return new DLReports().DrillInspectionReportDetail(projectid, TagId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same pass-through as the other tag-keyed detail reports, with the same projectid and tag
        /// arguments.
        /// </summary>
        public DataSet DrillToolDetail(int projectid, string TagId)
        {
            try
            {
                return new DLReports().DrillToolDetail(projectid, TagId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet HeavyWeightDetail(int projectid, string TagId)
        {
            try
            {
                return new DLReports().HeavyWeightDetail(projectid, TagId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable TestReportGarteto(int projectid, string TagId)
        {
            try
            {
                return new DLReports().TestReportGarteto(projectid);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// No range checks are made here, so zero or negative ids reach the query exactly as given.
        /// </summary>
        public DataTable ObjectStatusReport(int entityId, int objectTypeId)
        {
            try
            {
                return new DLReports().ObjectStatusReport(entityId, objectTypeId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// All ten filters, including the date range and the ChecklistFilterids string, are
        /// forwarded in the same order; a StartDate later than EndDate is not rejected at this
        /// layer.
        /// </summary>
        public DataTable GetLVClientReport(int userId, DateTime StartDate, DateTime EndDate, long entityId, long objectId, long TechnicoID, long ProductID, long RegionID, long ChecklistID, string ChecklistFilterids)
        {
            try
            {
                return new DLReports().GetLVClientReport(userId, StartDate, EndDate, entityId, objectId, TechnicoID, ProductID, RegionID, ChecklistID, ChecklistFilterids);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The calculate and insertRecord flags are only passed on; whether a call computes or
        /// writes anything is decided in the data layer.
        /// </summary>
        public DataTable GetCommissionReport(int userId, int year, int quarter, long clusterId, int objectid, int productId, int checklistId, string budgetPlanName, bool calculate, bool insertRecord)
        {
            try
            {
                return new DLReports().GetCommissionReport(userId, year, quarter, clusterId, objectid, productId, checklistId, budgetPlanName, calculate, insertRecord);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// id is passed by ref, so whatever value the data layer assigns to it is visible in the
        /// caller's variable after this method returns.
        /// </summary>
        public DataTable GetMonthlyCommissionReport(int userId, long budgetId, int year, int month, long clusterId, int objectid, int quarter, string commissionPlan, bool isExport, ref long id)
        {
            try
            {
                return new DLReports().GetMonthlyCommissionReport(userId, budgetId, year, month, clusterId, objectid, quarter, commissionPlan, isExport, ref id);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Calls DLReports.GetLVClientReport with the identical argument list, so for the same
        /// inputs this returns the same table as GetLVClientReport.
        /// </summary>
        public DataTable ExportPesquisaReport(int userId, DateTime StartDate, DateTime EndDate, long entityId, long objectId, long TechnicoID, long ProductID, long RegionID, long ChecklistID, string ChecklistFilterids)
        {
            try
            {
                return new DLReports().GetLVClientReport(userId, StartDate, EndDate, entityId, objectId, TechnicoID, ProductID, RegionID, ChecklistID, ChecklistFilterids);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
