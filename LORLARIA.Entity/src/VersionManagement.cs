/*
 * Describes one published app version with its number, name, app type, date, status flags,
 * download path, notification flag, employee and device fields, audit fields, and ReleaseNotesEN
 * and ReleaseNotesPT text.
 */
using System;

namespace LORLARIA.Entity
{
    public class VersionManagement
    {
        public long ID { get; set; }
        public Nullable<long> VersionNumber { get; set; }
        public string Versionname { get; set; }
        public string AppType { get; set; }
        public Nullable<DateTime> VersionPublishedDate { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<bool> HideVersion { get; set; }
        /// <summary>
        /// Active, HideVersion and CurrentVersion are independent Nullable&lt;bool&gt; fields, with
        /// no link between them or across instances.
        /// </summary>
        public Nullable<bool> CurrentVersion { get; set; }
        public string DownloadPath { get; set; }
        public Nullable<bool> NotificationSent { get; set; }
        public String EmployeeName { get; set; }
        public string Deviceid { get; set; }
        public Nullable<DateTime> CreatedDate { get; set; }
        public Nullable<DateTime> ModifiedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public string ReleaseNotesEN { get; set; }
        public string ReleaseNotesPT { get; set; }
    }
}
