/*
 * Logs one event of a checklist execution by type string, process date and user.
 */
namespace LORLARIA.Data
{
    using System;
    
    public class PI_ChecklistExecutionLoging
    {
        public long ID { get; set; }
        public long ID_PI_ChecklistExecution { get; set; }
        public string LogingType { get; set; }
        /// <summary>
        /// ProcessDate and CreatedUserId are non-nullable, so an entry left unset stores
        /// DateTime.MinValue and 0.
        /// </summary>
        public System.DateTime ProcessDate { get; set; }
        public int CreatedUserId { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
    }
}
