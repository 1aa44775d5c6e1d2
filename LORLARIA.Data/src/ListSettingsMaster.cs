/*
 * Groups list settings under a code and description; the constructor starts the collection empty
 * so settings can be added at once.
 */
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class ListSettingsMaster
    {
        public ListSettingsMaster()
        {
            this.ListSettings = new HashSet<ListSetting>();
        }
        public long ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }

        public virtual ICollection<ListSetting> ListSettings { get; set; }
    }
}
