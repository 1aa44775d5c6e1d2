/*
 * Carries one user entry as a nullable long value, a description, an attributes string and a
 * telephone number.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public partial class ObjectUsers
    {
        public Nullable<long> Value { get; set; }
        public string Description { get; set; }
        public string Attributes { get; set; }
        public string Telephone { get; set; }
    }
}
