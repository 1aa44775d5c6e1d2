/*
 * Stores one employee's settings, each optional: default page, dashboard date filter code and
 * language, keyed by ID and business vertical.
 */
using LORLARIA.Entity.TM;
using LORLARIA.Entity.TM.Entities;
using LORLARIA.Entity.TM.BOs;
namespace LORLARIA.Entity
{
    public class UserSettingsDetails
    {
       public long ID { get; set; }
       public long? ID_BusinessVerticals { get; set; }
       public int? EmployeeId_ch_tblEmployeeBasic { get; set; }
       public long? DefaultPage { get; set; }
       public int? DashboardDateFilter { get; set; }
       public long? LanguageID { get; set; }
       public long? ID_WELMERIA_UI_CP { get; set; }
    }
}
