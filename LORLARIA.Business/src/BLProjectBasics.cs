/*
 * Reads and soft-deletes a client's projects through the project data layer. GetProjectbyId copies
 * the stored row field by field into a ProjectBasics entity and adds a product description looked
 * up by service type. DeleteProject fetches the row with the same lookup, flags it deleted, stamps
 * the modified date and writes it back. Both methods rethrow WebFaultExceptions as they are and
 * wrap any other error with ExceptionContainer.PIException and the method name.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer over the project rows (CH_tblProjectBasics).
    /// </summary>
    public class BLProjectBasics : BaseBusiness
    {
        /// <summary>
        /// The data layer instance that both methods use for reading and for writing back.
        /// </summary>
        readonly IDLProjectBasics _dlProjectBasics;

        public BLProjectBasics()
        {
            _dlProjectBasics = new DLProjectBasics();
        }

        /// <summary>
        /// The project of the client with this id, or null when the client has no such project
        /// (or it is deleted).
        /// </summary>
        public ProjectBasics GetProjectbyId(long id, int clientId)
        {
            try
            {
                CH_tblProjectBasics loEntity = _dlProjectBasics.GetProjectbyId(id, clientId);
                if (loEntity == null) return null;

                ProjectBasics loData = new ProjectBasics();
                loData.ProjectId = loEntity.ProjectId;
                loData.ProjectName = loEntity.ProjectName;
                loData.ProjectShortName = loEntity.ProjectShortName;
                loData.ClientId = loEntity.ClientId;
                loData.StartDate = loEntity.StartDate;
                loData.CreatorUserId = loEntity.CreatorUserId;
                loData.CreationDate = loEntity.CreationDate;
                loData.ModifierUserId = loEntity.ModifierUserId;
                loData.ModifiedDate = loEntity.ModifiedDate;
                loData.EntityId_PI_Entity = loEntity.EntityId_PI_Entity;
                loData.RequestDate = loEntity.RequestDate;
                loData.PIServiceTypeID = loEntity.PIServiceTypeID;
                loData.StatusID_PI_StatusInformation = loEntity.StatusID_PI_StatusInformation;
                loData.ProjectCode = loEntity.ProjectCode;
                loData.ID_PI_GasType = loEntity.ID_PI_GasType;
                loData.IsTaxadeUrgencia = loEntity.IsTaxadeUrgencia;
                loData.IsTraducao = loEntity.IsTraducao;
                loData.IsRelatorioProjectLevel = loEntity.IsRelatorioProjectLevel;
                loData.ProjectObservations = loEntity.ProjectObservations;
                loData.GestorCommercialId = loEntity.GestorCommercialId;
                loData.ID_PI_BPMDefinition = loEntity.ID_PI_BPMDefinition;
                // The entity names differ in case from the row's (Typeofaudit, scopeofAudit), so a
                // rename on either side must keep this pairing.
                loData.Typeofaudit = loEntity.TypeofAudit;
                loData.scopeofAudit = loEntity.ScopeofAudit;
                // ProductName has no column in the row; it comes from a second data-layer call
                // keyed by the row's service type id.
                loData.ProductName = _dlProjectBasics.getProductDescription(loEntity.PIServiceTypeID);
                return loData;
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                // A fault already built lower down passes out here, so the general catch below
                // does not wrap it a second time.
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetProjectbyId");
            }
        }

        /// <summary>
        /// Marks the client's project as deleted; an unknown id changes nothing.
        /// </summary>
        public bool DeleteProject(int projectId, int clientId)
        {
            try
            {
                // Uses the same lookup with the client id as GetProjectbyId, so deleting and
                // reading resolve the same row.
                CH_tblProjectBasics loEntity = _dlProjectBasics.GetProjectbyId(projectId, clientId);
                if (loEntity != null)
                {
                    loEntity.IsDeleted = true;
                    // The timestamp comes from BaseBusiness.GetCurrentDateTime for this client,
                    // not from DateTime.Now.
                    loEntity.ModifiedDate = GetCurrentDateTime(clientId);
                    _dlProjectBasics.Update(loEntity);
                }
                // Returns true whether or not a row was found, so a caller cannot tell an unknown
                // id from a deletion.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "DeleteProject");
            }
        }
    }
}
