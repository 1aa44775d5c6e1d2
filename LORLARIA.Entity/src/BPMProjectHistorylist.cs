/*
 * Wraps a list of history entries, each pairing comment text with an employee name.
 */
using System.Collections.Generic;

namespace LORLARIA.Entity
{
    public class ProjectHistorylist
    {
        public List<ProjectHistory> lstHistrycomments { get; set;}
    }

    public class ProjectHistory
    {
        public string Comments { get; set; }
        public string EmployeeName { get; set; }
    }
}
