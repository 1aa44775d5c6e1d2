/*
 * Reads and writes per-client, per-vertical settings through an Entity Framework context that each
 * method opens and disposes itself. GetDefaultSettings and GetUserSettings first turn the client
 * and vertical IDs into a business-vertical ID. GetDefaultSettings then reads the client's
 * default-answers flag along with the theme row, and GetUserSettings reads the employee joined to
 * their vertical-user link. SaveUserSettings upserts the vertical-user row keyed by employee and
 * business vertical, then uses a second context to copy the language onto the employee record. No
 * state is kept between calls.
 */
using CH.Business;
using LORLARIA.Entity;
using System.Linq;
using System.Data;

namespace LORLARIA.Data
{
    public class DLDefaultSettings : IDLDefaultSettings
    {
        public DefaultSettings GetDefaultSettings(int clientId, long verticalId, int ComponentId)
        {
            // The theme and vertical-user tables are filtered by this business-vertical ID rather
            // than by the raw verticalId, so this lookup comes before the query.
            long businessVerticalID = new DLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

            using (var db = new pidevEntities())
            {
                // SingleOrDefault below throws if more than one client row has clientId and yields
                // a default value when none does; the flag it reads is used in both branches
                // further down.
                DefaultSettings obj = new DefaultSettings();

                //Get ApplyDefaultAnswers from client
                var applyDefaultAnswers = db.CH_tblClientBasic.Where(CL => CL.ClientID == clientId)
                                            .Select(CL => CL.ApplyDefaultAnswers).SingleOrDefault();

                //Get other data from theme configuration
                obj = db.PI_MobilityThemeConfiguration.Where(a => a.ID_BusinessVerticals == businessVerticalID && a.ID_PI_ComponentType == ComponentId)
                                                .Select(a => new DefaultSettings
                                                {
                                                    ApplyDefaultAnswers = applyDefaultAnswers, //from client table
                                                    ThemeName = a.ThemeName, //from theme table
                                                    LogoName = a.LogoName
                                                }).FirstOrDefault();

                //Apply settings 'ApplyDefaultAnswers' if theme configuration doesn't exists
                if (obj == null)
                {
                    // With no theme row for this vertical and component, the result still carries
                    // the client's flag, while ThemeName and LogoName keep whatever a new
                    // DefaultSettings starts with, so the method never returns null.
                    obj = new DefaultSettings();
                    obj.ApplyDefaultAnswers = applyDefaultAnswers;
                }

                return obj;
            }
        }

        /// <summary>
        /// Returns null when the employee has no vertical-user link to this business vertical;
        /// otherwise returns the link's ID, default page, date filter and UI setting, plus the
        /// employee's language.
        /// </summary>
        public UserSettingsDetails GetUserSettings(int clientId, long verticalId, int userId)
        {
            long businessVerticalID = new DLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);

            using (var db = new pidevEntities())
            {
                var UserSettingsDetails = new UserSettingsDetails();

                // The join and the first projection run in SQL; AsEnumerable switches the second
                // Select to in-memory mapping into the entity type, and FirstOrDefault then takes
                // the first mapped row.
                UserSettingsDetails = (from a in db.CH_tblEmployeeBasics
                                       join b in db.BUSINESSVERTICALUSERS on a.EmployeeId equals b.EmployeeId_ch_tblEmployeeBasics
                                       where a.EmployeeId == userId && b.ID_BusinessVerticals == businessVerticalID
                                       select new
                                       {
                                           ID = b.ID,
                                           ID_BusinessVerticals = b.ID_BusinessVerticals,
                                           userName = a.FirstName + " " + a.MidName + " " + a.LastName + " " + a.Surname3,
                                           countryID = a.Id_Country,
                                           LanguageID = a.Id_Language,
                                           timeZoneID = a.Id_TimeZone,
                                           DefaultPage = b.Defaultpage,
                                           DashboardDateFilter = b.DashboardDateFilter,
                                           ID_WELMERIA_UI_CP = b.ID_WELMERIA_UI_CP
                                       }).AsEnumerable().Select(a => new LORLARIA.Entity.UserSettingsDetails()
                                       {
                                           ID = a.ID,
                                           ID_BusinessVerticals = a.ID_BusinessVerticals,
                                           LanguageID = a.LanguageID,
                                           DefaultPage = a.DefaultPage,
                                           DashboardDateFilter = a.DashboardDateFilter,
                                           ID_WELMERIA_UI_CP = a.ID_WELMERIA_UI_CP
                                       }).AsQueryable().FirstOrDefault();

                return UserSettingsDetails;
            }
        }

        /// <summary>
        /// Returns the vertical-user row's ID as it stands after the first save. The two contexts
        /// run in sequence, each with its own SaveChanges, so the vertical-user change is already
        /// stored when the language update runs, and a failure there does not undo it.
        /// </summary>
        public long SaveUserSettings(UserSettingsDetails objData)
        {
            long result = 0;
            using (var db = new pidevEntities())
            {
                // The existing row is found by the pair of employee and business vertical, not by
                // objData.ID.
                var obj = db.BUSINESSVERTICALUSERS.Where(a => a.EmployeeId_ch_tblEmployeeBasics == objData.EmployeeId_ch_tblEmployeeBasic && a.ID_BusinessVerticals == objData.ID_BusinessVerticals).FirstOrDefault();

                if (obj == null)
                {
                    obj = new BUSINESSVERTICALUSER();
                }

                // A row that was found keeps its own ID; the caller's ID is used only when no row
                // was found.
                if (obj.ID == 0)
                {
                    obj.ID = objData.ID;
                }
                obj.EmployeeId_ch_tblEmployeeBasics = objData.EmployeeId_ch_tblEmployeeBasic;
                obj.Defaultpage = objData.DefaultPage;
                obj.ID_BusinessVerticals = objData.ID_BusinessVerticals;
                obj.DashboardDateFilter = objData.DashboardDateFilter;
                obj.ID_WELMERIA_UI_CP = objData.ID_WELMERIA_UI_CP;

                // A row is inserted only when none was found above and the caller's ID is 0.
                if (obj.ID == 0)
                {
                    db.BUSINESSVERTICALUSERS.Add(obj);
                }

                db.SaveChanges();
                result= obj.ID;
            }

            // Language is stored on the employee record rather than on the vertical-user row, so
            // it is written separately; when no employee matches, the language is not saved and
            // the first save still stands.
            using (var db = new pidevEntities())
            {
                var EmployeeBasics = db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == objData.EmployeeId_ch_tblEmployeeBasic).FirstOrDefault();
                if (EmployeeBasics != null)
                {
                    EmployeeBasics.Id_Language = objData.LanguageID;
                    db.SaveChanges();
                }
            }

            return result;
        }
    }
}
