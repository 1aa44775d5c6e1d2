namespace LORLARIA.Business
{
    /// <summary>
    /// Status codes stored by the import jobs.
    /// </summary>
    public static class EnumGeneralMasterData
    {
        /// <summary>
        /// File status of an import: queued (2005), finished without errors (2000), finished with
        /// errors (2006), as the object import stores them.
        /// </summary>
        public enum UploadStatus { InProgress = 2005, Success = 2000, Failure = 2006 }

        /// <summary>
        /// Schedule status once its responses are imported: the status that finishing a schedule
        /// sets (BLSchedule).
        /// </summary>
        public enum StatusInformation { Update = 9 }
    }
}
