/*
 * Describes one UI entry by id, name, display name, controller, type and link, with an optional
 * ParentID of the same long type as ID.
 */
using System;

namespace LORLARIA.Entity
{
    public class Welmeria_UI
    {
        public long ID { get; set; }
        public string UI_Name { get; set; }
        public string DisplayName { get; set; }
        public Nullable<long> ParentID { get; set; }
        public string Controller { get; set; }
        public string UI_Type { get; set; }
        public string UI_Link { get; set; }
    }
}
