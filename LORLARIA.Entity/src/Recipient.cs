namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the Type of Recipoient for email notification
    /// </summary>
    public enum Recipient
    {
        /// <summary>
        /// IA - Inspection Auditor
        /// IR - Inspection Responsible
        /// IS - Inspection Subscriber
        /// </summary>
        IA = 1,
        /// <summary>
        /// Values start at 1, so the default value 0 matches no recipient.
        /// </summary>
        IR = 2,
        IS = 3,
        /// <summary>
        /// Task workflow recipients: the task's allocator and its responsible.
        /// </summary>
        Allocator = 4,
        Responsible = 5
    }
}
