/*
 * Passes inspection-dashboard queries straight through to the data layer. Each of the four methods
 * creates a new DLInspectionDashboard and forwards its arguments in the same order, so the class
 * keeps no state and the calls can be made in any order. The ref counters, totals and averages are
 * filled in by the data-layer call and flow back to the caller. Paging, date, branch and filter
 * values are not checked or changed here.
 */
using LORLARIA.Data.DashBoard;




using System.Data;

namespace LORLARIA.Business
{
    public class BLInspectionDashboard
    {
        /// <summary>
        /// Returns one page of dashboard results for a list code. When the optional non-conformity
        /// flag and range bounds are omitted, the defaults false, 0 and 0 are forwarded as they
        /// stand.
        /// </summary>
        public DataTable GetDashboardResultsByListCode(long userID, long clientID, int verticalID, string listCode, string startDate, string endDate, string branchId, string ResultFor, string status, int Pagesize, int Pageindex, long ID_PI_Entity,int productId, bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0)
        {
            DLInspectionDashboard objDLInspectionDashborad = new DLInspectionDashboard();
            return objDLInspectionDashborad.GetDashboardResultsByListCode(userID, clientID, verticalID, listCode, startDate, endDate, branchId, ResultFor, status, Pagesize, Pageindex, ID_PI_Entity,productId, isNonConfirmity, Rangefrom, Rangeto);
        }
        /// <summary>
        /// This is the drill-down variant: it adds a checklist name and a chart value, and puts
        /// PageSize and Pageindex first. The data layer sets RecordCount through the ref parameter,
        /// and it reaches the caller once this returns.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeTrillDown(int PageSize, int Pageindex, string ResultFor, string status, string checkListName, long userID, long clientID, int verticalID, string listCode, string startDate, string endDate, string branchId, ref long RecordCount, long ID_PI_Entity ,int productId, bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0, string chartValue = "")
        {
            DLInspectionDashboard objDLInspectionDashborad = new DLInspectionDashboard();
            // The ref keyword has to be repeated here, so that the data layer writes into the
            // caller's own RecordCount variable.
            return objDLInspectionDashborad.GetDashboardResultsByListCodeTrillDown(PageSize, Pageindex, ResultFor, status, checkListName, userID, clientID, verticalID, listCode, startDate, endDate, branchId, ref RecordCount, ID_PI_Entity,productId, isNonConfirmity, Rangefrom, Rangeto, chartValue);


        }
        /// <summary>
        /// This is the customer-feedback variant of the list-code query. Besides the table, it
        /// hands back TotalInspCount, TotalQuestion and AverageFeedback through ref parameters that
        /// the data layer sets.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeCustomeFeedbackRating(long userID, long clientID, int verticalID, string listCode, string startDate, string endDate, string branchId, string ResultFor, string status, int Pagesize, int Pageindex, ref long TotalInspCount, ref long TotalQuestion, ref decimal AverageFeedback, long ID_PI_Entity , int productId, bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0)
        {
            DLInspectionDashboard objDLInspectionDashborad = new DLInspectionDashboard();
            return objDLInspectionDashborad.GetDashboardResultsByListCodeCutsomerFeedbackRating(userID, clientID, verticalID, listCode, startDate, endDate, branchId, ResultFor, status, Pagesize, Pageindex, ref TotalInspCount, ref TotalQuestion, ref AverageFeedback, ID_PI_Entity,productId, isNonConfirmity, Rangefrom, Rangeto);
        }
        /// <summary>
        /// This is the drill-down form of the feedback query and combines both kinds of output.
        /// RecordCount drives the paging, and the three feedback totals arrive through ref
        /// parameters, all filled by the single data-layer call below.
        /// </summary>
        public DataTable GetDashboardResultsByListCodeTrillDownCustomeFeedbackRating(int PageSize, int Pageindex, string ResultFor, string status, string checkListName, long userID, long clientID, int verticalID, string listCode, string startDate, string endDate, string branchId, ref long RecordCount, ref long TotalInspCount, ref long TotalQuestion, ref decimal AverageFeedback, long ID_PI_Entity , int productId, bool? isNonConfirmity = false, int? Rangefrom = 0, int? Rangeto = 0, string chartValue = "")
        {
            DLInspectionDashboard objDLInspectionDashborad = new DLInspectionDashboard();
            return objDLInspectionDashborad.GetDashboardResultsByListCodeTrillDownCustomerFeebackRating(PageSize, Pageindex, ResultFor, status, checkListName, userID, clientID, verticalID, listCode, startDate, endDate, branchId, ref RecordCount, ref TotalInspCount, ref TotalQuestion, ref AverageFeedback, ID_PI_Entity,productId, isNonConfirmity, Rangefrom, Rangeto, chartValue);


        }
    }
}
