/*
 * Counts the Vertical rows whose ID equals verticalId, so a result of 0 means that vertical does
 * not exist.
 */
using LORLARIA.Entity;
using System;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLVerticals : Repository<Vertical>, IDLVerticals
    {
        public int CheckVerticalExists(long verticalId, string Description)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                return Entity.Verticals.Where(a => a.ID == verticalId).Count();
            }
        }
    }
}
