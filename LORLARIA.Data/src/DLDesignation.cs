/*
 * Manages CH_tblMastDesignation records for a client: lookups, a paged list filtered by ShownIn
 * and search text, insert, update, delete, duplicate checks and a count of dependent employees.
 * Two keys are in use, DesignationIdIdent and DesignationId. The methods do not all use the same
 * one, so a maintainer must pass the key each method compares against. Each query opens and
 * disposes its own pidevEntities context, and writes use the inherited Add, Update and Remove.
 */
using CH.Business.Entity;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;

namespace LORLARIA.Data
{
    public interface IDLDesignation : IRepository<CH_tblMastDesignation>
    {
        CH_tblMastDesignation GetDesignationbyID(long ID);
        List<CH_tblMastDesignation> GetAllDesignationPaging(int ClientID,string searchShowIn, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(CH_tblMastDesignation objDesignation);
        long UpdateData(CH_tblMastDesignation objDesignation);
        void DeleteDesignation(long ID);
        int CheckDuplicateRecords(int ClientID, long ID, string Description, string showIn);
        int CheckDuplicateCode(string Code, long ID);
        int CheckDependencyRecords(int designationId);
        int GetCountOfDesignationId();
        CH_tblMastDesignation GetDesignationbyDesignationID(long ID);
    }

    public class DLDesignation : Repository<CH_tblMastDesignation>, IDLDesignation
    {
        /// <summary>
        /// Looks the record up by DesignationIdIdent, the same key that InsertData returns and the
        /// duplicate checks exclude.
        /// </summary>
        public CH_tblMastDesignation GetDesignationbyID(long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                return ConText.CH_tblMastDesignation.Where(a => a.DesignationIdIdent == ID).FirstOrDefault();
            }
        }

		/// <summary>
		/// Looks the record up by DesignationId, the key used by DeleteDesignation, UpdateData's
		/// return value and the employee dependency check.
		/// </summary>
		public CH_tblMastDesignation GetDesignationbyDesignationID(long ID) {
			using (pidevEntities ConText = new pidevEntities()) {
				return ConText.CH_tblMastDesignation.Where(a => a.DesignationId == ID).FirstOrDefault();
			}
		}

        /// GetAllDesignationPaging
        public List<CH_tblMastDesignation> GetAllDesignationPaging(int ClientID, string searchShowIn, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                List<CH_tblMastDesignation> Designation = new List<CH_tblMastDesignation>();

                // A null searchShowIn and the literal text "null" both mean no ShownIn filter, so
                // only the client filter applies.
                if (searchShowIn != null && searchShowIn != "null" ) {
                    Designation = ConText.CH_tblMastDesignation.Where(a => a.ClientID == ClientID 
                                                                        && a.ShownIn == searchShowIn).OrderBy(a => a.Description).ToList();
                } else {
                    Designation = ConText.CH_tblMastDesignation.Where(a => a.ClientID == ClientID).OrderBy(a => a.Description).ToList();
                }

                if (Search.Trim() != string.Empty)
                {
                    // The Code match is case-sensitive, while the Description and ShownIn matches
                    // are case-insensitive because both sides are lowered. Rows with a null Code
                    // or ShownIn are skipped for that field.
                    Designation = Designation.Where(a => (a.Code != null && a.Code.Contains(Search)) 
                                                        || (a.Description.ToLower().Contains(Search.ToLower()))
                                                        || (a.ShownIn != null && a.ShownIn.ToLower().Contains(Search.ToLower()))).OrderBy(a => a.Description).ToList();
                }
                // Only "Description DESC" reverses the order. Every other key sorts ascending by
                // Description.
                switch (jtSorting)
                {
                    case "Description ASC":
                        Designation = Designation.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        Designation = Designation.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        Designation = Designation.OrderBy(a => a.Description).ToList();
                        break;
                }
                // The filtered total is recorded before Skip/Take. For example, 7 matches with
                // start 5 and page size 5 return two rows, and RecordCount is 7.
                RecordCount = Designation.Count();
                return Designation.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// InsertData
        public long InsertData(CH_tblMastDesignation objDesignation)
        {
            Add(objDesignation);
            // Insert returns DesignationIdIdent, read from the object after Add.
            return objDesignation.DesignationIdIdent;
        }

        /// UpdateData
        public long UpdateData(CH_tblMastDesignation objDesignation)
        {
            Update(objDesignation);
            // Update returns DesignationId, not DesignationIdIdent as InsertData does.
            return objDesignation.DesignationId;
        }

        /// Delete Designation
        public void DeleteDesignation(long ID)
        {
            CH_tblMastDesignation DeleteDesignation = new CH_tblMastDesignation();
            using (pidevEntities ConText = new pidevEntities())
            {
                // The record is found by DesignationId in a context that is disposed before the
                // inherited Remove is called.
                DeleteDesignation = ConText.CH_tblMastDesignation.Where(l => l.DesignationId == ID).FirstOrDefault();
            }
            Remove(DeleteDesignation);
        }

        /// Check duplicate records for Designation Description
        public int CheckDuplicateRecords(int ClientID, long ID, string Description, string showIn)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Matching is scoped to one client and ignores case. The record whose
                // DesignationIdIdent equals ID is excluded, so an edited designation does not
                // clash with itself.
                return ConText.CH_tblMastDesignation.Where(a => a.ClientID == ClientID && a.Description.ToLower() == Description.ToLower() && a.DesignationIdIdent != ID).OrderBy(a => a.Description).Count();
            }
        }

        public int CheckDuplicateCode(string Code, long ID)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Code is compared exactly and across all clients, leaving out the record whose
                // DesignationIdIdent equals ID.
                return ConText.CH_tblMastDesignation.Where(a => a.Code == Code && a.DesignationIdIdent != ID).Count();
            }
        }

        #region "CH_tblEmployeeBasics - Depandancy Table"
        //Check Dependency
        public int CheckDependencyRecords(int designationId)
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Counts employees whose DesignationId equals the given value. A nonzero count
                // means the designation is in use.
                return ConText.CH_tblEmployeeBasics.Where(a => a.DesignationId == designationId).Count();
            }
        }
        #endregion

        /// Get maximum count of DesignationId
        public int GetCountOfDesignationId()
        {
            using (pidevEntities ConText = new pidevEntities())
            {
                // Returns the largest DesignationId in the table, not a count of rows.
                return ConText.CH_tblMastDesignation.Select(a => a.DesignationId).Max();
            }
        }
    }
}
