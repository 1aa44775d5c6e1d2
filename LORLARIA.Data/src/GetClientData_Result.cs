/*
 * Holds one result row of contact details: name, contact name, role, department, phone, mobile,
 * fax, email, observations, parent ID, type and company.
 */
using System;

namespace LORLARIA.Data
{
    public class GetClientData_Result
    {
        /// <summary>
        /// hdn_ID is the row's key, and like ParentID it cannot be null.
        /// </summary>
        public long hdn_ID { get; set; }
        public string Name { get; set; }
        public string ContactName { get; set; }
        public string Role { get; set; }
        public string Department { get; set; }
        public string Telephone { get; set; }
        public string Mobile { get; set; }
        public string Fax { get; set; }
        public string EMail { get; set; }
        public string Observations { get; set; }
        public long ParentID { get; set; }
        public string Type { get; set; }
        public string Company { get; set; }
    }
}
