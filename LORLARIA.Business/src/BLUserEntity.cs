/*
 * Business layer for links between an employee and entities, using the IDLUserEntity field set in
 * the constructor. Granting or removing an entity link also grants or removes the employee's
 * establishment links under that entity through BLUserEstablishment. The access-all flag is passed
 * to BLUsers.AccessAllEntity. Failures are wrapped by ExceptionContainer.PIException, and the save
 * and delete paths rethrow WebFaultException<ExceptionContainer> as is.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLUserEntity
    {
        private readonly IDLUserEntity _IDLUserEntity;
        public BLUserEntity()
        {
            _IDLUserEntity = new DLUserEntity();
        }

        /// <summary>
        /// userId is recorded as creator, employeeID is the employee gaining access and IDs is one
        /// entity ID. The link is inserted only when CheckUserEntityExists returns 0, so saving the
        /// same pair twice inserts once. The establishment step after it runs every time. Returns
        /// true on success; failures throw.
        /// </summary>
        public bool SaveUserEntity(int userId, int employeeID,int IDs, bool isAccessAllEntities)
        {
            try
            {
                List<PI_UserEntity> lstUserEntity = new List<PI_UserEntity>();
                BLUsers objUser = new BLUsers();
                BLUserEstablishment objUserEst = new BLUserEstablishment();
                PI_UserEntity objUserEntity = new PI_UserEntity();

                objUserEntity.ID_PI_Entity = Convert.ToInt32(IDs);
                objUserEntity.EmployeeId_CH_tblEmployeeBasics = employeeID;
                objUserEntity.CreationDate = DateTime.Now;
                objUserEntity.CreatorUserId = userId;
                lstUserEntity.Add(objUserEntity);


                //Insert Into Entity
                if (_IDLUserEntity.CheckUserEntityExists(employeeID, Convert.ToInt32(IDs)) == 0)
                {
                    _IDLUserEntity.InsertData(lstUserEntity);
                }

                // BLUsers is called only for true; false leaves the user's access-all setting as
                // it is.
                if (isAccessAllEntities)
                {
                    objUser.AccessAllEntity(employeeID, isAccessAllEntities);
                }
                // Grants the employee the establishments under this entity in one bulk call.
                objUserEst.SaveAllUserEstablishmentbyEntityId(userId, employeeID, Convert.ToInt32(IDs));

                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEntity");
            }
        }

        /// <summary>
        /// Removes the one entity link only when GetUserEntity reports any links for the employee.
        /// The establishment links under that entity are then removed regardless. The access-all
        /// flag is handled as in SaveUserEntity.
        /// </summary>
        public bool DeleteUserEntity(int userId, int employeeID, int IDs, bool isAccessAllEntities)
        {
            try
            {
                BLUserEstablishment objUserEst = new BLUserEstablishment();
                var objUserEntity = _IDLUserEntity.GetUserEntity(employeeID);
                if (objUserEntity > 0)
                {
                    _IDLUserEntity.DeleteEachEntity(employeeID, Convert.ToInt32(IDs));
                }

                List<PI_UserEntity> lstUserEntity = new List<PI_UserEntity>();
                BLUsers objUser = new BLUsers();
                if (isAccessAllEntities)
                {
                    objUser.AccessAllEntity(employeeID, isAccessAllEntities);
                }

                objUserEst.DeleteAllUserEstablishmentbyEntityId(employeeID, Convert.ToInt32(IDs));


                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserEntity");
            }
        }

        /// <summary>
        /// Clears all of the employee's entity links when any exist, then passes the flag, true or
        /// false, to BLUsers. Always returns 0.
        /// </summary>
        public long AccessAllEntity(int employeeID, bool isAccessAllEntities)
        {
            try
            {
                var objUserEntity = _IDLUserEntity.GetUserEntity(employeeID);
                if (objUserEntity > 0)
                {
                    _IDLUserEntity.DeleteEntity(employeeID);
                }

                BLUsers objUser = new BLUsers();
                objUser.AccessAllEntity(employeeID, isAccessAllEntities);
                return 0;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "AccessAllEntity");
            }
        }

        /// <summary>
        /// Returns the data layer's count for the employee unchanged.
        /// </summary>
        public int SelectedEntityCount(int employeeId)
        {
            try
            {
                return _IDLUserEntity.SelectedEntityCount(employeeId);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SelectedEntityCount");
            }
        }

        /// <summary>
        /// Removes one employee-entity link and returns the data layer's result; establishment
        /// links are not touched here.
        /// </summary>
        public bool DeleteUserEntityByID(int userID, int entityID)
        {
            try
            {
                return _IDLUserEntity.DeleteUserEntityByID(userID, entityID);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEntityByID");
            }
        }
    }
}
