/*
 * Detail row of a pass cutoff configuration, holding an Operation string, an NCCount, a Result and
 * a DisplayText, under a non-nullable parent id.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_PassCutoffConfigurationDetails
    {
        public long ID { get; set; }
        public string DisplayText { get; set; }
        public long ID_PI_PassCutoffConfiguration { get; set; }
        public int NCCount { get; set; }
        public string Operation { get; set; }
        public string Result { get; set; }
    }
}
