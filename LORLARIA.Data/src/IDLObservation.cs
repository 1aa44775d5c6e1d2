using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    /// <summary>
    /// Repository for master observations.
    /// </summary>
    public interface IDLObservation : IRepository<PI_TblMastObservation>
    {
        PI_TblMastObservation GetObservationByID(long ID);
        /// <summary>
        /// Returns MultiLineObservation rows, paged and filtered by Search for one client.
        /// </summary>
        List<MultiLineObservation> GetAllObservationPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_TblMastObservation objObservation);
        long UpdateData(PI_TblMastObservation objObservation);
        /// <summary>
        /// clientId is nullable. ID lets the current row be left out of the description duplicate
        /// check.
        /// </summary>
        int CheckDuplicateRecords(long ID, string description, Nullable<int> clientId);
        /// <summary>
        /// Returns nothing, unlike the int-returning dependency check below it.
        /// </summary>
        void CheckDependencyRecordsForObservationDetails(int observId);
        /// <summary>
        /// Counts checklist rows that reference the observation.
        /// </summary>
        int CheckDependencyRecordsForChecklistObservations(int observId);
    }
}
