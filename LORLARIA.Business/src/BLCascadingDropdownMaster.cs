/*
 * Manages cascading dropdown master records by validating input, passing it to a data-access
 * object and converting between the entity type CascadingDropdownMaster and the data type
 * PI_CCCascadingDropdownMaster. Saving checks for a blank description and for duplicates, then
 * updates or inserts depending on the ID. Deleting happens only when the dependency check returns
 * zero. Every method except the constructor uses the same error pattern: a
 * WebFaultException<ExceptionContainer> is rethrown as it is, and any other exception is wrapped
 * by ExceptionContainer.PIException with the method's name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using System;

namespace LORLARIA.Business
{
    public class BLCascadingDropdownMaster
    {
        /// <summary>
        /// Every method reaches the data layer through this one object, which is set once in the
        /// constructor and cannot be replaced afterwards.
        /// </summary>
        private readonly IDLCascadingDropdownMaster _IDLCascadingDropdownMaster;

        public BLCascadingDropdownMaster()
        {
            // The constructor always builds the concrete DLCascadingDropdownMaster, so each
            // instance of this class has its own data-access object.
            _IDLCascadingDropdownMaster = new DLCascadingDropdownMaster();
        }

        /// <summary>
        /// Save/Update Cascading Master Value.
        /// </summary>
        public long SaveCascadingMasterType(CascadingDropdownMaster objCascadingType)
        {
            try
            {
                // A description that is empty or only whitespace is rejected before any data call;
                // a null description makes Trim throw, and the general catch below wraps that
                // exception.
                if (objCascadingType.CascadingDescription.Trim() == string.Empty)
                {
                    throw ExceptionContainer.PIException((Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields")), "SaveCascadingMasterType");
                }

                // The duplicate check receives both the ID and the description, and any count
                // above zero stops the save.
                if (_IDLCascadingDropdownMaster.CheckDuplicateRecords(objCascadingType.ID, objCascadingType.CascadingDescription) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveCascadingMasterType");
                }
                PI_CCCascadingDropdownMaster objCascadingDropdownMaster = _IDLCascadingDropdownMaster.GetCascadingDropdownTypebyID(objCascadingType.ID);
                // When the lookup returns null, for example for a new record with ID 0, the method
                // starts from a fresh data object instead.
                if (objCascadingDropdownMaster == null)
                {
                    objCascadingDropdownMaster = new PI_CCCascadingDropdownMaster();
                }
                objCascadingDropdownMaster.ID = objCascadingType.ID;
                objCascadingDropdownMaster.CascadingDescription = objCascadingType.CascadingDescription;

                // The ID decides the path: ID 12 sets the modified date and modifier and calls
                // Update, while ID 0 sets the creation fields and calls InsertData.
                if (objCascadingDropdownMaster.ID > 0)
                {
                    objCascadingDropdownMaster.ModifiedDate = DateTime.Now;
                    objCascadingDropdownMaster.ModifierUserId = objCascadingType.ModifierUserId;
                    _IDLCascadingDropdownMaster.Update(objCascadingDropdownMaster);
                }
                else
                {
                    objCascadingDropdownMaster.CreationDate = DateTime.Now;
                    objCascadingDropdownMaster.CreatorUserId = objCascadingType.CreatorUserId;
                    // A new record keeps only its creation stamp, so the modified date and
                    // modifier are cleared.
                    objCascadingDropdownMaster.ModifiedDate = null;
                    objCascadingDropdownMaster.ModifierUserId = null;
                    _IDLCascadingDropdownMaster.InsertData(objCascadingDropdownMaster);
                }

                // The method returns whatever ID the data object holds after Update or InsertData
                // has run.
                return objCascadingDropdownMaster.ID;
            }
            catch (WebFaultException<ExceptionContainer> PIException)
            {
                // Faults that already have this type are passed on unchanged, so the general catch
                // below does not wrap them a second time.
                throw PIException;
            }
            catch (Exception Ex)
            {
                // Any other failure, including one from the data layer, is wrapped with the method
                // name so that callers receive one kind of fault.
                throw ExceptionContainer.PIException(Ex, "SaveCascadingMasterType");
            }
        }

        /// <summary>
        /// Get Cascading Dropdown object by ID.
        /// </summary>
        public CascadingDropdownMaster GetCascadingDropdownMasterByID(int ID)
        {
            try
            {
                // An ID of zero or below returns null without calling the data layer.
                if (ID > 0)
                {
                    PI_CCCascadingDropdownMaster cascadingDropdownMaster = new PI_CCCascadingDropdownMaster();
                    // The lookup result replaces the object created on the line above, and its six
                    // fields are copied into a new entity.
                    cascadingDropdownMaster = _IDLCascadingDropdownMaster.GetCascadingDropdownTypebyID(ID);
                    return (new CascadingDropdownMaster
                    {
                        CascadingDescription = cascadingDropdownMaster.CascadingDescription,
                        CreationDate = cascadingDropdownMaster.CreationDate,
                        CreatorUserId = cascadingDropdownMaster.CreatorUserId,
                        ID = cascadingDropdownMaster.ID,
                        ModifiedDate = cascadingDropdownMaster.ModifiedDate,
                        ModifierUserId = cascadingDropdownMaster.ModifierUserId,
                    });
                }
                else
                {
                    return null;
                }
            }
            catch (WebFaultException<ExceptionContainer> PIException)
            {
                throw PIException;
            }
            catch (Exception Ex)
            {
                throw ExceptionContainer.PIException(Ex, "GetCascadingMasterByID");
            }
        }

        /// <summary>
        /// Get Cascading Master Description.
        /// </summary>
        public List<CascadingDropdownMaster> GetCascadingMasterDescriptions()
        {
            try
            {
                List<PI_CCCascadingDropdownMaster> listCascadingMaster = new List<PI_CCCascadingDropdownMaster>();
                listCascadingMaster = _IDLCascadingDropdownMaster.GetCascadingMasterDescriptions();
                // Each data row becomes an entity with the same six fields, in the order the data
                // layer returned them.
                return listCascadingMaster.Select(a => new CascadingDropdownMaster
                {
                    ID = a.ID,
                    CascadingDescription = a.CascadingDescription,
                    CreatorUserId = a.CreatorUserId,
                    CreationDate = a.CreationDate,
                    ModifierUserId = a.ModifierUserId,
                    ModifiedDate = a.ModifiedDate
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> PIException)
            {
                throw PIException;
            }
            catch (Exception Ex)
            {
                throw ExceptionContainer.PIException(Ex, "GetCascadingMasterDescriptions");
            }
        }

        /// <summary>
        /// Get All PI_CCCascadingDropdownMaster
        /// </summary>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns></returns>
        public List<CascadingDropdownMaster> GetAllCascadingDropdownMaster(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                List<PI_CCCascadingDropdownMaster> lstCascadingDropdownMaster = new List<PI_CCCascadingDropdownMaster>();
                // Search, paging and sorting values go to the data layer unchanged, and
                // RecordCount is passed by ref so that the count set there reaches the caller.
                lstCascadingDropdownMaster = _IDLCascadingDropdownMaster.GetAllCascadingDropdownMaster(Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
                return lstCascadingDropdownMaster.Select(a => new CascadingDropdownMaster
                {
                    ID = a.ID,
                    CascadingDescription = a.CascadingDescription,
                    CreatorUserId = a.CreatorUserId,
                    CreationDate = a.CreationDate,
                    ModifierUserId = a.ModifierUserId,
                    ModifiedDate = a.ModifiedDate
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> PIException)
            {
                throw PIException;
            }
            catch (Exception Ex)
            {
                throw ExceptionContainer.PIException(Ex, "GetAllCascadingDropdownMaster");
            }
        }

        /// <summary>
        /// Delete Cascading Dropdown Master Object by ID .
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteCascadingMaster(int ID)
        {
            try
            {
                // Deletion continues only when the dependency count is exactly zero; any other
                // count raises the dependency message.
                if (_IDLCascadingDropdownMaster.CheckCascadingDropdownDependency(ID) == 0)
                {
                    PI_CCCascadingDropdownMaster cascadingMaster = new PI_CCCascadingDropdownMaster();
                    cascadingMaster = _IDLCascadingDropdownMaster.GetCascadingDropdownTypebyID(ID);
                    if (cascadingMaster != null)
                    {
                        _IDLCascadingDropdownMaster.Remove(cascadingMaster);
                        // True is returned only here, because every other path throws, so the
                        // method never returns false.
                        return true;
                    }
                    else
                    {
                        // This branch covers an ID that passed the dependency check but has no
                        // stored record.
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteCascadingMaster");
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteCascadingMaster");
                }
            }
            catch (WebFaultException<ExceptionContainer> PIException)
            {
                throw PIException;
            }
            catch (Exception Ex)
            {
                throw ExceptionContainer.PIException(Ex, "DeleteCascadingMaster");
            }
        }
    }
}
