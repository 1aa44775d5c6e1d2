/*
 * Holds a location code and description, with creator and modifier user IDs and dates that may be
 * null.
 */
using System;


namespace LORLARIA.Entity
{
    public class Location
    {
        public long ID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public int? CreatedUserID { get; set; }

        public DateTime? CreatedDate { get; set; }

        public int? ModifiedUserID { get; set; }

        public DateTime? ModifiedDate { get; set; }
    }
}
