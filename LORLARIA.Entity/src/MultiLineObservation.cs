/*
 * Holds one observation definition with its description, column type, product and client ids,
 * audit fields and row order. listItems and Product are plain values stored beside the ids, and
 * ObservationIDExist is a flag the class itself never sets.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class MultiLineObservation
    {
        public int ObserId { get; set; }
        public string Description { get; set; }
        public Nullable<bool> Active { get; set; }
        public string ColumnType { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserID { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> Id_Product { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        /// <summary>
        /// Null until assigned, as it has no initializer.
        /// </summary>
        public List<string> listItems { get; set; }
        public string Product { get; set; }
        public Nullable<int> RowOrderId { get; set; }
        public bool ObservationIDExist { get; set; }
    }
}
