using LORLARIA.Entity;
using System;

namespace LORLARIA.Data
{
    /// <summary>
    /// Interface IDLMobilityThemeConfiguration
    /// </summary>
    /// <seealso cref="PI.Data.IRepository{PI_MobilityThemeConfiguration}" />
    public interface IDLMobilityThemeConfiguration : IRepository<PI_MobilityThemeConfiguration>
    {
        /// <summary>
        /// Gets the mobility themebyID.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        PI_MobilityThemeConfiguration GetMobilityThemebyID(long businessVerticalId);

        /// <summary>
        /// Gets the mobility theme by bussiness identifier.
        /// </summary>
        /// <param name="businessVerticalId">The business vertical identifier.</param>
        /// <param name="ComponentId">The component identifier.</param>
        PI_MobilityThemeConfiguration GetMobilityThemeByBussinessId(Nullable<long> businessVerticalId, int ComponentId);
    }
}
