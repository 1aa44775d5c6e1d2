/*
 * Ties a product and a checklist, held as strings, to an establishment id and two service type
 * ids, with a Default flag and audit fields.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ObjectChecklistSettings
    {
        public long ID { get; set; }
        public string Product { get; set; }
        public string Checklist { get; set; }
        public Nullable<bool> Default { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        /// <summary>
        /// Two separate nullable service type ids, so either, both or neither may be set.
        /// </summary>
        public Nullable<int> PIServiceTypeId_PI_TblMasterServiceType { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastServiceType { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
