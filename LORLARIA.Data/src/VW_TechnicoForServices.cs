/*
 * Pairs an employee name with a non-nullable ProjectObjectId, which defaults to 0.
 */
namespace LORLARIA.Data
{
    public class VW_TechnicoForServices
    {
        public string EmployeeName { get; set; }
        public int ProjectObjectId { get; set; }
    }
}
