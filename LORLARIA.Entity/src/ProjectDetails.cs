/*
 * Bundles five ids for one project service, object, project and two agendamentor rows; three are
 * non-nullable long and two are nullable int.
 */
using System;

namespace LORLARIA.Entity
{
    public class ProjectDetails
    {
        public Nullable<int> Id_ProjectService { get; set; }
        public long Id_ProjectObject { get; set; }
        public Nullable<int> Id_Project { get; set; }
        public long Id_Agendamentor { get; set; }
        public long Id_agendamentorTimings { get; set; }
    }
}
