/*
 * Plain record of one environment entry: client code and name, user and employee links, URL, login
 * values, type and version, all settable with no checks.
 */
using System;

namespace LORLARIA.Entity
{
    public class EnvironmentDetails
    {
        public long ID { get; set; }
        public string ClientCode { get; set; }
        public string ClientName { get; set; }
        public long ID_Users { get; set; }
        /// <summary>
        /// EmployeeId is nullable while ID_Users is not, so an unset ID_Users reads as 0 rather
        /// than null.
        /// </summary>
        public Nullable<int> EmployeeId { get; set; }
        public string EnvironmentUrl { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string EnvironemtType { get; set; }
        public string Version { get; set; }
    }
}
