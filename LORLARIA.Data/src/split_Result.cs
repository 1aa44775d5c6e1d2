/*
 * A result row pairing an int id with its string value.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class split_Result
    {
        public int id { get; set; }
        public string val { get; set; }
    }
}
