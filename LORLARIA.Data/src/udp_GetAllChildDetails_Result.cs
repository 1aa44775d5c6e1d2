/*
 * Carries an ID with a ValueType label and its Value as text.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class udp_GetAllChildDetails_Result
    {
        public long ID { get; set; }
        public string ValueType { get; set; }
        public string Value { get; set; }
    }
}
