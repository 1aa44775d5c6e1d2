/*
 * Holds who created and last modified a record and when, with dates kept as strings, plus four
 * table-name constants.
 */
namespace LORLARIA.Entity
{
    public class RecordLogInfo
    {
        /// <summary>
        /// These are const, so their text is compiled into each calling assembly; changing one
        /// needs those callers rebuilt.
        /// </summary>
        public const string PI_Entity = "PI_Entitiy";
        public const string PI_Establishment = "PI_Establishment";
        public const string Ch_tblProjectBasics = "Ch_tblProjectBasics";
        public const string Ch_tblAgendamentor = "Ch_tblAgendamentor";

        public long CreatedUserID { get; set; }

        public string CreatedUser { get; set; }

        public string CreatedDate { get; set; }

        public long ModifiedUserID { get; set; }

        public string ModifiedUser { get; set; }

        public string ModifiedDate { get; set; }
    }
}
