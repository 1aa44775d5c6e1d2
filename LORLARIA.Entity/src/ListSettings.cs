/*
 * Describes one column entry of a configurable list: its ListCode, column name, header key and
 * text, group, sort order, client, and screen and control names. It also defines a ListType enum
 * of list kinds and a ListSettingsType description/value pair.
 */
using System;

namespace LORLARIA.Entity
{
    public class ListSettings
    {
        /// <summary>
        /// Each alias in the lower group shares its value with a member above it, so
        /// ListType.PROJECTS equals ListType.ProjectList and both cast to 1. Because the values are
        /// shared, ToString or Enum.GetName on such a value may return either name, so compare
        /// values, not names.
        /// </summary>
        public enum ListType
        {
            ProjectList = 1,
            ProjectObjectList = 2,
            InspectionList = 3,
            ObjectList = 4,
            EntityList = 5,
            // The names the list settings code uses for the lists above.
            PROJECTS = ProjectList,
            OBEJECTS = ProjectObjectList,
            INSPECTIONS = InspectionList,
            GENERAL_OBJECTS = ObjectList,
            ENTITES = EntityList
        }

        public long ID { get; set; }

        public string ListCode { get; set; }

        public string ColumnName { get; set; }

        public string ColumnHeader_Key { get; set; }

        public string ColumnHeader_Text { get; set; }

        public int? ColumnGroup { get; set; }

        /// <summary>
        /// SortOrder and ColumnGroup are nullable, so code that orders columns has to decide where
        /// unset entries go.
        /// </summary>
        public int? SortOrder { get; set; }

        public int? ClientID_CH_tblClientBasic { get; set; }

        public int? CreatorUserId { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifierUserId { get; set; }

        public DateTime? ModifiedDate { get; set; }

        public string ScreenName { get; set; }

        public string ControlName { get; set; }

        public long? ID_ListSettingsMaster { get; set; }

        public string code { get; set; }
    }

    public class ListSettingsType
    {
        public string Description { get; set; }

        public string Value { get; set; }
    }
}
