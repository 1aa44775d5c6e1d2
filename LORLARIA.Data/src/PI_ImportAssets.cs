/*
 * Entity record for one imported file, holding its code, name, status text, creation stamp and its
 * own success and error counts. It links to a BUSINESSVERTICAL through a virtual navigation
 * property.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_ImportAssets
    {
        public long ID { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<int> ErrorCount { get; set; }
        public string FileCode { get; set; }
        public string FileName { get; set; }
        public string FileStatus { get; set; }
        public Nullable<long> ID_BusinessVerticals { get; set; }
        public Nullable<int> SuccessCount { get; set; }
    
        public virtual BUSINESSVERTICAL BUSINESSVERTICAL { get; set; }
    }
}
