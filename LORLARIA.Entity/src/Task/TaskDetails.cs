/*
 * Holds one detail entry of a task: text, image fields, creator and modifier IDs split into
 * internal and external pairs, a parent key, and an optional latitude and longitude.
 */
using System;
using System.Collections.Generic;

namespace LORLARIA.Entity.Task
{
    public class TaskDetails
    {
        public long ID { get; set; }
        public long? ID_TM_Task { get; set; }
        public string Description { get; set; }
        public string ImageName { get; set; }
        public string ImageId { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// ImageCount is a plain int that this class never derives from lstImages, so callers keep
        /// the two in step themselves.
        /// </summary>
        public int ImageCount { get; set; }
        public long? CreateUserId_Internal { get; set; }
        public long? CreateUserId_External { get; set; }
        public long? ModifiedUserId_Internal { get; set; }
        public long? ModifiedUserId_External { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedUser { get; set; }
        public long? ParentId { get; set; }
        public string imageData { get; set; }
        public List<Images> lstImages { get; set; }
        public Double? Latitude { get; set; }
        public Double? Longitude { get; set; }
    }
    public class Images
    {
        public string ImageName { get; set; }

        public string ImageId { get; set; }

        public string ImagePath { get; set; }
    }
}
