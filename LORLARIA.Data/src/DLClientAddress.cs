/*
 * Reads a client's addresses, verticals, languages and details through short-lived entity
 * contexts, and activates a vertical for a client by running stored procedures in a fixed order.
 * There are two activation paths. The franchisee path runs ten procedures one after another. The
 * general path chains five procedures, and each one runs only if the one before it returned true.
 * Both paths end in ActiveVertical, which sets IsActive on the client's BUSINESSVERTICAL row. Each
 * procedure helper opens its own DLADOConnection, and no transaction is opened here to group the
 * steps. SaveLanguage adds customer language rows one at a time, and DeleteCustomerLanguages
 * removes all of a client's rows.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLClientAddress : Repository<CH_tblClientAddress>, IDLClientAddress
    {
        public List<CH_tblClientAddress> GetEnterpriseAddressList(int clientId, string searchText, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // The query stays an IQueryable up to the ToList below, so the filter, sort, count
                // and paging all run in the database.
                var query = (from A in Entity.CH_tblClientAddress where A.ClientId == clientId select A);

                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(a => a.Address.ToLower().Contains(searchText) || a.Localidade.ToLower().Contains(searchText) || a.CodigpoPostal.ToLower().Contains(searchText) || a.Conselho.ToLower().Contains(searchText) || a.Distrito.ToLower().Contains(searchText));
                }

                // Sorting by the boolean in descending order puts the main address, where
                // IsMainAddress is true, ahead of the others. Rows that tie keep no defined order,
                // so the same row may appear on different pages between calls.
                query = query.OrderByDescending(a => a.IsMainAddress);

                // RecordCount is the total number of matching rows before Skip and Take, so the
                // caller can work out how many pages there are.
                RecordCount = query.Count();

                return query.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public CH_tblClientAddress GetAddressbyClientAddressId(int clientAddressId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                var query = (from CA in Entity.CH_tblClientAddress where CA.ClientAddressId == clientAddressId select CA);
                // Returns null when no address has this ID.
                return query.FirstOrDefault();
            }
        }

        public CH_tblClientAddress GetMainAddressbyClientId(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // If more than one row is flagged as main, no ordering decides which one is
                // returned; if none is, the result is null.
                var query = (from CA in Entity.CH_tblClientAddress where CA.ClientId == clientId && CA.IsMainAddress == true select CA);
                return query.FirstOrDefault();
            }
        }

        public List<Lookup> GetEnterpriseVertical(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // Lists every vertical linked to the client. IsDefault carries the link's IsActive
                // flag, so it shows whether the vertical is switched on for this client rather
                // than any default setting.
                var query = (from BV in Entity.BUSINESSVERTICALS
                             join V in Entity.Verticals on BV.ID_VERTICALS equals V.ID
                             where BV.ID_CLIENTBASIC == clientId
                             select new Lookup { Value = V.ID, Description = V.Description, IsDefault = BV.IsActive });
                return query.ToList();
            }
        }

        /// <summary>
        /// Runs every step whatever each one returns, and returns true unless an exception is
        /// thrown. The databaseName goes only to BO_SP_Franchisee, the userId only to
        /// BO_Franchisee, and the languageId to both translation steps.
        /// </summary>
        public bool ActivateFranchiseeVertical(string databaseName, int clientId, int verticalId, int languageId, int userId)
        {
            BO_Franchisee(clientId, verticalId, userId);
            BO_SP_Franchisee(clientId, verticalId, databaseName);
            MENU_Franchisee(clientId, verticalId);
            IPAD_Franchisee(clientId, verticalId);
            CP_Franchisee(clientId, verticalId);
            TM_Franchisee(clientId, verticalId);
            PIDASH_Franchisee(clientId, verticalId);
            ET_Franchisee(clientId);
            // The PT and ENG translation procedures both receive the same languageId.
            PT_Translations(clientId, verticalId, languageId);
            ENG_Translations(clientId, verticalId, languageId);
            // The vertical is marked active only after all the procedures above. If any of them
            // throws, the later steps and this flag update are skipped.
            ActiveVertical(clientId, verticalId);
            return true;
        }

        private void ActiveVertical(int clientId, int verticalid)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                BUSINESSVERTICAL BV = new BUSINESSVERTICAL();
                // This changes only an existing link between client and vertical. When no link row
                // exists, nothing is created and nothing is saved.
                BV = (from a in Entity.BUSINESSVERTICALS where a.ID_CLIENTBASIC == clientId & a.ID_VERTICALS == verticalid select a).FirstOrDefault();
                if (BV != null)
                {
                    BV.IsActive = true;
                    Entity.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Unlike the franchisee path, each step here is gated on the result of the one before. The
        /// helpers shown return true on every path, so in practice the whole chain runs unless a
        /// step throws.
        /// </summary>
        public bool ActivateGeneralVertical(string databaseName, int clientId, int verticalId, int languageId, int userId)
        {
            bool blnResult = false;
            blnResult = BO_General(databaseName, clientId, verticalId, userId);
            if (blnResult)
            {
                blnResult = MENU_General(clientId);
                if (blnResult)
                {
                    blnResult = IPAD_General(clientId);
                    if (blnResult)
                    {
                        blnResult = CP_General(clientId, verticalId);
                        if (blnResult)
                        {
                            blnResult = TM_General(clientId, verticalId);
                        }
                    }
                }
            }
            // This runs even when the chain above stopped early, so the vertical is marked active
            // whatever blnResult holds.
            ActiveVertical(clientId, verticalId);
            return blnResult;
        }
        #region Franchisee
        private bool BO_Franchisee(int clientId, int verticalId, int userId)
        {
            DLADOConnection db = new DLADOConnection();
            // When the connection does not open, the procedure is skipped, yet the method still
            // returns true. The same pattern holds for every helper in the regions below.
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                // The brackets quote the procedure name as written. The format string has no
                // placeholders, so string.Format leaves the name unchanged.
                string Query = string.Format("[BO_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool BO_SP_Franchisee(int clientId, int verticalId, string databaseName)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[BO_SP_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                // Only this step and BO_General pass the database name on to their procedure.
                cmd.Parameters.Add("@DatabaseName", System.Data.SqlDbType.VarChar).Value = databaseName;
                db.Execute(cmd);
            }
            return true;
        }

        private bool MENU_Franchisee(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[MENU_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        /// <summary>
        /// verticalId is a long here, but it reaches the Int parameter below. The only caller
        /// passes an int, so the value always fits.
        /// </summary>
        private bool IPAD_Franchisee(int clientId, long verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[IPAD_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool CP_Franchisee(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[CP_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool TM_Franchisee(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[TM_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool PIDASH_Franchisee(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[PIDASH_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool ET_Franchisee(int clientId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[ET_Franchisee]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                db.Execute(cmd);
            }
            return true;
        }

        #endregion

        #region General
        /// <summary>
        /// This is the first link of the general chain. It is the only step there that receives
        /// databaseName and userId.
        /// </summary>
        private bool BO_General(string databaseName, int clientId, int verticalId, int userId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[BO_General]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                cmd.Parameters.Add("@DatabaseName", System.Data.SqlDbType.VarChar).Value = databaseName;
                cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                db.Execute(cmd);
            }
            return true;
        }

        /// <summary>
        /// MENU_General and IPAD_General take only the client, so they do not depend on which
        /// vertical is being activated.
        /// </summary>
        private bool MENU_General(int clientId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[MENU_General]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool IPAD_General(int clientId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[IPAD_General]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool CP_General(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[CP_General]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool TM_General(int clientId, int verticalId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[TM_General]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                db.Execute(cmd);
            }
            return true;
        }
        #endregion

        #region Translations
        /// <summary>
        /// This calls the TR_Franchisee_PT procedure. ENG_Translations below differs from it only
        /// in the procedure it calls.
        /// </summary>
        private bool PT_Translations(int clientId, int verticalId, int languageId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[TR_Franchisee_PT]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                cmd.Parameters.Add("@Languageid", System.Data.SqlDbType.Int).Value = languageId;
                db.Execute(cmd);
            }
            return true;
        }

        private bool ENG_Translations(int clientId, int verticalId, int languageId)
        {
            DLADOConnection db = new DLADOConnection();
            if (db.OpenConnection() == true)
            {
                string result = string.Empty;
                string Query = string.Format("[TR_Franchisee_ENG]");
                SqlCommand cmd = new SqlCommand(Query, db.m_dbConnection);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Parameters.Add("@ClientId", System.Data.SqlDbType.Int).Value = clientId;
                cmd.Parameters.Add("@VerticalId", System.Data.SqlDbType.Int).Value = verticalId;
                cmd.Parameters.Add("@Languageid", System.Data.SqlDbType.Int).Value = languageId;
                db.Execute(cmd);
            }
            return true;
        }
        #endregion

        public int CheckClientVerticalExists(int clientId, int verticalId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // Returns a count of active links, not a bool. A value of 0 means the client has
                // no active link to this vertical, and a value above 1 means duplicate active
                // rows.
                return Entity.BUSINESSVERTICALS.Where(a => a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId && a.IsActive==true).Count();
            }

        }

        public List<Lookup> GetLanguages()
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // Every language is returned, not only the ones linked to a client, and each is
                // given as ID and Description.
                return Entity.Languages.Select(L => new Lookup { Value = L.ID, Description = L.Description }).ToList();
            }
        }

        /// <summary>
        /// The pages of the UI type (the number of a UI_Type) that the user may take as the
        /// client's home screen: the client's entries of that type that one of the user's access
        /// levels may see.
        /// </summary>
        public List<Lookup> GetEnterpriseHomeScreens(int ClientId, long ui_Type, int UserId)
        {
            // The number is cast to the UI_Type enum and its name is passed on. If the number
            // matches no defined member, ToString gives its digits instead, so 7 becomes "7".
            return new DLWelmeria_UI().GetAllWelmeriaUI(ClientId, ((UI_Type)ui_Type).ToString(), UserId)
                .Select(a => new Lookup { Value = a.ID, Description = a.DisplayName }).ToList();
        }

        public bool SaveLanguage(int language, int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                CustomerLanguage Obj = new CustomerLanguage();
                Obj.LanguageId = language;
                Obj.Clientid_CH_tblClientbasics = clientId;
                // Adds one row on each call. Nothing here checks whether the client already has
                // this language, so calling twice with the same pair adds two rows.
                Entity.CustomerLanguages.Add(Obj);
                Entity.SaveChanges();
            }
            return true;
        }

        public CH_tblClientBasic GetClientDetails(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                return Entity.CH_tblClientBasic.Where(a => a.ClientID == clientId).FirstOrDefault();
            }
        }

        public List<CustomerLanguage> GetCustomerLanguages(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                return Entity.CustomerLanguages.Where(CL => CL.Clientid_CH_tblClientbasics == clientId).ToList();
            }
        }

        public List<BUSINESSVERTICAL> GetScannerTypes(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                // Returns every vertical link of the client, whether active or not, as the tracked
                // BUSINESSVERTICAL entities.
                var query = (from BV in Entity.BUSINESSVERTICALS where BV.ID_CLIENTBASIC == clientId select BV);
                return query.ToList();
            }
        }

        public bool DeleteCustomerLanguages(int clientId)
        {
            using (pidevEntities Entity = new pidevEntities())
            {
                var cl = (from a in Entity.CustomerLanguages where a.Clientid_CH_tblClientbasics == clientId select a);
                // Removes every language row of the client, which are the rows SaveLanguage adds.
                // It returns true even when there was nothing to delete.
                Entity.CustomerLanguages.RemoveRange(cl);
                Entity.SaveChanges();
            }
            return true;
        }
    }
}
