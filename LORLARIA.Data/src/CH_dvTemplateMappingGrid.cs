/*
 * Holds one template mapping column: its name and a byte-sized column type code.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    public partial class CH_dvTemplateMappingGrid
    {
        public string ColumnName { get; set; }
        public byte ColumnType { get; set; }
    }
}
