/*
 * Returns the UI access levels of one group that are enabled for one business vertical. It loads
 * every access level with its WELMERIA_UI into memory, then joins them to Enterprise_UI on the UI
 * id and filters. An access level matching several Enterprise_UI rows for the vertical appears
 * once per match.
 */
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLWelmeria_UI_AccessLevel : Repository<WELMERIA_UI_AccessLevels>, IDLWelmeria_UI_AccessLevel
    {
        public List<WELMERIA_UI_AccessLevels> GetAllWelmeriaUI_AccessLevels(long businessVerticalId,long GroupID)
        {
            using (pidevEntities dc = new pidevEntities())
            {
                List<WELMERIA_UI_AccessLevels> ObjLst = dc.WELMERIA_UI_AccessLevels.Include("WELMERIA_UI").ToList()
                    .Join(dc.Enterprise_UI, SA => SA.ID_WELMERIA_UI, E =>E.ID_WELMERIA_UI, (SA, E) => new { SA, E })
                   .Where(a =>a.SA.GroupID_CH_tblAccessLevel == GroupID && a.E.ID_Businessverticals == businessVerticalId)
                   .Select(a => a.SA).ToList();
                return ObjLst;
            }
        }


    }
}
