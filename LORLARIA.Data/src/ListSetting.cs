/*
 * Describes one column in a configurable list: which column, its header key, group and sort
 * position, and the screen and control it belongs to.
 */
using System;

namespace LORLARIA.Data
{
    public class ListSetting
    {
        public long ID { get; set; }
        public string ListCode { get; set; }
        public string ColumnName { get; set; }
        public string ColumnHeader_Key { get; set; }
        public Nullable<int> ColumnGroup { get; set; }
        public Nullable<int> SortOrder { get; set; }
        /// <summary>
        /// A null client ID leaves the setting unbound to any client.
        /// </summary>
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string ScreenName { get; set; }
        public string ControlName { get; set; }
        /// <summary>
        /// This nullable key links the setting to its ListSettingsMaster; null means no master.
        /// </summary>
        public Nullable<long> ID_ListSettingsMaster { get; set; }

        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual ListSettingsMaster ListSettingsMaster { get; set; }
    }
}
