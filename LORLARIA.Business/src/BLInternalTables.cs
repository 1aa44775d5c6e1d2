/*
 * Manages internal-table values and lookups through the IDLInternalTable data layer built in the
 * constructor. Most methods forward a call and wrap failures in ExceptionContainer.PIException
 * with the method's name. InsertorUpdate builds an INTERNALTABLEVALUE from an InternalTables
 * object, keeps the stored creation stamp on updates, and sets the user and time stamps.
 * DeleteInternalValues loads a row before removing it. In the methods whose only handler catches
 * Exception, a WebFaultException<ExceptionContainer> that was already built is caught and wrapped
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LORLARIA.Entity;
using LORLARIA.Data;
using System.ServiceModel.Web;
using CH.Business;

namespace LORLARIA.Business
{
    public class BLInternalTables
    {
        private readonly IDLInternalTable _IDLInternals;
        public BLInternalTables()
            : base()
        {
            _IDLInternals = new DLInternalTables();
        }

        /// <summary>
        /// Function to get all the internal list values
        /// </summary>
        /// <param name="filterCondition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="parentId"></param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        public List<InternalTables> GetAllInternalTablesByMasterID(int clientId, int languageId, int verticalId, string filterCondition, int pageSize, int pageIndex, long parentId, ref long recordCount)
        {
            try
            {
                // The data layer sets recordCount through the ref parameter as well as returning
                // the page.
                return _IDLInternals.GetAllInternalTablesByMasterID(filterCondition, pageSize, pageIndex, parentId, ref recordCount);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllInternalTablesByMasterID");
            }
        }

        /// <summary>
        /// Function to get all Internal Tables
        /// </summary>
        /// <returns></returns>
        public List<Lookup> GetAllInternalTables(int ClientID)
        {
            try
            {
                return _IDLInternals.GetAllInternalTables(ClientID);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllInternalTables");
            }
        }
        /// <summary>
        /// Forwards the existence check as is, with no exception wrapping, so data-layer errors
        /// reach the caller raw.
        /// </summary>
        public bool InternalValueIsExists(long ID, long CategoryID, string description)
        {
            return _IDLInternals.InternalValueIsExists(ID, CategoryID, description);
        }

        /// <summary>
        ///  Function to insert and update the Internal tables
        /// </summary>
        /// <returns>new Id</returns>
        public long InsertorUpdate(InternalTables obj, long userID)
        {
            try
            {
                // A CategoryID of zero or below is rejected with the mandatory-fields fault before
                // anything is written.
                if(obj.CategoryID > 0)
                {
                    INTERNALTABLEVALUE internalTbValue = new INTERNALTABLEVALUE();
                    // All ten generic columns are copied, and CategoryID becomes the owning
                    // ID_INTERNALTABLE.
                    internalTbValue.Column1 = obj.Column1;
                    internalTbValue.Column2 = obj.Column2;
                    internalTbValue.Column3 = obj.Column3;
                    internalTbValue.Column4 = obj.Column4;
                    internalTbValue.Column5 = obj.Column5;
                    internalTbValue.Column6 = obj.Column6;
                    internalTbValue.Column7 = obj.Column7;
                    internalTbValue.Column8 = obj.Column8;
                    internalTbValue.Column9 = obj.Column9;
                    internalTbValue.Column10 = obj.Column10;
                    internalTbValue.ID_INTERNALTABLE = obj.CategoryID;
                    // ID 0 inserts; any other ID is treated as an existing row to update.
                    if (obj.ID == 0)
                    {
                        // userID is cast to int, so it must fit in the int range to be stored as
                        // given.
                        internalTbValue.CREATEDUSER = (int)userID;
                        internalTbValue.CREATIONDATE = DateTime.Now;
                        // The result of the data layer's InsertData is returned as the new ID.
                        return _IDLInternals.InsertData(internalTbValue);
                    }
                    else
                    {
                        INTERNALTABLEVALUE internalTbExeValue = new INTERNALTABLEVALUE();
                        // The stored row is read only to carry over CREATEDUSER and CREATIONDATE,
                        // which would otherwise stay unset on the fresh entity built above.
                        internalTbExeValue = _IDLInternals.GetInternalTableValue(obj.ID);
                        internalTbValue.CREATEDUSER = internalTbExeValue.CREATEDUSER;
                        internalTbValue.CREATIONDATE = internalTbExeValue.CREATIONDATE;
                        internalTbValue.ID = obj.ID;
                        internalTbValue.MODIFIEDUSER = (int)userID;
                        internalTbValue.MODIFIEDDATE = DateTime.Now;
                        // Returns whatever UpdateData returns.
                        return _IDLInternals.UpdateData(internalTbValue);
                    }
                }
                else
                {
                    throw ExceptionContainer.PIException("Please fill the Mandatory Fields", "InsertorUpdate");
                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "InsertorUpdate");
            }
        }

        /// <summary>
        /// Function to get all the entity type
        /// </summary>
        /// <returns></returns>
        public List<Lookup> GetEntityType()
        {
            try
            {
                return _IDLInternals.GetEntityType();
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetEntityType");
            }
        }

        /// <summary>
        /// Function to get the Internal Table Value by ID
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public InternalTables GetInternalTableValuebyId(long ID)
        {
            try
            {
                return _IDLInternals.GetInternalTableValuebyId(ID);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetInternalTableValuebyId");
            }
        }

        /// <summary>
        /// Function to delete the Internal Values based on the id
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteInternalValues(long ID)
        {
            try
            {
                INTERNALTABLEVALUE internalTableValues = new INTERNALTABLEVALUE();
                // The row is loaded first because Remove takes the entity; a null result throws
                // the record-not-found fault.
                internalTableValues = _IDLInternals.GetInternalTableValue(ID);
                if (internalTableValues != null)
                {
                    _IDLInternals.Remove(internalTableValues);
                    return true;
                }
                throw ExceptionContainer.PIException("Record Not Found", "DeleteInternalValues");
            }
            catch (System.Exception)
            {
                // Any exception in the try block reaches the caller with the translated dependency
                // message.
                throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteInternalValues");
            }
        }
    }
}
