/*
 * Reads and stores which observation columns a checklist service configuration uses, and at what
 * row order, through a data-layer object built in the constructor. SaveChecklistObservations turns
 * a JSON string into ChecklistObservation objects and hands them to
 * SaveChecklistObservationDetails, which inserts one PI_CheckListObservation per item. No method
 * catches exceptions, so parse and data-layer errors reach the caller as thrown.
 */
using Newtonsoft.Json;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{

    public class BLChecklistObservation
    {
        private readonly IDLChecklistObservation _IDLChecklistObservation;
        public BLChecklistObservation()
        {
            this._IDLChecklistObservation = new DLChecklistObservation();
        }

        public int? GetRowOrderID(long serviceConfigId, int obserId)
        {

            return _IDLChecklistObservation.GetRowOrderID(serviceConfigId, obserId);
        }
        public bool CheckObservationIDExists(long serviceConfigId, int obserId)
        {
            return _IDLChecklistObservation.CheckObservationIDExists(serviceConfigId, obserId);
        }
        public bool SaveChecklistObservations(long serviceConfigId, string dict)
        {
            // The JSON must be an array of objects with Key and Value strings, the shape
            // Newtonsoft writes for KeyValuePair. A repeated key makes ToDictionary throw before
            // anything is saved.
            Dictionary<string, string> obserdict = JsonConvert.DeserializeObject<List<KeyValuePair<string, string>>>(dict).ToDictionary(x => x.Key, y => y.Value);
            List<ChecklistObservation> chkObservations = new List<ChecklistObservation>();

            foreach (var obser in obserdict)
            {
                ChecklistObservation checklistObservation = new ChecklistObservation();
                checklistObservation.ServiceConfiqID = serviceConfigId;
                // Key and value are both parsed with Convert.ToInt32, so
                // [{"Key":"12","Value":"3"}] gives observation column 12 at row order 3. A
                // non-numeric string throws FormatException.
                checklistObservation.IDObservationColumns = Convert.ToInt32(obser.Key);
                checklistObservation.RowOrderId = Convert.ToInt32(obser.Value);
                chkObservations.Add(checklistObservation);
            }

            SaveChecklistObservationDetails(serviceConfigId, chkObservations);
            return true;
        }
        public bool SaveChecklistObservationDetails(long serviceConfigId, List<ChecklistObservation> chkObservations)
        {
            // fetch the observations available in the Database for the respective service configuration ID
            _IDLChecklistObservation.GetObservationBasedOnServiceConfigID(serviceConfigId);

            // Each item is inserted as a new row carrying its own ServiceConfiqID. Nothing here
            // removes rows already stored for the configuration.
            foreach (var chkObservation in chkObservations)
            {
                // Build the record from the selection
                PI_CheckListObservation checklistObervation = new PI_CheckListObservation();
                checklistObervation.ServiceConfiqID = chkObservation.ServiceConfiqID;
                checklistObervation.IDObservationColumns = chkObservation.IDObservationColumns;
                checklistObervation.RowOrderId = chkObservation.RowOrderId;
                // insert the records
                _IDLChecklistObservation.InsertData(checklistObervation);
            }
            return true;
        }
        public void DeleteChecklistObservationByServiceConfiqId(int serviceConfigId)
        {
            _IDLChecklistObservation.DeleteChecklistObservationByServiceConfiqId(serviceConfigId);
        }
    }
}
