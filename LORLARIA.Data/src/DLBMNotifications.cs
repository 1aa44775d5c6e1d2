/*
 * Reads notification records and subject descriptions, and serves a paged, filtered list of
 * notifications. Each method opens its own pidevEntities context in a using block, so calls share
 * no state. GetAllBMNotifications loads every notification into memory, then filters by type, then
 * by search text, then counts, then pages, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLBMNotifications : Repository<PI_BMNotifications>, IDLBMNotifications
    {
        public PI_BMNotifications GetNotificationsById(Int64 Id)
        {
            // This object is replaced below, so when no row has this ID the method returns null,
            // not an empty record.
            PI_BMNotifications BMNotifications = new PI_BMNotifications();
            using (pidevEntities Entity = new pidevEntities())
            {
                BMNotifications = (from a in Entity.PI_BMNotifications where a.ID == Id select a).FirstOrDefault();
            }
            return BMNotifications;
        }

        public string GetSubjectDescriptionById(int SubjectId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                return (from a in Entity.PI_Subjects where a.ID == SubjectId select a.Description).FirstOrDefault();
            }
        }

        public List<LORLARIA.Entity.PI_Subjects> GetSubjectType()
        {
            List<LORLARIA.Entity.PI_Subjects> _SubjectList = new List<LORLARIA.Entity.PI_Subjects>();
            using (pidevEntities Entity = new pidevEntities())
            {
                // Only ID and Description are copied into new objects, which are sorted by
                // Description.
                var query = (from SUB in Entity.PI_Subjects.Select(a => a).AsQueryable()
                             orderby SUB.Description
                             select new LORLARIA.Entity.PI_Subjects { ID = SUB.ID, Description = SUB.Description });
                return query.ToList();
            }
        }

        public List<Complaints> GetAllBMNotifications(int clientId, string Search, int jtStartIndex, int jtPageSize, ref long recordcount, string searchShowIn)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                List<Complaints> _bmList = new List<Complaints>();
                // ToList runs the query here, so both filters below work on all notifications in
                // memory, not in SQL.
                _bmList = (from a in Entity.PI_BMNotifications
                           select new Complaints
                           {
                               ID = a.ID,
                               Name = a.Name,
                               Description = a.Description,
                               Telephone = a.Telephone,
                               Email = a.Email,
                               NotificationType = a.NotificationType,
                               CreatedDate  =a.CreatedDate
                           }).ToList();

                if (!string.IsNullOrEmpty(searchShowIn))
                {
                    // This is an exact, case-sensitive match on the type, and a null or empty
                    // searchShowIn keeps every type.
                    _bmList = _bmList.Where(a => a.NotificationType == searchShowIn).ToList();
                }

                // Search must not be null, because Trim is called on it first; a value of only
                // spaces skips the search.
                if (!string.IsNullOrEmpty(Search.Trim()))
                {
                    // A row matches when any of five non-null fields contains the trimmed search,
                    // ignoring case; for example "ana" matches a Name of " Ana Silva ".
                    _bmList = _bmList.Where(a => (a.Name != null && Convert.ToString(a.Name).Trim().ToLower().Contains(Search.Trim().ToLower())) || (a.Description != null && Convert.ToString(a.Description).Trim().ToLower().Contains(Search.Trim().ToLower())) || (a.Telephone != null && Convert.ToString(a.Telephone).Trim().ToLower().Contains(Search.Trim().ToLower())) || (a.Email != null && Convert.ToString(a.Email).Trim().ToLower().Contains(Search.Trim().ToLower())) || (a.NotificationType != null && Convert.ToString(a.NotificationType).Trim().ToLower().Contains(Search.Trim().ToLower()))).ToList();
                }

                // The count is taken after filtering and before paging: with 45 matches,
                // jtStartIndex 40 and jtPageSize 10, recordcount is 45 and the page holds 5 rows.
                recordcount = _bmList.Count();
                return _bmList.Skip(jtStartIndex).Take(jtPageSize).ToList();

            }
            
        }
    }
}
