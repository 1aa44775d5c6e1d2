/*
 * Adds to the WELMERIA_UI_AccessLevels repository one list keyed by business vertical id and group
 * id.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLWelmeria_UI_AccessLevel : IRepository<WELMERIA_UI_AccessLevels>
    {
        List<WELMERIA_UI_AccessLevels> GetAllWelmeriaUI_AccessLevels(long businessVerticalId, long GroupID);
    }
}
