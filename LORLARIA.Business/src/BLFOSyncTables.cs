using System;
using System.Linq;
using LORLARIA.Data;

namespace CH.Business
{
    /// <summary>
    /// A change marker for the front office: after a save or delete, the table code and the id of
    /// the changed record (or, for a whole table, the code's number) are written to the sync
    /// table, and devices refresh what changed since their last read.
    /// </summary>
    public class BLFOSyncTables
    {
        /// <summary>
        /// Table codes the front office refreshes.
        /// </summary>
        public enum enmSyncTables
        {
            PI_Establishment = 1,
            Establishment = 2,
            PI_Brand = 3,
            PBrandDS = 4,
            PI_AssetCategory = 5,
            AssetCategoryDS = 6,
            PI_AssetMaster = 7,
            PAssetMasterDS = 8,
            AssetsMaster = 9,
            CHECKLIST_CONFIG = 10,
            PI_BPMDEFINITION = 11,
            FT_PI_Entity = 12
        }

        public long dbId { get; set; }
        public string dbTableName { get; set; }
        public string dbTableCode { get; set; }
        public Nullable<long> dbReferenceId { get; set; }
        public Nullable<int> dbClientID { get; set; }
        public long dbRecordCounts { get; set; }
        public bool dbIsDeleted { get; set; }
        public Nullable<int> dbCreatedUserId { get; set; }
        public Nullable<int> dbModifiedUserId { get; set; }

        /// <summary>
        /// Keeps one row per table code, reference and client: a new one is added, an existing one
        /// is updated and gets a new refresh value, so devices see it as changed.
        /// </summary>
        public long SaveFO_SyncTables(int userId, BLFOSyncTables syncTable)
        {
            using (pidevEntities db = new pidevEntities())
            {
                long id = syncTable.dbId;
                string tableCode = syncTable.dbTableCode;
                long referenceId = syncTable.dbReferenceId.GetValueOrDefault();
                int clientId = syncTable.dbClientID.GetValueOrDefault();
                DateTime now = DateTime.Now;

                PI_FO_SyncTables row = id > 0
                    ? db.PI_FO_SyncTables.FirstOrDefault(a => a.ID == id)
                    : db.PI_FO_SyncTables.FirstOrDefault(a => a.TableCode == tableCode && a.ReferenceId == referenceId && a.ClientID == clientId);
                if (row == null)
                {
                    row = new PI_FO_SyncTables();
                    row.CreatedUserId = syncTable.dbCreatedUserId ?? userId;
                    row.CreatedDate = now;
                    db.PI_FO_SyncTables.Add(row);
                }
                row.TableName = syncTable.dbTableName;
                row.TableCode = tableCode;
                row.ReferenceId = referenceId;
                row.ClientID = clientId;
                row.RecordCounts = syncTable.dbRecordCounts;
                row.IsDeleted = syncTable.dbIsDeleted;
                row.ModifiedUserId = syncTable.dbModifiedUserId ?? userId;
                row.ModifiedDate = now;
                row.RefreshValue = now.Ticks.ToString();
                db.SaveChanges();
                return row.ID;
            }
        }
    }
}
