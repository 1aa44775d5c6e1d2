/*
 * Reads, counts and stores entity registrations, and pages through them for a grid. Single-record
 * lookups and duplicate counts each open their own Entity Framework context and return the first
 * match or a count. Inserts and updates go through the Repository base class's Add and Update,
 * then hand back the record's ID. GetAllEntityRegistrationPaging loads a client's registrations
 * within a date range, filters them in memory by a search term, reports the filtered total through
 * a ref parameter and returns one page of it.
 */
using LORLARIA.Entity;
using System;
using System.Linq;
using System.Collections.Generic;

namespace LORLARIA.Data
{
    public class DLEntityRegistration : Repository<PI_EntityRegistration>, IDLEntityRegistration
    {
        public PI_EntityRegistration GetEntityRegistrationByGuid(string guid)
        {
            using (var db = new pidevEntities())
            {
                // Returns null when no registration has this GUID; if several share it, the first
                // row the database returns is used.
                var entityRegistrationDetails = db.PI_EntityRegistration.Where(a => a.GUID == guid).FirstOrDefault();
                return entityRegistrationDetails;
            }
        }

        public PI_ServiceCommunication GetServiceCommunicationDetailsByMailID(long mailID)
        {
            using (var db = new pidevEntities())
            {
                // Null when the mail has no service-communication row.
                var serviceCommunicationDetails = db.PI_ServiceCommunication.Where(a => a.Mail_ID_TblMail == mailID).FirstOrDefault();
                return serviceCommunicationDetails;
            }
        }

        public long InsertData(PI_EntityRegistration objEntityRegistration)
        {
            Add(objEntityRegistration);
            // The ID is read from the object after Add returns, so it is whatever value Add left
            // in it.
            return objEntityRegistration.ID;
        }
        public long UpdateData(PI_EntityRegistration objEntityRegistration)
        {
            Update(objEntityRegistration);
            return objEntityRegistration.ID;
        }

        public long CheckDuplicateEntity(string nif)
        {
            using (var db = new pidevEntities())
            {
                // Counts matches across every client, unlike GetRegistrationNIFCount, which limits
                // the count to one client; a result above zero means a registration with this NIF
                // already exists.
                return db.PI_EntityRegistration.Where(a => a.NIF == nif).Count();
            }
        }

        public long CheckDuplicateEmail(string emailId)
        {
            using (var db = new pidevEntities())
            {
                // Like the NIF check, this count is not limited to a client, and the email must
                // match exactly as stored.
                return db.PI_EntityRegistration.Where(a => a.Email == emailId).Count();
            }
        }

        public int GetRegistrationNIFCount(int clientId, int VerticalId, string nif)
        {
            using (var db = new pidevEntities())
            {
                return db.PI_EntityRegistration.Where(a => a.ClientID_Ch_tblClientBasic == clientId && a.NIF == nif).Count();
            } 
        }

        /// <summary>
        /// Get Details by NIF
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="nif"></param>
        /// <returns></returns>
        public PI_EntityRegistration GetRegistrationbyNIF(int clientId, int VerticalId, string nif)
        {
            using (var db = new pidevEntities())
            {
                return db.PI_EntityRegistration.Where(a => a.ClientID_Ch_tblClientBasic == clientId && a.NIF == nif).FirstOrDefault();
            }
        }

        public List<global::LORLARIA.Entity.EntityRegistration> GetAllEntityRegistrationPaging(int clientId, string Search, DateTime fromDate, DateTime toDate, int jtStartIndex, int jtPageSize, ref long recordcount)
        {
            using (var db = new pidevEntities())
            {

                // Adjusts the date range: a toDate at midnight becomes 23:59 that day, so
                // registrations created up to 23:59:00 on that day are included, and fromDate
                // moves one minute past its given time.
                toDate = toDate.AddHours(23).AddMinutes(59);
                fromDate = fromDate.AddMinutes(1);

                List<global::LORLARIA.Entity.EntityRegistration> result = new List<global::LORLARIA.Entity.EntityRegistration>();
                // Only the date and client filters and the newest-first ordering run in SQL; the
                // projected rows are then copied into the entity type in memory.
                result = (from a in db.PI_EntityRegistration
                          where a.CreatedDate >= fromDate && a.CreatedDate <= toDate && a.ClientID_Ch_tblClientBasic == clientId
                          orderby a.CreatedDate descending
                          select new
                          {
                              ID = a.ID,
                              Name = a.Name,
                              Company = a.Company,
                              Telephone = a.Telephone,
                              NIF = a.NIF,
                              Email = a.Email,
                              UserType = a.UserType,
                              CreatedDate = a.CreatedDate
                          }).AsEnumerable()  //To convert into IEnumerable for modified Result set
                            .Select(a => new global::LORLARIA.Entity.EntityRegistration()
                            {
                                ID = a.ID,
                                Name = a.Name,
                                Company = a.Company,
                                Telephone = a.Telephone,
                                NIF = a.NIF,
                                Email = a.Email,
                                UserType = a.UserType,
                                CreatedDate = a.CreatedDate
                            }).ToList();


                // Search must not be null, since Trim is called on it; an empty or all-space term
                // skips filtering. Otherwise a row is kept when any of its six text fields,
                // trimmed and lower-cased, contains the trimmed, lower-cased term, e.g. "  ana "
                // matches a Name of "Mariana".
                if (Search.Trim() != string.Empty)
                {
                    result = result.Where(a =>
                                          (a.Name != null && Convert.ToString(a.Name).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                       || (a.Company != null && Convert.ToString(a.Company).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                       || (a.Telephone != null && Convert.ToString(a.Telephone).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                       || (a.NIF != null && Convert.ToString(a.NIF).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                       || (a.Email != null && Convert.ToString(a.Email).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                       || (a.UserType != null && Convert.ToString(a.UserType).Trim().ToLower().Contains(Search.Trim().ToLower()))
                                            ).ToList();
                }
                // recordcount is the filtered total before paging, which lets a grid work out its
                // page count: with 45 matches, jtStartIndex 40 and jtPageSize 20, recordcount is
                // 45 and five rows come back, still newest first.
                recordcount = result.Count();

                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
    }
}
