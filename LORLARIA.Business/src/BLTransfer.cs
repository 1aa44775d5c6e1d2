/*
 * Manages transfer records that move an establishment between locations and rigs, including which
 * transfer is flagged as its current location. Reads either map data-layer Transfer rows into
 * Transfers entities or pass the data layer's result through. SaveTransfer validates its input and
 * skips a move that repeats the current destination. It then upserts the row and clears the
 * current flag on the establishment's previous current transfer. DeleteTransaction lets the data
 * layer pick a transfer to flag as current after a removal. Unexpected exceptions are funnelled
 * through ExceptionContainer.PIException, tagged with the method name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.Utilities;
using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using System.Text;

namespace LORLARIA.Business
{
    public class BLTransfer : BaseBusiness
    {
        private readonly IDLTransfer _IDLBLTransfer;

        public BLTransfer()
        {
            _IDLBLTransfer = new DLTransfer();
        }

        #region Transaction Management

        public Transfers GetTransactionsByID(long ID)
        {
            try
            {
                // Only positive IDs reach the data layer; zero or negative raises an Invalid
                // TransactionID fault. The returned record is not null-checked, so an ID with no
                // row fails on the first property read and surfaces through the generic catch.
                if (ID > 0)
                {
                    Transfers _objTransaction = new Transfers();
                    Transfer _objT = _IDLBLTransfer.GetTransactionbyID(ID);
                    // Copies the data-layer Transfer field by field into the Transfers entity;
                    // names differ, e.g. ID_Establsihment becomes EstablishmentID and
                    // CurrentLocation becomes isCurrentLocation.
                    _objTransaction.ID = _objT.ID;
                    _objTransaction.EstablishmentID = _objT.ID_Establsihment;
                    _objTransaction.LocationFromID = _objT.ID_LocationMaster_From;
                    _objTransaction.LocationToID = _objT.ID_LocationMaster_To;
                    _objTransaction.ProjectObjectID = _objT.ProjectObjectId_CH_tblProjectObjects;
                    _objTransaction.isCurrentLocation = _objT.CurrentLocation;
                    _objTransaction.TransactionDate = _objT.TransactionDate;
                    _objTransaction.CreatedDate = _objT.CreatedDate;
                    _objTransaction.CreatedUserID = _objT.CreatedUserID;
                    _objTransaction.ModifiedDate = _objT.ModifiedDate;
                    _objTransaction.ModifiedUserID = _objT.ModifiedUserID;
                    _objTransaction.ID_RigMaster_From = _objT.ID_RigMaster_From;
                    _objTransaction.ID_RigMaster_To = _objT.ID_RigMaster_To;
                    return _objTransaction;
                }
                else
                    throw ExceptionContainer.PIException("Invalid TransactionID", "GetTransactionsByID");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already of type WebFaultException<ExceptionContainer> are rethrown as
                // they are; any other exception is wrapped by the next catch.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTransactionsByID");
            }
        }
        public Transfers GetTransactionsDetailsByID(long ID)
        {
            try
            {
                // Unlike GetTransactionsByID, the data layer returns the Transfers entity
                // directly, so no mapping happens here.
                if (ID > 0)
                    return _IDLBLTransfer.GetTransactionDetailsbyID(ID);
                else
                    throw ExceptionContainer.PIException("Invalid TransactionID", "GetTransactionsDetailsByID");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetTransactionsDetailsByID");
            }
        }

        public List<Transfers> GetAllTransactionsbyEstablishmentID(string Search, int jtStartIndex, int jtPageSize, string jtSorting, long EstablishmentID, ref long RecordCount)
        {
            try
            {
                // Paging and sorting arguments go to the data layer untouched. RecordCount is
                // passed on by ref, so any value the data layer sets reaches the caller. A
                // non-positive EstablishmentID raises a fault instead.
                if (EstablishmentID > 0)
                {
                    List<Transfers> lstobj = new List<Transfers>();
                    lstobj = _IDLBLTransfer.GetAllTransactionsbyEstablishmentID(Search, jtStartIndex, jtPageSize, jtSorting, EstablishmentID, ref RecordCount);
                    return lstobj;
                }
                else
                    throw ExceptionContainer.PIException("Invalid EstablishmentID", "GetAllTransactionsbyEstablishmentID");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllTransactionsbyEstablishmentID");
            }
        }

        public long SaveTransfer(Transfers objTransaction)
        {
            try
            {
                // Only exact zeros are rejected here. The message is looked up by key, with the
                // English text as fallback.
                if (objTransaction.EstablishmentID == 0 || objTransaction.LocationToID == 0)
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_MandatoryFieldsMissing", "Please fill the Mandatory Fields"), "SaveTransfer");


                // Any positive count from the data layer's duplicate check stops the save before
                // anything is read or written.
                if (_IDLBLTransfer.CheckDuplicateRecords(objTransaction) > 0)
                    throw ExceptionContainer.PIException(LORLARIA.TranslationLayer.Translation.GetString("Msg_DuplicateRecord", "Duplicate record"), "SaveTransfer");


                //Check if Establishment already exist
                Transfer objPreviousTransfer = null;
                Transfer objCurrentTransfer = new Transfer();
                //If isCurrentLocation,  check if any Transfer record is marked isCurrentLocation - true, if yes, mark it as false
                if (objTransaction.EstablishmentID > 0 && objTransaction.isCurrentLocation == true)
                {
                    objPreviousTransfer = _IDLBLTransfer.GetCurrentLocation(objTransaction.EstablishmentID);
                    
                }

                // Fetched regardless of isCurrentLocation. If the establishment's current transfer
                // already ends at the same location and rig, its ID is returned and nothing is
                // saved, even when the caller is editing another record. Example: the current move
                // ends at location 7, rig 3; saving any move to location 7, rig 3 returns that
                // move's ID.
                Transfer objLastTransfer = _IDLBLTransfer.GetCurrentLocation(objTransaction.EstablishmentID);
                if (objLastTransfer != null && objLastTransfer.ID > 0)
                {
                    if (objLastTransfer.ID_LocationMaster_To == objTransaction.LocationToID && objLastTransfer.ID_RigMaster_To == objTransaction.ID_RigMaster_To)
                        return objLastTransfer.ID;              
                }


                // The stored row is reused when the lookup finds one; a null result falls back to
                // a new Transfer, so one path serves both edit and create.
                objCurrentTransfer = _IDLBLTransfer.GetTransactionbyID(objTransaction.ID);

                if (objCurrentTransfer == null)
                    objCurrentTransfer = new Transfer();

                objCurrentTransfer.ID = objTransaction.ID;
                objCurrentTransfer.ID_Establsihment = objTransaction.EstablishmentID;
                objCurrentTransfer.ID_LocationMaster_From = objTransaction.LocationFromID;
                objCurrentTransfer.ID_LocationMaster_To = objTransaction.LocationToID;
                objCurrentTransfer.ProjectObjectId_CH_tblProjectObjects = objTransaction.ProjectObjectID;
                objCurrentTransfer.TransactionDate = objTransaction.TransactionDate;
                objCurrentTransfer.CurrentLocation = objTransaction.isCurrentLocation;
                objCurrentTransfer.ID_RigMaster_From = objTransaction.ID_RigMaster_From;
                objCurrentTransfer.ID_RigMaster_To = objTransaction.ID_RigMaster_To;

                // For a new current location the origin comes from where the previous move ended,
                // replacing the from values sent by the caller. Example: previous move to location
                // 5 and rig 2 gives a new move from 5 and 2.
                if (objPreviousTransfer != null) // - Previous Transfer Details
                {
                    objCurrentTransfer.ID_LocationMaster_From = objPreviousTransfer.ID_LocationMaster_To;
                    objCurrentTransfer.ID_RigMaster_From = objPreviousTransfer.ID_RigMaster_To;
                }

                // A positive ID means update, where only the modified stamp is set. Otherwise the
                // row is inserted with creation stamps, and the modified fields are cleared to
                // null whatever the caller sent.
                if (objCurrentTransfer.ID > 0)
                {
                    objCurrentTransfer.ModifiedDate = DateTime.Now;
                    objCurrentTransfer.ModifiedUserID = objTransaction.ModifiedUserID;
                    _IDLBLTransfer.UpdateData(objCurrentTransfer);
                }
                else
                {
                    objCurrentTransfer.CreatedUserID = objTransaction.CreatedUserID;
                    objCurrentTransfer.CreatedDate = DateTime.Now;
                    objCurrentTransfer.ModifiedUserID = null;
                    objCurrentTransfer.ModifiedDate = null;
                    _IDLBLTransfer.InsertData(objCurrentTransfer);
                }

                // The demotion runs after the save, so a failing insert or update leaves the
                // previous current transfer still flagged. It is skipped when the saved transfer
                // is the previous one itself, which would otherwise unset the flag just set on the
                // row being edited.
                if (objCurrentTransfer.ID > 0)
                {
                    if (objCurrentTransfer.CurrentLocation == true && objPreviousTransfer != null && objCurrentTransfer.ID != objPreviousTransfer.ID)
                    {
                        objPreviousTransfer.CurrentLocation = false;
                        _IDLBLTransfer.UpdateData(objPreviousTransfer);
                    }
                }
                // For an insert, the returned ID is whatever InsertData left on
                // objCurrentTransfer.
                return objCurrentTransfer.ID;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveTransfer");
            }
        }

        /// <summary>
        /// Single-establishment lookup: a non-positive id raises a fault, and a missing current
        /// location yields an empty Transfers rather than null.
        /// </summary>
        public Transfers GetCurrentLocation(long EstablishmentID)
        {
            Transfers objTransfers = new Transfers();
            try
            {

                if (EstablishmentID > 0)
                {
                    objTransfers = _IDLBLTransfer.GetCurrentLocationData(EstablishmentID);
                    if (objTransfers != null)
                        return objTransfers;
                    else
                        return new Transfers();
                }
                else
                    throw ExceptionContainer.PIException("Invalid EstablishmentID", "GetCurrentLocation");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCurrentLocation");
            }
        }

        public List<Transfers> GetCurrentLocation(List<long> EstablishmentID)
        {
            List<Transfers> objTransfers = new List<Transfers>();
            try
            {

                // The list overload treats an empty list as no work and returns an empty list
                // instead of faulting, and it never returns null.
                if (EstablishmentID.Count > 0)
                {
                    objTransfers = _IDLBLTransfer.GetCurrentLocationData(EstablishmentID);
                    if (objTransfers != null)
                        return objTransfers;
                    else
                        return new List<Transfers>();
                }
                else
                    return new List<Transfers>();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetCurrentLocation");
            }
        }

        public bool DeleteTransaction(long ID, long EstablishmentID)
        {
            try
            {
                Transfers objTransaction = new Transfers();
                // Both IDs must be positive. The data layer's DeleteTransaction returns the ID of
                // a transfer that is then flagged as current. When it returns zero or less,
                // nothing is re-flagged, and true is returned either way.
                if (ID > 0 && EstablishmentID > 0)
                {
                    long TransferID = _IDLBLTransfer.DeleteTransaction(ID, EstablishmentID);
                    if (TransferID > 0)
                    {
                        Transfer objTransfer = _IDLBLTransfer.GetTransfer(TransferID);
                        objTransfer.CurrentLocation = true;
                        _IDLBLTransfer.UpdateData(objTransfer);
                    }
                    return true;
                }
                else
                    throw ExceptionContainer.PIException("Invalid EstablishmentID", "DeleteTransaction");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteTransaction");
            }
        }

        public int CheckLocationDepedency(long LocationID)
        {
            try
            {
                // The data layer's integer result is returned unchanged for a positive LocationID.
                if (LocationID > 0)
                    return _IDLBLTransfer.CheckLocationDepedency(LocationID);
                else
                    throw ExceptionContainer.PIException("Invalid LocationID", "CheckLocationDepedency");
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckLocationDepedency");
            }
        }

        public bool DeleteAllTransferbyEstablishmentID(long EstablishmentID)
        {
            try
            {
                // A non-positive EstablishmentID skips the delete but still returns true, so true
                // does not confirm that anything was removed.
                if (EstablishmentID > 0)
                    _IDLBLTransfer.DeleteAllTransactionByEstablishmentID(EstablishmentID);
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteAllTransferbyEstablishmentID");
            }
        }
        #endregion


    }
}
