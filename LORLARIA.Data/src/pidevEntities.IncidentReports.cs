/*
 * Wraps two incident-report stored procedures that take identical inputs: business vertical,
 * client and user IDs, two filter strings, and a recordcount ObjectParameter that the caller
 * supplies. Each method builds named ObjectParameters, typed but valueless for null arguments, and
 * runs its procedure through the underlying ObjectContext. Each returns the affected-row count,
 * not rows.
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
        /// Null IDs and null filters reach the procedure as NULL. recordcount (lower-case c, unlike
        /// recordCount in the report-configuration methods) is the caller's ObjectParameter, passed
        /// as is; the caller reads its Value after the call returns.
        /// </summary>
        public virtual int udp_IncidentsActionStatus_32_45_sel_paging1(Nullable<int> businessverticalId, Nullable<int> clientId, Nullable<int> userId, string commonFilter, string strWhere, ObjectParameter recordcount)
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
    
            // commonFilter and strWhere are checked only against null, so an empty string is sent
            // as an empty value rather than as NULL.
            var commonFilterParameter = commonFilter != null ?
                new ObjectParameter("commonFilter", commonFilter) :
                new ObjectParameter("commonFilter", typeof(string));
    
            var strWhereParameter = strWhere != null ?
                new ObjectParameter("strWhere", strWhere) :
                new ObjectParameter("strWhere", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_IncidentsActionStatus_32_45_sel_paging1", businessverticalIdParameter, clientIdParameter, userIdParameter, commonFilterParameter, strWhereParameter, recordcount);
        }
    
        /// <summary>
        /// Takes the same arguments and builds the same parameter names as the action-status method
        /// above; only the procedure name given to ExecuteFunction differs. A caller can therefore
        /// use one set of inputs and one recordcount parameter shape for both.
        /// </summary>
        public virtual int udp_IncidentsComparative_Incident_Statistics_Trend_32_45_sel_paging1(Nullable<int> businessverticalId, Nullable<int> clientId, Nullable<int> userId, string commonFilter, string strWhere, ObjectParameter recordcount)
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
    
            var commonFilterParameter = commonFilter != null ?
                new ObjectParameter("commonFilter", commonFilter) :
                new ObjectParameter("commonFilter", typeof(string));
    
            var strWhereParameter = strWhere != null ?
                new ObjectParameter("strWhere", strWhere) :
                new ObjectParameter("strWhere", typeof(string));
    
            // This name string must match the function import exactly. A mismatch shows up only at
            // run time, when ExecuteFunction is called.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("udp_IncidentsComparative_Incident_Statistics_Trend_32_45_sel_paging1", businessverticalIdParameter, clientIdParameter, userIdParameter, commonFilterParameter, strWhereParameter, recordcount);
        }
    }
}
