/*
 * Stores and reads app version records. Inserts go through the repository's Add, while updates,
 * single reads, the duplicate-name check and the paged list each open their own context. Updates
 * copy only the edited fields onto the stored row, and the paged list joins the creating
 * employee's name and does its paging in the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// App version records (PI_VersionManagement).
    /// </summary>
    public class DLVersionManagement : Repository<PI_VersionManagement>, IDLVersionManagement
    {
        /// <summary>
        /// Returns the ID that objData carries after the repository's Add call.
        /// </summary>
        public long InsertVersionDetails(PI_VersionManagement objData)
        {
            Add(objData);
            return objData.ID;
        }

        /// <summary>
        /// Writes the edited fields onto the stored row, so creation data, notification state and
        /// tokens stay as they are.
        /// </summary>
        public void UpdateVersionDetails(PI_VersionManagement objData)
        {
            using (pidevEntities db = new pidevEntities())
            {
                PI_VersionManagement data = db.PI_VersionManagement.Where(a => a.ID == objData.ID).FirstOrDefault();
                // An unknown id is a silent no-op; the caller gets no signal that nothing was
                // saved.
                if (data == null)
                    return;
                data.VersionName = objData.VersionName;
                data.VersionNumber = objData.VersionNumber;
                data.AppType = objData.AppType;
                data.VersionPublishedDate = objData.VersionPublishedDate;
                data.DownloadPath = objData.DownloadPath;
                data.ReleaseDocumentEN = objData.ReleaseDocumentEN;
                data.ReleaseDocumentPT = objData.ReleaseDocumentPT;
                data.Active = objData.Active;
                data.HideVersion = objData.HideVersion;
                data.CurrentVersion = objData.CurrentVersion;
                // Modification date and user are taken from the caller, so they must be filled
                // before calling.
                data.ModifiedDate = objData.ModifiedDate;
                data.ModifiedUserId = objData.ModifiedUserId;
                db.SaveChanges();
            }
        }

        public PI_VersionManagement EditVersionDetails(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The row is returned after its context is disposed, so edits to it are not saved
                // here; UpdateVersionDetails writes them back. Null when the id is unknown.
                return db.PI_VersionManagement.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        public int CheckDuplicateVersionName(long versionID, string versionName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Other rows with the same name are counted, excluding versionID so an edited row
                // does not match itself; any result above zero means the name is taken.
                return db.PI_VersionManagement.Where(a => a.VersionName == versionName && a.ID != versionID).Count();
            }
        }

        /// <summary>
        /// One page of the versions of an app type (all types when deviceType is empty) whose
        /// name contains filterCondition, newest first; recordCount is the total before paging.
        /// </summary>
        public List<LORLARIA.Entity.VersionManagement> GetVersionManagementBasedOnAppType(int pageIndex, int jtPageSize, ref int recordCount, string filterCondition, string deviceType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The left join keeps versions whose creator has no employee row, giving them a
                // null EmployeeName.
                var query = from a in db.PI_VersionManagement
                            join e in db.CH_tblEmployeeBasics on a.CreatedUserId equals e.EmployeeId into emp
                            from e in emp.DefaultIfEmpty()
                            select new { a, EmployeeName = e.EmployeeName };
                // Filters are added only when given, so a null or empty deviceType or
                // filterCondition leaves that part unfiltered; Contains becomes a substring match
                // in the query.
                if (!string.IsNullOrEmpty(deviceType))
                    query = query.Where(x => x.a.AppType == deviceType);
                if (!string.IsNullOrEmpty(filterCondition))
                    query = query.Where(x => x.a.VersionName.Contains(filterCondition));
                // Counted after filtering and before paging.
                recordCount = query.Count();
                // pageIndex is a row offset for Skip, e.g. 20 with jtPageSize 10 returns rows 21
                // to 30; ID breaks ties between equal publish dates so pages stay stable, and the
                // entity mapping runs in memory on the fetched page only.
                return query.OrderByDescending(x => x.a.VersionPublishedDate).ThenByDescending(x => x.a.ID).Skip(pageIndex).Take(jtPageSize).ToList()
                    .Select(x => new LORLARIA.Entity.VersionManagement
                    {
                        ID = x.a.ID,
                        VersionNumber = x.a.VersionNumber,
                        Versionname = x.a.VersionName,
                        AppType = x.a.AppType,
                        VersionPublishedDate = x.a.VersionPublishedDate,
                        Active = x.a.Active,
                        HideVersion = x.a.HideVersion,
                        CurrentVersion = x.a.CurrentVersion,
                        DownloadPath = x.a.DownloadPath,
                        NotificationSent = x.a.NotificationSent,
                        EmployeeName = x.EmployeeName,
                        CreatedDate = x.a.CreatedDate,
                        ModifiedDate = x.a.ModifiedDate,
                        CreatedUserId = x.a.CreatedUserId,
                        ModifiedUserId = x.a.ModifiedUserId,
                        ReleaseNotesEN = x.a.ReleaseDocumentEN,
                        ReleaseNotesPT = x.a.ReleaseDocumentPT
                    }).ToList();
            }
        }
    }
}
