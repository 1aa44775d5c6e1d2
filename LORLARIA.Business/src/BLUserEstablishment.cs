/*
 * Business layer for links between an employee and establishments, using the IDLUserEstablishment
 * field set in the constructor. Single links are added by SaveUserEstablishment and removed by
 * DeleteUserEstablishmentByID. Bulk versions add or remove every establishment under one entity
 * and are called from BLUserEntity. ChangeUserEstablishmentStatus and ChangeAllUserStatus build on
 * the single-link methods to toggle access for one user, or for each user BLUsers lists for an
 * object. The access-all flag is passed on to BLUsers.AccessAllEstablishment.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLUserEstablishment
    {
        private readonly IDLUserEstablishment _IDLUserEstablishment;

        public BLUserEstablishment()
        {
            _IDLUserEstablishment = new DLUserEstablishment();
        }

        /// <summary>
        /// clientID is stored as the creator and IDs is one establishment ID. The insert happens
        /// only when CheckUserEstablishmentExists returns 0, so repeated saves insert once. BLUsers
        /// is told about access-all only when the flag is true.
        /// </summary>
        public bool SaveUserEstablishment(int clientID, int employeeID, int IDs, bool isAccessAllEstablishment)
        {
            try
            {
                List<PI_UserEstablishment> lstUserEstablishment = new List<PI_UserEstablishment>();
                BLUsers objUser = new BLUsers();

                PI_UserEstablishment objUserEstablishment = new PI_UserEstablishment();
                objUserEstablishment.ID_PI_Establishment = Convert.ToInt32(IDs);
                objUserEstablishment.EmployeeId_CH_tblEmployeeBasics = employeeID;
                objUserEstablishment.CreationDate = DateTime.Now;
                objUserEstablishment.CreatorUserId = clientID;
                lstUserEstablishment.Add(objUserEstablishment);

                if (_IDLUserEstablishment.CheckUserEstablishmentExists(employeeID, Convert.ToInt32(IDs)) == 0)
                {
                    //Insert into tblUserEstablishment
                    _IDLUserEstablishment.InsertData(lstUserEstablishment);
                }
                if (isAccessAllEstablishment)
                {
                    objUser.AccessAllEstablishment(employeeID, isAccessAllEstablishment);
                }
                
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEstablishment");
            }
        }

        /// <summary>
        /// Delegates to the data layer's entity-scoped check; entityIDs is a single entity ID and
        /// the count is returned as is.
        /// </summary>
        public int CheckUserEstablishmentExists(int employeeID, int entityIDs)
        {
            return _IDLUserEstablishment.CheckUserEstablishmentExistsForEntity(employeeID, entityIDs);
        }

        /// <summary>
        /// Adds, in one data-layer call, the employee's links for the establishments under
        /// entityId, with userId passed as the acting user.
        /// </summary>
        public void SaveAllUserEstablishmentbyEntityId(int userId, int employeeId, int entityId)
        {
            try
            {
                _IDLUserEstablishment.InsertBulkDatabyEntityId(userId, employeeId, entityId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEstablishment");
            }
        }

        /// <summary>
        /// Counterpart of the bulk save: removes the employee's links for establishments under
        /// entityId in one call.
        /// </summary>
        public void DeleteAllUserEstablishmentbyEntityId(int employeeId, int entityId)
        {
            try
            {
                _IDLUserEstablishment.DeleteBulkDatabyEntityId(employeeId, entityId);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEstablishment");
            }
        }

        /// <summary>
        /// With the flag false, removes the single link through a separate DLUserEstablishment
        /// instance rather than the field. With the flag true, leaves links alone and only forwards
        /// the flag to BLUsers. Returns true unless an exception is thrown.
        /// </summary>
        public bool DeleteUserEstablishment(int clientID, int employeeID, int IDs, bool isAccessAllEstablishment)
        {
            try
            {
                var objUserEstablishment = _IDLUserEstablishment.GetUserEstablishment(employeeID);
                List<PI_UserEstablishment> lstUserEstablishment = new List<PI_UserEstablishment>();
                DLUserEstablishment objUser = new DLUserEstablishment();
                BLUsers objUsers = new BLUsers();
                if (!isAccessAllEstablishment)
                {
                    objUser.DeleteUserEstablishmentByID(employeeID, Convert.ToInt32(IDs));
                }
                else
                {
                    objUsers.AccessAllEstablishment(employeeID, isAccessAllEstablishment);
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEstablishment");
            }

        }

        /// <summary>
        /// Clears all of the employee's establishment links only when the flag is true and
        /// GetUserEstablishment reports more than zero. The flag is then forwarded to BLUsers
        /// either way. Always returns 0.
        /// </summary>
        public long AccessAllEstablishment(int employeeID, bool isAccessAllEstablishment)
        {
            try
            {
                var objUserEstablishment = _IDLUserEstablishment.GetUserEstablishment(employeeID);
                if (isAccessAllEstablishment && objUserEstablishment > 0)
                {
                    _IDLUserEstablishment.DeleteEstablishment(employeeID);
                }

                BLUsers objUser = new BLUsers();
                objUser.AccessAllEstablishment(employeeID, isAccessAllEstablishment);
                return 0;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEstablishment");
            }
        }

        /// <summary>
        /// Removes one employee-establishment link and returns the data layer's result.
        /// </summary>
        public bool DeleteUserEstablishmentByID(int userID, int establishmentID)
        {
            try
            {
                return _IDLUserEstablishment.DeleteUserEstablishmentByID(userID, establishmentID);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserEstablishmentByID");
            }
        }

        /// <summary>
        /// Removes the user links for the given object ID through the data layer and returns its
        /// result.
        /// </summary>
        public bool DeleteUsersObjectWhenObjectDelete(long ID)
        {
            try
            {
                return _IDLUserEstablishment.DeleteUsersObjectWhenObjectDelete(ID);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUsersObjectWhenObjectDelete");
            }
        }

        /// <summary>
        /// Toggles one user's access to one object. True grants the link with access-all false, so
        /// BLUsers is not called; false removes the link. UserID fills the employee argument and
        /// ObjectID the establishment argument. Always returns 0.
        /// </summary>
        public int ChangeUserEstablishmentStatus(int clientID,int ObjectID, int UserID, bool status)
        {
            if (status)
                SaveUserEstablishment(clientID, UserID, ObjectID , false);
            else
                DeleteUserEstablishmentByID(UserID, ObjectID);
            return 0;
        }

        /// <summary>
        /// Applies one grant or revoke to each user that BLUsers lists for the object, filtered by
        /// searchtext and UserStatus and requested with start index 0, page size 0 and no sorting.
        /// </summary>
        public bool ChangeAllUserStatus(int clientID,int ObjectID, bool AccessStatus, int UserStatus, string searchtext)
        {
            BLUsers objUser = new BLUsers();
            long RecordCount = 0;
            long TotalRecords = 0;
            try
            {
                List<UserDetails> lstuserdetails = objUser.GetAllEmployeeListPaging(clientID, ObjectID, searchtext, 0, 0, null, ref RecordCount, UserStatus, ref TotalRecords);

                if (AccessStatus)
                {
                    foreach (UserDetails item in lstuserdetails)
                    {
                        // Users with IsObjectAccessUser true are skipped; null counts as false, so
                        // those users are changed. Granting reuses SaveUserEstablishment, so users
                        // who already hold the link get no second insert.
                        if (item.IsObjectAccessUser.GetValueOrDefault(false) == false)
                        {
                            SaveUserEstablishment(clientID, item.UserID, ObjectID, false);
                        }
                    }
                }
                else
                {
                    foreach (UserDetails item in lstuserdetails)
                    {
                        if (item.IsObjectAccessUser.GetValueOrDefault(false) == false)
                        {
                            DeleteUserEstablishmentByID(item.UserID, ObjectID);
                        }
                    }
                }

                // Every listed user has been processed; any failure was rethrown.
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



    }
}
