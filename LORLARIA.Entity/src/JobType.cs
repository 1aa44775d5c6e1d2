namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the Job Types
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// Immediate - Run Immediately
        /// Schedule - Run after scheduling
        /// </summary>
        Immediate,
        /// <summary>
        /// Immediate is implicitly 0, so an unset JobType means Immediate.
        /// </summary>
        Schedule,
        ServiceCommunication
    }
}
