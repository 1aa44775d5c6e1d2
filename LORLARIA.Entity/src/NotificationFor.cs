namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the What is this Notification Email for
    /// </summary>
    public enum NotificationFor
    {
        /// <summary>
        /// Inspection - for creating inspections
        /// NC - for non conforming
        /// Report - for generating reports
        /// </summary>
        Inspection = 1,
        /// <summary>
        /// Values start at 1, so the default value 0 matches no member. Keep the numbers stable if
        /// they are persisted.
        /// </summary>
        NC = 2,
        Report = 3
    }
}
