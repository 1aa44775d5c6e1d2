/*
 * Stores an employee's identity, personal, address, access and banking fields, along with three
 * collections of project log, report log and project technician records tied to that employee. The
 * constructor sets those collections to empty HashSets, so a new instance can be filled before it
 * is stored.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public partial class CH_tblMastEmployees
    {
        public CH_tblMastEmployees()
        {
            this.CH_tblProjectLog = new HashSet<CH_tblProjectLog>();
            this.CH_tblProjectRelatorioLog = new HashSet<CH_tblProjectRelatorioLog>();
            this.CH_tblProjectServiceTecnico = new HashSet<CH_tblProjectServiceTecnico>();
        }
    
        public int EmployeeId { get; set; }
        public Nullable<long> EmployeeCode { get; set; }
        public string ShortName { get; set; }
        public string Designation { get; set; }
        public string EmployeeName { get; set; }
        public string Sex { get; set; }
        public string Address { get; set; }
        public string Localidade { get; set; }
        public string Conselho { get; set; }
        public string Distrito { get; set; }
        public string CodigoPostal { get; set; }
        /// <summary>
        /// RelgestAccess is a plain bool, so it is false until it is set.
        /// </summary>
        public bool RelgestAccess { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// AccessLevelId, CivilStatusID and Bankid are non-nullable, so an instance that never sets
        /// them carries 0 in each, not null.
        /// </summary>
        public int AccessLevelId { get; set; }
        public string FathersName { get; set; }
        public string MothersName { get; set; }
        public int CivilStatusID { get; set; }
        /// <summary>
        /// All three dates are nullable, so a missing birth, issue or expiry date is null rather
        /// than DateTime.MinValue.
        /// </summary>
        public Nullable<System.DateTime> DateOfBirth { get; set; }
        public string IdentityCard { get; set; }
        public Nullable<System.DateTime> IssuedDate { get; set; }
        public Nullable<System.DateTime> ExpiryDate { get; set; }
        public int Bankid { get; set; }
        public string NIB { get; set; }
    
        public virtual ICollection<CH_tblProjectLog> CH_tblProjectLog { get; set; }
        public virtual ICollection<CH_tblProjectRelatorioLog> CH_tblProjectRelatorioLog { get; set; }
        public virtual ICollection<CH_tblProjectServiceTecnico> CH_tblProjectServiceTecnico { get; set; }
    }
}
