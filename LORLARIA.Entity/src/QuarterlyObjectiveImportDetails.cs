/*
 * Holds one detail row of a quarterly import: row, import and establishment ids, ERP code, year
 * and quarter, an optional decimal points value and audit fields.
 */
using System;

namespace LORLARIA.Entity
{
    public class QuarterlyObjectiveImportDetails
    {
        public Int64 dbID { get; set; }

        /// <summary>
        /// Typed Int64, the same type as QuarterlyObjectiveImport.ID.
        /// </summary>
        public Int64 dbID_PI_QuaterlyObjectiveImport { get; set; }

        public Int64 dbID_PI_ESTABLISHMENT { get; set; }

        public string dbERP_Code { get; set; }

        public string dbYear { get; set; }

        public string dbQuarter { get; set; }

        public decimal? dbRealPoints { get; set; }

        public DateTime? dbCreationDate { get; set; }

        public DateTime? dbModifiedDate { get; set; }

        public int? dbCreatorUserID { get; set; }

        public int? dbModifiedUserID { get; set; }
    }
}
