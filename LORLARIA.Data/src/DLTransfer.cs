/*
 * Reads and writes Transfer rows scoped to one establishment. Lookups, counts and bulk deletes
 * each open their own pidevEntities context, while inserts, updates and single removals go through
 * the inherited repository's Add, Update and Remove. A transfer flagged CurrentLocation marks
 * where an establishment now stands. GetCurrentLocation reads that row, CheckDuplicateRecords
 * counts current rows with the same rig pair, and DeleteTransaction sets the flag on the newest
 * remaining row. Search results are converted to the Transfers view model before text filtering.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
namespace LORLARIA.Data
{
    public partial class DLTransfer : Repository<Transfer>, IDLTransfer
    {
        public Transfer GetTransfer(long ID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                return db.Transfers.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the ID the entity holds once the repository's Add has run.
        /// </summary>
        public long InsertData(Transfer objTransaction)
        {
            this.Add(objTransaction);
            return objTransaction.ID;
        }

        /// <summary>
        /// Returns the passed entity's ID after the repository's Update.
        /// </summary>
        public long UpdateData(Transfer objTransaction)
        {
            this.Update(objTransaction);
            return objTransaction.ID;
        }

        public Transfer GetCurrentLocation(long EstablishmentID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Returns the establishment's first transfer flagged as current location, or null
                // if none is flagged.
                return db.Transfers.Where(a => a.ID_Establsihment == EstablishmentID && a.CurrentLocation == true).FirstOrDefault();
            }
        }

        public int CheckDuplicateRecords(LORLARIA.Entity.Transfers objData)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts current-location transfers of the establishment with the same from and to
                // rigs, and rows with no from rig are never counted. For example, an existing
                // current row from rig 3 to rig 7 makes a 3→7 request return 1.
                return db.Transfers.Where(a => a.ID_Establsihment == objData.EstablishmentID && a.ID_RigMaster_From != null && a.ID_RigMaster_From == objData.ID_RigMaster_From &&  a.ID_RigMaster_To == objData.ID_RigMaster_To && a.CurrentLocation == true).Count();
            }
        }

        public long DeleteTransaction(long ID, long EstablishmentID)
        {
            using (pidevEntities db = new pidevEntities())
            {               
                this.Remove(GetTransactionbyID(ID));
                // The removed ID is excluded, and the remaining row with the highest ID gets the
                // current-location flag. For example, with rows 9, 12 and 15 where 15 is removed,
                // row 12 is chosen. Its ID is returned, or 0 when the establishment has no other
                // transfer.
                var objTransfer = db.Transfers.Where(a => a.ID != ID && a.ID_Establsihment == EstablishmentID).OrderByDescending(a => a.ID).FirstOrDefault();
                if (objTransfer != null)
                {
                    objTransfer.CurrentLocation = true;
                    return objTransfer.ID;
                }
                return 0;
            }
        }

        
        public int CheckLocationDepedency(long LocationID)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Counts transfers that use the location as origin or destination, so a nonzero
                // result means the location is still referenced.
                return db.Transfers.Where(a => a.ID_LocationMaster_From == LocationID || a.ID_LocationMaster_To == LocationID).Count();               
            }
        }

        public void DeleteAllTransactionByEstablishmentID(long EstablishmentID)
        {
            using(pidevEntities db= new pidevEntities())
            {
                // Loads every transfer of the establishment and removes them with one SaveChanges.
                // Nothing is saved when the list is empty.
                var list = db.Transfers.Where(a => a.ID_Establsihment == EstablishmentID).ToList();
                if(list.Count>0)
                {
                    db.Transfers.RemoveRange(list);
                    db.SaveChanges();
                }
            }
        }

        
        public IEnumerable<LORLARIA.Entity.Transfers> GetAllTransfersByLocation(long EstablishmentID, string Search)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Rows are loaded and converted first, then filtered in memory without regard to
                // case on both locations, both rigs, the creating user and the date's text. An
                // empty Search matches every row, since every string contains the empty string.
                return ConvertTransfers(db.Transfers.Where(a => a.ID_Establsihment == EstablishmentID).ToList()).Where(a => a.LocationFrom.ToLower().Contains(Search.ToLower()) ||
                    a.LocationTo.ToLower().Contains(Search.ToLower()) ||
                    a.FromRig.ToLower().Contains(Search.ToLower()) ||
                    a.ToRig.ToLower().Contains(Search.ToLower()) ||
                    a.CreatedUser.ToLower().Contains(Search.ToLower()) ||
                    a.TransactionDate.ToString().ToLower().Contains(Search.ToLower())
                    );
            }
        }
    }
}
