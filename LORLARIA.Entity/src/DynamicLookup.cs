/*
 * A plain data object for a lookup value, with upper-case property names. It holds a description,
 * an optional client id, and creation and modification stamps.
 */
namespace LORLARIA.Entity
{
    using System;

    /// <summary>
    /// A client's own lookup value.
    /// </summary>
    public class DynamicLookup
    {
        public long ID { get; set; }
        public string DESC { get; set; }
        public Nullable<int> ID_CLIENTBASIC { get; set; }
        public Nullable<int> CREATEDUSER { get; set; }
        public Nullable<DateTime> CREATIONDATE { get; set; }
        public Nullable<int> MODIFIEDUSER { get; set; }
        public Nullable<DateTime> MODIFIEDDATE { get; set; }
    }
}
