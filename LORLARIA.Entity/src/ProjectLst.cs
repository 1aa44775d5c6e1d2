/*
 * Holds one project list row for display, with the start date kept as a string rather than a
 * DateTime.
 */
namespace LORLARIA.Entity
{
    public class ProjectLst
    {
        public string projectname { get; set; }
        public string EntityName { get; set; }
        public string startdate { get; set; }
        public string Estbalishment { get; set; }
        public string checklistname { get; set; }
        public int projectId { get; set; }
    }
}
