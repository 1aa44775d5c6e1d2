/*
 * Saves, reads and deletes cascading-dropdown level rows, each found by a master ID plus a level
 * number, through a data-layer object the constructor creates. Saving looks the level up by master
 * and level first, then either updates the row it found or inserts a new one. After that, when a
 * dropdown description is sent, it hands a dropdown entry for the same master and level to
 * BLCascadingDropdown. Reads return either raw level entities or copies mapped to
 * CascadingLevelDetails. Every public method passes on WebFaultException<ExceptionContainer> as it
 * is and wraps any other exception through ExceptionContainer.PIException with a text tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Business
{
    public class BLCascadingLevelDetails
    {       
        private readonly IDLCascadingLevelDetails _IDLCascadingLevelDetails;
        public BLCascadingLevelDetails()
        {
            this._IDLCascadingLevelDetails = new DLCascadingLevelDetails();
        }

        #region Insert / Update Cascading Level record
        public long SaveOrUpdateCascadingLevel(CascadingLevelDetails objData)
        {
            try
            {
                PI_CCCascadingLevelTypes _objCascade = new PI_CCCascadingLevelTypes();
                // The lookup is by master ID and level number, not by the caller's ID, so the save
                // acts on the row for that master and level. A null result is replaced by an empty
                // entity whose ID starts at 0.
                _objCascade = _IDLCascadingLevelDetails.GetCascadingLevelDetailsbyID(objData.ID_PI_CCCascadingDropdownMaster, objData.Level);

                if (_objCascade == null)
                    _objCascade = new PI_CCCascadingLevelTypes();

                // The ID of a row found above is kept, so a level that already exists is updated
                // even when the caller sends 0. Otherwise the caller's ID is used.
                if (_objCascade.ID <= 0)
                    _objCascade.ID = objData.ID;
                _objCascade.Description = objData.Description;
                _objCascade.ID_PI_CCCascadingDropdownMaster = objData.ID_PI_CCCascadingDropdownMaster;
                _objCascade.Level = objData.Level;
                _objCascade.Bookmark = objData.Bookmark;

                // Example: a row found with ID 15 goes to Update with the modifier and modified
                // date stamped. A new level sent with ID 0 goes to InsertData with the creator
                // stamped and both modifier fields cleared.
                if (_objCascade.ID > 0)
                {
                    _objCascade.ModifiedDate = DateTime.Now;
                    _objCascade.ModifierUserId = objData.ModifierUserId;
                    _IDLCascadingLevelDetails.Update(_objCascade);
                }
                else
                {
                    _objCascade.CreationDate = DateTime.Now;
                    _objCascade.CreatorUserId = objData.CreatorUserId;
                    _objCascade.ModifiedDate = null;
                    _objCascade.ModifierUserId = null;
                    _IDLCascadingLevelDetails.InsertData(_objCascade);
                }

                // The dropdown entry is saved only after the level row, and only when DropdownDesc
                // is not the empty string. It carries the level's master ID, the level number as
                // LevelNo, and the caller's ParentID and SelectedID.
                if (objData.DropdownDesc != string.Empty)
                {
                    //Insert cascade dropdown
                    BLCascadingDropdown _objCasDrown = new BLCascadingDropdown();
                    CascadingDropdown _obj = new CascadingDropdown();

                    _obj.ID_PI_CCCascadingDropdownMaster = objData.ID_PI_CCCascadingDropdownMaster;
                    _obj.ParentID = objData.ParentID;
                    _obj.SelectedID = objData.SelectedID;
                    _obj.Description = objData.DropdownDesc;
                    _obj.LevelNo = objData.Level;

                    _objCasDrown.SaveOrUpdateCascadingLevel(_obj);
                }

                // Returns the ID held on the level entity after Update or InsertData has run.
                return _objCascade.ID;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCascadingMasterType");
           }            
        }
        #endregion

        #region Get all possible cascading level records based on Master ID
        public List<PI_CCCascadingLevelTypes> GetCascadingLevelDetails(int pMasterID)
        {
            try
            {
                // Pass-through to the data layer; the PI_CCCascadingLevelTypes entities come back
                // unmapped.
                return _IDLCascadingLevelDetails.GetCascadingLevelDetails(pMasterID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCascadingLevelDetails");
            }
        }

        public List<CascadingLevelDetails> GetCascadingLevelDetailsByLevelID (int pMasterID, int Level)
        {
            try
            {
                List<PI_CCCascadingLevelTypes> _objCascadeData = _IDLCascadingLevelDetails.GetCascadingLevelDetailsByLevelID(pMasterID, Level);
                List<CascadingLevelDetails> _l = new List<CascadingLevelDetails>();

                // Each entity is copied field by field, creator and modifier audit fields
                // included, into a new CascadingLevelDetails. An empty data-layer list gives an
                // empty result.
                return _l = _objCascadeData.Select(a => new CascadingLevelDetails()
                {
                    ID = a.ID,
                    Description = a.Description,
                    Level = a.Level,
                    Bookmark = a.Bookmark,
                    ID_PI_CCCascadingDropdownMaster = a.ID_PI_CCCascadingDropdownMaster,
                    CreatorUserId = a.CreatorUserId,
                    CreationDate = a.CreationDate,
                    ModifierUserId = a.ModifierUserId,
                    ModifiedDate = a.ModifiedDate
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCascadingLevelDetails");
            }
        }
        #endregion

        #region Delete level based on level id 
        public bool DeleteLevelRecords(int CascadingMasterID, int? LevelID)
        {
            try
            {
                PI_CCCascadingLevelTypes _objData = new PI_CCCascadingLevelTypes();
                // Uses the same master-and-level lookup as the save, so LevelID is a level number.
                // When no row matches, the method returns false instead of throwing.
                _objData = _IDLCascadingLevelDetails.GetCascadingLevelDetailsbyID(CascadingMasterID, LevelID);

                if (_objData != null)
                {
                    _IDLCascadingLevelDetails.Remove(_objData);
                    return true;
                }
                else
                    return false;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteLevelRecords");
            }
        }
        #endregion
    }
}
