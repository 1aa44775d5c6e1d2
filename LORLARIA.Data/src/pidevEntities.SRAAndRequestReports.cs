/*
 * Wraps four stored procedures: a paged SRA report listing, a per-project SRA summary, and two
 * inspection-request procedures for IATF and IMS that share one signature. Every method converts
 * its nullable arguments into named ObjectParameters, typed but with no value when the argument is
 * null. It then runs the procedure through the ObjectContext behind this DbContext and returns the
 * affected-row count. Anything else comes back only through the ObjectParameters the caller
 * creates and passes in. These are forwarded without being touched, so the caller reads them once
 * the method returns.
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
        /// Takes the same thirteen inputs, parameter name strings and recordCount as the IATF
        /// report-configuration method. A caller can switch between the two by changing only the
        /// method it calls.
        /// </summary>
        public virtual int udp_DORBEBEX_SRA_ReportConfiguration_32_45_sel_paging(Nullable<int> businessverticalId, Nullable<int> clientId, Nullable<int> userId, Nullable<int> inspectorID, string commonFilter, string strWhere, string strSort, string strGroupBy, string status, Nullable<int> pageSize, Nullable<int> pageIndex, Nullable<bool> isShowClosedInspection, Nullable<bool> showDownloadedInspection, ObjectParameter recordCount)
        {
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
    
            // pageSize and pageIndex are forwarded without any range check, so zero or negative
            // values reach the procedure as given. Null sends an int-typed NULL.
            var pageSizeParameter = pageSize.HasValue ?
                new ObjectParameter("pageSize", pageSize) :
                new ObjectParameter("pageSize", typeof(int));
    
            var pageIndexParameter = pageIndex.HasValue ?
                new ObjectParameter("pageIndex", pageIndex) :
                new ObjectParameter("pageIndex", typeof(int));
    
            // The two flags become bool-typed parameters. A null flag is sent as NULL, which is
            // distinct from sending false.
            var isShowClosedInspectionParameter = isShowClosedInspection.HasValue ?
                new ObjectParameter("IsShowClosedInspection", isShowClosedInspection) :
                new ObjectParameter("IsShowClosedInspection", typeof(bool));
    
            var showDownloadedInspectionParameter = showDownloadedInspection.HasValue ?
                new ObjectParameter("ShowDownloadedInspection", showDownloadedInspection) :
                new ObjectParameter("ShowDownloadedInspection", typeof(bool));
    
            // Returns only the count from the non-generic ExecuteFunction. recordCount is the
            // caller's instance and keeps whatever the call leaves in it.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_DORBEBEX_SRA_ReportConfiguration_32_45_sel_paging", businessverticalIdParameter, clientIdParameter, userIdParameter, inspectorIDParameter, commonFilterParameter, strWhereParameter, strSortParameter, strGroupByParameter, statusParameter, pageSizeParameter, pageIndexParameter, isShowClosedInspectionParameter, showDownloadedInspectionParameter, recordCount);
        }
    
        /// <summary>
        /// projectID is a long here, whereas both inspection-request methods below take an int. The
        /// same project ID therefore has a wider range in this call than in those, where int tops
        /// out at 2,147,483,647.
        /// </summary>
        public virtual int udp_DORBEBEX_SRA_ReportSummary(Nullable<long> projectID, string siteURL, ObjectParameter baseTable)
        {
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(long));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_DORBEBEX_SRA_ReportSummary", projectIDParameter, siteURLParameter, baseTable);
        }

        /// <summary>
        /// Three output parameters (headers, content, dorbebexContent) are created by the caller and
        /// filled by the procedure; they are read after the call.
        /// </summary>
        public virtual int udp_IATFInspectionRequest(Nullable<int> projectID, string siteURL, string reportformat, ObjectParameter headers, ObjectParameter content, ObjectParameter dorbebexContent)
        {
            // projectID is an int in this method. A null sends an int-typed parameter with no
            // value.
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            // reportformat is forwarded with no check on its content; only null is mapped to a
            // valueless string parameter.
            var reportformatParameter = reportformat != null ?
                new ObjectParameter("Reportformat", reportformat) :
                new ObjectParameter("Reportformat", typeof(string));
    
            // headers, content and dorbebexContent follow the three inputs. None of them is
            // created or given a value in this method.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_IATFInspectionRequest", projectIDParameter, siteURLParameter, reportformatParameter, headers, content, dorbebexContent);
        }
    
        /// <summary>
        /// Has the same signature and parameter name strings as udp_IATFInspectionRequest; only the
        /// procedure name passed to ExecuteFunction differs. The caller therefore prepares the same
        /// three ObjectParameters for it.
        /// </summary>
        public virtual int udp_IMSInspectionRequest(Nullable<int> projectID, string siteURL, string reportformat, ObjectParameter headers, ObjectParameter content, ObjectParameter dorbebexContent)
        {
            var projectIDParameter = projectID.HasValue ?
                new ObjectParameter("ProjectID", projectID) :
                new ObjectParameter("ProjectID", typeof(int));
    
            var siteURLParameter = siteURL != null ?
                new ObjectParameter("SiteURL", siteURL) :
                new ObjectParameter("SiteURL", typeof(string));
    
            var reportformatParameter = reportformat != null ?
                new ObjectParameter("Reportformat", reportformat) :
                new ObjectParameter("Reportformat", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_IMSInspectionRequest", projectIDParameter, siteURLParameter, reportformatParameter, headers, content, dorbebexContent);
        }
    }
}
