/*
 * Stores a response type with a nullable bool Type, its TypeDesc text, a description, an optional
 * vertical and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class ResponseType
    {
        public int ID { get; set; }
        /// <summary>
        /// Type has three states, and TypeDesc is a separate string that is not set from it.
        /// </summary>
        public Nullable<bool> Type { get; set; }
        public string TypeDesc { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
