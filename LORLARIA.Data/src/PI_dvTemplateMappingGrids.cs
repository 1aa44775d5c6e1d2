/*
 * Describes one grid column by its name and a byte-sized ColumnType code.
 */
namespace LORLARIA.Data
{
    public class PI_dvTemplateMappingGrids
    {
        public string ColumnName { get; set; }
        public byte ColumnType { get; set; }
    }
}
