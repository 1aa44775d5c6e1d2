/*
 * Maps project object rows between the data layer and the ProjectObjects model, and runs their
 * create, update, clone and delete flows. Reads fill a row with the establishment name and NIF,
 * location and rig descriptions, and the parent project record. Saves check the incoming model and
 * copy its fields onto a new or existing row. Client attribute settings can override some ids,
 * type "O" rows take their address data from the linked establishment, and new rows are numbered
 * within their project. The bulk save repeats that for each item and adds one new project service
 * and one new schedule, plus timings, email and notifications when a technician is given. Apart
 * from the unwrapped readers, exceptions other than WebFaultException are wrapped through
 * ExceptionContainer.PIException with the method name, and WebFaultException is rethrown
 * unchanged.
 */
#region Using Directives
using CH.Business;
using LORLARIA.Entity;
using PI.Utilities;
using static LORLARIA.Data.BaseData;
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

#endregion

namespace LORLARIA.Business
{
    /// <summary>
    ///  Business class for Project Objects
    /// </summary>
    public class BLProjectObjects : BaseBusiness
    {
        //
        // Initializing Data layer instances
        //

        #region Private Variables

        private readonly IDLSchedule _dlSchedule;
        /// <summary>
        /// Project service data layer, used only by SaveMultipleProjectObjects to store the service
        /// row it creates for each item.
        /// </summary>
        private readonly IDLProjectServices _dlProjectService;
        /// <summary>
        /// Main data layer for project object rows; most methods here read or write through it,
        /// including lookups, row numbering, project codes, inserts, updates and removals.
        /// </summary>
        private readonly IDLProjectObjects _dlProjectObj;
        /// <summary>
        /// Supplies client-level default ids (installation type, checklist, request type) that
        /// replace caller values whenever the attribute check reports the field as configured for
        /// table key "PO".
        /// </summary>
        private readonly IDLAttributes _dlAttributes;

        #endregion

        /// <summary>
        /// Each instance builds its own concrete data-layer objects, so nothing is injected and no
        /// state is shared between instances. Other business classes are created on demand inside
        /// the methods.
        /// </summary>
        public BLProjectObjects()
        {
            // The schedule data layer is used only by SaveMultipleProjectObjects, for schedule row
            // numbers, schedule codes and the schedule insert.
            _dlSchedule = new DLSchedule();
            _dlProjectService = new DLProjectServices();
            _dlProjectObj = new DLProjectObjects();
            _dlAttributes = new DLAttributes();
        }

        #region Get Methods

        /// <summary>
        ///  Get the project objects records based on the ID
        /// </summary>
        /// <param name="id">Long</param>
        /// <returns>ProjectObjects</returns>
        public ProjectObjects GetProjectObjectbyId(long id, int clientId)
        {
            // A WebFaultException passes through unchanged so an already-formatted fault reaches
            // the caller. Any other exception is wrapped with this method's name. The same pattern
            // repeats in most methods below.
            try
            {
                CH_tblProjectObjects loEntity = new CH_tblProjectObjects();
                // When no row matches the id, this default-constructed model is returned instead
                // of null, so the caller gets ProjectObjectId and every other mapped field at
                // their defaults.
                ProjectObjects loData = new ProjectObjects();

                loEntity = _dlProjectObj.GetProjectObjectbyId(id);

                if (loEntity != null)
                {
                    loData.ProjectObjectId = loEntity.ProjectObjectId;
                    loData.ProjectId = loEntity.ProjectId;
                    // The name and NIF come from the linked establishment through BLObject, not
                    // from the stored row's ObjectName. A null EstablishmentID is looked up as 0.
                    loData.ObjectName = new BLObject().GetObjectNamebyId(loEntity.EstablishmentID ?? 0);
                    loData.ObjectNIF = new BLObject().GetObjectNIFbyId(loEntity.EstablishmentID ?? 0);
                    loData.ParentId = loEntity.ParentId;
                    loData.GoObjectType = loEntity.GoObjectType;                //  === O (Object)  P (Project) ===//
                    loData.Address = loEntity.Address;
                    loData.Localidade = loEntity.Localidade;
                    loData.Lattitude = loEntity.Lattitude;
                    loData.Longitude = loEntity.Longitude;
                    loData.Conselho = loEntity.Conselho;
                    loData.Distrito = loEntity.Distrito;
                    loData.CodigoPostal = loEntity.CodigoPostal;
                    loData.CountryId = loEntity.CountryId;
                    loData.Observations = loEntity.Observations;
                    loData.NaturezaId = loEntity.NaturezaId;
                    loData.StartDate = loEntity.StartDate;
                    loData.EmailId = loEntity.EmailId;
                    loData.Phone = loEntity.Phone;
                    loData.EstablishmentID = loEntity.EstablishmentID;
                    loData.StatusID_PI_StatusInformation = loEntity.StatusID_PI_StatusInformation;
                    loData.RowNo = loEntity.RowNo;
                    loData.Code = loEntity.Code;
                    loData.INS_DIS_COUNT = loEntity.INS_DIS_COUNT;
                    loData.INS_NO_DISP_COUNT = loEntity.INS_NO_DISP_COUNT;
                    loData.REINS_DIS_COUNT = loEntity.REINS_DIS_COUNT;
                    loData.REINS_NO_DISP_COUNT = loEntity.REINS_NO_DISP_COUNT;
                    loData.TOTAL_COUNT = loEntity.TOTAL_COUNT;
                    loData.Source = loEntity.Source;
                    loData.CancelledReason = loEntity.CancelledReason;
                    loData.Erp_CompanyCode = loEntity.Erp_CompanyCode;
                    loData.ID_PI_Title = loEntity.ID_PI_Title;
                    loData.ID_PI_PostalCode = loEntity.ID_PI_PostalCode;
                    loData.RegionId_CH_tblMastRegions = loEntity.RegionId_CH_tblMastRegions;
                    loData.NIF = loEntity.NIF;
                    loData.DoorNo = loEntity.DoorNo;
                    loData.Floor = loEntity.Floor;
                    loData.Block = loEntity.Block;
                    loData.Erp_AddressCode = loEntity.Erp_AddressCode;
                    loData.Erp_ClientName = loEntity.Erp_ClientName;
                    loData.ID_PI_EconomicActivities_Brand = loEntity.ID_PI_EconomicActivities_Brand;
                    loData.IsAddressInherited = loEntity.IsAddressInherited;
                    loData.IsRelatorioapplicable = loEntity.IsRelatorioapplicable;
                    loData.ID_LocationMaster = loEntity.ID_LocationMaster;

                    // GetValueOrDefault(0) > 0 skips the lookup for null, zero or negative ids.
                    // For example, a null ID_LocationMaster leaves LocationMasterDescription
                    // unset, while 7 triggers GetLocationbyID(7) and copies its Description.
                    if (loEntity.ID_LocationMaster.GetValueOrDefault(0) > 0)
                    {
                        loData.LocationMasterDescription = new BLLocation().GetLocationbyID(loEntity.ID_LocationMaster.GetValueOrDefault()).Description;
                    }

                    loData.ID_RigMaster = loEntity.ID_RigMaster;

                    // Same rule as the location: the rig description is fetched only for a
                    // positive ID_RigMaster.
                    if (loEntity.ID_RigMaster.GetValueOrDefault(0) > 0)
                    {
                        loData.RigMasterDescription = new BLRig().GetRigByID(loEntity.ID_RigMaster.GetValueOrDefault()).Description;
                    }

                    // clientId is used only here, to load the parent project record into
                    // ProjectData for the row's ProjectId.
                    BLProjectBasics loBlProject = new BLProjectBasics();
                    loData.ProjectData = loBlProject.GetProjectbyId(loData.ProjectId, clientId);
                }

                return loData;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetProjectObjectbyId");
            }
        }

        #endregion

        #region Save Methods

        /// <summary>
        ///  Save the project objects records
        /// </summary>
        /// <param name="loData">ProjectObjects</param>
        /// <returns>ProjectObjectId</returns>
        public int SaveProjectObject(int clientId, int languageId, int verticalId, ProjectObjects loData)
        {
            try
            {
                // Rows whose type is not "P" must carry a non-empty name, a non-zero ProjectId and
                // a non-zero EstablishmentID, where null counts as 0. Type "P" rows skip this
                // check.
                if (loData.GoObjectType != "P")
                {
                    if (string.IsNullOrEmpty(loData.ObjectName) || loData.ProjectId == 0 || (loData.EstablishmentID ?? 0) == 0)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveProjectObject");
                    }
                }

                // This check applies to both types. A negative ProjectId gets past the object
                // check above, which only tests for 0, and is stopped here.
                if (loData.ProjectId <= 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ProjectNotCreate", "Please Create the Project"), "SaveProjectObject");
                }

                CH_tblProjectObjects loEntity = new CH_tblProjectObjects();
                // Loads the stored row for the incoming id. When none exists, a fresh entity with
                // id 0 is filled instead.
                loEntity = _dlProjectObj.GetProjectObjectbyId(loData.ProjectObjectId);

                if (loEntity == null)
                {
                    // INSERT
                    loEntity = new CH_tblProjectObjects();
                    loEntity.ProjectObjectId = 0;
                }

                // Turns a zero distributor id into null. This changes only the passed-in model;
                // the entity field copy below does not include this field.
                if (loData.ID_PI_Entity_Distributor == 0)
                {
                    loData.ID_PI_Entity_Distributor = null;
                }

                // The caller's values are copied first. Later steps overwrite some of them
                // (NaturezaId from attribute defaults, address fields from the establishment), so
                // this copy must stay before those steps.
                loEntity.ProjectId = loData.ProjectId;
                loEntity.ObjectName = loData.ObjectName;
                loEntity.Address = loData.Address;
                loEntity.Localidade = loData.Localidade;
                loEntity.Lattitude = loData.Lattitude;
                loEntity.Longitude = loData.Longitude;
                loEntity.Conselho = loData.Conselho;
                loEntity.Distrito = loData.Distrito;
                loEntity.CodigoPostal = loData.CodigoPostal;
                loEntity.CountryId = loData.CountryId;
                loEntity.Observations = loData.Observations;
                loEntity.EmailId = loData.EmailId;
                loEntity.Phone = loData.Phone;
                loEntity.EstablishmentID = loData.EstablishmentID;
                loEntity.ID_PI_Title = loData.ID_PI_Title;
                loEntity.ID_PI_PostalCode = loData.ID_PI_PostalCode;
                loEntity.RegionId_CH_tblMastRegions = loData.RegionId_CH_tblMastRegions;
                loEntity.NIF = loData.NIF;
                loEntity.DoorNo = loData.DoorNo;
                loEntity.Floor = loData.Floor;
                loEntity.Block = loData.Block;
                loEntity.ID_PI_EconomicActivities_Brand = loData.ID_PI_EconomicActivities_Brand;
                loEntity.IsAddressInherited = loData.IsAddressInherited;
                loEntity.IsRelatorioapplicable = loData.IsRelatorioapplicable;
                loEntity.ID_LocationMaster = loData.ID_LocationMaster;
                loEntity.ID_RigMaster = loData.ID_RigMaster;

                // "PO" is the table key used for the attribute check that decides whether
                // NaturezaId is taken from the client default.
                string sTableName = "PO";

                // When NaturezaId is configured as an attribute for "PO", the client's default
                // installation type replaces whatever the caller sent, and can be null.
                if (DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, sTableName, "NaturezaId"))
                {
                    int? objInstallationId = _dlAttributes.GetDefaultInstallationTypeForProject(clientId);
                    loEntity.NaturezaId = objInstallationId;
                }
                else
                {
                    loEntity.NaturezaId = loData.NaturezaId;
                }

                // For non-"P" rows, address, postal code ids, region, NIF, door, floor, block and
                // coordinates are overwritten from the establishment found by EstablishmentID.
                // Name and email are filled from it only when empty. Conselho, Distrito, CountryId
                // and Phone keep the caller's values. If no establishment is found, all caller
                // values stay.
                if (loData.GoObjectType.Trim() != "P")
                {
                    DLObject loDlObject = new DLObject();
                    PI_Establishment loEstablishment = new PI_Establishment();
                    loEstablishment = loDlObject.GetObjectbyId(loData.EstablishmentID ?? 0, clientId);

                    if (loEstablishment != null)
                    {
                        if (loEntity.ObjectName == null || string.IsNullOrEmpty(loEntity.ObjectName))
                        {
                            loEntity.ObjectName = loEstablishment.NameofEstablishment;
                        }

                        loEntity.Address = loEstablishment.Addresses;
                        loEntity.Localidade = loEstablishment.Location;
                        loEntity.CodigoPostal = loEstablishment.PostalCode;

                        if (string.IsNullOrEmpty(loEntity.EmailId))
                        {
                            loEntity.EmailId = loEstablishment.EMail;
                        }

                        loEntity.ID_PI_PostalCode = loEstablishment.ID_PI_PostalCode;
                        loEntity.RegionId_CH_tblMastRegions = loEstablishment.RegionId_CH_tblMastRegions;
                        loEntity.NIF = loEstablishment.NIF;
                        loEntity.DoorNo = loEstablishment.DoorNo;
                        loEntity.Floor = loEstablishment.Floor;
                        loEntity.Block = loEstablishment.Block;
                        loEntity.Lattitude = loEstablishment.Latitude;
                        loEntity.Longitude = loEstablishment.Longitude;
                    }
                }

                // Update versus insert is chosen by the incoming ProjectObjectId, not by whether
                // the lookup found a row. An update sets only the modified user and date on top of
                // the copied fields, so type, counts, row number, code, status and creation data
                // keep their stored values.
                if (loData.ProjectObjectId > 0)
                {
                    loEntity.ModifiedUserId = loData.ModifiedUserId;
                    loEntity.ModifiedDate = GetCurrentDateTime(clientId);
                    _dlProjectObj.Update(loEntity);  // UPDATE
                }
                else
                {
                    // PROJECT OBJECT
                    if (loData.GoObjectType.Trim() != "P")
                    {
                        // Every new non-"P" row is stored as type "O" whatever value arrived; for
                        // example "X" is saved as "O". It starts in NotScheduled status.
                        loEntity.GoObjectType = "O";
                        loEntity.INS_DIS_COUNT = loData.INS_DIS_COUNT;
                        loEntity.INS_NO_DISP_COUNT = loData.INS_NO_DISP_COUNT;
                        loEntity.REINS_DIS_COUNT = loData.REINS_DIS_COUNT;
                        loEntity.REINS_NO_DISP_COUNT = loData.REINS_NO_DISP_COUNT;
                        loEntity.TOTAL_COUNT = loData.TOTAL_COUNT;
                        // The new row is attached to the parent project object returned for its
                        // project.
                        loEntity.ParentId = _dlProjectObj.GetParentProjectObjectId(loData.ProjectId);
                        // RowNo is the project's highest RowNo plus one. The format pads to at
                        // least two digits: with project code "AB" and highest RowNo 4, the new
                        // row gets RowNo 5 and Code "AB-05"; RowNo 123 gives "AB-123".
                        loEntity.RowNo = _dlProjectObj.GetMaximumRowNo(loData.ProjectId) + 1;
                        loEntity.Code = _dlProjectObj.GetProjectCode(loData.ProjectId) + "-" + string.Format("{0:00}", loEntity.RowNo);
                        loEntity.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.NotScheduled);
                    }
                    else
                    {
                        // Project rows get the fixed RowNo 0 and Code "0", with no parent, counts
                        // or status set here.
                        loEntity.GoObjectType = "P";
                        loEntity.RowNo = 0;
                        loEntity.Code = "0";
                    }

                    // PROJECT 
                    loEntity.StartDate = GetCurrentDateTime(clientId);
                    // StartDate and CreationDate come from two separate GetCurrentDateTime calls
                    // in the client's time, so they can differ slightly.
                    loEntity.EndDate = null;
                    loEntity.CreatedUserId = loData.CreatedUserId;
                    loEntity.CreationDate = GetCurrentDateTime(clientId);
                    _dlProjectObj.Add(loEntity);  // INSERT
                }

                // Returns the id the entity holds after Update or Add. For an insert this is
                // whatever id Add leaves on the entity, or 0 if none is written back.
                return loEntity.ProjectObjectId;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "SaveProjectObject");
            }
        }

        /// <summary>
        ///  Save multiple project objects with their services and schedules
        /// </summary>
        /// <param name="loPOData">List of ProjectObjects</param>
        /// <returns>Schedule ids</returns>
        public List<int> SaveMultipleProjectObjects(int userId, int clientId, int languageId, int verticalId, int projectID, int checklistID, int ID_PI_RequestType, DateTime scheduleDate, DateTime startTime, DateTime endTime, List<ProjectObjects> loPOData, ref string errorCode)
        {
            // Items are processed one at a time in list order. Each goes through the object save,
            // a service insert, a schedule insert and, when a technician is given, timings and
            // messages. An exception on any item ends the loop and the method throws, so no id
            // list is returned even though earlier items were already passed to the data layer.
            try
            {
                // Collects one schedule id per item, in input order.
                List<int> returnScheduleIds = new List<int>();

                // SAVE THE MULTIPLE RECORDS 

                // SAVE PI_ProjectObjects RECORD

                //  === O (Object)  P (Project) ===//

                foreach (ProjectObjects loData in loPOData)
                {
                    // Same rules as SaveProjectObject, checked for each item only when the loop
                    // reaches it.
                    if (loData.GoObjectType != "P")
                    {
                        if (string.IsNullOrEmpty(loData.ObjectName) || loData.ProjectId == 0 || (loData.EstablishmentID ?? 0) == 0)
                        {
                            throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_Mandatory", "is Mandatory,Please Introduce a value."), "SaveMultipleProjectObjects");
                        }
                    }

                    if (loData.ProjectId <= 0)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ProjectNotCreate", "Please Create the Project"), "SaveMultipleProjectObjects");
                    }

                    // From here to the insert, the object save is the same as SaveProjectObject
                    // step for step, so a change to one flow has to be made in both to keep single
                    // and bulk saves alike.
                    CH_tblProjectObjects loEntity = new CH_tblProjectObjects();
                    loEntity = _dlProjectObj.GetProjectObjectbyId(loData.ProjectObjectId);

                    if (loEntity == null)
                    {
                        // INSERT
                        loEntity = new CH_tblProjectObjects();
                        loEntity.ProjectObjectId = 0;
                    }

                    if (loData.ID_PI_Entity_Distributor == 0)
                    {
                        loData.ID_PI_Entity_Distributor = null;
                    }

                    loEntity.ProjectId = loData.ProjectId;
                    loEntity.ObjectName = loData.ObjectName;
                    loEntity.Address = loData.Address;
                    loEntity.Localidade = loData.Localidade;
                    loEntity.Lattitude = loData.Lattitude;
                    loEntity.Longitude = loData.Longitude;
                    loEntity.Conselho = loData.Conselho;
                    loEntity.Distrito = loData.Distrito;
                    loEntity.CodigoPostal = loData.CodigoPostal;
                    loEntity.CountryId = loData.CountryId;
                    loEntity.Observations = loData.Observations;
                    loEntity.EmailId = loData.EmailId;
                    loEntity.Phone = loData.Phone;
                    loEntity.EstablishmentID = loData.EstablishmentID;
                    loEntity.ID_PI_Title = loData.ID_PI_Title;
                    loEntity.ID_PI_PostalCode = loData.ID_PI_PostalCode;
                    loEntity.RegionId_CH_tblMastRegions = loData.RegionId_CH_tblMastRegions;
                    loEntity.NIF = loData.NIF;
                    loEntity.DoorNo = loData.DoorNo;
                    loEntity.Floor = loData.Floor;
                    loEntity.Block = loData.Block;
                    loEntity.ID_PI_EconomicActivities_Brand = loData.ID_PI_EconomicActivities_Brand;
                    loEntity.IsAddressInherited = loData.IsAddressInherited;
                    loEntity.IsRelatorioapplicable = loData.IsRelatorioapplicable;
                    loEntity.ID_LocationMaster = loData.ID_LocationMaster;
                    loEntity.ID_RigMaster = loData.ID_RigMaster;

                    string sTableName = "PO";

                    if (DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, sTableName, "NaturezaId"))
                    {
                        int? objInstallationId = _dlAttributes.GetDefaultInstallationTypeForProject(clientId);
                        loEntity.NaturezaId = objInstallationId;
                    }
                    else
                    {
                        loEntity.NaturezaId = loData.NaturezaId;
                    }

                    // Same establishment override as the single save: the address block comes from
                    // the establishment, and name and email are filled from it only when empty.
                    if (loData.GoObjectType.Trim() != "P")
                    {
                        DLObject loDlObject = new DLObject();
                        PI_Establishment loEstablishment = new PI_Establishment();
                        loEstablishment = loDlObject.GetObjectbyId(loData.EstablishmentID ?? 0, clientId);

                        if (loEstablishment != null)
                        {
                            if (loEntity.ObjectName == null || string.IsNullOrEmpty(loEntity.ObjectName))
                            {
                                loEntity.ObjectName = loEstablishment.NameofEstablishment;
                            }

                            loEntity.Address = loEstablishment.Addresses;
                            loEntity.Localidade = loEstablishment.Location;
                            loEntity.CodigoPostal = loEstablishment.PostalCode;

                            if (string.IsNullOrEmpty(loEntity.EmailId))
                            {
                                loEntity.EmailId = loEstablishment.EMail;
                            }

                            loEntity.ID_PI_PostalCode = loEstablishment.ID_PI_PostalCode;
                            loEntity.RegionId_CH_tblMastRegions = loEstablishment.RegionId_CH_tblMastRegions;
                            loEntity.NIF = loEstablishment.NIF;
                            loEntity.DoorNo = loEstablishment.DoorNo;
                            loEntity.Floor = loEstablishment.Floor;
                            loEntity.Block = loEstablishment.Block;
                            loEntity.Lattitude = loEstablishment.Latitude;
                            loEntity.Longitude = loEstablishment.Longitude;
                        }
                    }

                    if (loData.ProjectObjectId > 0)
                    {
                        loEntity.ModifiedUserId = loData.ModifiedUserId;
                        loEntity.ModifiedDate = GetCurrentDateTime(clientId);
                        _dlProjectObj.Update(loEntity);  // UPDATE
                    }
                    else
                    {
                        // PROJECT OBJECT
                        if (loData.GoObjectType.Trim() != "P")
                        {
                            loEntity.GoObjectType = "O";
                            loEntity.INS_DIS_COUNT = loData.INS_DIS_COUNT;
                            loEntity.INS_NO_DISP_COUNT = loData.INS_NO_DISP_COUNT;
                            loEntity.REINS_DIS_COUNT = loData.REINS_DIS_COUNT;
                            loEntity.REINS_NO_DISP_COUNT = loData.REINS_NO_DISP_COUNT;
                            loEntity.TOTAL_COUNT = loData.TOTAL_COUNT;
                            loEntity.ParentId = _dlProjectObj.GetParentProjectObjectId(loData.ProjectId);
                            // Row numbers are read from the data layer for each item, so two new
                            // objects in one call get consecutive numbers only if each Add is
                            // visible to the next GetMaximumRowNo.
                            loEntity.RowNo = _dlProjectObj.GetMaximumRowNo(loData.ProjectId) + 1;
                            loEntity.Code = _dlProjectObj.GetProjectCode(loData.ProjectId) + "-" + string.Format("{0:00}", loEntity.RowNo);
                            loEntity.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.NotScheduled);
                        }
                        else
                        {
                            loEntity.GoObjectType = "P";
                            loEntity.RowNo = 0;
                            loEntity.Code = "0";
                        }

                        // PROJECT 
                        loEntity.StartDate = GetCurrentDateTime(clientId);
                        loEntity.EndDate = null;
                        loEntity.CreatedUserId = loData.CreatedUserId;
                        loEntity.CreationDate = GetCurrentDateTime(clientId);
                        _dlProjectObj.Add(loEntity);  // INSERT
                    }

                    // SAVE PI_ProjectObjects RECORD

                    // SAVE PI_ProjectServices
                    CH_tblProjectServices loServiceEntity = new CH_tblProjectServices();
                    // Every item gets a brand-new service row tied to the object just saved, even
                    // when that object was an update of an existing row.
                    loServiceEntity.ProjectServiceId = 0;
                    loServiceEntity.ProjectObjectId = loEntity.ProjectObjectId;
                    sTableName = "PO";

                    // The checklist is the client default when ServiceId is configured for "PO",
                    // with null mapped to 0. Otherwise it is the checklistID parameter, so all
                    // items in one call share the same checklist.
                    if (DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, sTableName, "ServiceId"))
                    {
                        int? objChecklistId = _dlAttributes.GetDefaultChecklistIdForProject(clientId);
                        loServiceEntity.ServiceId = objChecklistId ?? 0;
                    }
                    else
                    {
                        loServiceEntity.ServiceId = checklistID;
                    }

                    // Carga is read before the zero check below, so GetCarga also runs with
                    // ServiceId 0 just before the exception is thrown.
                    loServiceEntity.Carga = BLServiceTypes.GetCarga(loServiceEntity.ServiceId);

                    // A missing checklist stops the whole batch. The wrapped error names
                    // "SaveProjectService" as its source.
                    if (loServiceEntity.ServiceId == 0)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ChecklistMandatory", "Checklist is Mandatory,Please Introduce a value."), "SaveProjectService");
                    }

                    if (loServiceEntity.ProjectServiceId > 0)
                    {
                        loServiceEntity.CreationDate = GetCurrentDateTime(clientId);
                        loServiceEntity.CreatedUserId = loEntity.CreatedUserId;
                        _dlProjectService.Update(loServiceEntity);   // UPDATE
                    }
                    else
                    {
                        // A new service starts as NotScheduled with IsRelatorio true. After Add, a
                        // Created status history entry is written using the ProjectServiceId that
                        // Add leaves on the entity, stamped with DateTime.Now rather than the
                        // client time used elsewhere.
                        loServiceEntity.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.NotScheduled);
                        loServiceEntity.IsRelatorio = true;
                        loServiceEntity.CreatedUserId = loData.CreatedUserId;
                        loServiceEntity.CreationDate = GetCurrentDateTime(clientId);
                        _dlProjectService.Add(loServiceEntity);     // INSERT
                        BLStatusHistory.InsertStatusHistory(null, null, loServiceEntity.ProjectObjectId, loServiceEntity.ProjectServiceId, Convert.ToInt32(BLStatusInformation.StatusInformation.Created), DateTime.Now, 0);
                    }

                    // SAVE PI_ProjectServices

                    // SAVE PI_Schedule
                    CH_tblAgendamentor loScheduleEntity = new CH_tblAgendamentor();
                    PI_NotificationSetting loNSetting = new PI_NotificationSetting();
                    BLSchedule loObj = new BLSchedule();

                    // The schedule's ProjectId comes from the projectID parameter, not from the
                    // item's ProjectId. The technician, date and time window are also shared by
                    // every item in the call.
                    loScheduleEntity.ProjectId = projectID;
                    loScheduleEntity.ProjectObjectId = loEntity.ProjectObjectId;
                    loScheduleEntity.ProjectServiceId = loServiceEntity.ProjectServiceId;
                    loScheduleEntity.AgendamentorId = 0;
                    loScheduleEntity.TechnicoId = userId;
                    loScheduleEntity.ScheduleDate = scheduleDate;
                    loScheduleEntity.StartTime = startTime;
                    loScheduleEntity.EndTime = endTime;
                    sTableName = "PO";

                    // The request type follows the same rule: the client default inspection type
                    // when configured for "PO", otherwise the ID_PI_RequestType parameter.
                    if (DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, sTableName, "ID_PI_RequestType"))
                    {
                        long? objRequestTypeId = _dlAttributes.GetDefaultInspectionTypeForProject(clientId);
                        loScheduleEntity.ID_PI_RequestType = objRequestTypeId;
                    }
                    else
                    {
                        loScheduleEntity.ID_PI_RequestType = ID_PI_RequestType;
                    }

                    loScheduleEntity.CreatedUserId = loData.CreatedUserId;

                    // scheduleDate, startTime and endTime arrive as non-nullable DateTime values,
                    // so the null tests never hold and the status depends on userId alone. For
                    // example, userId 0 gives Pending and userId 12 gives
                    // ScheduledForCurrentSchedule.
                    if (loScheduleEntity.TechnicoId == null || loScheduleEntity.TechnicoId == 0 || loScheduleEntity.ScheduleDate == null || loScheduleEntity.StartTime == null || loScheduleEntity.EndTime == null)
                    {
                        loScheduleEntity.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.Pending);
                    }
                    else
                    {
                        loScheduleEntity.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.ScheduledForCurrentSchedule);
                    }

                    // Schedules are numbered per project object and coded from the object's code.
                    // If the object was coded "AB-05" and has no schedules yet, this one gets
                    // RowNo 1 and Code "AB-05-01".
                    loScheduleEntity.RowNo = _dlSchedule.GetMaximumRowNo(loEntity.ProjectObjectId) + 1;
                    loScheduleEntity.Code = _dlSchedule.GetProjectObjectCode(loEntity.ProjectObjectId) + "-" + string.Format("{0:00}", loScheduleEntity.RowNo);
                    loScheduleEntity.CreatedDate = GetCurrentDateTime(clientId);
                    loScheduleEntity.AgendamentorStatusId = 4;
                    _dlSchedule.Add(loScheduleEntity);  // INSERT


                    // UPDATE SCHEDULE STATUS

                    if (loScheduleEntity.AgendamentorId > 0)
                    {
                        if (loScheduleEntity.TechnicoId == null || loScheduleEntity.TechnicoId == 0 || loScheduleEntity.ScheduleDate == null || loScheduleEntity.StartTime == null || loScheduleEntity.EndTime == null)
                        {
                            BLStatusMaintenance.UpdateStatus(loScheduleEntity.AgendamentorId, BLStatusInformation.StatusInformation.Pending);
                        }
                        else
                        {
                            BLStatusMaintenance.UpdateStatus(loScheduleEntity.AgendamentorId, BLStatusInformation.StatusInformation.ScheduledForCurrentSchedule);
                        }
                    }

                    // SAVE PI_Schedule TECHNICIAN TIMING

                    if (loScheduleEntity.TechnicoId != null && loScheduleEntity.TechnicoId > 0 && loScheduleEntity.ScheduleDate != null && loScheduleEntity.StartTime != null && loScheduleEntity.EndTime != null)
                    {
                        BLScheduleTimings loObjScheduleTimings = new BLScheduleTimings();

                        ScheduleTimings loData1 = new ScheduleTimings();
                        loData1.AgendamentorId = loScheduleEntity.AgendamentorId;
                        loData1.ScheduleDate = loScheduleEntity.ScheduleDate;
                        loData1.StartTime = loScheduleEntity.StartTime;
                        loData1.EndTime = loScheduleEntity.EndTime;

                        loObjScheduleTimings.SaveScheduleTimings(clientId, languageId, verticalId, loData1);
                        // The schedule id is converted to int for SendEmail. "SCNEW" is the
                        // message key used for both the email and the notifications.
                        int iScheduleId = Convert.ToInt32(loData1.AgendamentorId);
                        bool? lnbEmail = loObj.SendEmail(iScheduleId, "SCNEW");

                        // The acting user is ModifiedUserId when set, otherwise CreatedUserId. It
                        // is passed as 0 when both are null.
                        int? loggedUserID = loScheduleEntity.ModifiedUserId != null ? loScheduleEntity.ModifiedUserId : loScheduleEntity.CreatedUserId;

                        // Notifications go out only when SendEmail returns true; a false or null
                        // result skips them.
                        if (lnbEmail == true)
                        {
                            loObj.SendNotifications(loData1.AgendamentorId, loScheduleEntity.TechnicoId, loggedUserID ?? 0, "SCNEW");
                        }
                    }

                    // The schedule id is recorded whether or not the timing block ran, so items
                    // saved with userId 0 still produce ids.
                    returnScheduleIds.Add(loScheduleEntity.AgendamentorId);
                    // SAVE PI_Schedule
                }

                return returnScheduleIds;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "SaveMultipleProjectObjects");
            }
        }

        #endregion

        #region Delete Methods

        /// <summary>
        ///  Delete project object records based on id
        /// </summary>
        /// <param name="id">long</param>
        /// <returns>boolean</returns>
        public bool DeleteProjectObject(long id)
        {
            try
            {
                // A non-positive id returns true without touching data, and so does an id with no
                // stored row. An existing dependency returns false before anything is removed.
                if (id > 0)
                {
                    if (_dlProjectObj.CheckDependencyforProjectObject(id) > 0)
                    {
                        // DEPENDENCY AVAILABLE 
                        return false;
                    }

                    CH_tblProjectObjects loEntity = new CH_tblProjectObjects();
                    loEntity = _dlProjectObj.GetProjectObjectbyId(id);

                    if (loEntity != null)
                    {
                        _dlProjectObj.Remove(loEntity);
                    }
                }

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception)
            {
                // Any exception other than WebFaultException is swallowed, so false means either a
                // dependency or a failure, and the caller cannot tell which.
                return false;
            }
        }

        #endregion

        #region Other Methods


        /// <summary>
        /// Removes all project objects of the project in one data-layer call. Unlike
        /// DeleteProjectObject it runs no dependency check. A non-positive ProjectID does nothing
        /// and still returns true.
        /// </summary>
        public bool DeleteProjectObjectbyProjectID(int ProjectID)
        {
            try
            {
                if (ProjectID > 0)
                {
                    _dlProjectObj.DeleteProjectObjectbyProjectID(ProjectID);
                }

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "DeleteProjectObjectbyProjectID");
            }
        }

        /// <summary>
        ///  Gets the project object records based on project id
        /// </summary>
        /// <param name="ProjectId">long</param>
        /// <returns>List<ProjectObjects></returns>
        public List<ProjectObjects> GetDataByProjectId(long ProjectId)
        {
            // Only eight fields are mapped from each row; every other field keeps whatever the
            // ProjectObjects constructor gives it. There is no try/catch here, so data-layer
            // exceptions reach the caller unwrapped.
            List<ProjectObjects> lstReturn = new List<ProjectObjects>();

            lstReturn = _dlProjectObj.GetDataByProjectId(ProjectId).Select(a => new ProjectObjects
            {
                EstablishmentID = a.EstablishmentID,
                ProjectObjectId = a.ProjectObjectId,
                ProjectId = a.ProjectId,
                ObjectName = a.ObjectName,
                GoObjectType = a.GoObjectType,
                NaturezaId = a.NaturezaId,
                ID_RigMaster = a.ID_RigMaster,
                ID_LocationMaster = a.ID_LocationMaster
            }).ToList();

            if (lstReturn != null)
            {
                return lstReturn;
            }
            else
            {
                return new List<ProjectObjects>();
            }
        }

        /// <summary>
        /// Returns the raw entity rows without mapping. CloneProjectObject changes these same
        /// instances and inserts them as copies.
        /// </summary>
        public List<CH_tblProjectObjects> GetDataByProjectObjectIds(long[] ProjectObjectIds)
        {
            List<CH_tblProjectObjects> lstProjectObjectIds = new List<CH_tblProjectObjects>();

            lstProjectObjectIds = _dlProjectObj.GetDataByProjectObjectIds(ProjectObjectIds);

            return lstProjectObjectIds;
        }

        /// <summary>
        /// To duplicate project objects
        /// </summary>
        /// <param name="ProjectObjectsIds"></param>
        /// <returns></returns>
        public bool CloneProjectObject(int clientId, int languageId, int verticalId, long[] ProjectObjectsIds, int LoginUserId, long EstablishmentID)
        {
            // Returns true when the whole clone finishes; every failure surfaces as an exception
            // instead of a false result.
            bool status = true;
            try
            {
                int iclonedId = 0;
                int iProjectObjectId = 0;
                long cloneProjectId = 0;
                BLProjectObjects objectBl = new BLProjectObjects();
                BLProjectServices serviceBl = new BLProjectServices();
                BLSchedule scheduleBL = new BLSchedule();
                BLCheckListExecutions checklistBL = new BLCheckListExecutions();
                BLContacts blCon = new BLContacts();
                Contacts sConEntity = new Contacts();
                List<CH_tblProjectObjects> lstProjectObject = new List<CH_tblProjectObjects>();
                // The source rows are loaded once, before any clone is inserted.
                lstProjectObject = GetDataByProjectObjectIds(ProjectObjectsIds);
                List<ProjectServices> lstService = new List<ProjectServices>();
                List<Schedule> lstSchedule = new List<Schedule>();
                // Whether contacts are copied is decided once per call, by the ContactRequired
                // flag of the Process attribute family.
                bool lbContactRequired = new BLAtttributeFamily().GetAttributeFamily(clientId, languageId, verticalId, LORLARIA.Data.BaseData.AttributeFamily.Process, 0, 0).ContactRequired;
                foreach (var est in lstProjectObject)
                {
                    // The source id is saved before it is zeroed, because the contact, service and
                    // schedule lookups below still need it.
                    iProjectObjectId = est.ProjectObjectId;
                    // Zeroing the id and reinserting the same entity creates a copy. Every clone
                    // is pointed at the EstablishmentID parameter, and all other fields keep the
                    // source values.
                    est.ProjectObjectId = 0;
                    est.EstablishmentID = EstablishmentID;
                    // Numbering is recomputed per clone as in SaveProjectObject. For a source
                    // "AB-03" in a project whose highest RowNo is 7, the clone gets RowNo 8 and
                    // Code "AB-08".
                    est.RowNo = _dlProjectObj.GetMaximumRowNo(est.ProjectId) + 1;
                    est.Code = _dlProjectObj.GetProjectCode(est.ProjectId) + "-" + string.Format("{0:00}", est.RowNo);
                    // The id returned by InsertData becomes the parent for the copied contact,
                    // services and schedules.
                    iclonedId = _dlProjectObj.InsertData(est);
                    if (lbContactRequired)
                    {
                        // The source contact is looked up with parent type "PO". It is copied only
                        // when found with a positive ID; its ID is reset to 0 and it is moved to
                        // the clone before saving.
                        sConEntity = blCon.GetContactbyParentId(iProjectObjectId, "PO");
                        if (sConEntity != null && sConEntity.ID > 0)
                        {
                            sConEntity.ID = 0;
                            sConEntity.ParentID = iclonedId;
                            blCon.SaveContact(sConEntity);
                        }
                    }

                    // Services are read from the source object, not from the clone.
                    lstService = new BLProjectServices().GetProjectServicebyProjectObjectId(iProjectObjectId);

                    foreach (ProjectServices item in lstService)	//CHECKLIST
                    {
                        // CloneProjectService returns the new service id as a long. The
                        // Convert.ToInt32 calls below throw OverflowException if that id is above
                        // int.MaxValue.
                        cloneProjectId = serviceBl.CloneProjectService(item.ProjectServiceId, iclonedId);     //EXISTINGSHEDULEID
                        // Schedules are read from the source service and each one is cloned into
                        // the new object and service.
                        lstSchedule = new BLSchedule().GetScheduleByServiceID(item.ProjectServiceId);

                        foreach (Schedule item2 in lstSchedule)	//CHECKLISTEXECUTION
                        {
                            long iScheduleId = scheduleBL.CloneSchedule(item2.AgendamentorId, iclonedId, Convert.ToInt32(cloneProjectId));    //EXISTINGSHEDULEID   
                            // The checklist execution is copied only when the schedule clone
                            // returned a positive id, so a failed schedule clone skips its
                            // execution data without stopping the loop.
                            if (iScheduleId > 0)
                            {
                                checklistBL.CloneCheckListExecution(item2.AgendamentorId, iScheduleId, Convert.ToInt32(cloneProjectId), clientId);    //EXISTINGSHEDULEID
                            }
                        }
                    }
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                status = false;
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                status = false;
                throw ExceptionContainer.PIException(loEx, "CloneProjectObject");
            }

            return status;
        }

        /// <summary>
        /// Checks that the object is not used by any project object
        /// </summary>
        /// <param name="ObjectID"></param>
        /// <returns></returns>
        public bool CheckObjectDependencyRecords(int ClientID, int VerticalID, int LanguageID, int ObjectID)
        {
            try
            {
                // Never returns false: it either returns true or throws the translated "Unable to
                // Delete" message when the count for ObjectID is above zero.
                if (_dlProjectObj.GetProjectObjectCountbyEstablishmentid(ObjectID) > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ObjectDependency", "Unable to Delete. Record used in Inspection data. Please delete related Inspection records"), "CheckObjectDependencyRecords");
                }

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "CheckObjectDependencyRecords");
            }
        }

        /// <summary>
        /// Update the Location and Rig ID.
        /// NEW FUNCTION ADDED TO UPDATE THE LOCATION AND RIG ID IN PROJECT OBJECT
        /// </summary>
        /// <param name="OldLocationID"></param>
        /// <param name="OldRigID"></param>
        /// <param name="NewLocationID"></param>
        /// <param name="NewRigID"></param>
        /// <returns></returns>
        public bool UpdateLocationRiginProjectObject(long OldLocationID, long OldRigID, long NewLocationID, long NewRigID)
        {

            try
            {
                List<CH_tblProjectObjects> lstProjectObjects = new List<CH_tblProjectObjects>();

                // Every returned row gets both new ids, even if only one of them differs from the
                // old value. The whole list is saved in one UpdateProjectObjects call; an empty
                // list is still passed, and the method returns true.
                lstProjectObjects = _dlProjectObj.GetTechnicianScheduledProjectObjects(OldLocationID, OldRigID);

                foreach (CH_tblProjectObjects po in lstProjectObjects)
                {
                    po.ID_RigMaster = NewRigID;
                    po.ID_LocationMaster = NewLocationID;
                }

                _dlProjectObj.UpdateProjectObjects(lstProjectObjects);

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "UpdateLocationRiginProjectObject");
            }
        }

        /// <summary>
        /// Gets the project object of the given object within the project
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public ProjectObjects GetProjectObjectbyObjectId(int projectId, long objectId, int clientId)
        {
            try
            {
                ProjectObjects data = new ProjectObjects();

                // Finds the project object id for the project and object pair. A null or zero
                // result returns an empty model; otherwise the full enriched model is built by
                // GetProjectObjectbyId.
                long? outputId = _dlProjectObj.GetProjectObjectbyObjectId(projectId, objectId);
                if (outputId.GetValueOrDefault(0) > 0)
                {
                    data = GetProjectObjectbyId(outputId.GetValueOrDefault(0), clientId);
                }

                return data;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> loWcfEx)
            {
                throw loWcfEx;
            }
            catch (Exception loEx)
            {
                throw ExceptionContainer.PIException(loEx, "GetProjectObjectbyObjectId");
            }
        }

        /// <summary>
        /// checks Inspection Created For Object or not
        /// </summary>
        /// <returns></returns>
        public long CheckInspectionCreatedForObject(long id)
        {
            // Passes the data-layer count through unchanged, with no exception wrapping.
            long inspectionCount = _dlProjectObj.CheckInspectionCreatedForObject(id);
            return inspectionCount;
        }

        /// <summary>
        /// Gets the static control values of the object
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns></returns>
        public Establishment GetStaticControlValues(long objectID)
        {
            PI_Establishment establishment = new PI_Establishment();
            Establishment output = new Establishment();

            // The result comes straight from the data layer. With no try/catch, exceptions reach
            // the caller unwrapped.
            output = _dlProjectObj.GetStaticControlValues(objectID);

            return output;
        }

        #endregion
    }
}
