using LORLARIA.Entity;
using System;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    /// <summary>
    /// Interface IDLAssetCategory
    /// </summary>
    public interface IDLPIAssetCategory : IRepository<PI_AssetCategory>
    {
        /// <summary>
        /// Gets the asset category by id.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        PI_AssetCategory GetAssetCategorybyID(long ID);

        /// <summary>
        /// Gets all asset category by paging.
        /// </summary>
        /// <param name="BusinessVerticalId">The business vertical identifier.</param>
        /// <param name="Search">The search.</param>
        /// <param name="jtStartIndex">Start index of the jt.</param>
        /// <param name="jtPageSize">Size of the jt page.</param>
        /// <param name="jtSorting">The jt sorting.</param>
        /// <param name="RecordCount">The record count.</param>
        List<PI_AssetCategory> GetAllAssetCategoryPaging(Nullable<long> BusinessVerticalId, string Search,
            int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        /// <summary>
        /// Inserts the data.
        /// </summary>
        /// <param name="objLocation">The object location.</param>
        long InsertData(PI_AssetCategory objLocation);

        /// <summary>
        /// Updates the data.
        /// </summary>
        /// <param name="objLocation">The object location.</param>
        long UpdateData(PI_AssetCategory objLocation);

        /// <summary>
        /// Deletes the asset category.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        void DeleteAssetCategory(long ID); 

        /// <summary>
        /// Checks the duplicate records.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        /// <param name="Code">The code.</param>
        /// <param name="Description">The description.</param>
        int CheckDuplicateRecords(long ID, string Code, string Description);

        /// <summary>
        /// Checks the dependency records.
        /// </summary>
        /// <param name="ID">The identifier.</param>
        int CheckDependencyRecords(int ID);
    }
}
