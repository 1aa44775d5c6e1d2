/*
 * Entity record with a long ID and a virtual navigation to PI_ChecklistExecution.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_InspectionEquipments
    {
        public long ID { get; set; }
    
        public virtual PI_ChecklistExecution PI_ChecklistExecution { get; set; }
    }
}
