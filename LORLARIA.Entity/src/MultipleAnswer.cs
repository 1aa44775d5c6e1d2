/*
 * Pairs a repeat question id and an optional repeat order with a count; Counts is a non-nullable
 * int that defaults to 0.
 */
namespace LORLARIA.Entity
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public partial class MultipleAnswer
    {
        public string RepeatQuestionId { get; set; }
        public Nullable<int> RepeatOrder { get; set; }
        public int Counts { get; set; }
    }
}
