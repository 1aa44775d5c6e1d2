namespace LORLARIA.WordReport.DataSource
{
    /// <summary>
    /// Relatori service configuration classification collection class
    /// </summary>
    public class BLServicConfigClassification
    {
        /// <summary>
        /// Classification id
        /// </summary>
        public int? dbClassificationId { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string dbDescription { get; set; }

        /// <summary>
        /// Maximum
        /// </summary>
        public decimal? dbMaximum { get; set; }

        /// <summary>
        /// Natureza id
        /// </summary>
        public int? dbNaturezaId { get; set; }

        /// <summary>
        /// Order no
        /// </summary>
        public int? dbOrderNo { get; set; }

        /// <summary>
        /// Service class id
        /// </summary>
        public int? dbServiceClassID { get; set; }

        /// <summary>
        /// Service id
        /// </summary>
        public int? dbServiceId { get; set; }
    }
}
