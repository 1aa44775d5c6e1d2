/*
 * Entry with an int ID, a ComparisonType code string and its DisplayText.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ComparisonType
    {
        public int ID { get; set; }
        public string ComparisonType { get; set; }
        public string DisplayText { get; set; }
    }
}
