/*
 * Holds bookmark, Conditon, CompareText and Result strings for one CH_tblRelatorioTemplate row,
 * which it reaches through a required int key, plus creator and modifier audit fields.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class ConditionalBookMark
    {
        public long ID { get; set; }
        public int RelatorioTemplateId_CH_tblRelatorioTemplate { get; set; }
        public string BookMark { get; set; }
        public string Conditon { get; set; }
        public string Result { get; set; }
        public Nullable<int> CreatedUser { get; set; }
        public Nullable<System.DateTime> CreationDate { get; set; }
        public Nullable<int> ModifiedUser { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
        /// <summary>
        /// The suffix is needed because a C# member cannot share its enclosing class's name.
        /// </summary>
        public string ConditionalBookMark1 { get; set; }
        public string CompareText { get; set; }
    
        public virtual CH_tblRelatorioTemplate CH_tblRelatorioTemplate { get; set; }
    }
    
}
