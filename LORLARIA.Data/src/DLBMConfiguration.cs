/*
 * Reads and writes configuration rows through the Repository base. Reads open their own
 * pidevEntities context, while inserts and updates go through the inherited Add and Update and
 * then return the object's ID.
 */
using LORLARIA.Entity;
using LORLARIA.Entity.Model;
using PI.Message;
using System.Data;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLBMConfiguration : Repository<BM_Configuration>, IDLBMConfiguration
    {
        /// <summary>
        /// To Get Configuration Value
        /// </summary>
        public BM_Configuration GetConfigurationValues()
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Takes the first row without any ordering, so the result is null when the table
                // is empty.
                return db.BM_Configuration.Select(a => a).FirstOrDefault();
            }
        }
        /// <summary>
        /// To Insert Configuration Values
        /// </summary>
        public long InsertData(BM_Configuration objConfigValues)
        {
            Add(objConfigValues);
            return objConfigValues.ID;
        }
        /// <summary>
        /// To Update Configuration Values
        /// </summary>
        public long UpdateData(BM_Configuration objConfigValues)
        {
            Update(objConfigValues);
            return objConfigValues.ID;
        }
    }
}
