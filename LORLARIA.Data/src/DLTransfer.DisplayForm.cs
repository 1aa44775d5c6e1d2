/*
 * Reads transfers and turns them into display rows carrying location, rig and user names. The
 * lookups by id and by current location load the stored Transfer rows first and pass them to
 * ConvertTransfers. ConvertTransfers gathers the referenced ids, fetches all names in three
 * batched queries and fills each row from them, so no row needs its own database call. The
 * establishment list is sorted and paged in memory after it is loaded in full.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Linq;
namespace LORLARIA.Data
{
    /// <summary>
    /// Transfers read in their display form (LORLARIA.Entity.Transfers), with the location, rig
    /// and user names.
    /// </summary>
    public partial class DLTransfer
    {
        /// <summary>
        /// Returns the stored Transfer row, not the display form, by handing the id to GetTransfer.
        /// </summary>
        public Transfer GetTransactionbyID(long ID)
        {
            return GetTransfer(ID);
        }

        /// <summary>
        /// The transfer in its display form, or null when the ID is not found.
        /// </summary>
        public Transfers GetTransactionDetailsbyID(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Rows are loaded with ToList before conversion because ConvertTransfers opens its
                // own context for the name lookups; an unknown id gives an empty list and so null.
                return ConvertTransfers(db.Transfers.Where(a => a.ID == ID).ToList()).FirstOrDefault();
            }
        }

        /// <summary>
        /// One page of the establishment's transfers, newest first unless jtSorting names another
        /// order; Search matches as in GetAllTransfersByLocation.
        /// </summary>
        public List<Transfers> GetAllTransactionsbyEstablishmentID(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long EstablishmentID, ref long RecordCount)
        {
            // A null Search becomes an empty string before the call, and the whole list is loaded
            // because sorting and paging below run in memory.
            IEnumerable<Transfers> lstTransfers = GetAllTransfersByLocation(EstablishmentID, Search ?? string.Empty).ToList();
            // Keys are matched exactly and case-sensitively; null, "TransactionDate DESC" and any
            // other unlisted value take the default, newest first.
            switch (jtSorting)
            {
                case "TransactionDate ASC": lstTransfers = lstTransfers.OrderBy(a => a.TransactionDate).ToList(); break;
                case "LocationFrom ASC": lstTransfers = lstTransfers.OrderBy(a => a.LocationFrom).ToList(); break;
                case "LocationFrom DESC": lstTransfers = lstTransfers.OrderByDescending(a => a.LocationFrom).ToList(); break;
                case "LocationTo ASC": lstTransfers = lstTransfers.OrderBy(a => a.LocationTo).ToList(); break;
                case "LocationTo DESC": lstTransfers = lstTransfers.OrderByDescending(a => a.LocationTo).ToList(); break;
                default: lstTransfers = lstTransfers.OrderByDescending(a => a.TransactionDate).ToList(); break;
            }
            // RecordCount counts every matching transfer, not just the returned page.
            RecordCount = lstTransfers.Count();
            // jtStartIndex is a row offset: with 45 transfers, jtStartIndex 20 and jtPageSize 10
            // return rows 21 to 30, and an offset past the end gives an empty list.
            return lstTransfers.Skip(jtStartIndex).Take(jtPageSize).ToList();
        }

        /// <summary>
        /// The establishment's current transfer in its display form, or null when it has none.
        /// </summary>
        public Transfers GetCurrentLocationData(long EstablishmentID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // No ordering is applied, so if several rows of the establishment are flagged
                // current, the one returned is whichever the database yields first.
                return ConvertTransfers(db.Transfers.Where(a => a.ID_Establsihment == EstablishmentID && a.CurrentLocation == true).ToList()).FirstOrDefault();
            }
        }

        /// <summary>
        /// The current transfers of the establishments in their display form.
        /// </summary>
        public List<Transfers> GetCurrentLocationData(List<long> EstablishmentID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The id list becomes an IN filter; an establishment without a current transfer is
                // absent from the result, and one with several flagged rows appears once per row.
                return ConvertTransfers(db.Transfers.Where(a => EstablishmentID.Contains(a.ID_Establsihment) && a.CurrentLocation == true).ToList()).ToList();
            }
        }

        /// <summary>
        /// Converts stored transfers into their display form; a name that is not found is empty.
        /// </summary>
        public IEnumerable<Transfers> ConvertTransfers(List<Transfer> transfers)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Ids are gathered across all transfers and de-duplicated so each name table is
                // queried once, not once per row; the destination location is always included,
                // while source location, rigs and users are taken only when set.
                List<long> locationIds = transfers.Select(a => a.ID_LocationMaster_To).Concat(transfers.Where(a => a.ID_LocationMaster_From != null).Select(a => a.ID_LocationMaster_From.Value)).Distinct().ToList();
                List<long> rigIds = transfers.Where(a => a.ID_RigMaster_From != null).Select(a => a.ID_RigMaster_From.Value).Concat(transfers.Where(a => a.ID_RigMaster_To != null).Select(a => a.ID_RigMaster_To.Value)).Distinct().ToList();
                List<int> userIds = transfers.Where(a => a.CreatedUserID != null).Select(a => a.CreatedUserID.Value).Concat(transfers.Where(a => a.ModifiedUserID != null).Select(a => a.ModifiedUserID.Value)).Distinct().ToList();
                // Names come back as id-to-description maps for in-memory lookup; an empty id list
                // yields an empty map.
                Dictionary<long, string> locations = db.LocationMasters.Where(a => locationIds.Contains(a.ID)).ToDictionary(a => a.ID, a => a.Description);
                Dictionary<long, string> rigs = db.RigMasters.Where(a => rigIds.Contains(a.ID)).ToDictionary(a => a.ID, a => a.Description);
                Dictionary<int, string> users = db.CH_tblEmployeeBasics.Where(a => userIds.Contains(a.EmployeeId)).ToDictionary(a => a.EmployeeId, a => a.EmployeeName);
                // A name whose id is null or missing from its table becomes an empty string, e.g.
                // a transfer to location 7 with no LocationMasters row 7 gets an empty LocationTo;
                // ToList runs the mapping before the context closes.
                return transfers.Select(a => new Transfers
                {
                    ID = a.ID,
                    EstablishmentID = a.ID_Establsihment,
                    LocationFromID = a.ID_LocationMaster_From,
                    LocationToID = a.ID_LocationMaster_To,
                    ProjectObjectID = a.ProjectObjectId_CH_tblProjectObjects,
                    ID_RigMaster_From = a.ID_RigMaster_From,
                    ID_RigMaster_To = a.ID_RigMaster_To,
                    LocationFrom = a.ID_LocationMaster_From != null && locations.ContainsKey(a.ID_LocationMaster_From.Value) ? locations[a.ID_LocationMaster_From.Value] : string.Empty,
                    LocationTo = locations.ContainsKey(a.ID_LocationMaster_To) ? locations[a.ID_LocationMaster_To] : string.Empty,
                    FromRig = a.ID_RigMaster_From != null && rigs.ContainsKey(a.ID_RigMaster_From.Value) ? rigs[a.ID_RigMaster_From.Value] : string.Empty,
                    ToRig = a.ID_RigMaster_To != null && rigs.ContainsKey(a.ID_RigMaster_To.Value) ? rigs[a.ID_RigMaster_To.Value] : string.Empty,
                    TransactionDate = a.TransactionDate,
                    CreatedUser = a.CreatedUserID != null && users.ContainsKey(a.CreatedUserID.Value) ? users[a.CreatedUserID.Value] : string.Empty,
                    ModifiedUser = a.ModifiedUserID != null && users.ContainsKey(a.ModifiedUserID.Value) ? users[a.ModifiedUserID.Value] : string.Empty,
                    CreatedUserID = a.CreatedUserID,
                    CreatedDate = a.CreatedDate,
                    ModifiedUserID = a.ModifiedUserID,
                    ModifiedDate = a.ModifiedDate,
                    isCurrentLocation = a.CurrentLocation
                }).ToList();
            }
        }
    }
}
