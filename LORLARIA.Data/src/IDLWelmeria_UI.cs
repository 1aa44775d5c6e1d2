/*
 * Adds to the WELMERIA_UI repository default page and menu code lookups, parent, maximum id and
 * maximum order lookups by type and name, insert and update, name checks, and deletes of entries,
 * access levels and translations.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLWelmeria_UI : IRepository<WELMERIA_UI>
    {
        /// <summary>
        /// Scoped by client, business vertical, employee and UI type together.
        /// </summary>
        WELMERIA_UI GetDefualtPage(long ClientID, long BusinessVerticalId, long EmployeeID, string UI_Type);

        List<WELMERIA_UI> GetAllWelmeriaUI(int ClientID, string UI_Type, int loginUserId);

        string GetUI_NamebyID(long ID);

        long GetParentId(string UiType, string UiName);

        long GetMaximumId(string UiType, string UiName);

        int GetMaximumOrderNo(string UiType, string UiName);

        long InsertWelmeriaUI(WELMERIA_UI obj);

        /// <summary>
        /// Finds the row by menu code, type, business id and service id rather than by its own id,
        /// and takes the link as UILINK.
        /// </summary>
        long UpdateWelmeriaUI(string MenuCode, string UiType, long businessId, int piServiceId, string UILINK);

        bool IsWelmeriaUiExists(string UiName);

        long GetIdByUiName(string UiName);

        string GetDisplayNameofWelmeriaUI(long? welmeriaId);

        string GetMenuCodeofWelmeriaUI(int ClientID, int loginUserId);

        /// <summary>
        /// welmeriaId is nullable here and in DeleteAccessLevel.
        /// </summary>
        void DeleteWelmeriaUI(long? welmeriaId);

        void DeleteAccessLevel(long? welmeriaId);

        void DeleteTranslationbyDisplayName(string name);
    }
}
