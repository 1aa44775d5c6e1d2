/*
 * Joins one project to one report type by their two int ids, with a reference to each related row.
 */
namespace LORLARIA.Data
{
    public partial class CH_tblProjectRelatarioType
    {
        public CH_tblProjectRelatarioType()
        {
        }
    
        public int ProjectRelatarioTypeId { get; set; }
        public int ProjectId { get; set; }
        public int RelatorioTypeId { get; set; }
    
        public virtual CH_tblMastRelatorioType CH_tblMastRelatorioType { get; set; }
        public virtual CH_tblProjectBasics CH_tblProjectBasics { get; set; }
    }
}
