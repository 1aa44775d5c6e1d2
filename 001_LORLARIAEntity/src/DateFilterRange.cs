namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the Date Filter Range Types
    /// </summary>
    public enum DateFilterRange
    {
        /// <summary>
        /// Values start at 1, so the default value 0 matches no member.
        /// </summary>
        Days = 1,
        Weeks = 2,
        Months = 3,
        Years = 4
    }
}
