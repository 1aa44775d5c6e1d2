/*
 * Manages Enterprise_UI rows that link WELMERIA_UI screens to a business line and a service type.
 * The existence check and the update both join to WELMERIA_UI so they can filter by UI type. The
 * update copies selected fields onto a new entity and hands it to the inherited Update. The
 * remaining methods list the linked screen IDs for a service, and delete every link row of a
 * service. Each method opens and disposes its own context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// This class is used for menu Ui Type
    /// </summary>
    public class DLEnterprise_Ui : Repository<Enterprise_UI>, IDLEnterprise_Ui
    {
        /// <summary>
        /// Menu screens are matched by the UI type of the linked WELMERIA_UI row, so a screen counts
        /// only when it belongs to this business line and this service.
        /// </summary>
        public bool IsMenuExistByProductbyId(long BusinessId, int PiServiceId, string UiType)
        {
            using (var db = new pidevEntities())
            {
                // ToList pulls the matching rows into memory before Count, and any match makes the
                // result true.
                var menucount = (from UI in db.Enterprise_UI
                                 join SI in db.WELMERIA_UI on UI.ID_WELMERIA_UI equals SI.ID
                                 where SI.UI_Type == UiType && UI.ID_Businessverticals == BusinessId && UI.PIServiceTypeId_PI_TblMasterServiceType == PiServiceId
                                 select UI).ToList().Count();
                return menucount > 0;
            }
        }
        public Int64 IsnertEnterpriseUi(Enterprise_UI obj)
        {
            Add(obj);
            return obj.ID;
        }
        public Int64 UpdateEnterpriseUi(Enterprise_UI enterprise_UI, string UiType, Int64 businessId, int piServiceId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Finds the stored row by UI type, business line, service and the screen ID
                // carried by the incoming entity. FirstOrDefault takes the first if several match.
                var obj = (from UI in db.Enterprise_UI
                           join SI in db.WELMERIA_UI on UI.ID_WELMERIA_UI equals SI.ID
                           where SI.UI_Type == UiType && UI.ID_Businessverticals == businessId && UI.PIServiceTypeId_PI_TblMasterServiceType == piServiceId && UI.ID_WELMERIA_UI == enterprise_UI.ID_WELMERIA_UI
                           select UI).FirstOrDefault();
                if (obj != null)
                {
                    // Builds a new entity rather than passing obj, which this context tracks. ID,
                    // attribute family and business line come from the stored row, while client,
                    // screen, icon and service type come from the caller.
                    LORLARIA.Data.Enterprise_UI obj2 = new LORLARIA.Data.Enterprise_UI();
                    obj2.ID = obj.ID;
                    obj2.Clientid_CH_tblClientbasic = enterprise_UI.Clientid_CH_tblClientbasic;
                    obj2.ID_AttributesFamily = obj.ID_AttributesFamily;
                    obj2.ID_Businessverticals = obj.ID_Businessverticals;
                    obj2.ID_WELMERIA_UI = enterprise_UI.ID_WELMERIA_UI;
                    obj2.MenuIconName = enterprise_UI.MenuIconName;
                    obj2.PIServiceTypeId_PI_TblMasterServiceType = enterprise_UI.PIServiceTypeId_PI_TblMasterServiceType;
                    Update(obj2);
                    return obj.ID;
                }
                // Returns 0 when nothing matched, and no update is attempted.
                return 0;
            }
        }
        /// <summary>
        /// This method is used to get the WELMERIA_UI IDs held in Enterprise_UI as per the piServiceId
        /// </summary>
        public List<long?> GetIdsFromEnterPrise_UI(int piServiceId)
        {
            using (pidevEntities _mbDBContext = new pidevEntities())
            {
                // The screen ID column is nullable, so the returned list can contain nulls.
                List<long?> obj = _mbDBContext.Enterprise_UI.Where(UI => UI.PIServiceTypeId_PI_TblMasterServiceType == piServiceId).Select(UI => UI.ID_WELMERIA_UI).ToList();
                return obj;
            }
        }
        public void DeleteEnterpriseUI(int piServiceId)
        {
            using (pidevEntities _mbDBContext = new pidevEntities())
            {
                List<Enterprise_UI> deleteList = _mbDBContext.Enterprise_UI.Where(UI => UI.PIServiceTypeId_PI_TblMasterServiceType == piServiceId).ToList();
                // ToList yields an empty list when nothing matches, in which case RemoveRange
                // removes nothing and SaveChanges writes nothing.
                if (deleteList != null)
                {
                    // All rows of the service go in a single SaveChanges call.
                    _mbDBContext.Enterprise_UI.RemoveRange(deleteList);
                    _mbDBContext.SaveChanges();
                }
            }

        }

    }
}
