/*
 * Row that describes one project document with its path, description, report bookmark and LEVEL
 * text; UsedforReport and Diversos are nullable, so null must be handled apart from false.
 */
namespace LORLARIA.Data
{
    using System;
    
    public partial class CH_dvProjectDocuments
    {
        public string LEVEL { get; set; }
        public int ProjectDocumentId { get; set; }
        public int ProjectObjectId { get; set; }
        public string DocumentPath { get; set; }
        public string Description { get; set; }
        public int ProjectId { get; set; }
        public Nullable<bool> UsedforReport { get; set; }
        public string BookmarkName { get; set; }
        public Nullable<bool> Diversos { get; set; }
    }
}
