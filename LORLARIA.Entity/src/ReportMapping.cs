/*
 * Describes report template mappings: each ReportMapping ties a template item to a control, view
 * field or free text, TemplateMappingGrids names a column with a byte type, and ReportMappingList
 * bundles both as two lists that are null until assigned.
 */
namespace LORLARIA.Entity
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class ReportMapping
    {
        public int TemplateItemId { get; set; }
        public int RelatorioTemplateId { get; set; }
        public string ControlName { get; set; }
        public string ControlType { get; set; }
        public string ViewName { get; set; }
        public string FieldName { get; set; }
        public string FreeText { get; set; }
    }

    public partial class TemplateMappingGrids
    {
        public string ColumnName { get; set; }
        public byte ColumnType { get; set; }
    }

    public partial class ReportMappingList
    {
        public List<ReportMapping> ReportMappingDetails { get; set; }
        public List<TemplateMappingGrids> TemplateMappingDetails { get; set; }
    }
}
