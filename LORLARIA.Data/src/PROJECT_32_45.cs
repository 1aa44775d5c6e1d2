/*
 * Holds a long key, an integer project key and a virtual navigation property to the matching
 * CH_tblProjectBasics entity.
 */
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class PROJECT_32_45
    {
        public long ID
        {
            get;
            set;
        }
        public int ID_CH_TBLPROJECTBASICS
        {
            get;
            set;
        }
        public virtual CH_tblProjectBasics CH_tblProjectBasics
        {
            get;
            set;
        }
    }
}
