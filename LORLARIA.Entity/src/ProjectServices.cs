/*
 * Links one service to a project object by id, with a relatorio flag, optional carga amount and
 * status, audit fields, and an optional nested ProjectObjects in ProjectObjectData.
 */
using System;

namespace LORLARIA.Entity
{
    public class ProjectServices
    {
        public int ProjectServiceId { get; set; }
        public int ProjectObjectId { get; set; }
        public int ServiceId { get; set; }
        public bool IsRelatorio { get; set; }
        public Nullable<decimal> Carga { get; set; }
        public Nullable<int> StatusID_PI_StatusInformation { get; set; }
        public ProjectObjects ProjectObjectData { get; set; }

        /// <summary>
        /// CreatedUserID and ModifiedUserID are non-nullable ints, so unset values read as 0.
        /// </summary>
        public int CreatedUserID { get; set; }

        public int ModifiedUserID { get; set; }

        public Nullable<DateTime> CreatedDate { get; set; }

        public Nullable<DateTime> ModifiedDate { get; set; }
    }
}
