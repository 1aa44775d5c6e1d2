/*
 * Carries one row of an inspection list result. It holds hdn_ ids for entity, object, project,
 * schedule, execution, product, checklist and status. These are followed by SPO_, SOB_ and lbl_
 * text fields for code, establishment, address, location, postal code, schedule date and time,
 * status, result and closed date.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_CP_INSPECTIONSLIST_32_45_sel_paging_Result
    {
        public long hdn_EntityID { get; set; }
        public long hdn_ObjectID { get; set; }
        /// <summary>
        /// The ids mix int and long. For example, a value moved from hdn_DynamicProjectID into
        /// hdn_ProjectID needs a cast from long to int.
        /// </summary>
        public int hdn_ProjectID { get; set; }
        public long hdn_DynamicProjectID { get; set; }
        public int hdn_ProjectObjectID { get; set; }
        public int hdn_ScheduleID { get; set; }
        public long hdn_ExecutionID { get; set; }
        public int hdn_ProductID { get; set; }
        public int hdn_ChecklistID { get; set; }
        public Nullable<int> hdn_StatusID { get; set; }
        /// <summary>
        /// The closed date appears twice: here as a nullable DateTime, and as text in
        /// SPO_ClosedDate. Date arithmetic has to use this one.
        /// </summary>
        public Nullable<System.DateTime> hdn_ClosedDate { get; set; }
        public string SPO_Code { get; set; }
        public string SOB_NameofEstablishment { get; set; }
        public string SOB_Addresses { get; set; }
        public string SOB_Location { get; set; }
        public string lbl_PostalCode { get; set; }
        public string SPO_ScheduleDate { get; set; }
        public string SPO_StartTime { get; set; }
        public string SPO_Status { get; set; }
        public string SPO_Result { get; set; }
        public string SPO_ClosedDate { get; set; }
    }
}
