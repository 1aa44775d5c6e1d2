/*
 * Flat row type that carries project data together with the client name for filling a project
 * grid. It has no navigation properties, so every value the grid shows must be carried directly on
 * the row.
 */
using System;

namespace LORLARIA.Data
{
    public partial class CH_DVFillProjectGrid
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public string ProjectShortName { get; set; }
        public Nullable<int> ClientId { get; set; }
        public string ClientName { get; set; }
        /// <summary>
        /// Start and end dates are nullable, so a project may have neither date; sorting and
        /// date-range filters must handle null explicitly.
        /// </summary>
        public Nullable<System.DateTime> StartDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public bool IsTaxadeUrgencia { get; set; }
        public bool IsTraducao { get; set; }
        public string ClientInformation { get; set; }
        public Nullable<int> RelatorioTypeId { get; set; }
        public string Mobile { get; set; }
        public string ProjectObservations { get; set; }
        public string TecnicoInformation { get; set; }
        public Nullable<int> GestorCommercialId { get; set; }
        public Nullable<int> ProjectSynchronousStatusId { get; set; }
        public Nullable<int> CreatorUserId { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifierUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        /// <summary>
        /// Lattitude and Longitude are strings, not numbers. Parsing them needs an explicit
        /// culture, since "38,7" only reads as 38.7 under a culture that uses a comma as the
        /// decimal separator.
        /// </summary>
        public string Lattitude { get; set; }
        public string Longitude { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        public bool IsRelatorioProjectLevel { get; set; }
        /// <summary>
        /// A second commercial-manager key next to GestorCommercialId; both are nullable and set
        /// independently.
        /// </summary>
        public Nullable<int> GestorCommercialId2 { get; set; }
        public string Description { get; set; }
    }

}
