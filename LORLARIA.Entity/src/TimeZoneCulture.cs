/*
 * Holds a text Value with its Description, one choice in a list.
 */
using LORLARIA.Entity.TM.Entities;

namespace LORLARIA.Entity
{
    public class TimeZoneCulture
    {
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
