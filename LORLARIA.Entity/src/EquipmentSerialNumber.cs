/*
 * Holds one piece of equipment's serial number, brand, model and code under an EquipmentTypeID,
 * along with audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class EquipmentSerialNumber
    {
        public long ID { get; set; }

        public int EquipmentTypeID { get; set; }

        public string SerialNo { get; set; }

        public string Brand { get; set; }

        public string Model { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// ValidFrom and ValidThru are both nullable, so either end of the validity range can be
        /// left open; nothing in this class checks that ValidFrom comes before ValidThru.
        /// </summary>
        public DateTime? ValidFrom { get; set; }

        public DateTime? ValidThru { get; set; }

        public int? CreateUserId { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifiedUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
