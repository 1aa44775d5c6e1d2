/*
 * Defines three schedule holders. BulkSchedule carries one bulk schedule: its selected entities
 * and establishments, checklist, date range, repeat settings, client context and contact options.
 * JobScheduleObject ties each listed entity back to its BulkSchedule by ID. JobSchedule describes
 * one job with required dates and repeat fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class BulkSchedule
    {
        public long ID { get; set; }
        public int ProductId { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Entities appear both as this single string and as the EntityLst long array, and nothing
        /// here keeps the two in step.
        /// </summary>
        public string EntityIds { get; set; }
        public long[] EstablishmentIds { get; set; }
        public int ChecklistId { get; set; }
        public Nullable<System.DateTime> ProjectStartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<bool> IsRepeatType { get; set; }
        public long  UserGroupIds { get; set; }
        public string RepeatType { get; set; }
        public string[] NameOfEntity { get; set; }
        public Nullable<int> DuartionValue { get; set; }
        public string RepeatDays { get; set; }
        public int CreatedUserID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime CreatedDate { get; set; }
        public long ID_PI_BPMDefinition { get; set; }

        public int clientId { get; set; }
        public int languageId { get; set; }
        public int verticalId { get; set; }

        public long[] EntityLst { get; set; }
        public long[] EstablishmentLst { get; set; }
        public Nullable<bool> IsEntityContact { get; set; }
        public Nullable<bool> IsObjectContact { get; set; }
        public Nullable<long> EmailTemplateId { get; set; }
        public bool Active { get; set; }
    }

    public class JobScheduleObject
    {
        public long ID_PI_BulkSchedule { get; set; }
        public long EntityId { get; set; }
        public long ID_PI_Establishment { get; set; }
        public string EntityName { get; set; }
        public string ParentObjectName { get; set; }
    }

    public class JobSchedule
    {
        public long Id { get; set; }
        public string Schedulename { get; set; }
        public string JobType { get; set; }
        public long JobReference { get; set; }
        /// <summary>
        /// Unlike the nullable dates on BulkSchedule, these three DateTime values cannot be null
        /// and default to DateTime.MinValue.
        /// </summary>
        public DateTime JobDate { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public bool IsRepeatType { get; set; }
        public string RepeatType { get; set; }
        public int DurationType { get; set; }
        public string RepeatDays { get; set; }
        public Nullable<long> EmailTemplate { get; set; }
    }
}
