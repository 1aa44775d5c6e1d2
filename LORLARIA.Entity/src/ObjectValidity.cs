/*
 * Carries validity details for an establishment and service type: the validity date both as
 * DateTime and as string, start and end times, next inspection, comments and inspector. Lowercase
 * mode, userId and clientId sit alongside as plain values.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public partial class ObjectValidity
    {
        public long ID { get; set; }
        public Nullable<long> ID_PI_Establishment { get; set; }
        public Nullable<int> ID_CH_tblMastserviceType { get; set; }
        public Nullable<int> ScheduleID { get; set; }
        public Nullable<System.DateTime> ValidityDate { get; set; }
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public string StrValidityDate { get; set; }
        public Nullable<int> NextInspectionID { get; set; }
        public string NextInspectionCode { get; set; }
        public string InspectorComments { get; set; }
        public Nullable<int> Inspector { get; set; }
        /// <summary>
        /// IsReinspection and IsCloseInspection are ints, not bools, and read 0 when not set.
        /// </summary>
        public int IsReinspection { get; set; }
        public int IsCloseInspection { get; set; }
        public string mode { get; set; }
        public int userId { get; set; }
        public int clientId { get; set; }
    }
}
