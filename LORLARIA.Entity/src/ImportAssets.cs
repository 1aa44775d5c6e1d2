namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// An imported assets file with its success and error counts and status.
    /// </summary>
    public class ImportAssets
    {
        public long ID { get; set; }
        public string FileName { get; set; }
        public string FileCode { get; set; }
        public Nullable<int> SuccessCount { get; set; }
        public Nullable<int> ErrorCount { get; set; }
        public string FileStatus { get; set; }
        public string ErrorMessage { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public string UserName { get; set; }
    }
}
