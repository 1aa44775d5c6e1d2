/*
 * Runs two checks against the database for notification definitions and returns a count paired
 * with a status code. Each method opens its own short-lived pidevEntities context and shares no
 * state with other calls. The first check looks for name clashes within one client and skips the
 * record being edited. The second looks for references from BPM definitions and activities. It
 * checks these sources in a fixed order and stops at the first one that has rows.
 */
using System;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLNotificationDefinition : Repository<PI_NotificationDefinition>, IDLNotificationDefinition
    {
        /// <summary>
        /// Compares the notification name against NotificationName within the client; returns
        /// the count and "N" if a match exists, else the code as passed.
        /// </summary>
        public Tuple<int, string> CheckDuplicationForNotificationDefinition(int clientId, string notificationName, int notificationId, string notificationCode)
        {
            try
            {
                int count = 0;
                using (var dbContext = new pidevEntities())
                {
                    // An ID of 0 marks a record that is not yet saved, so every same-named row of
                    // the client counts as a clash.
                    if (notificationId == 0)
                    {
                        count = dbContext.PI_NotificationDefinition.Where(a => a.NotificationName == notificationName && a.ClientID_CH_tblClientBasic == clientId).Count();
                        if (count > 0)
                        {
                            notificationCode = "N";
                        }
                    }
                    else
                    {
                        // An existing record is left out by its own ID, so saving it again under
                        // its current name is not a clash. For example, if record 5 is named "X"
                        // and record 7 of the same client is also "X", the count is 1 and the code
                        // becomes "N".
                        count = dbContext.PI_NotificationDefinition.Where(a => a.NotificationName == notificationName && a.ID != notificationId && a.ClientID_CH_tblClientBasic == clientId).Count();
                        if (count > 0)
                        {
                            notificationCode = "N";
                        }
                    }
                }
                return Tuple.Create(count, notificationCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks, in order, for BPM definitions, then activities, then activities' failure
        /// notifications that point at this ID, and marks the first source found with "WD", "WA" or
        /// "WFA". If none match, the count is 0 and the code is returned unchanged.
        /// </summary>
        public Tuple<int, string> CheckNotificationDefinitionDependencyRecordCount(long id, string notificationCode)
        {
            using (var dbContext = new pidevEntities())
            {
                int count = 0;
                // Projecting to ID before Count does not change the number of rows counted.
                count = dbContext.PI_BPMDefinition.Where(a => a.ID_PI_NotificationDefinition == id).Select(a => a.ID).Count();
                if (count > 0)
                {
                    notificationCode = "WD";
                }
                else
                {
                    count = dbContext.PI_BPMDefinitionActivites.Where(a => a.ID_PI_NotificationDefinition == id).Select(a => a.ID).Count();
                    if (count > 0)
                    {
                        notificationCode = "WA";
                    }
                    else
                    {
                        count = dbContext.PI_BPMDefinitionActivites.Where(a => a.Failed_ID_PI_NotificationDefinition == id).Select(a => a.ID).Count();
                        if (count > 0)
                        {
                            notificationCode = "WFA";
                        }
                    }
                }
                // The count comes from the last query that ran, so it covers only the source that
                // set the code.
                return Tuple.Create(count, notificationCode);
            }
        }
    }
}
