/*
 * Serves a user's equipment assignments in two forms: a paged, searchable, sortable listing joined
 * with serial-number and equipment-type data, and plain lookups by user or by ID. It also covers
 * inserts, updates and bulk deletes. The paged listing loads every row of the user and then
 * filters, sorts and pages in memory, so each page costs as much as the user's whole list. Lookups
 * and deletes open their own context, while insert and update use the inherited repository
 * methods.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Class to manage User Equipments
    /// </summary>
    public class DLUserEquipments : Repository<PI_UserEquipments>, IDLUserEquipments
    {
        /// <summary>
        /// One page of the user's equipment with its type, serial number, brand and model; Search
        /// matches type, serial number, brand, model or code, ignoring case. RecordCount is the
        /// total before paging.
        /// </summary>
        public List<UserEquipments> GetAllUserEquipmentsPagingByEmployeeID(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int UserID)
        {
            using (var dbContext = new pidevEntities())
            {
                // The inner joins drop any assignment whose serial-number or equipment-type row is
                // missing. ClientID is copied from the parameter and does not filter the query.
                var userEquipments = (from UE in dbContext.PI_UserEquipments
                                      join ES in dbContext.CH_tblEquipmentSerialNumbers on UE.ID_CH_tblEquipmentSerialNumbers equals ES.EquipmentSerialNumberId
                                      join ET in dbContext.CH_tblEquipmentType on ES.EquipmentTypeId equals ET.EquipmentTypeId
                                      where UE.EmployeeId_CH_tblEmployeeBasics == UserID
                                      select new UserEquipments
                                      {
                                          ID = UE.ID,
                                          ClientID = ClientID,
                                          UserID = UE.EmployeeId_CH_tblEmployeeBasics,
                                          EquipmentTypeID = ET.EquipmentTypeId,
                                          EquipmentSerialID = ES.EquipmentSerialNumberId,
                                          EquipmentType = ET.EquipmentDescription,
                                          SerialNo = ES.SerialNumber,
                                          Brand = ES.Marca,
                                          Model = ES.Modelo,
                                          Code = ES.Code,
                                          Comment = UE.Comments,
                                          ValidFrom = ES.ValidFrom,
                                          ValidThru = ES.ValidThru,
                                          CreateUserId = UE.CreateUserId,
                                          CreationDate = UE.CreationDate,
                                          ModifiedUserId = UE.ModifiedUserId,
                                          ModifiedDate = UE.ModifiedDate
                                      }).ToList();

                // A search made only of whitespace is treated as no search at all.
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string search = Search.Trim().ToLower();
                    // Null fields count as empty text, so they never match. Example: Search " HP "
                    // becomes "hp" and matches Brand "HP" or Model "Laserjet hp".
                    userEquipments = userEquipments.Where(a => (a.EquipmentType ?? string.Empty).ToLower().Contains(search)
                        || (a.SerialNo ?? string.Empty).ToLower().Contains(search)
                        || (a.Brand ?? string.Empty).ToLower().Contains(search)
                        || (a.Model ?? string.Empty).ToLower().Contains(search)
                        || (a.Code ?? string.Empty).ToLower().Contains(search)).ToList();
                }

                // The sort key is upper-cased, so "brand asc" matches "BRAND ASC". A null key, an
                // unknown key or "EQUIPMENTTYPE ASC" falls to the default ascending sort by
                // equipment type.
                switch ((jtSorting ?? string.Empty).ToUpper())
                {
                    case "EQUIPMENTTYPE DESC":
                        userEquipments = userEquipments.OrderByDescending(a => a.EquipmentType).ToList();
                        break;
                    case "SERIALNO ASC":
                        userEquipments = userEquipments.OrderBy(a => a.SerialNo).ToList();
                        break;
                    case "SERIALNO DESC":
                        userEquipments = userEquipments.OrderByDescending(a => a.SerialNo).ToList();
                        break;
                    case "BRAND ASC":
                        userEquipments = userEquipments.OrderBy(a => a.Brand).ToList();
                        break;
                    case "BRAND DESC":
                        userEquipments = userEquipments.OrderByDescending(a => a.Brand).ToList();
                        break;
                    case "MODEL ASC":
                        userEquipments = userEquipments.OrderBy(a => a.Model).ToList();
                        break;
                    case "MODEL DESC":
                        userEquipments = userEquipments.OrderByDescending(a => a.Model).ToList();
                        break;
                    default:
                        userEquipments = userEquipments.OrderBy(a => a.EquipmentType).ToList();
                        break;
                }

                // The count is taken after the search filter and before paging, so the caller gets
                // the total number of matches, not the page size.
                RecordCount = userEquipments.Count();
                // Example: 23 matches with start index 20 and page size 10 return the last 3 rows.
                // A start index beyond the end returns an empty list.
                return userEquipments.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Get All User Equipment Data By User ID
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public List<PI_UserEquipments> GetAllUserEquipmentsByEmployeeID(int UserID)
        {
            using (var dbContext = new pidevEntities())
            {
                // Returns the raw assignment rows with no joins, or an empty list when the user
                // has none.
                List<PI_UserEquipments> userEquipments =
                    dbContext.PI_UserEquipments.Where(a => a.EmployeeId_CH_tblEmployeeBasics == UserID).ToList();
                return userEquipments;
            }
        }

        /// <summary>
        /// Get UserEquipmnets By ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public PI_UserEquipments GetUserEquipmentsByID(long ID)
        {
            using (var dbContext = new pidevEntities())
            { 
                // This is null when no row has this ID.
                var userEquipments = dbContext.PI_UserEquipments.Where(a => a.ID ==ID).FirstOrDefault();
                return userEquipments;
            }
        }

        /// <summary>
        /// insert New UserEquipmnets Data
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long InsertData(PI_UserEquipments objData)
        {
            Add(objData);
            // The ID is read from the passed object after the inherited Add has run.
            return objData.ID;
        }

        /// <summary>
        /// Update UserEquipmnets Data
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long UpdateData(PI_UserEquipments objData)
        {
            Update(objData);
            // The ID is likewise read from the passed object after the inherited Update has run.
            return objData.ID;
        }



        /// <summary>
        /// Deletes all user workEquipments
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public bool DeleteAllUserEquipmentsbyUserID(List<PI_UserEquipments>objData)
        {
            using (var dbContext = new pidevEntities())
            {
                // Entities such as those returned by GetAllUserEquipmentsByEmployeeID belong to no
                // live context. Attaching puts each one under this context's tracking, so
                // RemoveRange can mark it deleted.
                foreach (var equipment in objData)
                {
                    dbContext.PI_UserEquipments.Attach(equipment);
                }
                dbContext.PI_UserEquipments.RemoveRange(objData);
                // All removals are written in one SaveChanges call, and an empty list writes
                // nothing.
                dbContext.SaveChanges();
                // True is returned whenever SaveChanges does not throw, so failures surface only
                // as exceptions.
                return true;
            }
        }

        /// <summary>
        /// Duplicate check, currently always reports no duplicates
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="EquipmentSerialID"></param>
        /// <param name="UserID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int CheckDuplicateRecord(int ClientID, int EquipmentSerialID, int UserID, long ID)
        {
            return 0;
        }
    }
}
