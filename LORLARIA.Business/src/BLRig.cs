/*
 * Business-layer operations for rig master records. Each call validates or maps data and delegates
 * storage to one data-layer object created in the constructor. Saves check mandatory fields and
 * duplicates before choosing update or insert. Reads convert data-layer RigMaster rows into
 * Entity.Rig objects. WebFaultException<ExceptionContainer> errors pass through unchanged, and any
 * other exception is wrapped by ExceptionContainer.PIException with the method's label.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using PI.TranslationLayer;
using CH.Business;
using System.Linq;
namespace LORLARIA.Business
{
    public class BLRig
    {
        /// <summary>
        /// Data-layer gateway shared by every method; the constructor binds it to DLRig.
        /// </summary>
        LORLARIA.Data.IDLRig _IDLRig;
        public BLRig()
        {
            _IDLRig = new LORLARIA.Data.DLRig();
        }
        public long SaveRigMaster(LORLARIA.Entity.Rig objRigData)
        {
            try
            {
                // A null Code or Description makes Trim throw, and the generic catch wraps that
                // exception rather than returning the mandatory-fields message.
                if (string.IsNullOrEmpty(objRigData.Code.Trim()) || string.IsNullOrEmpty(objRigData.Description.Trim()) || objRigData.ID_LocationMaster == 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveRigMaster");
                }

                // Any count above zero from the data layer rejects the save as a duplicate.
                if ((_IDLRig.CheckDuplicateRecords(objRigData.Code, objRigData.Description, objRigData.ID)) > 0)
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveRigMaster");
                }
                // Loading the stored row first means an update changes only the four copied fields
                // and keeps the other stored values, such as the created date and user.
                var newRig = _IDLRig.GetRigbyID(objRigData.ID);
                if (newRig == null)
                {
                    newRig = new LORLARIA.Data.RigMaster();
                }
                newRig.ID = objRigData.ID;
                newRig.Code = objRigData.Code;
                newRig.Description = objRigData.Description;
                newRig.ID_LocationMaster = objRigData.ID_LocationMaster;

                // The caller's ID picks the path: for example, ID 7 modifies and updates, while ID
                // 0 stamps creation fields, clears the modified fields and inserts.
                if (newRig.ID > 0)
                {
                    newRig.ModifiedDate = DateTime.Now;
                    newRig.ModifiedUserID = objRigData.ModifiedUserID;
                    _IDLRig.Update(newRig);
                }
                else
                {
                    newRig.CreatedDate = DateTime.Now;
                    newRig.CreatedUserID = objRigData.CreatedUserID;
                    newRig.ModifiedDate = null;
                    newRig.ModifiedUserID = null;
                    _IDLRig.InsertData(newRig);
                }

                // For an update this is the caller's ID; after an insert it is whatever ID the
                // RigMaster object holds once InsertData returns.
                return newRig.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Validation faults raised inside the try arrive here and are rethrown as they
                // are, instead of being wrapped a second time below.
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveRigMaster");
            }

        }
        public bool DeleteRigMaster(long ID)
        {
            try
            {
                var objRig = new LORLARIA.Data.RigMaster();
                objRig = _IDLRig.GetRigbyID(ID);
                // A missing record is reported as a fault rather than by returning false, so in
                // practice this method only returns true.
                if (objRig != null)
                {
                    _IDLRig.Remove(objRig);
                    return true;
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteRigMaster");
                }

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "DeleteRigMaster");
            }

        }
        public List<LORLARIA.Entity.Rig> GetAllRigPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long ID_LocationMaster, ref long RecordCount)
        {
            try
            {
                // The data layer fills RecordCount through the ref argument; each row is then
                // projected to an entity, with the location's description read through the
                // LocationMaster navigation property.
                return _IDLRig.GetAllRigPaging(Search, jtStartIndex, jtPageSize, jtSorting, ID_LocationMaster, ref RecordCount).Select(a => new LORLARIA.Entity.Rig

                {
                    ID = a.ID,
                    ID_LocationMaster = a.ID_LocationMaster,
                    Code = a.Code,
                    Description = a.Description,
                    CreatedDate = a.CreatedDate,
                    CreatedUserID = a.CreatedUserID,
                    ModifiedDate = a.ModifiedDate,
                    ModifiedUserID = a.ModifiedUserID,
                    LocationDescription = a.LocationMaster.Description
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAllRigPaging");
            }
        }
        public LORLARIA.Entity.Rig GetRigByID(long ID)
        {
            try
            {
                // IDs of zero or below are rejected before any lookup.
                if (ID > 0)
                {
                    var _obj = _IDLRig.GetRigbyID(ID);
                    LORLARIA.Entity.Rig _obRig = new LORLARIA.Entity.Rig();
                    if (_obj != null)
                    {
                        _obRig.ID = _obj.ID;
                        _obRig.Code = _obj.Code;
                        _obRig.ID_LocationMaster = _obj.ID_LocationMaster;
                        _obRig.Description = _obj.Description;
                        _obRig.CreatedDate = _obj.CreatedDate;
                        _obRig.CreatedUserID = _obj.CreatedUserID;
                        _obRig.ModifiedDate = _obj.ModifiedDate;
                        _obRig.ModifiedUserID = _obj.ModifiedUserID;
                        return _obRig;
                    }
                    else
                    {
                        // When no row matches, an empty Rig with default field values is returned
                        // instead of null, so callers must check its ID. Unlike the paged list,
                        // neither result fills LocationDescription.
                        return _obRig;
                    }
                }
                else
                {
                    throw CH.Business.ExceptionContainer.PIException("Invalid Rig ID", "GetRigID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw CH.Business.ExceptionContainer.PIException(ex, "GetRigID");
            }
        }
    }

}
