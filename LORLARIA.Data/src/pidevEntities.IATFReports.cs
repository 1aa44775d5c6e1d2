/*
 * Runs two IATF report stored procedures through the ObjectContext behind this DbContext: a paged,
 * filtered report listing and a per-project summary. Each method turns its arguments into named
 * ObjectParameters and passes the caller's own ObjectParameter into the call as is. The caller
 * reads that parameter once the method returns. Neither method hands back rows; both return the
 * affected-row count that the non-generic ExecuteFunction reports.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
    public partial class pidevEntities : DbContext
    {
        /// <summary>
        /// Takes thirteen inputs plus recordCount. recordCount is the caller's own instance and
        /// goes into the call unchanged, as the last parameter.
        /// </summary>
        public virtual int udp_DORBEBEX_IATF_ReportConfiguration_32_45_sel_paging(Nullable<int> businessverticalId, Nullable<int> clientId, Nullable<int> userId, Nullable<int> inspectorID, string commonFilter, string strWhere, string strSort, string strGroupBy, string status, Nullable<int> pageSize, Nullable<int> pageIndex, Nullable<bool> isShowClosedInspection, Nullable<bool> showDownloadedInspection, ObjectParameter recordCount)
        {
            // A null argument yields a parameter built from typeof(int) alone, so it keeps its
            // type but has no value and reaches the procedure as NULL. For example, clientId = 7
            // sends clientId with Value 7, while clientId = null sends an int-typed clientId with
            // no value.
            var businessverticalIdParameter = businessverticalId.HasValue ?
                new ObjectParameter("businessverticalId", businessverticalId) :
                new ObjectParameter("businessverticalId", typeof(int));
    
            var clientIdParameter = clientId.HasValue ?
                new ObjectParameter("clientId", clientId) :
                new ObjectParameter("clientId", typeof(int));
    
            var userIdParameter = userId.HasValue ?
                new ObjectParameter("userId", userId) :
                new ObjectParameter("userId", typeof(int));
    
            var inspectorIDParameter = inspectorID.HasValue ?
                new ObjectParameter("InspectorID", inspectorID) :
                new ObjectParameter("InspectorID", typeof(int));
    
            // Strings are tested only against null, so an empty string is sent as an empty value,
            // not as NULL.
            var commonFilterParameter = commonFilter != null ?
                new ObjectParameter("commonFilter", commonFilter) :
                new ObjectParameter("commonFilter", typeof(string));
    
            var strWhereParameter = strWhere != null ?
                new ObjectParameter("strWhere", strWhere) :
                new ObjectParameter("strWhere", typeof(string));
    
            var strSortParameter = strSort != null ?
                new ObjectParameter("strSort", strSort) :
                new ObjectParameter("strSort", typeof(string));
    
            var strGroupByParameter = strGroupBy != null ?
                new ObjectParameter("strGroupBy", strGroupBy) :
                new ObjectParameter("strGroupBy", typeof(string));
    
            var statusParameter = status != null ?
                new ObjectParameter("status", status) :
                new ObjectParameter("status", typeof(string));
    
            var pageSizeParameter = pageSize.HasValue ?
                new ObjectParameter("pageSize", pageSize) :
                new ObjectParameter("pageSize", typeof(int));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("pageIndex", pageIndex) :
                new ObjectParameter("pageIndex", typeof(int));
    
            // The name strings (IsShowClosedInspection, InspectorID) differ in case from the C#
            // arguments. The function import's parameters are bound by these strings, so they must
            // stay exactly as written.
            var isShowClosedInspectionParameter = isShowClosedInspection.HasValue ?
                new ObjectParameter("IsShowClosedInspection", isShowClosedInspection) :
                new ObjectParameter("IsShowClosedInspection", typeof(bool));
    
            var showDownloadedInspectionParameter = showDownloadedInspection.HasValue ?
                new ObjectParameter("ShowDownloadedInspection", showDownloadedInspection) :
                new ObjectParameter("ShowDownloadedInspection", typeof(bool));
    
            // The cast to IObjectContextAdapter is needed because DbContext itself has no
            // ExecuteFunction. A mistyped procedure name fails only when the call runs.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_DORBEBEX_IATF_ReportConfiguration_32_45_sel_paging", businessverticalIdParameter, clientIdParameter, userIdParameter, inspectorIDParameter, commonFilterParameter, strWhereParameter, strSortParameter, strGroupByParameter, statusParameter, pageSizeParameter, pageIndexParameter, isShowClosedInspectionParameter, showDownloadedInspectionParameter, recordCount);
        }
    
        /// <summary>
        /// projectID is a long here; the SiteURL name string is matched the same way as the others.
        /// baseTable is forwarded untouched for the caller to read afterward.
        /// </summary>
        public virtual int udp_DORBEBEX_IATFReportSummary(Nullable<long> projectID, string siteURL, ObjectParameter baseTable)
        {
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(long));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_DORBEBEX_IATFReportSummary", projectIDParameter, siteURLParameter, baseTable);
        }
    }
}
