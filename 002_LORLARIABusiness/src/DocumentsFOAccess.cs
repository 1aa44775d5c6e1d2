using System;

namespace LORLARIA.Business
{
    /// <summary>
    /// A common or project document as listed for the front office, with the address to open it.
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
}
