/*
 * Holds settings tied to a client: three decimal levels, day counts, working and lunch times,
 * report tolerance, feature and notification flags, and date-range options. There is no
 * constructor or collection. SetupID starts at 0 and every nullable field starts null.
 */
using System;

namespace LORLARIA.Data
{    
    public partial class CH_tblMastSetup
    {
        public int SetupID { get; set; }
        /// <summary>
        /// Baixa, Medio and Elevado are stored as given; nothing here enforces an order among them.
        /// </summary>
        public Nullable<decimal> Baixa { get; set; }
        public Nullable<decimal> Medio { get; set; }
        public Nullable<decimal> Elevado { get; set; }
        public Nullable<int> NoofDays { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// The time fields are full DateTime values. Nothing here checks that the start time falls
        /// before the end time, or that lunch falls inside that span.
        /// </summary>
        public Nullable<System.DateTime> Starttime { get; set; }
        public Nullable<System.DateTime> Endtime { get; set; }
        public Nullable<System.DateTime> LunchStartTime { get; set; }
        public Nullable<System.DateTime> LunchEndTime { get; set; }
        public Nullable<int> ReportTollerance { get; set; }
        public Nullable<bool> IsFormulaColumn { get; set; }
        public Nullable<bool> IsSpecificationManagement { get; set; }
        /// <summary>
        /// ClientID_CH_TblClientBasic is not synced with the CH_tblClientBasic reference below.
        /// </summary>
        public Nullable<int> ClientID_CH_TblClientBasic { get; set; }
        /// <summary>
        /// From_DateType and To_DateType are free strings, and CustomeFromDate, CustomeToDate and
        /// To_AddDays are nullable. No code here checks these fields against one another.
        /// </summary>
        public string From_DateType { get; set; }
        public string To_DateType { get; set; }
        public Nullable<System.DateTime> CustomeFromDate { get; set; }
        public Nullable<System.DateTime> CustomeToDate { get; set; }
        public Nullable<int> To_AddDays { get; set; }
        public Nullable<bool> NotifiyVersionUpdate { get; set; }
        public Nullable<bool> NotifiyChecklistChanges { get; set; }
        public Nullable<bool> NotifiyScheduleinfo { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
    }
}
