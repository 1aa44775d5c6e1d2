using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Data access for standard observations, their detail lines and their use in checklists.
    /// </summary>
    public class DLObservation : Repository<PI_TblMastObservation>, IDLObservation
    {
        /// <summary>
        ///  Get Observation Data
        /// </summary>
        /// <param name="clientId">client id</param>
        /// <param name="Search">search name</param>
        /// <param name="jtStartIndex">starting index</param>
        /// <param name="jtPageSize">size of page</param>
        /// <param name="jtSorting">sorting options</param>
        /// <param name="RecordCount">count of records</param>
        /// <returns></returns>
        public List<MultiLineObservation> GetAllObservationPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                // The stored procedure returns every observation of the client; search, sort and
                // paging then run in memory.
                var multiLineObs = context.GetMultiLineObservationsPaging(clientId).ToList();

                // Matches description or product, ignoring case and surrounding spaces in the
                // data; a null Product would throw here.
                if (!string.IsNullOrEmpty(Search))
                {
                    multiLineObs = multiLineObs.Where(a => a.Description.Trim().ToLower().Contains(Search.ToLower()) || a.Product.Trim().ToLower().Contains(Search.ToLower())).ToList();
                }

                // jtSorting must not be null. Case is ignored here, unlike the object group
                // listing; unknown values sort ascending.
                switch (jtSorting.ToUpper())
                {
                    case "DESCRIPTION ASC":
                        multiLineObs = multiLineObs.OrderBy(a => a.Description).ToList();
                        break;
                    case "DESCRIPTION DESC":
                        multiLineObs = multiLineObs.OrderByDescending(a => a.Description).ToList();
                        break;
                    default:
                        multiLineObs = multiLineObs.OrderBy(a => a.Description).ToList();
                        break;
                }


                // Total after filtering and before paging.
                var totalLength = multiLineObs.Count();
                RecordCount = totalLength;

                var page = multiLineObs.Skip(jtStartIndex).Take(jtPageSize).ToList();
                return page;
            }
        }

        /// <summary>
        /// Get Observation Data by ID
        /// </summary>
        /// <param name="ID">observation ID</param>
        /// <returns>observation</returns>
        public PI_TblMastObservation GetObservationByID(long ID)
        {
            using (var context = new pidevEntities())
            {
                // Returns null when no observation has this ID.
                return context.PI_TblMastObservation.Where(a => a.ObserId == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Insert new Data
        /// </summary>
        /// <param name="objObservation">observation instance</param>
        /// <returns>returns observation id</returns>
        public long InsertData(PI_TblMastObservation objObservation)
        {
            Add(objObservation);
            return objObservation.ObserId;
        }

        /// <summary>
        /// update observation
        /// </summary>
        /// <param name="objObservation">observation instance </param>
        /// <returns>observation id</returns>
        public long UpdateData(PI_TblMastObservation objObservation)
        {
            Update(objObservation);
            return objObservation.ObserId;
        }


        /// <summary>
        /// An exact, case-sensitive description match within the same client, excluding the record
        /// itself. Where clientId is null the comparison may not match rows with a null client.
        /// </summary>
        public int CheckDuplicateRecords(long ID, string description ,  int? clientId)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_TblMastObservation.Where(a => a.Description == description && a.ObserId != ID && a.ClientID_CH_tblClientBasic == clientId).Count();
            }
        }


        /// <summary>
        /// Check dependency records for Observation Details
        /// </summary>
        /// <param name="observId">observation id</param>
        public void CheckDependencyRecordsForObservationDetails(int observId)
        {
            using (var context = new pidevEntities())
            {
                var lstobsDetails = new List<PI_TblObservationDetails>();

                lstobsDetails = context.PI_TblObservationDetails.Where(a => a.ObserId_PI_TblMastObservation == observId).ToList();

                // ToList never returns null, so the removal always runs; with no rows, saving does
                // nothing.
                if (lstobsDetails != null)
                {
                    context.PI_TblObservationDetails.RemoveRange(lstobsDetails);
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Check Dependency Records For Checklist Observations
        /// </summary>
        /// <param name="observId">observation id</param>
        /// <returns></returns>
        public int CheckDependencyRecordsForChecklistObservations(int observId)
        {
            using (var context = new pidevEntities())
            {
                // Counts checklist rows whose IDObservationColumns equals the observation ID; zero
                // means no checklist uses it.
                return context.PI_CheckListObservation.Where(a => a.IDObservationColumns == observId).Count();

            }
        }
    }
}
