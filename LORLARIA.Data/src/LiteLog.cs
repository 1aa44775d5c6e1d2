/*
 * Stores one light log entry: project name, optional date, message and stack trace text.
 */
using System;

namespace LORLARIA.Data
{
    public class LiteLog
    {
        public int LLogID { get; set; }
        public string ProjectName { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Messages { get; set; }
        public string StackTrace { get; set; }
        public string aaa { get; set; }
    }
}
