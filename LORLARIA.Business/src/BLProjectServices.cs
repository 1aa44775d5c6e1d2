/*
 * Maps project-service rows from the data layer into ProjectServices objects and writes them back.
 * Reads go through _dlProjectService, and the single-row read also fills the linked project object
 * and its project through BLProjectObjects and BLProjectBasics, both scoped by client.
 * SaveProjectService chooses insert or update by whether a row exists for the given id, and takes
 * the service id either from the client's default checklist or from the caller. On insert it also
 * logs a Created status. Clone and re-inspection copy an existing row into a new one with one key
 * field changed. Every method except the delete wraps non-web failures in a PI exception named
 * after the method.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{



    public class BLProjectServices : BaseBusiness
    {
        /// <summary>
        /// Data-layer access for project-service rows. It is created in the constructor and used by
        /// every method here.
        /// </summary>
        IDLProjectServices _dlProjectService;
        /// <summary>
        /// Used only by SaveProjectService, to fetch the client's default checklist id.
        /// </summary>
        IDLAttributes _dlAttributes;
        /// <summary>
        /// Initializes a new instance of the <see cref="BLProjectServices"/> class.
        /// </summary>
        public BLProjectServices()
        {
            _dlProjectService = new DLProjectServices();
            _dlAttributes = new DLAttributes();
        }
        public ProjectServices GetProjectServicebyId(long id,int clientId)
        {
            // Builds a linked ProjectServices by copying the row's fields, then loading the parent
            // project object and, when that exists, its project, both for the given client. If the
            // data layer returns a null row, the first property read throws and the general catch
            // wraps it as a PI exception.
            try
            {
                CH_tblProjectServices loChservices = new CH_tblProjectServices();
                loChservices = _dlProjectService.GetProjectServicebyId(id);
                ProjectServices loData = new ProjectServices();
                loData.ProjectServiceId = loChservices.ProjectServiceId;
                loData.ProjectObjectId = loChservices.ProjectObjectId;
                loData.ServiceId = loChservices.ServiceId;
                loData.IsRelatorio = loChservices.IsRelatorio;
                loData.Carga = loChservices.Carga;
                loData.StatusID_PI_StatusInformation = loChservices.StatusID_PI_StatusInformation;
                // The entity's CreationDate is mapped onto the model's CreatedDate.
                loData.CreatedDate = loChservices.CreationDate;
                loData.ModifiedDate = loChservices.ModifiedDate;

                BLProjectObjects loBL = new BLProjectObjects();
                loData.ProjectObjectData = loBL.GetProjectObjectbyId(loData.ProjectObjectId,clientId);
                // The project lookup runs only when the project object was found; otherwise
                // ProjectData stays unset.
                if(loData.ProjectObjectData != null)
                {
                    BLProjectBasics blprojectBasic = new BLProjectBasics();
                    loData.ProjectObjectData.ProjectData = blprojectBasic.GetProjectbyId((long)loData.ProjectObjectData.ProjectId, clientId);

                }
                return loData;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Web faults already carry an ExceptionContainer and are passed on as they are.
                // Anything else is wrapped with the method name.
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetProjectServicebyId");
            }
        }

        public List<ProjectServices> GetProjectServicebyProjectObjectId(long projectobjectid)
        {
            // Maps every row for the project object into a light ProjectServices that holds only
            // the ids, IsRelatorio and Carga. Status, dates and linked object data are left at
            // their defaults.
            try
            {
                List<ProjectServices> loChservices = new List<ProjectServices>();

                var resultset = _dlProjectService.GetProjectServicebyProjectObjectId(projectobjectid);
                return resultset.Select(a => new ProjectServices
                {
                    ProjectServiceId = a.ProjectServiceId,
                    ProjectObjectId = a.ProjectObjectId,
                    ServiceId = a.ServiceId,
                    IsRelatorio = a.IsRelatorio,
                    Carga = a.Carga
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetProjectServicebyProjectObjectId");
            }
        }
        public int GetProjectServiceidbyProjectObjectId(long projectobjectid)
        {
            try
            {

                var resultset = _dlProjectService.GetProjectServicebyProjectObjectId(projectobjectid);
                // Returns the id of the first row the data layer gives for the project object. If
                // there are no rows, FirstOrDefault on the id sequence yields 0.
                return resultset.Select(a => a.ProjectServiceId).FirstOrDefault();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetProjectServiceidbyProjectObjectId");
            }
        }


       
        /// <summary>
        /// Saves the project service.
        /// </summary>
        /// <param name="loData">The lo data.</param>
        /// <returns></returns>
        public int SaveProjectService(int clientId, int languageId,int verticalId,ProjectServices loData)
        {
                try
                {
                // Family code checked together with the "ServiceId" attribute to decide where the
                // service id comes from.
                string attributefamily = "PO";
                CH_tblProjectServices entityData = new CH_tblProjectServices();
                // If no row is stored for the id, a fresh entity with ProjectServiceId 0 is used,
                // and that 0 later selects the insert branch.
                entityData = _dlProjectService.GetProjectServicebyId(loData.ProjectServiceId);
                if (entityData == null)
                {           
                    entityData = new CH_tblProjectServices();
                    entityData.ProjectServiceId = 0;
                }
                entityData.ProjectObjectId = loData.ProjectObjectId;
                // When the client's configuration for this vertical has the ServiceId attribute,
                // the caller's ServiceId is ignored and the client's default checklist is used
                // instead.
                bool isChecklistAvailabe = DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, attributefamily, "ServiceId");
                if(isChecklistAvailabe)
                {
                    int? checkListId = _dlAttributes.GetDefaultChecklistIdForProject(clientId);
                    // A null int? goes through Convert.ToInt32's object overload and returns 0. A
                    // client with no default checklist therefore ends in the mandatory-checklist
                    // error below.
                    entityData.ServiceId = Convert.ToInt32(checkListId);

                }else
                {
                    entityData.ServiceId = loData.ServiceId;
                }
                

                // Carga is derived from the chosen service id before the zero check, so it is
                // recomputed on every save.
                entityData.Carga = BLServiceTypes.GetCarga(entityData.ServiceId);              

                // A service id of 0, whether from the caller or from a missing default, stops the
                // save with a translated message before anything is written.
                if (entityData.ServiceId == 0)
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_ChecklistMandatory", "Checklist is Mandatory,Please Introduce a value."), "SaveProjectService");
                }
                // For rows with a positive id, only the modified date and user are stamped; the
                // creation fields and status stay as stored.
                if (entityData.ProjectServiceId > 0)
                {
                    entityData.ModifiedDate = GetCurrentDateTime(clientId);
                    entityData.ModifiedUserId = loData.ModifiedUserID;
                    _dlProjectService.Update(entityData);
                }
                else
                {
                    // New rows always start In Progress and flagged IsRelatorio, whatever the
                    // caller sent.
                    entityData.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.InProgess);
                    entityData.IsRelatorio = true;

                    entityData.CreatedUserId = loData.CreatedUserID;
                    entityData.CreationDate = GetCurrentDateTime(clientId);
                    _dlProjectService.Add(entityData);
                    // The history entry uses the ProjectServiceId the entity holds after Add and
                    // logs the Created status. Its time comes from DateTime.Now, not from the
                    // client-based clock used for CreationDate.
                    BLStatusHistory.InsertStatusHistory(null, null, entityData.ProjectObjectId, entityData.ProjectServiceId, Convert.ToInt32(BLStatusInformation.StatusInformation.Created), DateTime.Now);

                }

                // Returns the id the entity holds: the existing id on update, or whatever it
                // carries after Add on insert.
                return entityData.ProjectServiceId;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "SaveProjectService");
            }
        }
        /// <summary>
        /// Clones the project service.
        /// </summary>
        /// <param name="ProjectServiceID">The project service identifier.</param>
        /// <param name="ProjectObjectID">The project object identifier.</param>
        /// <returns></returns>
        public long CloneProjectService (long ProjectServiceID, int ProjectObjectID)
        {
            try
            {
                // Copies an existing row under another project object. The id is reset to 0 before
                // insertData, and every other field except ProjectObjectId is carried over from
                // the source row. The method returns what insertData returns.
                CH_tblProjectServices entityData = new CH_tblProjectServices();
                entityData = _dlProjectService.GetProjectServicebyId(ProjectServiceID);
                entityData.ProjectServiceId = 0;
                entityData.ProjectObjectId = ProjectObjectID;

                return _dlProjectService.insertData(entityData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "CloneProjectService");
            }
        }
        
        /// <summary>
        /// Reinspections the service of the project.
        /// </summary>
        /// <param name="ProjectServiceID">The project service identifier.</param>
        /// <param name="ServiceId">The service identifier.</param>
        /// <returns></returns>
        public long ReInspectionProjectService(int ProjectServiceID,int ServiceId)
        {
            try
            {
                // Same copy pattern as CloneProjectService, except the new row stays on the same
                // project object and gets the given ServiceId.
                CH_tblProjectServices entityData = new CH_tblProjectServices();
                entityData = _dlProjectService.GetProjectServicebyId(ProjectServiceID);
                entityData.ProjectServiceId = 0;
                entityData.ServiceId = ServiceId;

                return _dlProjectService.insertData(entityData);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception e)
            {
                throw ExceptionContainer.PIException(e, "ReInspectionProjectService");
            }
        }

        /// <summary>
        /// Deletes the project services by project object identifier and service identifier.
        /// </summary>
        /// <param name="ProjectObjectID">The project object identifier.</param>
        /// <param name="projectSeviceId">The project sevice identifier.</param>
        /// <returns></returns>
        public bool DeleteProjectServices(int ProjectObjectID,int projectSeviceId)
        {
            try
            {
                // A project object id of 0 or below skips all work and still returns true.
                if(ProjectObjectID > 0)
                {
                    // With a specific service id, more than one dependent record blocks the delete
                    // and returns false. With 0, the check is skipped and 0 is passed to the
                    // delete call.
                    if ( projectSeviceId > 0 && _dlProjectService.CheckProjectServiceDependency(projectSeviceId) > 1)
                    {
                        return false;
                    }
                    _dlProjectService.DeleteProjectServicebyProjectObjectID(ProjectObjectID, projectSeviceId);

                }
                    return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Any failure other than a web fault is reported as false instead of an exception.
                return false;
            }
        }
    }
}
