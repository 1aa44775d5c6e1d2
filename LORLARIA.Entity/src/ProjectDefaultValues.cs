/*
 * Stores one set of default values for a client: optional ids for request, natureza, gas and two
 * service types, audit fields, and five free-text strings.
 */
using System;

namespace LORLARIA.Entity
{
    public class ProjectDefaultValues
    {
        public long ID { get; set; }
        /// <summary>
        /// ClientID_CH_tblClientBasic is a non-nullable int, so a default left unset reads as
        /// client 0.
        /// </summary>
        public int ClientID_CH_tblClientBasic { get; set; }
        public Nullable<long> ID_PI_RequestType { get; set; }
        public Nullable<int> NaturezaId_CH_tblMastNatureza { get; set; }
        public Nullable<long> ID_PI_GasType { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }

        public Nullable<int> PIServiceTypeId_PI_tblMasterServiceType { get; set; }

        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }

        /// <summary>
        /// These strings are independent of the id fields above; nothing links GasType to
        /// ID_PI_GasType, for example.
        /// </summary>
        public string GasType { get; set; }

        public string InstallationType { get; set; }

        public string InspectionType { get; set; }

        public string Product { get; set; }

        public string Checklist { get; set; }
    }
}
