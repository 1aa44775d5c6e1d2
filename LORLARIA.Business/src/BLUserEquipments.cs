/*
 * Lists, saves and deletes equipment items assigned to employees, using one DLUserEquipments
 * data-access object built in the constructor. Listing is a paged pass-through that returns its
 * total count through a ref parameter. Saving runs a duplicate check on client, serial and user
 * first. It then loads or builds the entity and inserts or updates it. Deleting loads the row
 * first and removes it only if it is found.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class  BLUserEquipments
    {
        #region Variables
        private readonly IDLUserEquipments _IDLUserEquipments;
        #endregion

        #region Constructor
        public BLUserEquipments()
        {
            _IDLUserEquipments = new DLUserEquipments();
        }
        #endregion

        #region Public Methods
        public List<UserEquipments> GetAllUserEquipmentsPagingByEmployeeID(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount, int UserID)
        {
            try
            {
                // RecordCount is passed by ref so the data layer can report a total count
                // alongside the requested page.
                return _IDLUserEquipments.GetAllUserEquipmentsPagingByEmployeeID(ClientID, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount,  UserID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public long SaveUserEquipment(UserEquipments objData)
        {
            try
            {
                // An ID of 0 skips all work and returns 0.
                if (objData.ID != 0)
                {
                    // The record's own ID goes to the duplicate check along with client, serial
                    // and user. A count above zero throws the msg_DuplicateEquipment translation
                    // before anything is written.
                    if (_IDLUserEquipments.CheckDuplicateRecord(objData.ClientID,  objData.EquipmentSerialID, objData.UserID, objData.ID)>0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("msg_DuplicateEquipment", "Duplicate record. Please select another value"), "SaveUserEquipment");
                    }

                    PI_UserEquipments objUserEquipmentEntity = new PI_UserEquipments();

                    // A positive ID loads the stored row, so its creation stamps are kept and only
                    // the modified stamps change. A negative ID starts from a new entity that gets
                    // creation stamps.
                    if (objData.ID > 0)
                    {
                        objUserEquipmentEntity = _IDLUserEquipments.GetUserEquipmentsByID(objData.ID);
                        objUserEquipmentEntity.ModifiedDate = DateTime.Now;
                        objUserEquipmentEntity.ModifiedUserId = objData.ModifiedUserId;
                    }
                    else
                    {
                        objUserEquipmentEntity.CreationDate = DateTime.Now;
                        objUserEquipmentEntity.CreateUserId = objData.CreateUserId;
                    }
                  
                    objUserEquipmentEntity.Comments = objData.Comment;
                    objUserEquipmentEntity.ID_CH_tblEquipmentSerialNumbers = objData.EquipmentSerialID;
                    objUserEquipmentEntity.EmployeeId_CH_tblEmployeeBasics = objData.UserID;

                    // The branch follows the entity's ID, not objData.ID. A loaded row takes the
                    // update path, and a newly built entity takes the insert path when its ID
                    // reads 0.
                    if (objUserEquipmentEntity.ID == 0)
                    {
                        return _IDLUserEquipments.InsertData(objUserEquipmentEntity);
                    }
                    else
                    {
                        return _IDLUserEquipments.UpdateData(objUserEquipmentEntity);
                    }
                }
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> exec)
            {
                throw exec;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveUserEquipment");
            }
        }
        public bool DeleteUserEquipment(Int64 ID)
        {
            try
            {
                // An ID of zero or less, or an ID with no stored row, returns false without
                // calling Remove.
                if (ID > 0)
                {
                   PI_UserEquipments obj=_IDLUserEquipments.GetUserEquipmentsByID(ID);
                   if (obj != null)
                   {
                       _IDLUserEquipments.Remove(obj);
                       return true;
                   }
                   else
                       return false;
                }
                else
                {
                    return false;
                }
            }
            catch (WebFaultException<ExceptionContainer> exec)
            {
                throw exec;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserEquipment");
            }
        }
        #endregion
    }
}
