namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the Mail Read Status
    /// </summary>
    public enum MailReadStatus
    {
        /// <summary>
        /// All - All Messages
        /// Read - Read Messages
        /// NotRead - Not Read Messages
        /// </summary>
        All = 0,
        /// <summary>
        /// All is 0, so an unset MailReadStatus means all messages.
        /// </summary>
        Read = 1,
        NotRead = 2,
        UnRead = NotRead
    }
}
