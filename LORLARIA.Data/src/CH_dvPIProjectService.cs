/*
 * Row for one service on a project object, with an optional Carga value and a service type; it has
 * the same columns as CH_dvProejctServices plus Description.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvPIProjectService
    {
        public int ProjectServiceId { get; set; }
        public int ProjectObjectId { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public string ServiceType { get; set; }
        public int ProjectId { get; set; }
        public string Description { get; set; }
    }
}
