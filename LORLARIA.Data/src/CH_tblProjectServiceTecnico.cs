/*
 * Assigns one technician, by TecnicoId, to one project service with an optional execution load,
 * and references the related employee and service rows.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblProjectServiceTecnico
    {
        public CH_tblProjectServiceTecnico()
        {
        }
    
        public int ProjectServiceTecnicoId { get; set; }
        public int ProjectServiceId { get; set; }
        public int TecnicoId { get; set; }
        public Nullable<decimal> ExecutionCarga { get; set; }
    
        public virtual CH_tblMastEmployees CH_tblMastEmployees { get; set; }
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
    }
}
