/*
 * Holds a project summary row. It has display text for establishment, responsible, name, status
 * and colour, plus the creation date and the required establishment and employee IDs.
 */
using System;

namespace LORLARIA.Entity
{
    public class BPMProject
    {
        public long ID { get; set; }
        public string Establishment { get; set; }
        public string Responsible { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public long ID_PI_Establishment { get; set; }
        public string Color { get; set; }
        public int EmployeeId_CH_tblEmployeeBasics { get; set; }
    }
}
