/*
 * Describes one published app version: its number, name, app type, download path, release
 * documents in two languages, sender and token strings, state flags and audit fields.
 */
using System;

namespace LORLARIA.Data
{
    public class PI_VersionManagement
    {
        public long ID { get; set; }
        /// <summary>
        /// VersionNumber is a nullable long held apart from the VersionName string, so ordering
        /// versions by number only works when it is set.
        /// </summary>
        public Nullable<long> VersionNumber { get; set; }
        public string VersionName { get; set; }
        public string AppType { get; set; }
        public Nullable<System.DateTime> VersionPublishedDate { get; set; }
        public string DownloadPath { get; set; }
        /// <summary>
        /// Active, CurrentVersion, NotificationSent and HideVersion are nullable bools, so tests
        /// such as == true treat null as not set.
        /// </summary>
        public Nullable<bool> Active { get; set; }
        public Nullable<bool> CurrentVersion { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<bool> NotificationSent { get; set; }
        public string ReleaseDocumentEN { get; set; }
        public string ReleaseDocumentPT { get; set; }
        public Nullable<bool> HideVersion { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string AppToken { get; set; }
        public string SenderId { get; set; }
        public string Description { get; set; }
    }
}
