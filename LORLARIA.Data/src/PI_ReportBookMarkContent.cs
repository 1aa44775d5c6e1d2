/*
 * A record keyed by a long ID that belongs to one PI_ReportGeneration.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ReportBookMarkContent
    {
        public long ID { get; set; }
    
        public virtual PI_ReportGeneration PI_ReportGeneration { get; set; }
    }
}
