using System;
using System.Linq;
using LORLARIA.Data;

namespace PI.Escalation.Data
{
    /// <summary>
    /// The escalation data connection: the stored procedure calls of DLADOConnection, and the
    /// alert date of an escalation step.
    /// </summary>
    public class EscalationADOConnection : DLADOConnection
    {
        /// <summary>
        /// The date on which the escalation step activityId alerts: from fromDate (now when null),
        /// its DurationValues in hours when DurationType starts with "H", else in days, at its
        /// NotificationTime when one is set. An unknown step (0) alerts at fromDate.
        /// </summary>
        public DateTime? GetAlterDate(long projectId, long activityId, DateTime? fromDate = null)
        {
            DateTime alertDate = fromDate ?? DateTime.Now;
            using (pidevEntities db = new pidevEntities())
            {
                var step = db.PI_EscalationWorkFlowDetails.FirstOrDefault(a => a.ID == activityId);
                int duration;
                if (step != null && int.TryParse(step.DurationValues, out duration))
                {
                    if (!string.IsNullOrEmpty(step.DurationType) && step.DurationType.StartsWith("H", StringComparison.OrdinalIgnoreCase))
                        alertDate = alertDate.AddHours(duration);
                    else
                        alertDate = alertDate.AddDays(duration);
                    if (step.NotificationTime != null)
                        alertDate = alertDate.Date + step.NotificationTime.Value;
                }
            }
            return alertDate;
        }
    }
}
