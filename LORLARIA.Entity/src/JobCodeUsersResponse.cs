/*
 * Holds one user row for a job code: code, user id, name, mail, a combined text and an employee
 * id.
 */
namespace LORLARIA.Entity
{
    public class JobCodeUsersResponse
    {
        public int intDTCode { get; set; }
        public string strJobCode { get; set; }
        public long intUID { get; set; }
        public string strUserName { get; set; }
        public string strMailID { get; set; }
        /// <summary>
        /// UserAndMail is stored apart from strUserName and strMailID; nothing here builds it from
        /// them.
        /// </summary>
        public string UserAndMail { get; set; }
        public int EmployeeId { get; set; }
    }
}
