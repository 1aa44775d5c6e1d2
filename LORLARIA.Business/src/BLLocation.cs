/*
 * Maps location master records between the data layer's LocationMaster rows and Location entities,
 * and checks saves and deletes first. Each public method calls the one IDLLocationMaster instance
 * created in the constructor. Failures are turned into ExceptionContainer faults tagged with a
 * method label, while methods with a separate WebFaultException catch rethrow those faults without
 * wrapping them again. Saving checks required fields and duplicates before choosing insert or
 * update, and deleting first asks BLTransfer whether the location is still referenced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;


namespace LORLARIA.Business
{
    public class BLLocation
    {
        /// <summary>
        /// Data access for the location table, fixed once per BLLocation instance and shared by all
        /// methods.
        /// </summary>
        private readonly IDLLocationMaster _IDLLocation;
        /// <summary>
        /// Constructor
        /// </summary>
        public BLLocation()
        {
            // The concrete data class is created here, so each BLLocation talks to its own
            // DLLocationMaster.
            _IDLLocation = new DLLocationMaster();
        }

       
        #region "Get"

        public LORLARIA.Entity.Location GetLocationbyID(long ID)
        {
            try
            {
                Location ObjLocation = new Location();
                // An ID of zero or less never reaches the data layer; the caller gets an empty
                // Location with default field values.
                if (ID > 0)
                {
                    // Every field, audit fields included, is copied field by field so the
                    // data-layer type is not returned to callers.
                    LocationMaster objs = _IDLLocation.GetLocationbyID(ID);
                    ObjLocation.ID = objs.ID;
                    ObjLocation.Code = objs.Code;
                    ObjLocation.Description = objs.Description;
                    ObjLocation.CreatedDate = objs.CreatedDate;
                    ObjLocation.CreatedUserID = objs.CreatedUserID;
                    ObjLocation.ModifiedDate = objs.ModifiedDate;
                    ObjLocation.ModifiedUserID = objs.ModifiedUserID;
                    return ObjLocation;
                }
                else
                    return ObjLocation;
            }
            catch (WebFaultException<ExceptionContainer> webException)
            {
                // Faults that are already WebFaultException are passed on as they are, so they are
                // not wrapped a second time by the general catch.
                throw webException;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetLocationbyID");
            }
        }

        public List<Location> GetAllLocationsPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // RecordCount is passed by ref to the data layer, which can set it alongside the
                // page. ToList runs the projection inside the try, so errors while enumerating are
                // also turned into faults.
                return _IDLLocation.GetAllLocationsPaging(Search,jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Location
                {
                    ID = a.ID,
                    Code = a.Code,
                    Description = a.Description,
                    CreatedDate = a.CreatedDate,
                    CreatedUserID=a.CreatedUserID,
                    ModifiedDate = a.ModifiedDate,
                    ModifiedUserID=a.ModifiedUserID
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> webException)
            {
                throw webException;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetLocationbyID");
            }
        }
        #endregion

        #region "Save"
        /// <summary>
        /// to save Locations
        /// </summary>
        /// <returns>Location ID</returns>
        public long SaveLocation(Location objLocation)
        {
            try
            {
                // Whitespace-only values count as empty, so a Code of "  " is rejected just like
                // "".
                if (objLocation.Code.Trim() == string.Empty || objLocation.Description.Trim() == string.Empty)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveLocation");

                // Any count above zero stops the save. The ID is passed along with the code and
                // description for the data layer's comparison.
                if (_IDLLocation.CheckDuplicateRecords(objLocation.Code, objLocation.Description, objLocation.ID) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveLocation");

                // The stored row is loaded and reused when it exists, so fields not set below,
                // such as the created date on an update, keep their stored values.
                LocationMaster Add = _IDLLocation.GetLocationbyID(objLocation.ID);
                if (Add == null)
                    Add = new LocationMaster();

                Add.ID = objLocation.ID;
                Add.Code = objLocation.Code;
                Add.Description = objLocation.Description;

                // Example: ID 5 takes the update branch and stamps the modified fields; ID 0 takes
                // the insert branch, stamps the created fields and clears the modified ones.
                if (Add.ID > 0)
                {
                    Add.ModifiedDate = DateTime.Now;
                    Add.ModifiedUserID = objLocation.ModifiedUserID;
                    _IDLLocation.Update(Add);
                }                    
                else
                {
                    Add.CreatedDate = DateTime.Now;
                    Add.CreatedUserID = objLocation.CreatedUserID;
                    Add.ModifiedDate = null;
                    Add.ModifiedUserID = null;
                    _IDLLocation.InsertData(Add);
                }
                // On an insert this returns whatever ID Add holds after InsertData.
                return Add.ID;
            }
            catch (WebFaultException<ExceptionContainer> webException)
            {
                throw webException;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveLocation");
            }

        }

        #endregion

        #region "Delete"
        /// <summary>
        /// To delete Locations
        /// </summary>
        public bool DeleteLocation(long ID)
        {
            try
            {
                LocationMaster _ObjRevalProbMaster = new LocationMaster();
                BLTransfer _BLTransfer = new BLTransfer();

                // The dependency check runs before the record is loaded, so a location that other
                // records still refer to is never removed.
                if (_BLTransfer.CheckLocationDepedency(ID) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency Records found.. Unable to Delete"), "DeleteLocation");

                _ObjRevalProbMaster = _IDLLocation.GetLocationbyID(ID);

                // A null result means no row has this ID, which is reported as a not-found fault
                // rather than returning false.
                if (_ObjRevalProbMaster != null)
                {
                    _IDLLocation.Remove(_ObjRevalProbMaster);
                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteLocation");
            }
            catch (WebFaultException<ExceptionContainer> webException)
            {
                throw webException;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteInternalValues");
            }

        }

        #endregion


        public string GetLocationAddress(int clientID,long postalCodeID)
        {
            try
            {
                // This method has no separate WebFaultException catch, so any exception, including
                // an existing fault, is wrapped by PIException.
                return _IDLLocation.GetLocationAddress(clientID,postalCodeID);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetLocationAddress");
            }
        }
    }
}
