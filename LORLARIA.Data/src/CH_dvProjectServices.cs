/*
 * Holds one project service row that links a project object and a project to a service, with an
 * IsRelatorio flag, a nullable Carga decimal and ServiceType text.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    using System;
    public partial class CH_dvProjectServices
    {
        public int ProjectServiceId { get; set; }
        public int ProjectObjectId { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public string ServiceType { get; set; }
        public int ProjectId { get; set; }
    }
}
