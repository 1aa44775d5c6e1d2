/*
 * Holds one detail line of a project service: element and parameter ids, a type, a diagnostic text
 * and a corrective measure id with its description.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_tblProjectserviceDetails
    {
        public CH_tblProjectserviceDetails()
        {
        }
    
        public int ProjectServiceDetailsId { get; set; }
        public int ProjectserviceId { get; set; }
        public int ElementId { get; set; }
        public int ParameterId { get; set; }
        public string Type { get; set; }
        public string DiagonsticDescription { get; set; }
        /// <summary>
        /// A non-nullable int, so a line without a measure still holds 0, not null.
        /// </summary>
        public int MedidasCorrectivasId { get; set; }
        public string MedidasCorrectivasDescription { get; set; }
    
        public virtual CH_tblProjectServices CH_tblProjectServices { get; set; }
    }
}
