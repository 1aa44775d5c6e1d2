/*
 * A flat row that pairs ServiceTypeId, ServiceType and ServiceLevel with a PIServiceTypeId and a
 * required Carga decimal.
 */
namespace LORLARIA.Data
{
    public class PI_dvProjectServiceTypePI
    {
        public int ServiceTypeId { get; set; }
        public string ServiceType { get; set; }
        public decimal Carga { get; set; }
        public string ServiceLevel { get; set; }
        public int PIServiceTypeId { get; set; }
    }
}
