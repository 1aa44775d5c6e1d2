/*
 * One row of a quarterly objective import. It holds the real points an establishment reached in a
 * quarter and year, and ID_PI_QuaterlyObjectiveImport ties it back to its import batch.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_QuaterlyObjectiveDetails
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> CreatorUserID { get; set; }
        public string ERP_Code { get; set; }
        /// <summary>
        /// Not nullable, unlike the audit columns, so every row names an establishment;
        /// PI_Establishment is the matching navigation.
        /// </summary>
        public long ID_PI_ESTABLISHMENT { get; set; }
        public long ID_PI_QuaterlyObjectiveImport { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        public Nullable<int> ModifiedUserID { get; set; }
        /// <summary>
        /// Quarter and Year are strings, so sorting or comparing them is textual, not numeric.
        /// </summary>
        public string Quarter { get; set; }
        public Nullable<decimal> RealPoints { get; set; }
        public string Year { get; set; }
    
        public virtual PI_Establishment PI_Establishment { get; set; }
    }
}
