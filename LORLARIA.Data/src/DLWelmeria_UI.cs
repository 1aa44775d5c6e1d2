/*
 * Reads and maintains WELMERIA_UI page and menu entries together with their enterprise links,
 * access levels and translations. Lookups resolve a user's default page for a UI type, with a
 * client-wide fallback, or list the client's entries that the user's access levels allow, ordered
 * by OrderNo. GetMaximumId and GetMaximumOrderNo derive the next ID and sibling order number for
 * building an entry to pass to InsertWelmeriaUI. Most methods open and dispose their own
 * pidevEntities context, while inserts and updates go through the inherited repository.
 */
using Business.Utilities;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
namespace LORLARIA.Data
{
    public class DLWelmeria_UI : Repository<WELMERIA_UI>, IDLWelmeria_UI
    {
        #region Public Methods

        /// <summary>
        /// Returns the page of the given UI type chosen for the employee in the business vertical.
        /// When none is set there, it falls back to the client's enterprise HomeScreen of that
        /// type, and it returns null if neither exists; the type comparison ignores case.
        /// </summary>
        public WELMERIA_UI GetDefualtPage(long ClientID, long BusinessVerticalId, long EmployeeID, string UI_Type)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var page = new WELMERIA_UI();
                // Home pages join on the user's ID_WELMERIA_UI_CP column, every other UI type joins
                // on Defaultpage instead.
                if (UI_Type == LORLARIA.Entity.UI_Type.Home.ToString())
                {
                    page = (from SU in db.WELMERIA_UI
                            join CU in db.BUSINESSVERTICALUSERS on SU.ID equals CU.ID_WELMERIA_UI_CP

                            where CU.EmployeeId_ch_tblEmployeeBasics == EmployeeID && SU.UI_Type.ToLower() == UI_Type.ToLower() && CU.ID_BusinessVerticals == BusinessVerticalId
                            select SU).FirstOrDefault();
                }
                else
                {
                    page = (from SU in db.WELMERIA_UI
                            join CU in db.BUSINESSVERTICALUSERS on SU.ID equals CU.Defaultpage
                            where CU.EmployeeId_ch_tblEmployeeBasics == EmployeeID && SU.UI_Type.ToLower() == UI_Type.ToLower() && CU.ID_BusinessVerticals == BusinessVerticalId

                            select SU).FirstOrDefault();

                }

                // Falls back to the client's enterprise-level HomeScreen, still filtered to the
                // requested UI type, so a user with no personal choice can still get a page.
                if (page == null)

                {
                    page = (from SU in db.WELMERIA_UI
                            join ES in db.PI_EnterpriseSettings on SU.ID equals ES.HomeScreen
                            where ES.ClientID_CH_tblClientBasic == ClientID && SU.UI_Type.ToLower() == UI_Type.ToLower()
                            select SU).FirstOrDefault();
                }


                return page;
            }
        }
        /// <summary>
        /// The client's entries of the UI type that one of the user's access levels may see, in
        /// their order.
        /// </summary>
        public List<WELMERIA_UI> GetAllWelmeriaUI(int ClientID, string UI_Type, int loginUserId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Three conditions must all hold: the entry has exactly this UI_Type, an
                // Enterprise_UI link to this client, and an access-level row whose group is one of
                // the login user's access levels. Unlike GetDefualtPage, the type is not lowered
                // in code here.
                return (from SU in db.WELMERIA_UI
                        where SU.UI_Type == UI_Type
                        && db.Enterprise_UI.Any(E => E.ID_WELMERIA_UI == SU.ID && E.Clientid_CH_tblClientbasic == ClientID)
                        && db.WELMERIA_UI_AccessLevels.Any(SA => SA.ID_WELMERIA_UI == SU.ID
                            && db.PI_EmployeeAccessLevels.Any(EA => EA.EmployeeId_ch_tblEmployeeBasics == loginUserId && EA.AccesslevelId_ch_tblAccesslevel == SA.GroupID_CH_tblAccessLevel))
                        orderby SU.OrderNo
                        select SU).ToList();
            }
        }

        public string GetUI_NamebyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no entry has the ID.
                return db.WELMERIA_UI.Where(a => a.ID == ID).Select(a => a.UI_Name).FirstOrDefault();
            }
        }
        public long GetParentId(string UiType, string UiName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns 0, the default of long, when no entry has that type and name.
                return db.WELMERIA_UI.Where(a => a.UI_Type == UiType && a.UI_Name == UiName).Select(a => a.ID).FirstOrDefault();
            }
        }
        public long GetMaximumId(string UiType, string UiName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The next ID is one above the largest existing ID, so a largest ID of 41 yields
                // 42.
                return db.WELMERIA_UI.Select(D => D.ID).Max() + 1;
            }
        }
        public int GetMaximumOrderNo(string UiType, string UiName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The parent is the entry matching both type and name. If none matches, ParentId
                // is 0, so the counts below look at entries whose parent key is 0.
                long ParentId = db.WELMERIA_UI.Where(D => D.UI_Type == UiType && D.UI_Name == UiName).Select(D => D.ID).FirstOrDefault();
                int maxOrderNo = 0;
                // Existing children give their highest order number plus one, so order numbers 1,
                // 2 and 5 yield 6. With no children, the first order number is 1.
                if (db.WELMERIA_UI.Where(C => C.UI_Type == UiType && C.ParentId_WELMERIA_UI == ParentId).Count() != 0)
                {
                    maxOrderNo = db.WELMERIA_UI.Where(C => C.UI_Type == UiType && C.ParentId_WELMERIA_UI == ParentId).Max(C => C.OrderNo) + 1;
                }
                else
                {
                    maxOrderNo = 1;
                }
                return maxOrderNo;
            }

        }
        /// <summary>
        /// The returned ID is read from obj after Add, so it is whatever the entity holds once Add
        /// returns.
        /// </summary>
        public long InsertWelmeriaUI(WELMERIA_UI obj)
        {
            this.Add(obj);
            return obj.ID;
        }
        public long UpdateWelmeriaUI(string MenuCode, string UiType, long BusinessId, int PiServiceId, string UILink)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Takes the first entry of the type that is linked through Enterprise_UI to the
                // business vertical and service type. That entry gets the new link and menu code,
                // and its ID is returned, or 0 when nothing matches.
                var x = (from UI in db.Enterprise_UI
                         join SI in db.WELMERIA_UI on UI.ID_WELMERIA_UI equals SI.ID
                         where SI.UI_Type == UiType && UI.ID_Businessverticals == BusinessId && UI.PIServiceTypeId_PI_TblMasterServiceType == PiServiceId
                         select SI).FirstOrDefault();
                // An empty UILink leaves the stored link unchanged. The change is made on x, which
                // the copy below picks up.
                if (x != null && UILink != "")
                {
                    x.UI_Link = UILink;
                }
                if (x != null)
                {
                    // The values are copied into a new object that is handed to the repository's
                    // Update, rather than updating the instance loaded by this local context.
                    var obj = new WELMERIA_UI();

                    obj.ID = x.ID;
                    obj.UI_Name = x.UI_Name;
                    obj.DisplayName = x.DisplayName;
                    obj.ParentId_WELMERIA_UI = x.ParentId_WELMERIA_UI;
                    obj.Controller = x.Controller;
                    obj.UI_Type = x.UI_Type;
                    obj.OrderNo = x.OrderNo;
                    obj.IsActive = x.IsActive;
                    obj.UI_Link = x.UI_Link;
                    obj.IsHomeScreen = x.IsHomeScreen;
                    obj.isMenu = x.isMenu;
                    obj.MenuCode = MenuCode;
                    obj.IsDynamicMenu = x.IsDynamicMenu;
                    this.Update(obj);
                    return x.ID;
                }

                return 0;
            }
        }
        public string GetMenuCodeofWelmeriaUI(int ClientID, int ProductID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns the menu code of the first entry linked to the client for the product's
                // service type, or null when no link exists.
                return db.WELMERIA_UI.Join(db.Enterprise_UI, a => a.ID, b => b.ID_WELMERIA_UI, (a, b) => new { a, b })
                    .Where(ab => ab.b.Clientid_CH_tblClientbasic == ClientID && ab.b.PIServiceTypeId_PI_TblMasterServiceType == ProductID).Select(ab => ab.a.MenuCode)
                    .FirstOrDefault();
            }

        }
        public bool IsWelmeriaUiExists(string UiName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // True when at least one entry has exactly this UI name.
                return db.WELMERIA_UI.Where(a => a.UI_Name==UiName).Count() > 0;
            }
        }

        public long GetIdByUiName(string UiName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns 0 when no entry has the name.
                return db.WELMERIA_UI.Where(a => a.UI_Name==UiName).Select(a => a.ID).FirstOrDefault();
            }
        }

        public string GetDisplayNameofWelmeriaUI(long? welmeriaId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns null when no entry has the ID.
                return db.WELMERIA_UI.Where(a => a.ID == welmeriaId).Select(a => a.DisplayName).FirstOrDefault();
            }
        }
        public void DeleteWelmeriaUI(long? welmeriaId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Only this entry is removed. Its access-level rows and translation are removed
                // separately by DeleteAccessLevel and DeleteTranslationbyDisplayName.
                var obj = db.WELMERIA_UI.Where(a => a.ID == welmeriaId).FirstOrDefault();
                if (obj != null)
                {
                    db.WELMERIA_UI.Remove(obj);
                    db.SaveChanges();
                }
            }
        }

        public void DeleteAccessLevel(long? welmeriaId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Every access-level row for the page is removed.
                var obj = db.WELMERIA_UI_AccessLevels.Where(a => a.ID_WELMERIA_UI == welmeriaId).ToList();
                if (obj != null)
                {
                    db.WELMERIA_UI_AccessLevels.RemoveRange(obj);
                    db.SaveChanges();
                }
            }
        }

        public void DeleteTranslationbyDisplayName(string name)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Only the first translation whose Key equals the name is removed.
                var obj = db.Translations.Where(a=>a.Key== name).FirstOrDefault();
                if(obj!=null)
                {
                    db.Translations.Remove(obj);
                    db.SaveChanges();
                }
                
            }
        }
        #endregion
    }
}
