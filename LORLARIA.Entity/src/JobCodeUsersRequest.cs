/*
 * Groups authentication fields (company, code, user name, password, IP) with a job code, code and
 * user id into one request object with no logic.
 */
namespace LORLARIA.Entity
{
    public class JobCodeUsersRequest
    {
        public int intAuthCompanyCode { get; set; }
        public int intAuthDTcode { get; set; }
        public string strAuthUserName { get; set; }
        public string strAuthPassword { get; set; }
        public string strAuthIPaddress { get; set; }
        public string strJobCode { get; set; }
        public int intDTcode { get; set; }
        /// <summary>
        /// intUID is int here but long in JobCodeUsersResponse, so copying the response value back
        /// needs an explicit cast.
        /// </summary>
        public int intUID { get; set; }
    }
}
