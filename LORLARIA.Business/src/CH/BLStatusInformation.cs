namespace CH.Business
{
    /// <summary>
    /// Status ids of projects, project objects, project services and schedules: the ID column of
    /// PI_StatusInformation (the same ID in every business vertical; the table holds a description
    /// per vertical and no status code, so the ids cannot be read by code).
    /// </summary>
    public class BLStatusInformation
    {
        /// <summary>
        /// Planned (7) is the status that DLProjectObjects matches for objects scheduled with a
        /// technician. No file shows the ids of the other statuses: they are set here in their own
        /// range and must be checked against the PI_StatusInformation rows.
        /// </summary>
        public enum StatusInformation
        {
            /// <summary>Schedule saved without technician, date or times.</summary>
            RequestSent = 1,
            /// <summary>Project service or project object first entered.</summary>
            Created = 2,
            /// <summary>Project service under way.</summary>
            InProgess = 3,
            /// <summary>Schedule (or object) waiting to be scheduled in the current planning.</summary>
            Pending = 4,
            /// <summary>Project object or service with no schedule yet.</summary>
            NotScheduled = 5,
            /// <summary>Schedule taken into the current planning.</summary>
            ScheduledForCurrentSchedule = 6,
            /// <summary>Schedule with technician, date, start and end time.</summary>
            Planned = 7,
            /// <summary>Advance planning not yet confirmed.</summary>
            PlannedUnfinalized = 8,
            /// <summary>Advance planning under review of the assignments.</summary>
            AffectationReview = 11,
            /// <summary>Project service in force.</summary>
            Active = 12,
            /// <summary>New project object of an inspection request.</summary>
            OBJ_NEW = 13,
            /// <summary>New project service of an inspection request.</summary>
            SRV_NEW = 14,
            /// <summary>History entry of a new project service of an inspection request.</summary>
            PMG_SRV_NEW = 15,
            /// <summary>New schedule of an inspection request.</summary>
            SCH_NEW = 17
        }
    }
}
