/*
 * Holds a document description tagged with a ClientID_CH_tblClientBasic, with creator and modifier
 * user IDs and dates that may be null.
 */
using System;

namespace LORLARIA.Entity
{
    public class DocumentPresent
    {
        public long ID { get; set; }
        public string DESCRIPTION { get; set; }

        public int ClientID_CH_tblClientBasic { get; set; }

        public int? CreatorUserID { get; set; }

        public DateTime? CreationDate { get; set; }

        public int? ModifierUserID { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
