/*
 * Stores an inspection status with two int keys, a description, an optional business vertical and
 * a Color string.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class InspectionStatus
    {
        public int ID { get; set; }
        public int IDEN_ID { get; set; }
        public string InspectionDescription { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public string Color { get; set; }
    }
}
