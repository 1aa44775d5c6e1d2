/*
 * Holds one alert template: sender, type, description, subject and content as text, plus a
 * Recurrence and a Day that may be null, and a PreAlert flag that starts false.
 */
using System;

namespace LORLARIA.Data
{
    public class CH_TblAlertTemplate
    {
        public string AlertCode { get; set; }
        public string FromEmailId { get; set; }
        public string AlertType { get; set; }
        public string AlertDesc { get; set; }
        public string Subject { get; set; }
        public string Content { get; set; }
        public Nullable<bool> Recurrence { get; set; }
        public Nullable<int> Day { get; set; }
        public bool PreAlert { get; set; }
    }
}
