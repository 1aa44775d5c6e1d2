/*
 * Flat row that combines an element, one parameter, a project execution entry with its diagnostic
 * and measure text, photos and attachment, and the zone, project and object it belongs to. Element
 * and parameter columns sit side by side in the row, so code that lists elements must group by
 * ElementID when more than one row carries the same element.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvGetElementsForMapping
    {
        /// <summary>
        /// RowNo is nullable, unlike ElementID, so code that orders by it must decide where rows
        /// with null go.
        /// </summary>
        public Nullable<int> RowNo { get; set; }
        public int ElementID { get; set; }
        public int ServiceId { get; set; }
        public int NaturezaId { get; set; }
        public string ElementDescription { get; set; }
        public Nullable<decimal> ElementWeightage { get; set; }
        public Nullable<bool> ElementIsActive { get; set; }
        public Nullable<int> ElementRowno { get; set; }
        public Nullable<int> ElementImportId { get; set; }
        /// <summary>
        /// ParameterElements and ParameterIds are required ints, while ProjectExecutionParameterId
        /// below is nullable, so the type allows an execution row with no linked parameter
        /// execution.
        /// </summary>
        public int ParameterElements { get; set; }
        public int ParameterIds { get; set; }
        public string ParameterDescription { get; set; }
        public string CriteriaHelp { get; set; }
        public Nullable<decimal> ParameterWeightage { get; set; }
        public Nullable<bool> IsParameterActive { get; set; }
        public Nullable<int> ParameterRowNo { get; set; }
        public Nullable<int> ParameterImportId { get; set; }
        public int ProjectExecutionID { get; set; }
        public int AgendamentorId { get; set; }
        public int ProjectServiceId { get; set; }
        public string ProjectServiceExcelFilePath { get; set; }
        public int ProjectExecutionElementId { get; set; }
        public Nullable<int> ProjectExecutionParameterId { get; set; }
        public Nullable<int> ProjectExecutionDiagonisticId { get; set; }
        public string DiagnosticoDescription { get; set; }
        public string MedidasDescription { get; set; }
        public string NCType { get; set; }
        public string NCLevel { get; set; }
        public Nullable<int> MedidasID { get; set; }
        /// <summary>
        /// PhotoNames holds all photo names in a single string, and AttachmentPath holds a single
        /// path.
        /// </summary>
        public string PhotoNames { get; set; }
        public string AttachmentPath { get; set; }
        public int ZonaId { get; set; }
        /// <summary>
        /// Projectid and ProjectObjectid end in lower-case "id", unlike ProjectServiceId, so any
        /// mapping by name must match this exact casing.
        /// </summary>
        public int Projectid { get; set; }
        public string ZonaName { get; set; }
        public string ServiceType { get; set; }
        public Nullable<bool> ANC { get; set; }
        public int ProjectObjectid { get; set; }
        public string Photocomment { get; set; }
        public Nullable<bool> IsParametersRequired { get; set; }
    }
}
