/*
 * Saves and lists the values of cascading dropdowns; each value belongs to a master
 * (ID_PI_CCCascadingDropdownMaster) and sits under a ParentID. Both save methods check for
 * duplicates using master, ID, Description and ParentID, then load the stored row or create one
 * and copy the fields over. They then either update with modifier stamps or insert with creator
 * stamps. SaveCascadingDropDown keys on ID and returns it, while SaveOrUpdateCascadingLevel keys
 * on SelectedID. Unlike BLBrand, this class does not derive from BaseBusiness, and its messages
 * come from Translation.GetString without client or language arguments.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CH.Business;
using System.ServiceModel.Web;
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;


namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules for values of multi-level dropdowns, where each value sits under a master and
    /// under a parent value.
    /// </summary>
    public class BLCascadingDropdown
    {
        /// <summary>
        /// Used by every method except DeleteCascadingDropdownValues, which reads no stored data.
        /// </summary>
        private readonly IDLCascadingDropdown _IDLCascadingDropdown;

        public BLCascadingDropdown()
        {
            _IDLCascadingDropdown = new DLCascadingDropdown();
        }

        /// <summary>
        /// An ID of zero or less inserts and a positive ID updates; the method returns the entity's
        /// ID afterwards. Failures are tagged SaveCascadingMasterType rather than with this
        /// method's own name.
        /// </summary>
        public Int64 SaveCascadingDropDown(CascadingDropdown objCascadingType)
        {
            try
            {
                // Description is the only required field, and whitespace-only text counts as
                // empty. A null Description fails at Trim and is wrapped by the general catch.
                if (objCascadingType.Description.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveCascadingMasterType");
                }

                // A duplicate is the same Description under the same master and parent, excluding
                // the record being saved.
                if (_IDLCascadingDropdown.CheckDuplicateRecords(objCascadingType.ID_PI_CCCascadingDropdownMaster, objCascadingType.ID, objCascadingType.Description, objCascadingType.ParentID ) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCascadingMasterType");
                }

                // The row is loaded only after the duplicate check passes. An ID with no stored
                // row starts a new entity, and the ID copied next decides insert or update.
                PI_CCCascadingDropdown objCascadingMasterType = _IDLCascadingDropdown.GetCascadingDropdownTypebyID(objCascadingType.ID);

                if (objCascadingMasterType == null)
                    objCascadingMasterType = new PI_CCCascadingDropdown();

                objCascadingMasterType.ID = objCascadingType.ID;
                objCascadingMasterType.Description = objCascadingType.Description;
                objCascadingMasterType.ParentID = objCascadingType.ParentID;
                objCascadingMasterType.ID_PI_CCCascadingDropdownMaster = objCascadingType.ID_PI_CCCascadingDropdownMaster ;

                if (objCascadingMasterType.ID > 0)
                {
                    objCascadingMasterType.ModifiedDate = DateTime.Now;
                    // The modifier comes from the entity's ModifierUserId, and an existing row
                    // keeps its creation stamps as loaded.
                    objCascadingMasterType.ModifierUserId = objCascadingType.ModifierUserId;
                    _IDLCascadingDropdown.Update(objCascadingMasterType);
                }
                else
                {
                    objCascadingMasterType.CreationDate = DateTime.Now;
                    objCascadingMasterType.CreatorUserId = objCascadingType.CreatorUserId;
                    // New rows start with both modifier fields cleared, so only later edits fill
                    // them in.
                    objCascadingMasterType.ModifiedDate = null;
                    objCascadingMasterType.ModifierUserId = null;

                    // The return value of InsertData is ignored. The returned ID is whatever the
                    // entity holds after the insert.
                    _IDLCascadingDropdown.InsertData(objCascadingMasterType);
                }

                return objCascadingMasterType.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;

            }
            catch (Exception ex)
            {

                throw ExceptionContainer.PIException(ex, "SaveCascadingMasterType");
            }
        }


        /// <summary>
        /// SelectedID, not ID, picks the row to edit; zero or less inserts. This method always
        /// returns 0, whichever path runs.
        /// </summary>
        public Int64 SaveOrUpdateCascadingLevel(CascadingDropdown objCascadingType)
        {
            try
            {
                // A positive SelectedID updates the stored row.
                if (objCascadingType.SelectedID > 0)
                {
                    // SelectedID fills the ID slot of the duplicate check, the slot that
                    // SaveCascadingDropDown fills with ID.
                    if (_IDLCascadingDropdown.CheckDuplicateRecords(objCascadingType.ID_PI_CCCascadingDropdownMaster, objCascadingType.SelectedID, objCascadingType.Description, objCascadingType.ParentID) > 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCascadingMasterType");
                    }

                    // If SelectedID has no stored row, a new entity is built here and still sent
                    // to Update, not to InsertData.
                    PI_CCCascadingDropdown objCascadingMasterType = _IDLCascadingDropdown.GetCascadingDropdownTypebyID(objCascadingType.SelectedID);

                    if (objCascadingMasterType == null)
                        objCascadingMasterType = new PI_CCCascadingDropdown();

                    objCascadingMasterType.ID = objCascadingType.SelectedID ;
                    objCascadingMasterType.Description = objCascadingType.Description;
                    objCascadingMasterType.ParentID = objCascadingType.ParentID;
                    objCascadingMasterType.ID_PI_CCCascadingDropdownMaster = objCascadingType.ID_PI_CCCascadingDropdownMaster;
                    objCascadingMasterType.ModifiedDate = DateTime.Now;
                    objCascadingMasterType.ModifierUserId = objCascadingType.ModifierUserId;
                    _IDLCascadingDropdown.Update(objCascadingMasterType);
                }
                else
                {
                    // The insert path runs the same duplicate check, with a SelectedID of zero or
                    // less.
                    if (_IDLCascadingDropdown.CheckDuplicateRecords(objCascadingType.ID_PI_CCCascadingDropdownMaster, objCascadingType.SelectedID, objCascadingType.Description, objCascadingType.ParentID) > 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCascadingMasterType");
                    }

                    // The lookup uses the non-positive SelectedID, and that same value is copied
                    // into the entity's ID before InsertData.
                    PI_CCCascadingDropdown objCascadingMasterType = _IDLCascadingDropdown.GetCascadingDropdownTypebyID(objCascadingType.SelectedID);

                    if (objCascadingMasterType == null)
                        objCascadingMasterType = new PI_CCCascadingDropdown();

                    objCascadingMasterType.ID = objCascadingType.SelectedID ;
                    objCascadingMasterType.Description = objCascadingType.Description;
                    objCascadingMasterType.ParentID = objCascadingType.ParentID;
                    objCascadingMasterType.ID_PI_CCCascadingDropdownMaster = objCascadingType.ID_PI_CCCascadingDropdownMaster;
                    // Unlike SaveCascadingDropDown, this insert path does not set the modifier
                    // fields.
                    objCascadingMasterType.CreationDate = DateTime.Now;
                    // On insert the creator is taken from ModifierUserId, since this call carries
                    // the acting user in that field.
                    objCascadingMasterType.CreatorUserId = objCascadingType.ModifierUserId;
                    _IDLCascadingDropdown.InsertData(objCascadingMasterType);
                }
                // Callers cannot get the new or updated row's ID from this method.
                return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveCascadingMasterType");
            }
        }


        /// <summary>
        /// ParentID limits the result to the children of one value within one master, which gives
        /// one level of the cascade.
        /// </summary>
        public List<CascadingDropdown> GetCascadingDropdownValuesByParentID(int CascadingMasterID, Int64 ParentID)
        {
            try
            {
                List<CascadingDropdown> objCascadingrTypeList = new List<CascadingDropdown>();

                // Neither argument is checked here; both go straight to the data layer.
                List<CascadingDropdown> objCascadingDropdownList = _IDLCascadingDropdown.GetCascadingDropdownValuesByParentID(CascadingMasterID, ParentID);

                List<CascadingDropdown> objCascadingEntityReturn = new List<CascadingDropdown>();

                // Every field is copied into a new list of objects, so callers receive copies
                // rather than the data layer's instances.
                return (from a in objCascadingDropdownList
                        select new CascadingDropdown
                        {
                            ID = a.ID,
                            LevelID = a.LevelID,
                            Description = a.Description,
                            Level = a.Level,
                            ParentID = a.ParentID,
                            LevelNo = a.LevelNo,
                            BookMarkText = a.BookMarkText,

                            ID_PI_CCCascadingDropdownMaster = a.ID_PI_CCCascadingDropdownMaster,
                            CreatorUserId = a.CreatorUserId,
                            CreationDate = a.CreationDate,
                            ModifierUserId = a.ModifierUserId,
                            ModifiedDate = a.ModifiedDate

                        }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Failures are tagged GetAllCascadingDropdown, the same tag that
                // GetAllCascadingDropdownByMaster uses, so the tag alone does not tell the two
                // apart.
                throw ExceptionContainer.PIException(ex, "GetAllCascadingDropdown");
            }
        }


        /// <summary>
        /// Unlike the by-parent read, this returns the data layer's list without copying its items.
        /// </summary>
        public List<CascadingDropdown> GetAllCascadingDropdownByMaster(int pMasterID)
        {
            try
            {
                List<CascadingDropdown> objCascadingrList = new List<CascadingDropdown>();

                return _IDLCascadingDropdown.GetAllCascadingDropdownByMaster(pMasterID);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllCascadingDropdown");
            }
        }

        /// <summary>
        /// Always returns 0 and makes no changes to stored values.
        /// </summary>
        public Nullable<Int64> DeleteCascadingDropdownValues(Int64 ID, Int32 CascadingMasterID, Int64 ParentID)
        {
        // None of the arguments are read.
        return 0;
            }
    }
}
