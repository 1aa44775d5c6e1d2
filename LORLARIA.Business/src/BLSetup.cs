/*
 * Loads the working-day settings from CH_tblMastSetup, one BLSetup per row, through a context
 * opened and disposed within the call. Any failure is rethrown wrapped by
 * ExceptionContainer.PIException with the method name.
 */
using CH.Business;
using LORLARIA.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{
    /// <summary>
    /// The working-day settings (CH_tblMastSetup): working hours and lunch break.
    /// </summary>
    public class BLSetup
    {
        public Nullable<DateTime> dbStarttime { get; set; }
        public Nullable<DateTime> dbEndtime { get; set; }
        public Nullable<DateTime> dbLunchStartTime { get; set; }
        public Nullable<DateTime> dbLunchEndTime { get; set; }

        /// <summary>
        /// Every setup row, in the order of their ids.
        /// </summary>
        public static List<BLSetup> GetSetupData()
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    // Only the four time columns are fetched; the BLSetup objects are built in
                    // memory after the first ToList. An empty table gives an empty list.
                    return context.CH_tblMastSetup.OrderBy(a => a.SetupID)
                        .Select(a => new { a.Starttime, a.Endtime, a.LunchStartTime, a.LunchEndTime }).ToList()
                        .Select(a => new BLSetup { dbStarttime = a.Starttime, dbEndtime = a.Endtime, dbLunchStartTime = a.LunchStartTime, dbLunchEndTime = a.LunchEndTime }).ToList();
                }
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetSetupData");
            }
        }
    }
}
