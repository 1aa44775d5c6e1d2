/*
 * Data access for certification levels: lookup by id, a paged list per client, insert and update
 * through the inherited repository methods, a duplicate check, and the flag saying whether an
 * extended description is mandatory. A level belongs to a client through its business vertical.
 * The search, the "Description" sort keys and the duplicate check all compare the level's Code.
 * Each method uses its own pidevEntities context and materializes its result before disposal.
 */
#region Using Directives

using System;
using System.Linq;
using System.Collections.Generic;
using LORLARIA.Entity;

#endregion

namespace LORLARIA.Data
{
    /// <summary>
    /// CertificationLevel DL
    /// </summary>
    public class DLCertificationLevel : Repository<PI_CertificationLevel>, IDLCertificationLevel
    {
        public PI_CertificationLevel GetCertificationLevelbyID(long ID)
        {
            using (pidevEntities objEnt = new pidevEntities())
            {
                // This returns null when no level has this ID.
                return objEnt.PI_CertificationLevel.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// GetAllCertificationLevelPaging
        /// </summary>
        /// <param name="clientId">int</param>
        /// <param name="Search">string</param>
        /// <param name="jtStartIndex">int</param>
        /// <param name="jtPageSize">int</param>
        /// <param name="jtSorting">string</param>
        /// <param name="RecordCount">out long</param>
        /// <returns></returns>
        public List<PI_CertificationLevel> GetAllCertificationLevelPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            // Search must not be null, because it is trimmed before any query runs.
            Search = Search.Trim();
            using (pidevEntities objEnt = new pidevEntities())
            {
                // Loads all of the client's levels, newest ID first. Everything after this point
                // runs in memory.
                var lstResult = (from CERTLEVEL in objEnt.PI_CertificationLevel
                                 join BUSINESSVERTICAL in objEnt.BUSINESSVERTICALS on CERTLEVEL.ID_BusinessVerticals equals BUSINESSVERTICAL.ID
                                 where BUSINESSVERTICAL.ID_CLIENTBASIC == clientId
                                 orderby CERTLEVEL.ID descending
                                 select CERTLEVEL).ToList();

                if (Search.Trim() != string.Empty)
                {
                    // Case-insensitive substring match on Code. For example, "gol" matches "Gold".
                    lstResult = lstResult.Where(a => a.Code.ToLower().Contains(Search.ToLower()))
                                         .OrderByDescending(q => q.ID).ToList();
                }

                // The "Description" sort keys order by Code. Any other value, including null,
                // orders by ID descending, so the newest levels come first.
                switch (jtSorting)
                {
                    case "Description ASC":
                        lstResult = lstResult.OrderBy(a => a.Code).ToList();
                        break;

                    case "Description DESC":
                        lstResult = lstResult.OrderByDescending(a => a.Code).ToList();
                        break;

                    default:
                        lstResult = lstResult.OrderByDescending(a => a.ID).ToList();
                        break;
                }
                // The total is counted after the search and before Skip and Take, so the caller
                // can work out the number of pages.
                RecordCount = lstResult.Count();
                return lstResult.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="objCertification">PI_CertificationLevel</param>
        /// <returns>ID</returns>
        public long InsertData(PI_CertificationLevel objCertification)
        {
            Add(objCertification);
            return objCertification.ID;
        }

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="objCertification">PI_CertificationLevel</param>
        /// <returns>ID</returns>
        public long UpdateData(PI_CertificationLevel objCertification)
        {
            Update(objCertification);
            return objCertification.ID;
        }

        /// <summary>
        /// Counts the client's other levels whose Code matches the given description after trimming
        /// and lowercasing both sides, so " Gold " matches "gold". The id passed in is excluded, so
        /// an edited level does not match itself.
        /// </summary>
        public int CheckCertificationLevelExists(long id, string description, int clientId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                return (from CERTIFICATIONLEVEL in objEntity.PI_CertificationLevel
                        join BUSINESSVERTICAL in objEntity.BUSINESSVERTICALS
                        on CERTIFICATIONLEVEL.ID_BusinessVerticals equals BUSINESSVERTICAL.ID
                        where BUSINESSVERTICAL.ID_CLIENTBASIC == clientId
                        && CERTIFICATIONLEVEL.Code.Trim().ToLower() == description.Trim().ToLower()
                        && CERTIFICATIONLEVEL.ID != id
                        select CERTIFICATIONLEVEL).Count();
            }
        }

        /// <summary>
        /// Check if Extended Description is mandatory for Certification Level
        /// </summary>
        /// <param name="levelId">long</param>
        /// <returns>bool</returns>
        public bool? CheckExtendedDescriptionMandatoryForLevel(long levelId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // FirstOrDefault gives null both when no level has this id and when the stored
                // flag is null.
                bool? mandatory = (from CL in objEntity.PI_CertificationLevel
                                   where CL.ID == levelId
                                   select CL.IsExtendedDescriptionMandatory).FirstOrDefault();

                // Both null cases become false, so callers only ever receive true or false, never
                // null.
                if (mandatory.HasValue)
                {
                    return mandatory;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
