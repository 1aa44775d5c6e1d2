/*
 * Declares the data-layer contract for PI_CheckListObservation rows keyed by a service
 * configuration id and an observation id.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;
    /// <summary>
    /// Data Layer function for Check List Observation
    /// </summary>
    public interface IDLChecklistObservation : IRepository<PI_CheckListObservation>
    {        
        /// <summary>
        /// Returns int?, so callers must handle a null row order.
        /// </summary>
        int? GetRowOrderID(long serviceConfigId, long obserId);
        bool GetObservationBasedOnServiceConfigID(long serviceConfigId);
        long InsertData(PI_CheckListObservation checklistObservation);
        bool CheckObservationIDExists(long serviceConfigId, long obserId);
        /// <summary>
        /// Takes an int configuration id, while the other members take long.
        /// </summary>
        void DeleteChecklistObservationByServiceConfiqId(int serviceConfqId);
    }
}
