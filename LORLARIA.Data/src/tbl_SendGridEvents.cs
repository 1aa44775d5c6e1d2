namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class tbl_SendGridEvents
    {
        public long ID { get; set; }
    }
}
