/*
 * Loads and saves one inspection booking together with the project, site object, contact,
 * checklist service, schedule, timing and invoice address that belong to it.
 * GetAdvanceScheduleData reads a schedule by id and fills an AdvanceSchedule through a chain of
 * lookups, where each lookup uses ids found by the one before it. CreateAdvanceSchedule saves the
 * entities, project and contact, then the site and invoice objects, and then calls
 * CreateProjectObjectAndSchedule once, or once per generated unit. That private method writes the
 * project object, service, schedule and timing, and writes each new id back into the
 * AdvanceSchedule instance it shares with its caller. SaveInvoiceAddress saves an invoice entity
 * and object and points an existing schedule at that object. Only the save path uses the
 * data-layer fields; the read path and SaveInvoiceAddress go through business classes or a direct
 * context.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Advance Schedule
    /// </summary>
    public class BLAdvanceSchedule : BaseBusiness
    {
        #region Private Variable
        /// <summary>
        /// Project rows. CreateAdvanceSchedule uses this field to read the project by id, check the
        /// name for duplicates, and then add or update the row.
        /// </summary>
        private readonly IDLProjectBasics _dlProject;
        /// <summary>
        /// Used only to map a renamed object dictionary onto a PI_Establishment, so that the
        /// project object can copy its fields.
        /// </summary>
        private readonly IDLObject _dlObject;
        /// <summary>
        /// Project object rows. Besides lookups, adds and updates, this supplies the highest row
        /// number and the project code that a new row's Code is built from.
        /// </summary>
        private readonly IDLProjectObjects _dlProjectObjects;
        /// <summary>
        /// Project service rows, one per project object. CreateProjectObjectAndSchedule reads, adds
        /// or updates them.
        /// </summary>
        private readonly IDLProjectServices _dlProjectService;
        /// <summary>
        /// Schedule rows. It also supplies the row number and the project object code that a new
        /// schedule's Code is built from.
        /// </summary>
        private readonly IDLSchedule _dlSchedule;
        /// <summary>
        /// The timing row of a schedule. It is looked up by schedule id, not by its own id.
        /// </summary>
        private readonly IDLScheduleTimings _dlScheduleTiming;
        /// <summary>
        /// The project contact of type "P", written by CreateAdvanceSchedule.
        /// </summary>
        private readonly IDLContacts _dlContacts;
        /// <summary>
        /// Used only when a new project has no org hierarchy in the request, to read the user's
        /// organisation for the vertical.
        /// </summary>
        private readonly IDLUsers _dlUsers;
        #endregion

        #region Constructor

        /// <summary>
        /// Each instance builds its own concrete data-layer objects. The readonly fields are set
        /// only here, so swapping an implementation means changing this constructor.
        /// </summary>
        public BLAdvanceSchedule()
        {
            // Eight data-layer objects are created for every BLAdvanceSchedule, including
            // instances that only read data or save an invoice address and never use them.
            _dlProject = new DLProjectBasics();
            _dlObject = new DLObject();
            _dlProjectObjects = new DLProjectObjects();
            _dlProjectService = new DLProjectServices();
            _dlSchedule = new DLSchedule();
            _dlScheduleTiming = new DLScheduleTimings();
            _dlContacts = new DLContacts();
            _dlUsers = new DLUsers();
        }
        #endregion
        #region Public Method

        /// <summary>
        /// GetAdvanceScheduleData
        /// </summary>
        /// <param name="ClientId"></param>
        /// <param name="VerticalId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="UserId"></param>
        /// <param name="ScheduleId"></param>
        /// <returns></returns>
        public AdvanceSchedule GetAdvanceScheduleData(int ClientId, int VerticalId, int LanguageId, int UserId, long ScheduleId)
        {
            // Every step runs inside this try, so any failure other than an already wrapped fault
            // comes out as a PIException tagged with this method's name.
            try
            {
                // The result is built step by step. Later blocks read ids that earlier blocks
                // wrote into dbAO, so moving a block can leave its guard id unset.
                AdvanceSchedule dbAO = new AdvanceSchedule();
                
                // With a ScheduleId of 0 or less, an empty object is returned with default values.
                if (ScheduleId > 0)
                {
                    // If this returns null, none of the schedule fields are copied. ProjectId and
                    // ProjectObjectId then keep what the new AdvanceSchedule holds, which decides
                    // whether the project and site blocks below run.
                    BLAgendamentor objAgend = new BLAgendamentor().GetAgendamentor(ScheduleId);

                    if (objAgend != null)
                    {
                        // These copies supply the ids that the rest of the method depends on:
                        // ProjectId, ProjectObjectId, ProjectServiceId and AgendamentorId.
                        dbAO.ProjectId = objAgend.dbProjectId;
                        dbAO.ProjectObjectId = objAgend.dbProjectObjectId;
                        dbAO.ProjectServiceId = objAgend.dbProjectServiceId;
                        dbAO.AgendamentorId = objAgend.dbAgendamentorId; ;
                        dbAO.PrefernceDate = objAgend.dbPreferencedDate;
                        dbAO.InspectionTypeId = objAgend.dbID_PI_RequestType;
                        // A null flag on the schedule is read as false, so DistributorRequired is
                        // never left unset here.
                        dbAO.DistributorRequired = objAgend.dbDistributorRequired.GetValueOrDefault(false);
                        dbAO.ConsumerNo = objAgend.dbConsumerNo;
                        dbAO.SupplierNo = objAgend.dbSupplierNo;
                        dbAO.DistributorVisitDate = objAgend.dbDistributorVisitDate;
                        dbAO.ScheduleDate = objAgend.dbScheduleDate;
                        dbAO.StartTime = objAgend.dbStartTime;
                        dbAO.EndTime = objAgend.dbEndTime;
                        dbAO.TechnicoId = objAgend.dbTechnicoId;
                        dbAO.ID_PI_Entity_Distributor = objAgend.dbID_PI_Entity_Distributor;
                        dbAO.ServiceNo = objAgend.dbServiceNo;
                        dbAO.ScheduleCode = objAgend.dbCode;
                        
                        // Price and VAT are copied only when the schedule has them. Otherwise the
                        // PriceWithVAT formula below works on whatever defaults dbAO already
                        // holds.
                        if (objAgend.dbPrice.HasValue)
                        {
                            dbAO.PriceWithoutVAT = objAgend.dbPrice.Value;
                        }
                        if (objAgend.dbVATPercent.HasValue)
                        {
                            dbAO.VATPercent = objAgend.dbVATPercent.Value;
                        }
                        // VAT is rounded to 3 places first, then the sum to 2. Example: 33.33 at
                        // 23% gives 7.6659, which rounds to 7.666, and 40.996 then rounds to
                        // 41.00.
                        dbAO.PriceWithVAT = Math.Round(Math.Round(dbAO.PriceWithoutVAT * dbAO.VATPercent / 100, 3) + dbAO.PriceWithoutVAT, 2);
                        // The invoice object id is copied only when set. Its presence is what the
                        // site block later compares against ObjectId.
                        if (objAgend.dbID_Establishment_InvoiceAddress != null)
                        {
                            dbAO.InvoiceObjectId = objAgend.dbID_Establishment_InvoiceAddress;
                        }
                    }
                    // These lookups run in order because each one feeds ids to the next: the
                    // schedule gives project and site ids, the site gives the object id, and the
                    // object gives the entity.
                    if (dbAO.ProjectId > 0)
                    {
                        // Only the first project returned for this id is used; any other matches
                        // are ignored.
                        BLProjects objProjects = BLProjects.GetProjects(dbAO.ProjectId).FirstOrDefault();
                        if (objProjects != null)
                        {
                            // dbAO.ClientId comes from the project row. The ClientId parameter is
                            // a separate value, and the attribute lookups further down use the
                            // parameter, not this one.
                            dbAO.ClientId = Convert.ToInt64(objProjects.dbClientId);
                            // The client name is filled only when the client is found. Otherwise
                            // ClientName keeps its default while the other project fields are
                            // still copied.
                            BLClients objClient = new BLClients().GetClient(dbAO.ClientId).FirstOrDefault(); ;
                            if (objClient != null)
                            {
                                dbAO.ClientName = objClient.dbClientName;
                            }
                            dbAO.ProjectCode = objProjects.dbProjectCode;
                            dbAO.ProductId = objProjects.dbPIServiceTypeID;
                            dbAO.GasTypeId = objProjects.dbID_PI_GasType;
                            // This is the project's entity. The contact lookup below still uses
                            // it, but the establishment lookup later replaces it when an
                            // establishment is found.
                            dbAO.EntityId = objProjects.dbEntityId_PI_Entity;
                            dbAO.ProjectShortName = objProjects.dbProjectShortName;
                            dbAO.RequestedDate = objProjects.dbRequestDate;
                            dbAO.ID_PI_OrgHierarchy = objProjects.dbID_PI_OrgHierarchy;
                        }
                    }
                    // The site block needs the project object id from the schedule, so it is
                    // skipped when the schedule gave none.
                    if (dbAO.ProjectObjectId > 0)
                    {
                        // Only project objects of type "O" count as the site. Other types are
                        // ignored.
                        CH.Business.BLProjectObjects objProjectObjects = CH.Business.BLProjectObjects.GetProjectObjectForEdit(dbAO.ProjectObjectId)
                            .Where(a => a.dbGoObjectType.Trim() == "O").FirstOrDefault(); ;
                        if (objProjectObjects != null)
                        {
                            // ObjectId set here is what the contact lookup, the object attribute
                            // lookup and the establishment lookup below rely on.
                            dbAO.ObjectId = objProjectObjects.dbEstablishmentId;
                            dbAO.ObjectTypeId = objProjectObjects.dbNaturezaId;
                            dbAO.TradingComapnyId = objProjectObjects.dbID_PI_Entity_Comercializadora;
                            dbAO.ProjectObjectCode = objProjectObjects.dbCode;
                            dbAO.ObjectName = objProjectObjects.dbObjectName;
                            dbAO.NIF = objProjectObjects.dbNIF;
                            // The address parts are joined with commas, and null parts leave empty
                            // slots between them.
                            dbAO.Address = objProjectObjects.dbAddress + "," + objProjectObjects.dbDoorNo + "," + objProjectObjects.dbFloor + "," + objProjectObjects.dbBlock;
                        }
                        // With no invoice id on the schedule, ChangeInvoiceAddress stays false and
                        // the invoice details below are never loaded.
                        if (dbAO.InvoiceObjectId != null)
                        {
                            // The invoice address counts as changed only when it points at a
                            // different object than the site.
                            if (dbAO.InvoiceObjectId != dbAO.ObjectId)
                            {
                                dbAO.ChangeInvoiceAddress = true;
                            }
                        }
                    }

                    // The contact is looked up from the ids gathered so far. Any missing id is
                    // passed as 0, and EntityId is still the project's value at this point.
                    BLContacts dbContact = new BLContacts();
                    // If ObjectId is still null, for example because the project object was not of
                    // type "O", the lookup runs with object id 0.
                    BLContacts objContact = dbContact.GetContactForInspection(dbAO.ProjectId, dbAO.ObjectId.GetValueOrDefault(0), dbAO.EntityId.GetValueOrDefault(0), dbAO.ProjectObjectId);
                    if (objContact != null)
                    {
                        dbAO.ContactName = objContact.dbContactName;
                        dbAO.ContactTelephone = objContact.dbTelephone;
                        dbAO.ContactEmail = objContact.dbEMail;
                        dbAO.ContactRemarks = objContact.dbObservations;
                    }

                    // A null service id is passed as 0. The service's ServiceId comes back as
                    // CheckListId, the same field that CreateProjectObjectAndSchedule stores as
                    // the service's ServiceId.
                    BLProjectServices objProjectService = BLProjectServices.GetProjectServiceDetails(dbAO.ProjectServiceId.GetValueOrDefault(0));
                    if (objProjectService != null)
                    {
                        dbAO.CheckListId = objProjectService.dbServiceId;
                    }

                    // These two helpers are shared by the site branch and the invoice branch
                    // below.
                    BLObject objObj = new BLObject();
                    BLEntity objEnt = new BLEntity();
                    // Object and entity attribute lists are loaded only when a site object id is
                    // known. Otherwise lstObjectDetails and lstEntityDetails stay as the new
                    // object left them.
                    if (dbAO.ObjectId.GetValueOrDefault() > 0)
                    {
                        // The attribute dictionary is turned into a CustomDictionary list, the
                        // same shape CreateAdvanceSchedule receives back in lstObjectDetails.
                        dbAO.lstObjectDetails = ConvertDictionaryToCustomDictionary(objObj.GetObjectbyId(ClientId, LanguageId, VerticalId, AttributeFamily.Object, dbAO.ObjectId.GetValueOrDefault(0), dbAO.AgendamentorId.GetValueOrDefault(0)));

                        // Only the first establishment for this object and client is used.
                        BLEstablishment objEstablishment = new BLEstablishment().GetEstablishment(dbAO.ObjectId.GetValueOrDefault(0), ClientId).FirstOrDefault();
                        if (objEstablishment != null)
                        {
                            // The establishment's entity replaces the project's EntityId that was
                            // read earlier.
                            dbAO.EntityId = objEstablishment.dbID_PI_Entity;
                            dbAO.EntityName = objEstablishment.dbEntityName;
                            // A null EntityId fails this test, so .Value below is only read when a
                            // positive id is present.
                            if (dbAO.EntityId > 0)
                            {
                                dbAO.lstEntityDetails = ConvertDictionaryToCustomDictionary(objEnt.GetEntitybyId(ClientId, LanguageId, VerticalId, AttributeFamily.Entity, dbAO.EntityId.Value));
                            }
                        }
                    }
                    // The invoice data is loaded only when the invoice object differs from the
                    // site, as decided in the site block.
                    if (dbAO.ChangeInvoiceAddress)
                    {
                        // The invoice object is read under the InvoiceObject attribute family, so
                        // its dictionary keys may differ from those of the site object.
                        dbAO.lstInVoiceObjectDetails = ConvertDictionaryToCustomDictionary(objObj.GetObjectbyId(ClientId, LanguageId, VerticalId, AttributeFamily.InvoiceObject, dbAO.InvoiceObjectId.GetValueOrDefault(0), dbAO.AgendamentorId.GetValueOrDefault(0)));

                        BLEstablishment objInvoiceEstablishment = new BLEstablishment().GetEstablishment(dbAO.InvoiceObjectId.GetValueOrDefault(0), ClientId).FirstOrDefault();
                        if (objInvoiceEstablishment != null)
                        {
                            // These invoice fields come from the invoice establishment and are
                            // only filled when it is found.
                            dbAO.InvoiceEntityId = objInvoiceEstablishment.dbID_PI_Entity;
                            dbAO.InvoiceEntityName = objInvoiceEstablishment.dbEntityName;
                            dbAO.InvoiceNIF = objInvoiceEstablishment.dbEntityNIF;
                            dbAO.InvoiceObjectName = objInvoiceEstablishment.dbNameofEstablishment;
                            // The invoice address is built the same way as the site address, so
                            // null parts leave empty slots between commas.
                            dbAO.InvoiceAddress = objInvoiceEstablishment.dbAddresses + "," + objInvoiceEstablishment.dbDoorNo + "," + objInvoiceEstablishment.dbFloor + "," + objInvoiceEstablishment.dbBlock;
                            if (dbAO.InvoiceEntityId > 0)
                            {
                                // The invoice entity's attributes are loaded under the
                                // InvoiceEntity family and only for a positive id.
                                dbAO.lstInvoiceEntityDetails = ConvertDictionaryToCustomDictionary(objEnt.GetEntitybyId(ClientId, LanguageId, VerticalId, AttributeFamily.InvoiceEntity, dbAO.InvoiceEntityId));
                            }
                        }
                    }
                }

                // For a ScheduleId of 0 or less, this returns the object exactly as it was
                // constructed.
                return dbAO;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> wex)
            {
                // Faults that were already wrapped are rethrown as they are, so they are not
                // wrapped a second time below.
                throw wex;
            }
            catch (Exception ex)
            {
                // Other exceptions are wrapped with this method's name, so callers always get the
                // same fault type.
                throw CH.Business.ExceptionContainer.PIException(ex, "GetAdvanceScheduleData");
            }
        }
        /// <summary>
        /// CreateAdvanceSchedule
        /// </summary>
        /// <param name="advanceSchedule"></param>
        /// <param name="ClientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="LanguageId"></param>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool CreateAdvanceSchedule(AdvanceSchedule advanceSchedule, int ClientId, int verticalId, int LanguageId, int UserId)
        {
            // Work done before a failure is not rolled back here: entities, the project or the
            // contact may already be saved when a later step throws.
            try
            {
                //Entity
                long entityId = 0;
                // Both ids are passed on below. entityId goes into the site dictionaries and into
                // each CreateProjectObjectAndSchedule call, and InvoiceEntityId goes into the
                // invoice dictionaries.
                long InvoiceEntityId = 0;
                // The entities are saved first, because their ids are written into the object
                // dictionaries below. An id stays 0 when its list is empty.
                if (advanceSchedule.lstEntityDetails != null && advanceSchedule.lstEntityDetails.Count > 0)
                {
                    // SaveEntity's return value is the entity id that the site object dictionaries
                    // are given.
                    entityId = new BLEntity().SaveEntity(ClientId, LanguageId, verticalId, UserId, AttributeFamily.Entity, advanceSchedule.lstEntityDetails);
                }
                if (advanceSchedule.lstInvoiceEntityDetails != null && advanceSchedule.lstInvoiceEntityDetails.Count > 0)
                {
                    InvoiceEntityId = new BLEntity().SaveEntity(ClientId, LanguageId, verticalId, UserId, AttributeFamily.InvoiceEntity, advanceSchedule.lstInvoiceEntityDetails);
                }
                //Project
                CH_tblProjectBasics objProjectBasics = new CH_tblProjectBasics();
                // For a new booking, ProjectId is 0 and the null check below supplies a fresh row,
                // so add and edit share the field assignments that follow.
                objProjectBasics = _dlProject.GetProjectbyId(advanceSchedule.ProjectId, ClientId);
                BLProjectBasics objBLProjectBasics = new BLProjectBasics();
                // Without this, a missing project row would fail on the first field assignment.
                if (objProjectBasics == null)
                {
                    objProjectBasics = new CH_tblProjectBasics();
                }
                // When the short name is blank, "Test Project" is written into the request and
                // then copied onto the project below.
                if (advanceSchedule.ProjectShortName == null || advanceSchedule.ProjectShortName == "")
                {
                    advanceSchedule.ProjectShortName = "Test Project";
                }
                else
                {
                    objProjectBasics.ProjectShortName = advanceSchedule.ProjectShortName;
                }
                // This assignment runs in both branches, so the project's short name always ends
                // up equal to the request's, after the blank case has been replaced.
                objProjectBasics.ProjectShortName = advanceSchedule.ProjectShortName;
                objProjectBasics.ClientId = ClientId;
                // The project's entity comes from the request's EntityId, not from the entityId
                // saved above. Only the object dictionaries get the saved id.
                objProjectBasics.EntityId_PI_Entity = advanceSchedule.EntityId;
                objProjectBasics.PIServiceTypeID = advanceSchedule.ProductId; 
                // A gas type of 0 becomes null, so the column is not saved with a 0 value.
                if (advanceSchedule.GasTypeId == 0)
                {
                    advanceSchedule.GasTypeId = null;
                }
          
                objProjectBasics.ID_PI_GasType = advanceSchedule.GasTypeId; 
                // PublishStatus is set to "U" on every save, whether the project is being created
                // or edited.
                objProjectBasics.PublishStatus = "U";
                //  CreateProject
                if (advanceSchedule.ProjectId > 0)
                {
                    // In edit mode only the modifier and date are added. Code, name, status and
                    // the creation fields keep their stored values.
                    objProjectBasics.ModifierUserId = UserId;
                    objProjectBasics.ModifiedDate = GetCurrentDateTime(ClientId);
                    // When editing, a duplicate name returns false without saving. When creating,
                    // the same check throws instead.
                    if (_dlProject.CheckDuplicationForProjects(objProjectBasics.ProjectId, objProjectBasics.ProjectName, ClientId) > 0)
                    {

                        return false;
                    }
                    // The project update happens after the entity saves, so a false return here
                    // still leaves those entities saved.
                    _dlProject.Update(objProjectBasics);
                }
                else
                {
                    DocNoManagerMaster objDocNoManagerMaster = new DocNoManagerMaster();
                    if (string.IsNullOrEmpty(advanceSchedule.ProjectCode))
                    {
                        // A project code is only generated when none is given. A given code is
                        // copied onto the new project.
                        objProjectBasics.ProjectCode = objDocNoManagerMaster.GetDocumentNumberBasedonYear(CH.Business.BaseBusiness.DocumentType.PRO.ToString(), UserId, objProjectBasics.CreationDate.HasValue ? objProjectBasics.CreationDate.GetValueOrDefault() : System.DateTime.Now, DateTime.Now, advanceSchedule.ProductId.GetValueOrDefault(), ClientId, DateTime.Now,"", Convert.ToInt64(objProjectBasics.EntityId_PI_Entity.GetValueOrDefault()),null);
                    }
                    else
                    {
                        objProjectBasics.ProjectCode = advanceSchedule.ProjectCode;
                    }
                    // A new project starts with all four of these flags false.
                    objProjectBasics.Cancelled = false;
                    objProjectBasics.IsTaxadeUrgencia = false;
                    objProjectBasics.IsTraducao = false;
                    objProjectBasics.IsRelatorioProjectLevel = false;
                    // A new project's name equals its code, so the duplicate check on the name
                    // also checks the code.
                    objProjectBasics.ProjectName = objProjectBasics.ProjectCode;
                    // A new project starts as PlannedUnfinalized.
                    objProjectBasics.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.PlannedUnfinalized);
                    objProjectBasics.CreatorUserId = UserId;
                    // The creating user is also recorded as the commercial manager.
                    objProjectBasics.GestorCommercialId = UserId;
                    objProjectBasics.CreationDate = GetCurrentDateTime(ClientId);
                    objProjectBasics.RequestDate = GetCurrentDateTime(ClientId);
                    objProjectBasics.StartDate = GetCurrentDateTime(ClientId);
                    // If the request has no org hierarchy, the user's organisation for this
                    // vertical is used, or 0 when there is none.
                    if (advanceSchedule.ID_PI_OrgHierarchy > 0)
                    {
                        objProjectBasics.ID_PI_OrgHierarchy = advanceSchedule.ID_PI_OrgHierarchy;
                    }else
                    objProjectBasics.ID_PI_OrgHierarchy = _dlUsers.GetEmployeeOrganizationID(UserId, verticalId).GetValueOrDefault(0);
                    // The project's code is its name at this point, so this rejects a duplicate
                    // code and reports it with the project-code message.
                    if (_dlProject.CheckDuplicationForProjects(objProjectBasics.ProjectId, objProjectBasics.ProjectName, ClientId) > 0)
                    {
                        throw CH.Business.ExceptionContainer.PIException(Translation.GetString("msg_DuplicateProjectCode", "Project Code is already in use. Please try some other Code"), "SaveQuickProject");
                    }
                    // Add gives objProjectBasics its ProjectId, and SaveProjectObject receives
                    // that new id together with the name.
                    _dlProject.Add(objProjectBasics);
                    objBLProjectBasics.SaveProjectObject(ClientId, LanguageId, verticalId, objProjectBasics.ProjectId, objProjectBasics.ProjectName);
                }
                // After Add, ProjectId holds the new id, which the contact, site and schedule
                // steps below depend on.
                advanceSchedule.ProjectId = objProjectBasics.ProjectId;
                //Save Contact
                PI_Contacts objPIContacts = new PI_Contacts();
                // There is one contact per project, with type "P". An existing contact is updated,
                // and if none exists a main contact is added.
                objPIContacts = _dlContacts.GetContactbyParentId(advanceSchedule.ProjectId, "P");
                // When no "P" contact exists for the project, a new one is built and the fields
                // below fill it.
                if (objPIContacts == null)
                {
                    objPIContacts = new PI_Contacts();
                }
                // Contact name, phone, e-mail and remarks are always overwritten from the request,
                // null values included.
                objPIContacts.ContactName = advanceSchedule.ContactName;
                objPIContacts.Telephone = advanceSchedule.ContactTelephone;
                objPIContacts.EMail = advanceSchedule.ContactEmail;
                objPIContacts.Observations = advanceSchedule.ContactRemarks;
                // An ID above 0 means the contact came from the database, so it is updated.
                // Otherwise it is added.
                if (objPIContacts.ID > 0)
                {
                    objPIContacts.ModifiedDate = GetCurrentDateTime(ClientId);
                    objPIContacts.ModifiedUserId = UserId;
                    _dlContacts.Update(objPIContacts);
                }
                else
                {
                    objPIContacts.CreationDate = GetCurrentDateTime(ClientId);
                    objPIContacts.CreatedUserId = UserId;
                    // A newly added contact is the main contact, of type "P", with the project as
                    // its parent and an empty role.
                    objPIContacts.IsMainContact = true;
                    objPIContacts.Type = "P";
                    objPIContacts.ParentID = advanceSchedule.ProjectId;
                    objPIContacts.Role = "";
                    _dlContacts.Add(objPIContacts);
                }
                // CreateServiceObject
                bool flag = true;
                // i counts passes across all items and is never reset per item, so "first pass"
                // means only the first unit of the first item. For example, items with GenerateQty
                // 1 and 0 give passes i = 1, 2, 3, and only i = 1 keeps the loaded IDs.
                int i = 1;
                // With a list of several site objects, one project object, service and schedule is
                // made per generated unit. Without one, a single set is made.
                if (advanceSchedule.lstMultipleProjectObjects != null && advanceSchedule.lstMultipleProjectObjects.Count > 0)
                {
                    // The same advanceSchedule and the same dictionary lists are reused on every
                    // pass. Each pass overwrites values in place instead of copying them.
                    foreach (MultipleProjectObjects item in advanceSchedule.lstMultipleProjectObjects)
                    {
                        // The loop runs from 0 to GenerateQty inclusive, so each item makes
                        // GenerateQty + 1 inspections. A GenerateQty of 0 still makes one.
                        for (int j = 0; j <= item.GenerateQty; j++)
                        {
                            // Without object details, no site object is saved on the pass, and
                            // ObjectId keeps its previous value.
                            if (advanceSchedule.lstObjectDetails != null && advanceSchedule.lstObjectDetails.Count > 0)
                            {
                                foreach (CustomDictionary entVal in advanceSchedule.lstObjectDetails)
                                {
                                    // These key matches use Contains, so any key holding the
                                    // substring is overwritten, not only the exact column.
                                    if (entVal.Key.Contains("ID_PI_Entity"))
                                    {
                                        // Every site object is linked to the entity saved at the
                                        // start, or to 0 when no entity list was sent.
                                        entVal.Value = entityId;
                                    }

                                    if (entVal.Key.Contains("NaturezaId_CH_tblMastNatureza"))
                                    {

                                        // Each item brings its own nature and asset number, so
                                        // units of different items get different values in the
                                        // same shared dictionary.
                                        entVal.Value = item.NaturazaId;
                                    }

                                    if (entVal.Key.ToUpper().Contains("ASSETNUMBER"))
                                    {

                                        entVal.Value = item.AssetNumber;
                                    }
                                    // From the second pass on, the shared object dictionary has
                                    // its ID reset to 0, so SaveObject gets no existing row id for
                                    // each extra inspection. The first pass keeps the loaded ID.
                                    if (i > 1 && entVal.Key.ToUpper().Equals("ID"))
                                    {
                                        entVal.Value = 0;
                                    }
                                }

                                // ObjectId is replaced by the id of the object just saved, which
                                // the invoice fallback and the project object then use.
                                long objId = new BLObject().SaveObject(ClientId, LanguageId, verticalId, UserId, advanceSchedule.lstObjectDetails, AttributeFamily.Object);
                                advanceSchedule.ObjectId = objId;
                            }
                            // When every inspection uses the same invoice object, the invoice
                            // address is saved only on the first pass. Later passes keep the
                            // invoice object saved on the first pass.
                            if ((i == 1 || advanceSchedule.IsAllInspectionsUseSameInvoiceObject == false)
                                && advanceSchedule.ChangeInvoiceAddress
                                && advanceSchedule.lstInVoiceObjectDetails != null && advanceSchedule.lstInVoiceObjectDetails.Count > 0)
                            {
                                foreach (CustomDictionary entVal in advanceSchedule.lstInVoiceObjectDetails)
                                {
                                    if (entVal.Key.Contains("ID_PI_Entity"))
                                    {
                                        // The invoice object is linked to the invoice entity saved
                                        // at the start, or to 0 when no invoice entity list was
                                        // sent.
                                        entVal.Value = InvoiceEntityId;
                                    }

                                    if (entVal.Key.Contains("NaturezaId_CH_tblMastNatureza"))
                                    {

                                        // ObjectTypeId is only set from the item further down, so
                                        // on pass 1 this is the request's value and on later
                                        // passes it is the previous pass's item nature.
                                        entVal.Value = advanceSchedule.ObjectTypeId;
                                    }
                                    // An ID of 0 here keeps later passes from reusing the invoice
                                    // row saved on an earlier pass.
                                    if (i > 1 && entVal.Key.ToUpper().Equals("ID"))
                                    {
                                        entVal.Value = 0;
                                    }
                                }

                                long objId = new BLObject().SaveObject(ClientId, LanguageId, verticalId, UserId, advanceSchedule.lstInVoiceObjectDetails, AttributeFamily.InvoiceObject);
                                // The saved invoice object id is what the schedule stores as its
                                // invoice address.
                                advanceSchedule.InvoiceObjectId = objId;
                            }
                            else if (!advanceSchedule.ChangeInvoiceAddress || advanceSchedule.lstInVoiceObjectDetails == null || advanceSchedule.lstInVoiceObjectDetails.Count == 0)
                            {

                                // Without a changed invoice address, each unit's invoice points at
                                // the site object saved in the same pass.
                                advanceSchedule.InvoiceObjectId = advanceSchedule.ObjectId;
                            }


                            // These fields are overwritten on every pass, so each call to
                            // CreateProjectObjectAndSchedule sees only the current item's type,
                            // price and VAT.
                            advanceSchedule.ObjectTypeId = item.NaturazaId;
                            advanceSchedule.InspectionTypeId = item.RequestTypeId;
                            // The item's own price, price with VAT and VAT percent are stored on
                            // the schedule; they are not recomputed here.
                            advanceSchedule.PriceWithoutVAT = item.Price;
                            advanceSchedule.PriceWithVAT = item.PriceWithVAT;
                            advanceSchedule.VATPercent = item.vatPercent;
                            advanceSchedule.InspDistWithQty = item.InspDistWithQty;
                            // All four distributor quantities take InspDistWithQty.
                            advanceSchedule.InspDistWithOutQty = item.InspDistWithQty;
                            advanceSchedule.ReInspDistWithQty = item.InspDistWithQty;
                            advanceSchedule.ReInspDistWithOutQty = item.InspDistWithQty;
                            // From the second pass on, the ids written back by the previous call
                            // are cleared so a new project object, service and schedule are added.
                            if (i > 1)
                            {
                                // ProjectServiceId and AgendamentorId become null rather than 0.
                                // The later checks treat both as "add new".
                                advanceSchedule.ProjectObjectId = 0;
                                advanceSchedule.ProjectServiceId = null;
                                advanceSchedule.AgendamentorId = null;
                            }
                            // Once a call returns false, flag stays false, but the loop keeps
                            // running and creating the rest.
                            flag = flag && CreateProjectObjectAndSchedule(advanceSchedule, ClientId, verticalId, LanguageId, UserId, entityId);
                            // i goes up after each call, so it counts completed passes over every
                            // item.
                            i++;

                        }
                    }
                }
                else
                {
                    // Single booking: the site and invoice objects are saved once, with no ID
                    // reset and no asset number.
                    if (advanceSchedule.lstObjectDetails != null && advanceSchedule.lstObjectDetails.Count > 0)
                    {
                        foreach (CustomDictionary entVal in advanceSchedule.lstObjectDetails)
                        {
                            if (entVal.Key.Contains("ID_PI_Entity"))
                            {
                                entVal.Value = entityId;
                            }

                            if (entVal.Key.Contains("NaturezaId_CH_tblMastNatureza"))
                            {

                                // Here the nature comes from the request's ObjectTypeId, since
                                // there are no items.
                                entVal.Value = advanceSchedule.ObjectTypeId;
                            }
                        }

                        long objId = new BLObject().SaveObject(ClientId, LanguageId, verticalId, UserId, advanceSchedule.lstObjectDetails, AttributeFamily.Object);
                        advanceSchedule.ObjectId = objId;
                    }
                    if (advanceSchedule.ChangeInvoiceAddress && advanceSchedule.lstInVoiceObjectDetails != null && advanceSchedule.lstInVoiceObjectDetails.Count > 0)
                    {
                        // id holds the dictionary's ID while the loop checks it, and is then
                        // replaced by the id from SaveObject.
                        long id = 0;
                        foreach (CustomDictionary entVal in advanceSchedule.lstInVoiceObjectDetails)
                        {
                            if (entVal.Key.Contains("ID_PI_Entity"))
                            {
                                entVal.Value = InvoiceEntityId;
                            }

                            if (entVal.Key.Contains("NaturezaId_CH_tblMastNatureza"))
                            {
                                entVal.Value = advanceSchedule.ObjectTypeId;
                            }
                            // If the invoice dictionary carries the site's own ID, it is reset to
                            // 0, so the save does not reuse the site object's id as the invoice
                            // object.
                            if (entVal.Key.ToUpper().Equals("ID"))
                            {
                                // Convert.ToInt64 returns 0 for a null value and throws for a
                                // string that is not a number.
                                id = Convert.ToInt64(entVal.Value);
                                if (advanceSchedule.ObjectId == id)
                                {
                                    // This reset writes the string "0", while the loop above
                                    // writes the integer 0 for the same key.
                                    entVal.Value = "0";
                                    id = 0;
                                }
                            }
                        }

                        // The value saved here is what the schedule stores as its invoice address.
                        id = new BLObject().SaveObject(ClientId, LanguageId, verticalId, UserId, advanceSchedule.lstInVoiceObjectDetails, AttributeFamily.InvoiceObject);
                        advanceSchedule.InvoiceObjectId = id;
                    }
                    else
                    {

                        // When the invoice address is unchanged or has no details, billing uses
                        // the site object.
                        advanceSchedule.InvoiceObjectId = advanceSchedule.ObjectId;
                    }
                    // In the single path, flag is simply the result of this one call.
                    flag = CreateProjectObjectAndSchedule(advanceSchedule, ClientId, verticalId, LanguageId, UserId, entityId);
                }
                // CreateProjectObjectAndSchedule only ever returns true or throws, so in practice
                // the only false result is the duplicate name check in edit mode.
                return flag;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                // Any other failure, including one in the private helper, is wrapped with this
                // method's name.
                throw CH.Business.ExceptionContainer.PIException(ex, "CreateAdvanceSchedule");
            }
        }

        /// <summary>
        /// Creates or updates the project object, project service, schedule and its timing for one
        /// inspection, then e-mails the technician. It writes the new ids back into
        /// advanceSchedule, so a later call with the same object updates these rows instead of
        /// adding new ones.
        /// </summary>
        private bool CreateProjectObjectAndSchedule(AdvanceSchedule advanceSchedule, int ClientId, int verticalId, int LanguageId, int UserId, long EntyId)
        {
            // Errors from this helper surface through the caller's catch blocks, so the caller's
            // earlier writes stay saved.
            try
            {
                BLProjectObjects objBLProjectObject = new BLProjectObjects();
                //Project Object
                CH_tblProjectObjects objProjectObjects = new CH_tblProjectObjects();
                // For a new unit, ProjectObjectId is 0 and the null check below supplies a fresh
                // row.
                objProjectObjects = _dlProjectObjects.GetProjectObjectbyId(advanceSchedule.ProjectObjectId);
                if (objProjectObjects == null)
                {
                    objProjectObjects = new CH_tblProjectObjects();
                }
                // These three fields come from the request. NaturezaId may then be replaced by the
                // establishment's own value inside the block below.
                objProjectObjects.EstablishmentID = advanceSchedule.ObjectId;
                objProjectObjects.ProjectId = advanceSchedule.ProjectId;
                objProjectObjects.NaturezaId = advanceSchedule.ObjectTypeId;
                if (advanceSchedule.lstObjectDetails != null && advanceSchedule.lstObjectDetails.Count > 0)
                {
                    PI_Establishment objEstablishment = new PI_Establishment();
                    AttributeList objAttributeList = new AttributeList();
                    BLAttributes objattr = new BLAttributes();
                    // The Object family's general attributes supply the mapping from column names
                    // to the ColumnName_Text keys used below.
                    objAttributeList = objattr.GetAttributeList(Convert.ToInt32(ClientId), LanguageId, verticalId, AttributeFamily.Object, AttributeColumnType.General,0,0, true);
                    // The NIF lookup result is only stored in columnName.
                    Entity.Attribute idAttr = objAttributeList.lstAttribute.Find(a => a.ColumnName == "NIF");

                    string columnName = idAttr != null ? idAttr.UniqueValue : "NIF";
                    Entity.Attribute attrVal;
                    foreach (CustomDictionary entVal in advanceSchedule.lstObjectDetails)
                    {
                        // Keys are turned from column names into ColumnName_Text so
                        // AssignCustomDictionaryToEntity can map them. This changes the caller's
                        // list in place.
                        attrVal = objAttributeList.lstAttribute.Find(a => a.ColumnName == entVal.Key);
                        if (attrVal != null)
                        {
                            entVal.Key = attrVal.ColumnName_Text;
                        }
                        if (entVal.Key.Contains("ID_PI_Entity"))
                        {
                            // The project object's establishment gets the entity id passed in from
                            // CreateAdvanceSchedule, replacing whatever the dictionary held.
                            entVal.Value = EntyId;
                        }
                    }
                    // The establishment built here is not saved. It only supplies the fields
                    // copied onto the project object.
                    objEstablishment = _dlObject.AssignCustomDictionaryToEntity(objEstablishment, advanceSchedule.lstObjectDetails);
                    objProjectObjects.ObjectName = objEstablishment.NameofEstablishment;
                    // GoObjectType "O" is the type that GetAdvanceScheduleData filters on when it
                    // reads the site back.
                    objProjectObjects.GoObjectType = "O";
                    // The establishment's nature replaces the request's ObjectTypeId set above.
                    objProjectObjects.NaturezaId = objEstablishment.NaturezaId_CH_tblMastNatureza;
                    objProjectObjects.Address = objEstablishment.Addresses;
                    objProjectObjects.Localidade = objEstablishment.Location;
                    objProjectObjects.Lattitude = objEstablishment.Latitude;
                    objProjectObjects.Longitude = objEstablishment.Longitude;
                    objProjectObjects.Distrito = objEstablishment.District;
                    objProjectObjects.CodigoPostal = objEstablishment.PostalCode;
                    objProjectObjects.CountryId = objEstablishment.CountryId_CH_tblMastCountry;
                    objProjectObjects.Observations = objEstablishment.Observation;
                    objProjectObjects.EmailId = objEstablishment.EMail;
                    objProjectObjects.Phone = objEstablishment.Telephone;
                    objProjectObjects.ID_PI_Title = objEstablishment.ID_PI_Title;
                    objProjectObjects.RegionId_CH_tblMastRegions = objEstablishment.RegionId_CH_tblMastRegions;
                    objProjectObjects.NIF = objEstablishment.NIF;
                    objProjectObjects.DoorNo = objEstablishment.DoorNo;
                    objProjectObjects.Floor = objEstablishment.Floor;
                    objProjectObjects.Block = objEstablishment.Block;
                }
                // A trading company of 0 becomes null, so it is not stored as a 0 reference.
                if (advanceSchedule.TradingComapnyId == 0)
                {
                    advanceSchedule.TradingComapnyId = null;
                }
                // The trading company is written whether the project object is new or being
                // edited.
                objProjectObjects.ID_PI_Entity_Comercializadora = advanceSchedule.TradingComapnyId;
                // A positive ProjectObjectId means the row was loaded, so it is updated. Otherwise
                // it is added with a new row number and code.
                if (advanceSchedule.ProjectObjectId > 0)
                {
                    objProjectObjects.ModifiedDate = GetCurrentDateTime(ClientId);
                    objProjectObjects.ModifiedUserId = UserId;
                    _dlProjectObjects.Update(objProjectObjects);
                }
                else
                {
                    // A new project object starts with no rig or location link.
                    objProjectObjects.ID_RigMaster = null;
                    objProjectObjects.ID_LocationMaster = null;
                    objProjectObjects.CreationDate = GetCurrentDateTime(ClientId);
                    objProjectObjects.CreatedUserId = UserId;
                    // RowNo is the project's highest row plus one, and the code uses two digits.
                    // Example: project code P1 with row 3 gives "P1-03". From 100 on, the suffix
                    // has three digits.
                    objProjectObjects.RowNo = _dlProjectObjects.GetMaximumRowNo(advanceSchedule.ProjectId) + 1;
                    objProjectObjects.Code = _dlProjectObjects.GetProjectCode(advanceSchedule.ProjectId) + "-" + string.Format("{0:00}", objProjectObjects.RowNo);
                    // A new project object starts as Pending.
                    objProjectObjects.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.Pending);
                    _dlProjectObjects.Add(objProjectObjects);
                }
                // After Add, this writes the new id back, so the service and schedule below link
                // to it and the caller sees it.
                advanceSchedule.ProjectObjectId = objProjectObjects.ProjectObjectId;
                // CreateServiceObject
                if (advanceSchedule.ProjectObjectId > 0)
                {
                    CH_tblProjectServices objPorjectService = new CH_tblProjectServices();

                    // A null ProjectServiceId converts to 0 for the lookup, and a null result is
                    // replaced by a new row below.
                    objPorjectService = _dlProjectService.GetProjectServicebyId(Convert.ToInt64(advanceSchedule.ProjectServiceId));
                    if (objPorjectService == null)
                    {
                        objPorjectService = new CH_tblProjectServices();
                    }

                    // The service needs a checklist. A missing or 0 value throws before anything
                    // is written for the service.
                    if (advanceSchedule.CheckListId.GetValueOrDefault(0) == 0)
                    {
                        throw CH.Business.ExceptionContainer.PIException(GetTranslationString(ClientId, verticalId, LanguageId, "msg_ChecklistMandatory", "Checklist is Mandatory,Please Introduce a value."), "SaveProjectService");
                    }

                    objPorjectService.ServiceId = advanceSchedule.CheckListId.Value;
                    objPorjectService.ProjectObjectId = advanceSchedule.ProjectObjectId;
                    // Carga is taken from the checklist's service type each time, so it is
                    // recalculated on edits as well.
                    objPorjectService.Carga = CH.Business.BLServiceTypes.GetCarga(advanceSchedule.CheckListId.Value);
                    objPorjectService.IsRelatorio = true;
                    // A null ProjectServiceId fails this test, so the cleared ids from
                    // CreateAdvanceSchedule always lead to an Add.
                    if (advanceSchedule.ProjectServiceId > 0)// Edit Mode
                    {
                        objPorjectService.ModifiedDate = GetCurrentDateTime(ClientId);
                        objPorjectService.ModifiedUserId = UserId;
                        _dlProjectService.Update(objPorjectService);
                    }
                    else // Add Mode
                    {
                        objPorjectService.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.Pending);
                        objPorjectService.CreationDate = GetCurrentDateTime(ClientId);
                        objPorjectService.CreatedUserId = UserId;
                        _dlProjectService.Add(objPorjectService);
                        // Status history is written after Add so the new ProjectServiceId is set.
                        BLStatusHistory.InsertStatusHistory(null, null, objPorjectService.ProjectObjectId, objPorjectService.ProjectServiceId, Convert.ToInt32(BLStatusInformation.StatusInformation.Active)
                            , DateTime.Now, 0, new DateTime(), 0);
                    }
                    // Writing the id back lets the schedule below reference the service, and lets
                    // the caller skip clearing it on the first pass.
                    advanceSchedule.ProjectServiceId = objPorjectService.ProjectServiceId;

                    //Schedule Service
                    CH_tblAgendamentor objAgend = new CH_tblAgendamentor();
                    // AgendamentorId is passed as a nullable value. A null result is replaced by a
                    // new schedule row.
                    objAgend = _dlSchedule.GetSchedulebyId(advanceSchedule.AgendamentorId);
                    if (objAgend == null)
                    {
                        objAgend = new CH_tblAgendamentor();
                    }
                    // Every schedule field is overwritten from the request, including nulls, on
                    // both add and edit.
                    objAgend.Price = advanceSchedule.PriceWithoutVAT;
                    objAgend.VATPercent = advanceSchedule.VATPercent;
                    objAgend.TechnicoId = advanceSchedule.TechnicoId;
                    objAgend.ProjectServiceId = advanceSchedule.ProjectServiceId;
                    objAgend.ProjectObjectId = advanceSchedule.ProjectObjectId;
                    objAgend.ID_PI_RequestType = advanceSchedule.InspectionTypeId;
                    objAgend.DistributorRequired = advanceSchedule.DistributorRequired;
                    objAgend.ScheduleDate = advanceSchedule.ScheduleDate;
                    objAgend.StartTime = advanceSchedule.StartTime;
                    objAgend.EndTime = advanceSchedule.EndTime;
                    objAgend.DistributorVisitDate = advanceSchedule.DistributorVisitDate;
                    objAgend.PreferencedDate = advanceSchedule.PrefernceDate;
                    objAgend.ID_Establishment_InvoiceAddress = advanceSchedule.InvoiceObjectId;
                    objAgend.ProjectId = advanceSchedule.ProjectId;
                    objAgend.ConsumerNo = advanceSchedule.ConsumerNo;
                    objAgend.SupplierNo = advanceSchedule.SupplierNo;
                    objAgend.ServiceNo = advanceSchedule.ServiceNo;
                    objAgend.ID_PI_Entity_Distributor = advanceSchedule.ID_PI_Entity_Distributor;

                    // A positive AgendamentorId means an existing schedule, so it is updated. The
                    // status check below uses the status stored on the row.
                    if (advanceSchedule.AgendamentorId > 0)
                    {
                        objAgend.ModifiedUserId = UserId;
                        objAgend.ModifiedDate = GetCurrentDateTime(ClientId);
                        _dlSchedule.Update(objAgend);
                        // An edited schedule moves to Planned only once date, start and end are
                        // all set, and only from PlannedUnfinalized or AffectationReview.
                        if (objAgend != null && objAgend.AgendamentorId > 0)
                        {
                            // Without a date and both times, an edited schedule keeps its current
                            // status.
                            if (objAgend.ScheduleDate != null && objAgend.StartTime != null && objAgend.EndTime != null)
                            {
                                if (objAgend.StatusID_PI_StatusInformation == Convert.ToInt32(BLStatusInformation.StatusInformation.PlannedUnfinalized)
                                    || objAgend.StatusID_PI_StatusInformation == Convert.ToInt32(BLStatusInformation.StatusInformation.AffectationReview))
                                {
                                    CH.Business.BLStatusMaintenance.UpdateStatus(objAgend.AgendamentorId, CH.Business.BLStatusInformation.StatusInformation.Planned);
                                }
                            }
                        }
                    }
                    else
                    {
                        objAgend.CreatedUserId = UserId;
                        objAgend.CreatedDate = GetCurrentDateTime(ClientId);
                        // The schedule code follows the same rule as above: the project object
                        // code, a dash, then the row number with two digits.
                        objAgend.RowNo = _dlSchedule.GetMaximumRowNo(objAgend.ProjectObjectId) + 1;
                        // For example, project object code "P1-03" with schedule row 2 gives
                        // "P1-03-02".
                        objAgend.Code = _dlSchedule.GetProjectObjectCode(objAgend.ProjectObjectId) + "-" + string.Format("{0:00}", objAgend.RowNo);
                        // AgendamentorStatusId is set to 4 only on new rows. Edits keep the stored
                        // value.
                        objAgend.AgendamentorStatusId = 4;
                        // The status update below needs the AgendamentorId that Add assigns.
                        _dlSchedule.Add(objAgend);
                        // A new schedule becomes Planned when date and times are all set.
                        // Otherwise it becomes PlannedUnfinalized.
                        if (objAgend != null && objAgend.AgendamentorId > 0
                            && objAgend.ScheduleDate != null && objAgend.StartTime != null && objAgend.EndTime != null)
                        {
                            CH.Business.BLStatusMaintenance.UpdateStatus(objAgend.AgendamentorId, CH.Business.BLStatusInformation.StatusInformation.Planned);
                        }
                        else
                        {
                            CH.Business.BLStatusMaintenance.UpdateStatus(objAgend.AgendamentorId, CH.Business.BLStatusInformation.StatusInformation.PlannedUnfinalized);
                        }
                    }
                    // The schedule id is written back so the caller and the timing step below use
                    // the saved row.
                    advanceSchedule.AgendamentorId = objAgend.AgendamentorId;
                    if (advanceSchedule.AgendamentorId > 0)
                    {
                        CH_tblAgendamentorTimings objAgendTime = new CH_tblAgendamentorTimings();
                        // Each schedule has one timing row, which is updated if found and added if
                        // not.
                        objAgendTime = _dlScheduleTiming.GetScheduleTimingbyScheduleId(advanceSchedule.AgendamentorId.Value);
                        if (objAgendTime == null)
                        {
                            objAgendTime = new CH_tblAgendamentorTimings();
                            // Setting the id to 0 makes the check below add this row instead of
                            // updating it.
                            objAgendTime.AgendamentorTimingsId = 0;
                        }
                        objAgendTime.AgendamentorId = advanceSchedule.AgendamentorId.Value;
                        objAgendTime.ScheduleDate = advanceSchedule.ScheduleDate;
                        objAgendTime.StartTime = advanceSchedule.StartTime;
                        objAgendTime.EndTime = advanceSchedule.EndTime;
                        if (objAgendTime.AgendamentorTimingsId > 0)
                        {
                            _dlScheduleTiming.Update(objAgendTime);
                        }
                        else
                        {
                            _dlScheduleTiming.Add(objAgendTime);
                        }
                    }
                }
                // Send Email
                if (advanceSchedule.AgendamentorId > 0 && advanceSchedule.TechnicoId.HasValue && advanceSchedule.TechnicoId.GetValueOrDefault(0) > 0)
                {
                    BLAgendamentor objAgend1 = new BLAgendamentor();
                    // The technician mapping only runs when SendEmail returns true, and both calls
                    // use the "SCNEW" code.
                    if (BLAgendamentor.SendEmail(Convert.ToInt32(advanceSchedule.AgendamentorId), "SCNEW"))
                        BLAgendamentor.AgendamentorNewTechnicoMappingViaSANS(advanceSchedule.AgendamentorId.Value, advanceSchedule.TechnicoId.Value, UserId, "SCNEW");
                }
                // This is the only value the helper returns. Failures leave it through the
                // exception paths.
                return true;

            }
            catch (WebFaultException<CH.Business.ExceptionContainer> wex)
            {
                throw wex;
            }
            catch (Exception ex)
            {
                // Errors here are tagged with "CreateAdvanceSchedule", the caller's name, not this
                // helper's name.
                throw CH.Business.ExceptionContainer.PIException(ex, "CreateAdvanceSchedule");
            }
        }


        /// <summary>
        /// SaveInvoiceAddress
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="userId"></param>
        /// <param name="scheduleId"></param>
        /// <param name="objectId"></param>
        /// <param name="changeInvoiceAddress"></param>
        /// <param name="lstInvoiceEntity"></param>
        /// <param name="lstInvoiceObject"></param>
        /// <param name="invoiceObjectId"></param>
        /// <returns></returns>
        public bool SaveInvoiceAddress(int clientId, int verticalId, int languageId, int userId, int scheduleId,
            long objectId, bool changeInvoiceAddress, List<CustomDictionary> lstInvoiceEntity, List<CustomDictionary> lstInvoiceObject, ref long invoiceObjectId)
        {
            // SaveInvoiceAddress returns true or throws. invoiceObjectId is passed back by ref and
            // ends up holding the saved object id.
            try
            {
                // The invoice entity is saved on every call, even when changeInvoiceAddress is
                // false, and its returned id is not used.
                new BLEntity().SaveEntity(clientId, languageId, verticalId, userId, AttributeFamily.InvoiceEntity, lstInvoiceEntity);

                // Only when the address is changed does the method check the object dictionary
                // against the site object.
                if (changeInvoiceAddress)
                {
                    // The context is only open while the site id is looked up and the dictionary
                    // is checked.
                    using (pidevEntities context = new pidevEntities())
                    {
                        // With no site id given, the site is read through the schedule's project
                        // object, so the check above can still compare ids.
                        if (objectId == 0 && scheduleId > 0)
                        {
                            // The query joins the schedule to its project object to get the
                            // establishment id, and gives null when no row matches.
                            var objmaxprice =
                             (from AG in context.CH_tblAgendamentor
                              join PO in context.CH_tblProjectObjects
                              on AG.ProjectObjectId equals PO.ProjectObjectId
                              where AG.AgendamentorId == scheduleId
                              select PO.EstablishmentID).FirstOrDefault();
                            // Only a positive establishment id replaces objectId. Otherwise
                            // objectId stays 0 and no dictionary ID can match it unless that ID is
                            // also 0.
                            if (objmaxprice.HasValue)
                            {
                                if (objmaxprice.GetValueOrDefault(0) > 0)
                                {
                                    objectId = objmaxprice.GetValueOrDefault(0);
                                }
                            }
                        }
                        // Walks the invoice object dictionary to find the "ID" key, matched
                        // without regard to case.
                        foreach (CustomDictionary entVal in lstInvoiceObject)
                        {                            
                            if (entVal.Key.ToUpper().Equals("ID"))
                            {
                                // invoiceObjectId takes the dictionary's ID first, and is then
                                // replaced by SaveObject's return below.
                                invoiceObjectId =Convert.ToInt64(entVal.Value);
                                // Same rule as in CreateAdvanceSchedule: an invoice ID equal to
                                // the site ID is set to 0 before the save.
                                if (objectId == invoiceObjectId)
                                {
                                    entVal.Value = "0";                                
                                    invoiceObjectId = 0;                                    
                                }
                            }
                        }
                    }
                }
                // The invoice object is always saved under the InvoiceObject family.
                BLObject objObject = new BLObject();
                // The object is saved even when changeInvoiceAddress is false, and the
                // dictionary's ID is passed on unchanged.
                invoiceObjectId = objObject.SaveObject(clientId, languageId, verticalId, userId, lstInvoiceObject, AttributeFamily.InvoiceObject);
                // This inner block only rethrows, so a failure here reaches the outer catch blocks
                // like any other.
                try
                {
                    // With no schedule id, the method only saves the entity and object and hands
                    // back their id.
                    if (scheduleId > 0)
                    {
                        using (pidevEntities context = new pidevEntities())
                        {
                            // Only the schedule's invoice address column is changed; its other
                            // fields are left as they are.
                            CH_tblAgendamentor objAgendamentor = context.CH_tblAgendamentor.Where(AG => AG.AgendamentorId == scheduleId).FirstOrDefault();
                            // If no schedule row has this id, objAgendamentor is null and this
                            // line throws.
                            objAgendamentor.ID_Establishment_InvoiceAddress = invoiceObjectId;
                            // The change is saved in its own context, separate from the one used
                            // for the lookup above.
                            context.SaveChanges();
                        }
                    }
                }
                catch
                {
                    throw;
                }
                // Reaching this line means the entity, the object and, when a schedule id was
                // given, the schedule link were all saved.
                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> wex)
            {
                // Faults already in the service format pass through as they are.
                throw wex;
            }
            catch (Exception ex)
            {
                // Other errors are wrapped and tagged with this method's name.
                throw CH.Business.ExceptionContainer.PIException(ex, "SaveInvoiceAddress");
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Copies every pair in order. An empty dictionary gives an empty list, and a null one
        /// throws.
        /// </summary>
        List<CustomDictionary> ConvertDictionaryToCustomDictionary(Dictionary<string, object> entityValues)
        {
            // The list grows in the dictionary's enumeration order, so it has one entry per key.
            List<CustomDictionary> lstValues = new List<CustomDictionary>();
            CustomDictionary customDictionary;

            foreach (KeyValuePair<string, object> item in entityValues)
            {
                // Each pair gets its own CustomDictionary, so later changes to an entry's Key or
                // Value leave the source dictionary unchanged.
                customDictionary = new CustomDictionary();
                customDictionary.Key = item.Key;
                customDictionary.Value = item.Value;
                lstValues.Add(customDictionary);
            }
            return lstValues;
        }
        #endregion
    }
}
