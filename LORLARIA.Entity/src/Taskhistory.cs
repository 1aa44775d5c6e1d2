/*
 * Holds one history entry: employee name, creation date, status text, comments and an image id and
 * path; CreationDate is not nullable and defaults to DateTime.MinValue.
 */
using System;

namespace LORLARIA.Entity
{
    public class Taskhistory
    {
        public string EmployeeName { get; set; }
        public DateTime CreationDate { get; set; }
        public string Status { get; set; }

        public string comments { get; set; }
        public string ImageID { get; set; }
        public string Imagepath { get; set; }


    }
}
