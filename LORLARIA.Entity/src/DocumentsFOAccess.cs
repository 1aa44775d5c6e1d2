namespace LORLARIA.Entity
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A document the front office user may open, with the link to its file.
    /// </summary>
    public class DocumentsFOAccess
    {
        public Nullable<Guid> DocumentID { get; set; }
        public string FileName { get; set; }
        public Nullable<DateTime> LastModifiedDateDate { get; set; }
        public string EntityName { get; set; }
        public string ProductName { get; set; }
        public string Sourceurl { get; set; }
    }

    /// <summary>
    /// One page of the documents list.
    /// </summary>
    public class Documentlist
    {
        public List<DocumentsFOAccess> Documents { get; set; }
    }
}
