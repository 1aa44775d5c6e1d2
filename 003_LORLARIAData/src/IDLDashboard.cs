namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Dashboard counts. This interface does not extend IRepository.
    /// </summary>
    public interface IDLDashboard
    {
        /// <summary>
        /// Counts cover one object between fromDate and toDate.
        /// </summary>
        long GetTotalExecutedResponseCount(int clientId, long objectId, DateTime fromDate, DateTime toDate);
        long GetTotalExecutedNegativeResponseCount(int clientId, long objectId, DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Returns an object, and also fills uniqueQuestions through the ref list.
        /// </summary>
        object GetConsecutiveNegativeResponseCount(int clientId, long objectId, DateTime fromDate, DateTime toDate, ref List<NegativeResponseDetails> uniqueQuestions);
    }
}
