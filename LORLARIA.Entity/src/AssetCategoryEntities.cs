/*
 * Holds an asset category record: a long ID, a description and a nullable long reference.
 */
using System;

namespace LORLARIA.Entity
{
    public class AssetCategoryEntities
    {
        public long ID { get; set; }
        public string Description { get; set; }
        public Nullable<long> ID_PI_AssetCategory { get; set; }
    }
}
