/*
 * Maps lookup master rows between the data layer (PI_LookupMaster) and the entity layer
 * (LookUpMaster), and checks input before anything is saved or deleted. Each public method runs
 * inside the same try/catch. A WebFaultException<ExceptionContainer> is rethrown unchanged, and
 * any other exception is wrapped by ExceptionContainer.PIException with a method label. Saving
 * decides between update and insert from the ID. Deleting first checks for dependent records and
 * then checks that the row exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    public class BLLookUpMaster
    {
        /// <summary>
        /// Data-access object created in the constructor and used by every method; the class has no
        /// other state.
        /// </summary>
        private readonly IDLLookupMaster _IDLLookupMaster;
        public BLLookUpMaster()
        {
            _IDLLookupMaster = new DLLookUpMaster();
        }

        public LORLARIA.Entity.LookUpMaster GetLookUpMasterbyID(long ID)
        {
            try
            {
                // An ID of zero or less never reaches the data layer and produces the "Invalid
                // Lookup Values ID" fault instead.
                if (ID > 0)
                {
                    LORLARIA.Data.PI_LookupMaster obj = _IDLLookupMaster.GetLookUpMasterbyID(ID);
                    LORLARIA.Entity.LookUpMaster BOs = new LORLARIA.Entity.LookUpMaster();

                    // Only ID and Description are copied into the new entity; no other column of
                    // the data row reaches the caller.
                    BOs.ID = obj.ID;
                    BOs.Description = obj.Description;
                    return BOs;
                }
                throw ExceptionContainer.PIException("Invalid Lookup Values ID", "GetLookUpMasterbyID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetLookUpMasterbyID");
            }
        }
      
        public List<LORLARIA.Entity.LookUpMaster> GetAllLookUpMaster(int ClientId)
        {
            try
            {
                // Rows come from the data layer already filtered by ClientId and are projected
                // one-to-one, so an empty source gives an empty list, not null.
                return _IDLLookupMaster.GetAllLookUpMaster(ClientId).Select(a => new LORLARIA.Entity.LookUpMaster()
                {
                    ID = a.ID,
                    Description = a.Description

                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllLookUpMaster");
            }
        }

        public long SaveLookUpMaster(LORLARIA.Entity.LookUpMaster objLookUpMaster)
        {
            try
            {
                // Trim means a description of only spaces counts as missing, for example "   "
                // becomes "" and is rejected.
                if (objLookUpMaster.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveLookUpValues");
                }
                // The record's own ID is passed along with the description, so the data layer can
                // tell an edit of this row from a clash with another row.
                if (_IDLLookupMaster.CheckDuplicateRecord(objLookUpMaster.ID, objLookUpMaster.Description) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveLookUpValues");
                }
                
               // Loads the stored row so an update changes the tracked row; if nothing is found, a
               // fresh data object is built for an insert.
               LORLARIA.Data.PI_LookupMaster DataOBJ = _IDLLookupMaster.GetLookUpMasterbyID(objLookUpMaster.ID);
                if (DataOBJ == null)
                {
                    DataOBJ = new LORLARIA.Data.PI_LookupMaster();
                }
                DataOBJ.ID = objLookUpMaster.ID;
                DataOBJ.Description =  objLookUpMaster.Description;

                // A positive ID means update and zero or less means insert; the returned value is
                // DataOBJ.ID as it stands after that call.
                if (DataOBJ.ID > 0)
                {
                    _IDLLookupMaster.Update(DataOBJ);
                }
                else
                {
                    _IDLLookupMaster.InsertData(DataOBJ);
                }
                return DataOBJ.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveLookUpValues");
            }
        }

        public bool DeleteLookUpMaster(long ID)
        {
            try
            {
                LORLARIA.Data.PI_LookupMaster _DataOBJ = new LORLARIA.Data.PI_LookupMaster();
                _DataOBJ = _IDLLookupMaster.GetLookUpMasterbyID(ID);
                // The dependency check runs before the existence check, so a row that still has
                // dependents is refused even if it is about to be removed.
                if (_IDLLookupMaster.CheckDependencyRecord(ID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteUserGroup");
                }
                if (_DataOBJ != null)
                {
                    _IDLLookupMaster.Remove(_DataOBJ);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteLookUpValues");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteUserGroup");
            }

        }
    }
}
