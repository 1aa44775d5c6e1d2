/*
 * Links one user of one client to a piece of equipment, storing type and serial IDs and their text
 * forms, brand, model, code, comment, an optional validity window and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class UserEquipments
    {
        public long ID { get; set; }
        public int ClientID { get; set; }
        public int UserID { get; set; }
        public int EquipmentTypeID { get; set; }
        public int EquipmentSerialID { get; set; }
        public string EquipmentType { get; set; }
        public string SerialNo { get; set; }
        public string Brand { get; set; }
        public string Model { get; set; }
        public string Code { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// ValidFrom and ValidThru are both nullable and unchecked, so either end may be open and
        /// nothing keeps ValidFrom before ValidThru.
        /// </summary>
        public Nullable<DateTime> ValidFrom { get; set; }
        public Nullable<DateTime> ValidThru { get; set; }
        public Nullable<int> CreateUserId { get; set; }
        public Nullable<DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
    }
}
