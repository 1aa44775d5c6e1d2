/*
 * Holds one log entry: an integer LogId and its LogMessage text.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
namespace LORLARIA.Data
{
    public partial class CH_tblAgendamentorLog
    {
        public int LogId { get; set; }
        public string LogMessage { get; set; }
    }
}
