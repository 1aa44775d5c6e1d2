/*
 * Row for one service on a project object: service id, relatorio flag, optional Carga, service
 * type and project id, with all keys required.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvProejctServices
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
