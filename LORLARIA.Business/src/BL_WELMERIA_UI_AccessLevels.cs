/*
 * Holds one row of WELMERIA_UI_AccessLevels, the view, add, edit and delete flags a group has on a
 * screen. Loads every row of one group through a context opened and disposed within the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// The permissions of one access-level group on one screen.
    /// </summary>
    public class BL_WELMERIA_UI_AccessLevels
    {
        public long dbID { get; set; }
        public long dbID_WELMERIA_UI { get; set; }
        public Nullable<int> dbGroupID_CH_tblAccessLevel { get; set; }
        /// <summary>
        /// The permission flags are copied unchanged, so a null column stays distinct from false
        /// and readers must decide how to treat it.
        /// </summary>
        public Nullable<bool> dbPermissionView { get; set; }
        public Nullable<bool> dbPermissionAdd { get; set; }
        public Nullable<bool> dbPermissionEdit { get; set; }
        public Nullable<bool> dbPermissionDelete { get; set; }
        public Nullable<int> dbCreateUserId { get; set; }
        public Nullable<DateTime> dbCreationDate { get; set; }
        public Nullable<int> dbModifiedUserId { get; set; }
        public Nullable<DateTime> dbModifiedDate { get; set; }
        /// <summary>
        /// GetAllWELMERIA_UI_AccessLevel does not fill this, so it stays null on the rows it
        /// returns.
        /// </summary>
        public string dbUI_Name { get; set; }

        /// <summary>
        /// The screen permission rows that belong to one access-level group.
        /// </summary>
        public static List<BL_WELMERIA_UI_AccessLevels> GetAllWELMERIA_UI_AccessLevel(int groupId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Rows whose group column is null never match. Mapping runs in memory after
                // ToList: a null screen id becomes 0, and a group with no rows gives an empty
                // list.
                return db.WELMERIA_UI_AccessLevels.Where(a => a.GroupID_CH_tblAccessLevel == groupId).ToList()
                    .Select(a => new BL_WELMERIA_UI_AccessLevels
                    {
                        dbID = a.ID,
                        dbID_WELMERIA_UI = a.ID_WELMERIA_UI.GetValueOrDefault(),
                        dbGroupID_CH_tblAccessLevel = a.GroupID_CH_tblAccessLevel,
                        dbPermissionView = a.PermissionView,
                        dbPermissionAdd = a.PermissionAdd,
                        dbPermissionEdit = a.PermissionEdit,
                        dbPermissionDelete = a.PermissionDelete,
                        dbCreateUserId = a.CreateUserId,
                        dbCreationDate = a.CreationDate,
                        dbModifiedUserId = a.ModifiedUserId,
                        dbModifiedDate = a.ModifiedDate
                    }).ToList();
            }
        }
    }
}
