/*
 * Flat row of project, object and report fields, most already formatted as strings, for mapping
 * into a report template. The only typed values are the two int ids, three bool flags and the
 * nullable ProjectRelatorioId.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvGetColumnFromProjectForTemplateMappping
    {
        public int ProjectId { get; set; }
        public int ProjectObjectId { get; set; }
        public string ReportName { get; set; }
        public string ProjectName { get; set; }
        public string ProjectShortName { get; set; }
        public string ClientName { get; set; }
        public string GestorCommertial { get; set; }
        /// <summary>
        /// Dates arrive as strings, so their format is fixed by whatever produced the row. Code
        /// that compares or sorts them must parse them first, because text order is not date order:
        /// "02/07/2021" sorts before "15/03/2020".
        /// </summary>
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string ReportDate { get; set; }
        public bool IsTaxadeUrgencia { get; set; }
        public bool IsTraducao { get; set; }
        public string ClientInformation { get; set; }
        public string Mobile { get; set; }
        public string ProjectObservations { get; set; }
        public string TecnicoInformation { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        public bool IsRelatorioProjectLevel { get; set; }
        /// <summary>
        /// Idade and Age are separate string columns; nothing here ties one to the other.
        /// </summary>
        public string Idade { get; set; }
        public string Area { get; set; }
        public string Typologia { get; set; }
        public string Natureza { get; set; }
        public string Elabraco { get; set; }
        public string Verifico { get; set; }
        public string Age { get; set; }
        public Nullable<int> ProjectRelatorioId { get; set; }
    }
}
