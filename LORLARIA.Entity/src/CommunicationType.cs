namespace LORLARIA.Entity
{
    /// <summary>
    /// Provides the Communication Type
    /// </summary>
    public enum CommunicationType
    {
        /// <summary>
        /// There are no explicit values, so Email is 0 and Print is 1. Reordering changes the
        /// numbers.
        /// </summary>
        Email,
        Print,
        Phone
    }
}
