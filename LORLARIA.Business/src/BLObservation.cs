/*
 * Manages observations: paged listing, single reads, saves with duplicate and dependency checks,
 * and deletes. Observations whose ColumnType is "L" have list items. Those items are read through
 * BLObservationDetails in GetObservationByID and written through it after the main row is saved in
 * SaveObservation. The paged listing adds per-row checklist data from BLChecklistObservation for
 * the given service configuration. Exceptions follow the shared pattern: a
 * WebFaultException<ExceptionContainer> passes through, and anything else is wrapped with
 * PIException.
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
    public class BLObservation
    {
        private readonly IDLObservation _IDLObservation;
        public BLObservation()
        {
            _IDLObservation = new DLObservation();
        }


        /// <summary>
        /// serviceConfigId is not used to filter the page; it is used only to enrich each returned
        /// row with checklist information.
        /// </summary>
        public List<MultiLineObservation> GetAllObservationPaging(int clientId,long serviceConfigId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // One helper instance serves the whole projection. Each row costs two extra calls,
                // so a page of 10 rows makes 20 checklist lookups.
                var checklistObser = new BLChecklistObservation();
                return _IDLObservation.GetAllObservationPaging(clientId, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new MultiLineObservation()
                {
                    ObserId = a.ObserId,
                    Description = a.Description,
                    Product = a.Product,
                    RowOrderId = checklistObser.GetRowOrderID(serviceConfigId, a.ObserId),
                    ObservationIDExist = checklistObser.CheckObservationIDExists(serviceConfigId, a.ObserId),
                }).ToList();
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllObservationPaging");
            }
        }


        public LORLARIA.Entity.MultiLineObservation GetObservationByID(long ID)
        {
            try
            {
                // IDs of zero or less raise the msg_InvalidObservationId fault without touching
                // the data layer.
                if (ID > 0)
                {
                    LORLARIA.Data.PI_TblMastObservation obj = _IDLObservation.GetObservationByID(ID);
                    BLObservationDetails blOBservationDetails = new BLObservationDetails();
                    LORLARIA.Entity.MultiLineObservation objBos = new LORLARIA.Entity.MultiLineObservation();                   
                    objBos.ObserId = obj.ObserId;
                    objBos.Description = obj.Description;
                    objBos.Active = obj.Active;
                    objBos.ColumnType = obj.ColumnType;
                    objBos.Id_Product = obj.Id_Product;
                    // Only list-type observations ("L") load their items; for any other column
                    // type, listItems is left unset.
                    if (objBos.ColumnType == "L")
                    {
                        objBos.listItems = blOBservationDetails.GetListItemsByObservationId(ID);
                    }
                    return objBos;
                }
                throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidObservationId", "Invalid MultiLineObservation ID"), "GetObservationByID");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetObservationByID");
            }
        }

        public long SaveObservation(LORLARIA.Entity.MultiLineObservation objObservation)
        {
            try
            {

                // Duplicates are checked per client, using the observation's own ID, its
                // description and the client ID.
                if (_IDLObservation.CheckDuplicateRecords(objObservation.ObserId, objObservation.Description, objObservation.ClientID_CH_tblClientBasic) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveObservation");
                }
                LORLARIA.Data.PI_TblMastObservation DataOBJ = _IDLObservation.GetObservationByID(objObservation.ObserId);
                var businessLayer = new BaseBusiness();
                // No stored row means a new observation, so a blank data object is filled in and
                // later inserted.
                if (DataOBJ == null)
                {
                    DataOBJ = new LORLARIA.Data.PI_TblMastObservation();
                }
                DataOBJ.ObserId = objObservation.ObserId;
                DataOBJ.Description = objObservation.Description;
                // Active is forced to true on every save, whatever the incoming entity carries.
                DataOBJ.Active = true;
                DataOBJ.ColumnType = objObservation.ColumnType;
                DataOBJ.Id_Product = objObservation.Id_Product;
                DataOBJ.ClientID_CH_tblClientBasic = objObservation.ClientID_CH_tblClientBasic;
                if (DataOBJ.ObserId > 0)
                {
                    // For an existing observation whose type is not "L",
                    // CheckDependencyRecordsForObservationDetails runs with its ID before the
                    // update.
                    if (DataOBJ.ColumnType != "L")
                    {
                        _IDLObservation.CheckDependencyRecordsForObservationDetails(DataOBJ.ObserId);
                    }
                    // The timestamp comes from BaseBusiness.GetCurrentDateTime for the
                    // observation's client; a null client ID is passed as 0.
                    DataOBJ.ModifiedDate = businessLayer.GetCurrentDateTime(DataOBJ.ClientID_CH_tblClientBasic != null ? DataOBJ.ClientID_CH_tblClientBasic.Value : 0);
                    DataOBJ.ModifierUserID = objObservation.ModifierUserID;
                    _IDLObservation.Update(DataOBJ);
                }
                else
                {
                    DataOBJ.CreationDate = businessLayer.GetCurrentDateTime(DataOBJ.ClientID_CH_tblClientBasic != null ? DataOBJ.ClientID_CH_tblClientBasic.Value : 0);
                    DataOBJ.CreatorUserID = objObservation.CreatorUserID;
                    _IDLObservation.InsertData(DataOBJ);
                }
                // List items are saved only after the main row has been written, and only for type
                // "L" with a non-empty list. They are keyed by DataOBJ.ObserId as it stands after
                // the update or insert.
                if (DataOBJ.ColumnType == "L" && objObservation.listItems != null && objObservation.listItems.Count > 0)
                {
                    var blObservationDetails = new BLObservationDetails();
                    blObservationDetails.SaveObservationDetails(DataOBJ.ObserId, objObservation.listItems);
                }
                return DataOBJ.ObserId;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveObservation");
            }
        }

        public bool DeleteObservation(int ID)
        {
            try
            {
                LORLARIA.Data.PI_TblMastObservation _DataOBJ = new LORLARIA.Data.PI_TblMastObservation();
                // Any checklist that still references this observation blocks the delete before
                // anything is read or removed.
                if (_IDLObservation.CheckDependencyRecordsForChecklistObservations(ID) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteObservation");
                }
                // Runs the observation-details dependency call before the row is fetched and
                // removed.
                _IDLObservation.CheckDependencyRecordsForObservationDetails(ID);
                _DataOBJ = _IDLObservation.GetObservationByID(ID);
                // A missing row raises Msg_RecordNotFound, so deleting an unknown ID fails instead
                // of returning false.
                if (_DataOBJ != null)
                {
                    _IDLObservation.Remove(_DataOBJ);
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteObservation");
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ee) { throw ee; }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteObservation");
            }
        }
    }
}
