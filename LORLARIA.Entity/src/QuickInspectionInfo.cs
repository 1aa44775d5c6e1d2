/*
 * Gathers in one flat object the entity, object, product, client and address text, checklist,
 * schedule, status and project ids of a quick inspection. Its schedule times come as both nullable
 * DateTime and string pairs.
 */
using System;

namespace LORLARIA.Entity
{
    public class QuickInspectionInfo
    {
        public long EntityID { get; set; }
        public string EntityName { get; set; }
        public Nullable<int> ObjectTypeID { get; set; }
        public long ObjectID { get; set; }
        public string ObjectName { get; set; }
        /// <summary>
        /// ProductID and CheckListID are non-nullable ints, so they read 0 when unset.
        /// </summary>
        public int ProductID { get; set; }
        public string ProudctDesc { get; set; }
        public string ClientInformation { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        public string CodigoPostal { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public int CheckListID { get; set; }
        public Nullable<long> RequestType { get; set; }
        public Nullable<int> TechnicoId { get; set; }
        /// <summary>
        /// Each DateTime here has a string twin (StrScheduleDate, StrStartTime, StrEndTime); they
        /// are set independently, so changing one does not update the other.
        /// </summary>
        public Nullable<DateTime> ScheduleDate { get; set; }
        public string StrScheduleDate { get; set; }
        public Nullable<DateTime> StartTime { get; set; }
        public string StrStartTime { get; set; }
        public Nullable<DateTime> EndTime { get; set; }
        public string StrEndTime { get; set; }
        public string ScheduleCode { get; set; }
        public Nullable<int> StatusID { get; set; }
        public int ScheduleID { get; set; }
        public int ProjectServiceId { get; set; }
        public int ProjectObjectId { get; set; }
        public int ProjectID { get; set; }
        /// <summary>
        /// isCloseInspection is a plain bool and defaults to false.
        /// </summary>
        public bool isCloseInspection { get; set; }
        public Nullable<long> BPMDefintionID { get; set; }
    }
}
