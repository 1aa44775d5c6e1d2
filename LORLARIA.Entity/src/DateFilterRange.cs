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
        Day = 1,
        Week = 2,
        Month = 3,
        Year = 4
    }
}
