/*
 * Stores a theme configuration for an optional business vertical and ID_PI_ComponenetId: theme and
 * logo names, an image file and its URL, and audit stamps.
 */
namespace LORLARIA.Entity
{
    using System;
    
    public partial class MobilityThemeConfiguration
    {
        public long ID { get; set; }
        public Nullable<long> BusinessVerticalID { get; set; }
        public Nullable<long> ID_PI_ComponenetId { get; set; }
        public string ThemeName { get; set; }
        public string LogoName { get; set; }
        /// <summary>
        /// ImageFile and ImageFileUrl are stored separately, and nothing here builds one from the
        /// other.
        /// </summary>
        public string ImageFile { get; set; }
        public string ImageFileUrl { get; set; }
        public Nullable<int> CreatedUserId { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public Nullable<int> ModifiedUserId { get; set; }
        public Nullable<System.DateTime> ModifiedDate { get; set; }
    }
}
