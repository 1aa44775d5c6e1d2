using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// This Class derived from Location Entity.
    /// Contains the Methods used to retieve records from database. 
    /// </summary> 
    public class DLLocationMaster :Repository<LocationMaster>, IDLLocationMaster
    {
        #region Methods

        /// <summary>
        /// This method is used to get the records set from dbset 
        /// </summary>
        /// <param name="ID">primary key id</param>
        /// <returns>record</returns>
        public LocationMaster GetLocationbyID(long ID)
        {
            using (pidevEntities objPilib = new pidevEntities())
            {
                return objPilib.LocationMasters.Where(a => a.ID == ID).FirstOrDefault();
            }
        }



        /// <summary>
        /// This method is used to get Location by Paging
        /// </summary>
        /// <param name="Search">Search Condition</param>
        /// <param name="jtStartIndex">JTable Start Index</param>
        /// <param name="jtPageSize">JTable Page Size</param>
        /// <param name="jtSorting">JTable Sorting</param>
        /// <param name="RecordCount">JTable Record Count</param>
        /// <returns>list of location</returns>
        public List<LocationMaster> GetAllLocationsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting,
            ref long RecordCount)
        {
            using (pidevEntities objPilib = new pidevEntities())
            {
                // Loads every location with no client filter; search, sort and paging run in
                // memory.
                List<LocationMaster> lstLocation =
                   objPilib.LocationMasters.OrderBy(a => a.Description).ToList();

                // Throws if Search is null; a null Code or Description on any row also throws
                // during matching.
                if (Search.Trim() != string.Empty)
                {
                    lstLocation = lstLocation.Where(a => a.Code.ToLower().Contains(Search.ToLower())
                                                                     || a.Description.ToLower().Contains(Search.ToLower())).Select(a => a).OrderBy(a => a.Description).ToList();
                }

                // Any sort value other than "Description DESC" sorts ascending by Description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        lstLocation = lstLocation.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        lstLocation = lstLocation.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        lstLocation = lstLocation.OrderBy(a => a.Description).ToList();
                        break;
                }

                RecordCount = lstLocation.Count();

                // Example: start 20, size 10 returns items 21 to 30, while RecordCount holds the
                // full total.
                return lstLocation.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// This method is used to add a record to database 
        /// </summary>
        /// <param name="objLocation">Location Entity</param>
        /// <returns>long ID of the last posted record</returns>
        public long InsertData(LocationMaster objLocation)
        {
            Add(objLocation);
            return objLocation.ID;
        }

        /// <summary>
        /// This method is used to modify a record in the database
        /// </summary>
        /// <param name="objLocation">Location Entity</param>
        /// <returns>ID of the modified item</returns>
        public long UpdateData(LocationMaster objLocation)
        {
            Update(objLocation);
            return objLocation.ID;
        }

        /// <summary>
        /// This method is used to delete the record from DB
        /// </summary>
        /// <param name="ID">Location id</param>
        public void DeleteLocation(long ID)
        {
            LocationMaster objLocationMaster = new LocationMaster();
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                // The lookup uses its own short context; Remove below gets a detached entity, or
                // null for an unknown ID.
                objLocationMaster = pidevcontext.LocationMasters.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(objLocationMaster);
        }

        /// <summary>
        /// Get Location address 
        /// </summary>
        /// <param name="clientID">Client ID</param>
        /// <param name="postalCodeID">Postal Code ID</param>
        /// <returns>locality of the postal code</returns>
        public string GetLocationAddress(int clientID, long postalCodeID)
        {
            using (pidevEntities pidevcontext = new pidevEntities())
            {
                // Scoped to the client, so a postal code ID owned by another client gives null.
                string locationAdddress = pidevcontext.PI_PostalCode.Where(l => l.ID == postalCodeID && l.ClientID == clientID).Select(l => l.Locality).FirstOrDefault();
                return locationAdddress;
            }
        }
        #endregion

        #region Duplicate Recordss

        /// <summary>
        /// Check duplicate records by its code and name
        /// </summary>
        /// <param name="Code">Code</param>
        /// <param name="Description">Description</param>
        /// <param name="ID">ID</param>
        /// <returns>count of matching records</returns>
        public int CheckDuplicateRecords(string Code, string Description, long ID)
        {
            using (pidevEntities objPilib = new pidevEntities())
            {
                // Counts locations clashing on code or description, ignoring case, excluding the
                // row itself; pass 0 as ID for a new record. Throws if Code or Description is
                // null.
                int count = objPilib.LocationMasters.Where(i => ((i.Code.ToLower() == Code.ToLower()) || (i.Description.ToLower() == Description.ToLower())) && i.ID != ID).Select(i => i).Count();
                return count;
            }
        }
        #endregion
    }
}
