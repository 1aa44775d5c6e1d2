/*
 * Manages designation master records: CH_tblMastDesignation rows that carry two identifiers.
 * DesignationIdIdent is the row key used to load, update and return a record. DesignationId is a
 * number the save method assigns to new rows and the delete method uses for its dependency check.
 * Paging filters by client and the shown-in value, reading requires a positive row key, and saving
 * validates the description, then rejects duplicate codes and duplicate records before updating or
 * inserting. Non-fault exceptions are wrapped by ExceptionContainer.PIException with the method
 * name.
 */
#region NameSpaces Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using MasterB = LORLARIA.Business;
using System.Web;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;
using System.Data;
#endregion NameSpaces Using

namespace LORLARIA.Business
{
    public class BLDesignation
    {
        #region Declarations

        /// <summary>
        /// Data-access object built in the constructor; every method reads and writes designations
        /// through it.
        /// </summary>
        private readonly IDLDesignation _IDLDesignation;
        #endregion Declarations

        #region Constructor

        public BLDesignation()
        {
            _IDLDesignation = new DLDesignation();
        }
        #endregion Constructor

        #region Paging and Search
        /// <summary>
        /// Gets all Designations Paging Functionality and Filter option are included.
        /// </summary>
        /// <param name="Search">Enter Phrase to search.</param>
        /// <param name="jtStartIndex">Paging start index.</param>
        /// <param name="jtPageSize">No. of records displayed in the grid on one single page on the grid.</param>
        /// <param name="jtSorting">Enter Column name and Sorting type (Decending or Accending) to sort</param>
        /// <param name="RecordCount">Enter the record count for Paging -- return the no. of record that matches the phrase.</param>
        /// <returns>List of Designation object.</returns>
        public List<Designation> GetAllDesignationPaging(int ClientID, string searchShowIn, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // Rows are filtered by client and the searchShowIn value and copied field by field
                // into Designation objects. RecordCount is set by the data layer to the total
                // number of matches.
                return _IDLDesignation.GetAllDesignationPaging(ClientID, searchShowIn, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new Designation()
                {
                    DesignationIdIdent = a.DesignationIdIdent,
                    DesignationId = a.DesignationId,
                    ClientID = a.ClientID,
                    Description = a.Description,
                    ShownIn = a.ShownIn,
                    IsActive = a.IsActive,
                    Code = a.Code
                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllDesignationsPaging");
            }
        }
        #endregion Paging and Search

        #region CRUD Operations

        /// <summary>
        /// Method to get Designation detail by ID
        /// </summary>
        /// <param name="ID">Designation ID to get Details</param>
        /// <returns>Designation Details</returns>
        public Designation GetDesignationbyID(int ID)
        {
            try
            {
                // Only positive IDs are looked up; zero or a negative ID raises the 'Invalid
                // Designation ID' fault.
                if (ID > 0)
                {
                    CH_tblMastDesignation objResult = _IDLDesignation.GetDesignationbyID(ID);
                    Designation objDesiganition = new Designation()
                    {
                        ClientID = objResult.ClientID,
                        DesignationIdIdent = objResult.DesignationIdIdent,
                        DesignationId = objResult.DesignationId,
                        Description = objResult.Description,
                        ShownIn = objResult.ShownIn,
                        IsActive = objResult.IsActive,
                        Code = objResult.Code
                    };
                    return objDesiganition;
                }
                else
                {
                    throw ExceptionContainer.PIException("Invalid Designation ID", "GetDesignationbyID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDesignationbyID");
            }
        }

        /// <summary>
        /// Method to insert or Update Existing or New Designation Details.
        /// </summary>
        /// <param name="objDesignation">Designation object</param>
        /// <returns></returns>
        public Int64 SaveDesignation(Designation objDesignation)
        {
            try
            {
                // Description is the only mandatory field checked here, and a description made
                // only of spaces counts as blank.
                if (objDesignation.Description.Trim() == String.Empty)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveDesignation");
                }
                // The code check passes the row key along with the code; any count above zero
                // rejects the save.
                if (_IDLDesignation.CheckDuplicateCode(objDesignation.Code, objDesignation.DesignationIdIdent) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateCode", "Code already exists.. Please try another value"), "SaveDesignation");
                }

                // A null ClientID is checked as 0. The description and shown-in value are compared
                // together with the client and the row key.
                if (_IDLDesignation.CheckDuplicateRecords(objDesignation.ClientID ?? default(int), objDesignation.DesignationIdIdent, objDesignation.Description, objDesignation.ShownIn) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveDesignation");
                }
                // The existing record is looked up by its row key, DesignationIdIdent.
                CH_tblMastDesignation objResult = _IDLDesignation.GetDesignationbyID(Convert.ToInt32(objDesignation.DesignationIdIdent));
                // Read before the insert-or-update decision, even though only the insert path uses
                // the value.
                int maxDesignationId = _IDLDesignation.GetCountOfDesignationId();
                if (objResult == null)
                {
                    objResult = new CH_tblMastDesignation();
                }
                objResult.DesignationIdIdent = objDesignation.DesignationIdIdent;
                objResult.DesignationId = objDesignation.DesignationId;
                objResult.Description = objDesignation.Description;
                objResult.ClientID = objDesignation.ClientID;
                objResult.ShownIn = objDesignation.ShownIn;
                objResult.IsActive = objDesignation.IsActive;
                objResult.Code = objDesignation.Code;
                // The row key, not DesignationId, decides between update and insert.
                if (objResult.DesignationIdIdent > 0)
                {
                    // On update, the caller's DesignationId is written as given.
                    _IDLDesignation.Update(new CH_tblMastDesignation[] { objResult });
                }
                else
                {
                    // On insert, the caller's DesignationId is replaced by the data-layer value
                    // plus one; for example, 41 gives 42.
                    objResult.DesignationId = maxDesignationId + 1;
                    _IDLDesignation.InsertData(objResult);
                }
                // For an insert, this is the row key the entity holds after InsertData.
                return objResult.DesignationIdIdent;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveDesignation");
            }
        }

        /// <summary>
        /// Method to delete Designation after checking proper function.
        /// </summary>
        /// <param name="ID">Designation ID need to be deleted.</param>
        /// <returns></returns>
        public Boolean DeleteDesignation(int ID, int designationId)
        {
            try
            {
                // The dependency check uses designationId, the business number, while the row to
                // remove is fetched by ID, the row key, so callers must pass both.
                if (_IDLDesignation.CheckDependencyRecords(designationId) == 0)
                {
                    CH_tblMastDesignation objData = new CH_tblMastDesignation();
                    objData = _IDLDesignation.GetDesignationbyID(ID);
                    if (objData != null)
                    {
                        _IDLDesignation.Remove(new CH_tblMastDesignation[] { objData });
                        // This method never returns false: a missing row or any dependency raises
                        // a fault instead.
                        return true;
                    }
                    else
                    {
                        throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteDesignation");
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteDesignation");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteDesignation");
            }
        }
        #endregion CRUD Operations
    }
}
