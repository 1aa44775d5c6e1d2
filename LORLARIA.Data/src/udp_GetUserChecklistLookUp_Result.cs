/*
 * Carries one lookup row: two int ids that cannot be null, one optional long id and three text
 * fields.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetUserChecklistLookUp_Result
    {
        public int PIServiceTypeId { get; set; }
        public string Description { get; set; }
        public int ServiceTypeId { get; set; }
        public string ServiceType { get; set; }
        public Nullable<long> ID_PI_BPMDefinition { get; set; }
        public string ActivityChecklist { get; set; }
    }
}
