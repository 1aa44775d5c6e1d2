/*
 * One log line of a project's publish status, with its description, an active flag and the
 * employee name.
 */
namespace LORLARIA.Entity
{
    public class PI_ProjectPublishStatusLog
    {
        public long Id { get; set; }
        public int ProjectId_CH_tblProjectBasics { get; set; }
        public string PublishStatus { get; set; }
        public string LogDescription { get; set; }
        public bool Active { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// CreationDate is a string, not a DateTime, so any parsing or formatting happens outside
        /// this class.
        /// </summary>
        public string CreationDate { get; set; }
    }
}
