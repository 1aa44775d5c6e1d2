namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A logged change of a checklist execution's answers; filled from the log table by column
    /// name.
    /// </summary>
    public class ExecutionDetailsLog
    {
        public Nullable<DateTime> CreationDate { get; set; }
    }
}
