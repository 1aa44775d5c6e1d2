namespace LORLARIA.WordReport.DataSource
{
    /// <summary>
    /// Relatorio Info class
    /// </summary>
    public class BLRelatorioInfo
    {
        /// <summary>
        /// Address
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Area
        /// </summary>
        public string Area { get; set; }
        
        /// <summary>
        /// ClientInformation
        /// </summary>
        public string ClientInformation { get; set; }

        /// <summary>
        /// ClientName
        /// </summary>
        public string ClientName { get; set; }

        /// <summary>
        /// CodigoPostal
        /// </summary>
        public string CodigoPostal { get; set; }

        /// <summary>
        /// Conselho
        /// </summary>
        public string Conselho { get; set; }
        
        /// <summary>
        /// Distrito
        /// </summary>
        public string Distrito { get; set; }

        /// <summary>
        /// End Date
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// GestorCommertial
        /// </summary>
        public string GestorCommertial { get; set; }

        /// <summary>
        /// Idade
        /// </summary>
        public string Idade { get; set; }

        /// <summary>
        /// Gets/sets whether this is a project level report
        /// </summary>
        public bool? IsRelatorioProjectLevel { get; set; }

        /// <summary>
        /// Gets/sets whether an urgency fee applies
        /// </summary>
        public bool? IsTaxadeUrgencia { get; set; }

        /// <summary>
        /// Gets/sets whether this is a translation report or not
        /// </summary>
        public bool? IsTraducao { get; set; }
        
        /// <summary>
        /// Lattitude
        /// </summary>
        public string Lattitude { get; set; }
        
        /// <summary>
        /// Localidade
        /// </summary>
        public string Localidade { get; set; }
        
        /// <summary>
        /// Longitude
        /// </summary>
        public string Longitude { get; set; }
        
        /// <summary>
        /// Mobile
        /// </summary>
        public string Mobile { get; set; }
        
        /// <summary>
        /// Natureza
        /// </summary>
        public string Natureza { get; set; }

        /// <summary>
        /// Gets/sets the id of the project
        /// </summary>
        public int? ProjectId { get; set; }

        /// <summary>
        /// Gets/sets the name of the project
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// Gets/sets the observations associated with this project
        /// </summary>
        public string ProjectObservations { get; set; }

        /// <summary>
        /// Gets/sets the short name of the project
        /// </summary>
        public string ProjectShortName { get; set; }

        /// <summary>
        /// Gets/sets the date of the report
        /// </summary>
        public string ReportDate { get; set; }

        /// <summary>
        /// Gets/sets the name of the report
        /// </summary>
        public string ReportName { get; set; }

        /// <summary>
        /// Start Date
        /// </summary>
        public string StartDate { get; set; }
       
        /// <summary>
        /// TecnicoInformation
        /// </summary>
        public string TecnicoInformation { get; set; }

        /// <summary>
        /// Typologia
        /// </summary>
        public string Typologia { get; set; }

        /// <summary>
        /// Elabraco
        /// </summary>
        public string Elabraco { get; set; }

        /// <summary>
        /// Verifico
        /// </summary>
        public string Verifico { get; set; }
        
        /// <summary>
        /// ProjectRelatorioId
        /// </summary>
        public int? ProjectRelatorioId { get; set; }
       
    }
}
