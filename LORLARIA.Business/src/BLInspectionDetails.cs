/*
 * Creates or updates an inspection in one pass: first a project object, then the project service
 * (checklist) attached to it, then, if the schedule passes validation, a schedule record with its
 * timings. Each stage writes the id it obtained back into the InspectionDetails argument, and the
 * next stage links to that id, so the order object, service, schedule must stay. Objects not of
 * type "P" are tied to an establishment whose address and contact fields are copied in. Validation
 * failures and other errors surface as ExceptionContainer faults tagged with the method name.
 */
using System;
using System.Collections.Generic;
using PI.Security;
using LORLARIA.WordReport;
using LORLARIA.Data;
using PI.Escalation.Data;
using LORLARIA.Entity;
using System.ServiceModel.Web;
using CH.Business;
using PI.Connector.Common;
using CH.Data;
using PI.Translation.TranslationLayerClient;
using CH.Data.DataContracts;
using PI.Utilities.Helper;
using System.Net.Mail;
using CH.SqlCELibraryDataProvider;
namespace LORLARIA.Business
{
    /// <summary>
    /// Business layer for saving inspection details, holding its own data-access objects for
    /// project objects, project services and schedules.
    /// </summary>
    public class BLInspectionDetails : BaseBusiness
    {
        IDLProjectObjects _dlProjectObj;
        IDLProjectServices _dlProjectService;
        IDLSchedule _dlSchedule;
        
        /// <summary>
        /// Binds the three interface fields to concrete data-access classes, so each business
        /// instance gets its own set.
        /// </summary>
        public BLInspectionDetails()
        {
            _dlProjectObj = new DLProjectObjects();
            _dlProjectService = new DLProjectServices();
            _dlSchedule = new DLSchedule();
        }
        /// <summary>
        /// Returns the same loData instance with ProjectObjectId and ProjectServiceId set to the
        /// saved records' ids, and AgendamentorId too when scheduling ran; a zero id on input means
        /// create and a positive one means update.
        /// </summary>
        public InspectionDetails SaveInspectionDetails(int clientId, int languageId, int verticalId, int userId, InspectionDetails loData)
        {
            try
            {
                // Non-"P" objects need a name, a project and an establishment, and a null
                // EstablishmentID counts as zero; messages are looked up by key through
                // GetTranslationString.
                if (loData.GoObjectType != "P")
                {
                    if (String.IsNullOrEmpty(loData.ObjectName) || loData.ProjectId == 0 || loData.EstablishmentID.GetValueOrDefault(0) == 0)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveInspectionDetails");
                    }
                }
                // Applies to every object type, so "P" objects also need a positive ProjectId, and
                // negative ids are rejected here, whereas the check above only caught zero.
                if (loData.ProjectId <= 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ProjectNotCreate", "Please Create the Project"), "SaveInspectionDetails");
                }
                // Only zero is rejected; the service id is required because the service record and
                // its Carga are built from it below.
                if (loData.ServiceId == 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ChecklistMandatory", "Checklist is Mandatory,Please Introduce a value."), "SaveInspectionDetails");
                }
                CH_tblProjectObjects loInspection = new CH_tblProjectObjects();
                // A missing row, including id 0, yields a blank entity; Update versus Add further
                // down is decided by loData.ProjectObjectId, not by whether this lookup found
                // anything.
                loInspection = _dlProjectObj.GetProjectObjectbyId(loData.ProjectObjectId);
                if (loInspection == null)
                {
                    loInspection = new CH_tblProjectObjects();
                    loInspection.ProjectObjectId = 0;
                }
                loInspection.ProjectId = loData.ProjectId;
                loInspection.ObjectName = loData.ObjectName;
                loInspection.NaturezaId = loData.NaturezaId;
                loInspection.EstablishmentID = loData.EstablishmentID;
                loInspection.ID_LocationMaster = loData.ID_LocationMaster;
                loInspection.ID_RigMaster = loData.ID_RigMaster;

                // Establishment data is copied only for non-"P" objects; if the establishment is
                // not found, the entity keeps whatever address fields it already had.
                if (loData.GoObjectType.Trim() != "P")
                {
                    DLObject loObject = new DLObject();
                    PI_Establishment PI_Object = new PI_Establishment();
                    PI_Object = loObject.GetObjectbyId(loData.EstablishmentID.GetValueOrDefault(), clientId);
                    if (PI_Object != null)
                    {
                        // The caller's name and the stored email take precedence and the
                        // establishment's values fill them only when empty, while address, postal
                        // code, region, NIF and coordinates are always overwritten from the
                        // establishment.
                        if (loInspection.ObjectName == null || string.IsNullOrEmpty(loInspection.ObjectName))
                        {
                            loInspection.ObjectName = PI_Object.NameofEstablishment;
                        }
                        loInspection.Address = PI_Object.Addresses;
                        loInspection.Localidade = PI_Object.Location;
                        loInspection.CodigoPostal = PI_Object.PostalCode;
                        if (string.IsNullOrEmpty(loInspection.EmailId))
                        {
                            loInspection.EmailId = PI_Object.EMail;
                        }
                        loInspection.ID_PI_PostalCode = PI_Object.ID_PI_PostalCode;
                        loInspection.RegionId_CH_tblMastRegions = PI_Object.RegionId_CH_tblMastRegions;
                        loInspection.NIF = PI_Object.NIF;
                        loInspection.DoorNo = PI_Object.DoorNo;
                        loInspection.Floor = PI_Object.Floor;
                        loInspection.Block = PI_Object.Block;
                        loInspection.Lattitude = PI_Object.Latitude;
                        loInspection.Longitude = PI_Object.Longitude;

                    }
                }

                // Updates stamp the modifier and the client-local time; creation fields, RowNo and
                // Code of an existing object are left untouched.
                if (loData.ProjectObjectId > 0)
                {
                    loInspection.ModifiedUserId = loData.ModifiedUserId;
                    loInspection.ModifiedDate = GetCurrentDateTime(clientId);
                    _dlProjectObj.Update(loInspection);
                }
                else
                {
                    if (loData.GoObjectType.Trim() != "P")
                    {
                        // New non-"P" rows are stored as type "O", numbered after the project's
                        // highest row and coded from the project code: project code "PR7" with
                        // maximum row 4 gives RowNo 5 and Code "PR7-05", and since "00" pads to
                        // two digits without truncating, row 123 gives "PR7-123".
                        loInspection.GoObjectType = "O";
                        loInspection.INS_DIS_COUNT = loData.INS_DIS_COUNT;
                        loInspection.INS_NO_DISP_COUNT = loData.INS_NO_DISP_COUNT;
                        loInspection.REINS_DIS_COUNT = loData.REINS_DIS_COUNT;
                        loInspection.REINS_NO_DISP_COUNT = loData.REINS_NO_DISP_COUNT;
                        loInspection.TOTAL_COUNT = loData.TOTAL_COUNT;
                        loInspection.ParentId = _dlProjectObj.GetParentProjectObjectId(loData.ProjectId);
                        loInspection.RowNo = _dlProjectObj.GetMaximumRowNo(loData.ProjectId) + 1;
                        loInspection.Code = _dlProjectObj.GetProjectCode(loData.ProjectId) + "-" + string.Format("{0:00}", loInspection.RowNo);
                        loInspection.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.OBJ_NEW); 
                    }
                    else
                    {
                        // "P" objects get a fixed RowNo 0, Code "0" and no parent, so they take no
                        // part in the row numbering above.
                        loInspection.GoObjectType = "P";
                        loInspection.RowNo = 0;
                        loInspection.Code = "0";
                    }
                    loInspection.StartDate = GetCurrentDateTime(clientId);
                    loInspection.EndDate = null;

                    loInspection.CreatedUserId = loData.CreatedUserId;
                    loInspection.CreationDate = GetCurrentDateTime(clientId);
                    _dlProjectObj.Add(loInspection);
                    
                }
                // From here on loData carries the object id the entity holds after Add or Update,
                // and the service and schedule records link to it.
                loData.ProjectObjectId = loInspection.ProjectObjectId;

                CH_tblProjectServices loService = new CH_tblProjectServices();
                loService = _dlProjectService.GetProjectServicebyId(loData.ProjectServiceId);
                if (loService == null)
                {
                    loService = new CH_tblProjectServices();
                    loService.ProjectServiceId = 0;
                }
                loService.ProjectObjectId = loData.ProjectObjectId;
                loService.ServiceId = loData.ServiceId;
                // Carga is recomputed from the service type on every save, so changing the
                // checklist also refreshes it.
                loService.Carga = BLServiceTypes.GetCarga(Convert.ToInt64(loData.ServiceId)); 
                // Unlike the object step, add versus update here follows the looked-up entity's
                // id, so an unknown ProjectServiceId creates a new service.
                if (loService.ProjectServiceId > 0)
                {
                    loService.ModifiedDate = GetCurrentDateTime(clientId);
                    loService.ModifiedUserId = loData.ModifiedUserId;
                    _dlProjectService.Update(loService);
                }
                else
                {
                    loService.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.SRV_NEW);
                    loService.IsRelatorio = true;
                    loService.CreatedUserId = loData.CreatedUserId;
                    loService.CreationDate = GetCurrentDateTime(clientId);
                    _dlProjectService.Add(loService);
                    // Records the initial service status in history; this timestamp uses
                    // DateTime.Now rather than the client-adjusted time used elsewhere in the
                    // method.
                    BLStatusHistory.InsertStatusHistory(null, null, loInspection.ProjectObjectId, loService.ProjectServiceId, Convert.ToInt32(BLStatusInformation.StatusInformation.PMG_SRV_NEW), DateTime.Now, 0, DateTime.MinValue, 0);
                    
                }
                loData.ProjectServiceId = loService.ProjectServiceId;
               
                BLSchedule loSchedule = new BLSchedule();
                Schedule loAgendamentor = new Schedule();
                loAgendamentor.AgendamentorId = loData.AgendamentorId;
                loAgendamentor.TechnicoId = loData.TechnicoId;
                loAgendamentor.ScheduleDate = loData.ScheduleDate;
                loAgendamentor.StartTime = loData.StartTime;
                loAgendamentor.EndTime = loData.EndTime;
                loAgendamentor.ReferenceNumber = loData.ReferenceNumber;
                loAgendamentor.CustomerReferenceNumber = loData.CustomerReferenceNumber;
                loAgendamentor.ProjectId = loData.ProjectId;
                
               // When validation returns false the method still returns normally, with no schedule
               // saved and AgendamentorId left as passed in.
               if (loSchedule.ValidateAgendamentor(clientId, languageId, verticalId, loAgendamentor))
                {
                    CH_tblAgendamentor loAgen = new CH_tblAgendamentor();
                    loAgen = _dlSchedule.GetSchedulebyId(loData.AgendamentorId);
                    if (loAgen == null)
                    {
                        loAgen = new CH_tblAgendamentor();
                        loAgen.AgendamentorId = 0;
                    }
                    loAgen.ProjectId = loData.ProjectId;
                    loAgen.ProjectObjectId = loData.ProjectObjectId;
                    loAgen.ProjectServiceId = loData.ProjectServiceId;
                    // The id is copied from loData, and add versus update below also follows the
                    // caller's AgendamentorId.
                    loAgen.AgendamentorId = loData.AgendamentorId;
                    loAgen.TechnicoId = loData.TechnicoId;
                    loAgen.ScheduleDate = loData.ScheduleDate;
                    loAgen.StartTime = loData.StartTime;
                    loAgen.EndTime = loData.EndTime;
                    loAgen.ReferenceNumber = loData.ReferenceNumber;
                    loAgen.CustomerReferenceNumber = loData.CustomerReferenceNumber;
                    loAgen.ID_PI_RequestType = loData.ID_PI_RequestType;
                    if (loData.AgendamentorId > 0)
                    { 
                        loAgen.ModifiedUserId = loData.ModifiedUserId;
                        loAgen.ModifiedDate = GetCurrentDateTime(clientId);
                        _dlSchedule.Update(loAgen);
                    }
                    else
                    {
                        loAgen.CreatedUserId = loData.CreatedUserId;
                        loAgen.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.SCH_NEW);
                        // New schedules are numbered per project object, as objects are per
                        // project: object code "PR7-05" with maximum row 1 gives Code "PR7-05-02".
                        loAgen.RowNo = _dlSchedule.GetMaximumRowNo(loData.ProjectObjectId) + 1;
                        loAgen.Code = _dlSchedule.GetProjectObjectCode(loData.ProjectObjectId) + "-" + string.Format("{0:00}", loAgen.RowNo);
                        loAgen.CreatedDate = GetCurrentDateTime(clientId);
                        loAgen.AgendamentorStatusId = 4;
                        _dlSchedule.Add(loAgen);
                        
                    }
                    // Runs after both add and update, so saving an existing schedule also sets its
                    // status to SCH_NEW.
                    if (loAgen.AgendamentorId > 0)
                    {
                        BLStatusMaintenance.UpdateStatus(loAgen.AgendamentorId, BLStatusInformation.StatusInformation.SCH_NEW);
                    }
                    // Timings are built from the entity values after AgendamentorId is known, so
                    // they attach to the schedule just written.
                    BLScheduleTimings loScheduleTimings = new BLScheduleTimings();
                    ScheduleTimings loAgendamentotiming = new ScheduleTimings();
                    loAgendamentotiming.AgendamentorId = loAgen.AgendamentorId;
                    loAgendamentotiming.ScheduleDate = loAgen.ScheduleDate;
                    loAgendamentotiming.StartTime = loAgen.StartTime;
                    loAgendamentotiming.EndTime = loAgen.EndTime;
                    loScheduleTimings.SaveScheduleTimings(clientId, languageId, verticalId, loAgendamentotiming);

                    loData.AgendamentorId = loAgen.AgendamentorId;
                }
                return loData;
            }
            catch (WebFaultException<ExceptionContainer> exCustom)
            {
                // WebFaultException<ExceptionContainer> faults are rethrown as they are, so they
                // are not wrapped a second time by the general handler.
                throw exCustom;
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with the method name as context.
                throw ExceptionContainer.PIException(ex, "SaveInspectionDetails");
            }
        }
    }
}
