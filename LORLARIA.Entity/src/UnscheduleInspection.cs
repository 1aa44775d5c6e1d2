/*
 * Holds display fields for one schedule: its int ID, its code, and text for the entity, object,
 * product and address.
 */
namespace LORLARIA.Entity
{
   public class UnscheduleInspection
    {
        public int ScheduleID { get; set; }
        public string ScheduleCode { get; set; }

        public string EntityName { get; set; }

        public string ObjectName { get; set; }

        public string ProductDesc { get; set; }

        public string Address { get; set; }
    }
}
