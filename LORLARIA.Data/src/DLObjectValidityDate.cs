/*
 * Reads and updates the validity record tied to an inspection schedule, looking it up by
 * ScheduleID and taking the first match. Each method opens and disposes its own context. The read
 * projects the row into an ObjectValidity, exposing NextScheduleId as NextInspectionID. The two
 * updates each change one field, NextScheduleId or ValidityDate, save it, and return the row ID,
 * or zero when the schedule has no record.
 */
using LORLARIA.Entity;
using System;
using System.Linq;
using System.Data.SqlClient;


namespace LORLARIA.Data
{
    public class DLObjectValidityDate : Repository<PI_ObjectValidityDate>, IDLObjectValidityDate
    {
        /// <summary>
        /// The validity row of a schedule with its next inspection; null when the schedule has
        /// none. Like the updates below, only the first row for a schedule is read.
        /// </summary>
        public ObjectValidity GetObjectValidityDateByScheduleID(long ScheduleID)
        {
            using (var ent = new pidevEntities())
            {
                return (from OV in ent.PI_ObjectValidityDate
                        where OV.ScheduleID == ScheduleID
                        select new ObjectValidity
                        {
                            ID = OV.ID,
                            ID_PI_Establishment = OV.ID_PI_Establishment,
                            ID_CH_tblMastserviceType = OV.ID_CH_tblMastserviceType,
                            ScheduleID = (int?)OV.ScheduleID,
                            ValidityDate = OV.ValidityDate,
                            NextInspectionID = OV.NextScheduleId
                        }).FirstOrDefault();
            }
        }
        /// <summary>
        /// To Update Next Schedule id by Schedule Id
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <param name="NextScheduleID"></param>
        /// <returns></returns>
        public long UpdateNextInspectionbyScheduleID(long ScheduleID ,int NextScheduleID)
        {
            try
            {
                using (var ent = new pidevEntities())
                {
                    // The row is loaded through this context, so it is change-tracked and setting
                    // the property is enough for SaveChanges to write it.
                    PI_ObjectValidityDate objObjectValidity = (from OV in ent.PI_ObjectValidityDate
                                                               where OV.ScheduleID == ScheduleID
                                                               select OV).FirstOrDefault();
                    if (objObjectValidity != null)
                    {
                        objObjectValidity.NextScheduleId = NextScheduleID;
                    }
                    // SaveChanges runs even when no row was found; in that case there is nothing
                    // to write.
                    ent.SaveChanges();
                    // Zero tells the caller that the schedule has no validity row.
                    return objObjectValidity != null ? objObjectValidity.ID : 0;
                }
            }
            catch(Exception ex)
            {
                // Any failure, from the query or the save, is passed on to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// OBject Validity Date to update by schedule Id
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <param name="ValidityDate"></param>
        /// <returns></returns>
        public long UpdateObjectValidityDatebyScheduleID(long ScheduleID ,DateTime ValidityDate)
        {
            try
            {
                using (var ent = new pidevEntities())
                {
                    // Same steps as UpdateNextInspectionbyScheduleID, changing ValidityDate
                    // instead of NextScheduleId.
                    PI_ObjectValidityDate objObjectValidity = (from OV in ent.PI_ObjectValidityDate
                                                               where OV.ScheduleID == ScheduleID
                                                               select OV).FirstOrDefault();
                    if (objObjectValidity != null)
                    {
                        objObjectValidity.ValidityDate = ValidityDate;
                    }
                    ent.SaveChanges();
                    // Returns the updated row's ID, or zero when the schedule has no validity row.
                    return objObjectValidity != null ? objObjectValidity.ID : 0;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
