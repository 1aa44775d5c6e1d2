/*
 * Loads, validates, saves, clones, re-inspects, deletes and bulk-updates schedule rows
 * (CH_tblAgendamentor), turning them into Schedule entities and back. SaveSchedule runs
 * ValidateAgendamentor first. That call throws on a reference-number clash, a bad time range, a
 * lunch-hour overlap or a double-booked technician. Only then is the row added or updated, its
 * status chosen, its timings saved and, when the alert setting allows, a push notification sent.
 * ReInspectionSchedule copies an existing row into a new child row with a fresh row number and
 * code, and CreateReInspection combines it with closing the parent and writing an object validity
 * record. SendEmail only reads notification settings to decide whether SendNotifications runs.
 */
using CH.Business;
using CH.Data;
using Newtonsoft.Json;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LORLARIA.Entity.Transactions;
using WELMERIA.Utilities;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business service for schedule rows; most methods delegate storage to the data-layer fields
    /// created in the constructor and wrap failures through ExceptionContainer.PIException.
    /// </summary>
    public class BLSchedule : BaseBusiness
    {
        /// <summary>
        /// Main data-access object for schedule rows; every lookup, insert, update and delete of
        /// CH_tblAgendamentor in this class goes through it, except in UpdateHoldCloneInspection,
        /// which builds its own DLSchedule.
        /// </summary>
        readonly IDLSchedule _dlSchedule;
        readonly IDLAttributes _dlAttributes;
        readonly IDLCheckListExecution _dlChecklistExecution;
        readonly IDLChecklistResultType _dlChecklistResultType;
        /// <summary>
        /// Shared instance used only by ReInspectionSchedule to resolve the project service of the
        /// new row; GetSchedulebyId creates its own BLProjectServices instead.
        /// </summary>
        BLProjectServices blprojectservices = new BLProjectServices();

        public BLSchedule()
        {
            _dlSchedule = new DLSchedule();
            _dlAttributes = new DLAttributes();
            _dlChecklistExecution = new DLCheckListExecution();
            _dlChecklistResultType = new DLChecklistResultType();
        }

        /// <summary>
        /// Copies the stored row field by field into a Schedule entity, then fills a nested chain:
        /// project service, then its project object, then that object's project. Each level is
        /// loaded only when the level above came back non-null, so a missing service leaves both
        /// deeper levels unset.
        /// </summary>
        public Entity.Schedule GetSchedulebyId(long id, int clientId)
        {
            try
            {
                Data.CH_tblAgendamentor clAgendamentor = new Data.CH_tblAgendamentor();

                clAgendamentor = _dlSchedule.GetSchedulebyId(id);

                Entity.Schedule enAgendamentor = new Entity.Schedule();
                enAgendamentor.AgendamentorId = clAgendamentor.AgendamentorId;
                enAgendamentor.ReferenceNumber = clAgendamentor.ReferenceNumber;
                enAgendamentor.CustomerReferenceNumber = clAgendamentor.CustomerReferenceNumber;
                // A null ProjectServiceId becomes 0 rather than staying null, so the service
                // lookup below is then called with id 0.
                enAgendamentor.ProjectServiceId = Convert.ToInt32(clAgendamentor.ProjectServiceId == null ? 0 : clAgendamentor.ProjectServiceId);
                enAgendamentor.ProjectObjectId = clAgendamentor.ProjectObjectId;
                enAgendamentor.ProjectId = Convert.ToInt32(clAgendamentor.ProjectId == null ? 0 : clAgendamentor.ProjectId);
                enAgendamentor.TechnicoId = clAgendamentor.TechnicoId;
                enAgendamentor.ScheduleDate = clAgendamentor.ScheduleDate;
                enAgendamentor.AgendamentorStatusId = clAgendamentor.AgendamentorStatusId;
                enAgendamentor.CreatedUserId = clAgendamentor.CreatedUserId;
                enAgendamentor.CreatedDate = clAgendamentor.CreatedDate;
                enAgendamentor.ModifiedUserId = clAgendamentor.ModifiedUserId;
                enAgendamentor.ModifiedDate = clAgendamentor.ModifiedDate;
                enAgendamentor.StartTime = clAgendamentor.StartTime;
                enAgendamentor.EndTime = clAgendamentor.EndTime;
                enAgendamentor.StatusID_PI_StatusInformation = clAgendamentor.StatusID_PI_StatusInformation;
                enAgendamentor.RowNo = clAgendamentor.RowNo;
                enAgendamentor.Code = clAgendamentor.Code;
                enAgendamentor.ID_EmployeeBasic_Salesman = clAgendamentor.ID_EmployeeBasic_Salesman;
                enAgendamentor.ID_Establishment_InvoiceAddress = clAgendamentor.ID_Establishment_InvoiceAddress;
                enAgendamentor.Source = clAgendamentor.Source;
                enAgendamentor.CancelledReason = clAgendamentor.CancelledReason;
                enAgendamentor.Price = clAgendamentor.Price;
                enAgendamentor.VATPercent = clAgendamentor.VATPercent;
                enAgendamentor.ID_PI_RequestType = clAgendamentor.ID_PI_RequestType;
                enAgendamentor.ClosedDate = clAgendamentor.ClosedDate;
                enAgendamentor.OfflineLock = clAgendamentor.OfflineLock;
                enAgendamentor.LockedBy = clAgendamentor.LockedBy;
                // LockedBy holds only an id; the readable name needs a separate data call.
                enAgendamentor.LockedByStr = _dlSchedule.getLockedByUser(clAgendamentor.LockedBy);

                BLProjectServices clProjectService = new BLProjectServices();
                enAgendamentor.ProjectServiceData = clProjectService.GetProjectServicebyId(Convert.ToInt32(enAgendamentor.ProjectServiceId), clientId);

                if (enAgendamentor.ProjectServiceData != null)
                {
                    BLProjectObjects clProjectObjects = new BLProjectObjects();
                    enAgendamentor.ProjectServiceData.ProjectObjectData = clProjectObjects.GetProjectObjectbyId(enAgendamentor.ProjectObjectId, clientId);

                    if (enAgendamentor.ProjectServiceData.ProjectObjectData != null)
                    {
                        BLProjectBasics clProjecbasics = new BLProjectBasics();
                        // ProjectId was already mapped with null turned into 0, so
                        // GetValueOrDefault here only unwraps it before widening to long.
                        enAgendamentor.ProjectServiceData.ProjectObjectData.ProjectData = clProjecbasics.GetProjectbyId(Convert.ToInt64(enAgendamentor.ProjectId.GetValueOrDefault()), clientId);
                    }
                }
                return enAgendamentor;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                // Errors already wrapped as a web fault pass through unchanged, so they are not
                // wrapped a second time by the general handler below.
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped with this method's name, so callers receive one
                // fault type.
                throw ExceptionContainer.PIException(ex, "GetSchedulebyId");
            }

        }

        /// <summary>
        /// Returns the saved schedule id and hands the generated code back through the ref
        /// parameter. Returns 0 and leaves code untouched if validation returns false. An
        /// AgendamentorId above 0 updates the existing row; otherwise a new row is created with a
        /// row number, code and start status.
        /// </summary>
        public Int32 SaveSchedule(int clientId, int languageId, int verticalId, Entity.Schedule loData, ref string code)
        {
            try
            {
                // Validation throws on most problems, so the save below runs only for data that
                // passed every check.
                if (ValidateAgendamentor(clientId, languageId, verticalId, loData))
                {
                    Data.CH_tblAgendamentor clAgendamentor = new Data.CH_tblAgendamentor();

                    Data.PI_NotificationSetting clNotification = new Data.PI_NotificationSetting();
                    // An unknown or zero id yields null here, which starts a fresh row with id 0;
                    // the id is then overwritten from loData anyway.
                    clAgendamentor = _dlSchedule.GetSchedulebyId(loData.AgendamentorId);

                    if (clAgendamentor == null)
                    {
                        clAgendamentor = new Data.CH_tblAgendamentor();
                        clAgendamentor.AgendamentorId = 0;
                    }

                    clAgendamentor.ProjectId = loData.ProjectId;
                    clAgendamentor.ProjectObjectId = loData.ProjectObjectId;
                    clAgendamentor.ProjectServiceId = loData.ProjectServiceId;
                    clAgendamentor.AgendamentorId = loData.AgendamentorId;
                    clAgendamentor.TechnicoId = loData.TechnicoId;
                    clAgendamentor.ScheduleDate = loData.ScheduleDate;
                    clAgendamentor.StartTime = loData.StartTime;
                    clAgendamentor.EndTime = loData.EndTime;
                    clAgendamentor.ID_EmployeeBasic_Salesman = loData.ID_EmployeeBasic_Salesman;
                    clAgendamentor.ID_Establishment_InvoiceAddress = loData.ID_Establishment_InvoiceAddress;
                    clAgendamentor.Source = loData.Source;
                    clAgendamentor.CancelledReason = loData.CancelledReason;
                    clAgendamentor.Price = loData.Price;
                    clAgendamentor.VATPercent = loData.VATPercent;
                    clAgendamentor.ReferenceNumber = loData.ReferenceNumber;
                    clAgendamentor.CustomerReferenceNumber = loData.CustomerReferenceNumber;
                    clAgendamentor.ID_PI_PeriodicInspection = loData.ID_PeriodicInspection;

                    //Set default request type to process inspection for PO vertical
                    string stVerticalCode = "PO";
                    // When this attribute check passes for the "PO" vertical code and the
                    // ID_PI_RequestType column, the request type sent by the caller is ignored and
                    // the client's default inspection type is stored instead.
                    bool checkProductInAttribute = DLAttributes.CheckProductIdGasTypeIdChecklistIdAvailableInAttribute(clientId, verticalId, stVerticalCode, "ID_PI_RequestType");
                    if (checkProductInAttribute)
                    {
                        long? deafultInspType = _dlAttributes.GetDefaultInspectionTypeForProject(clientId);
                        clAgendamentor.ID_PI_RequestType = deafultInspType;
                    }
                    else
                    {
                        clAgendamentor.ID_PI_RequestType = loData.ID_PI_RequestType;
                    }

                    // On update only the modified user and date are set; CreatedUserId, status,
                    // RowNo and Code keep the values already stored on the fetched row.
                    if (loData.AgendamentorId > 0)
                    {
                        clAgendamentor.ModifiedUserId = loData.ModifiedUserId;
                        // The time comes from GetCurrentDateTime(clientId), not the server clock
                        // directly, as does CreatedDate below.
                        clAgendamentor.ModifiedDate = GetCurrentDateTime(clientId);

                        _dlSchedule.Update(clAgendamentor);
                    }
                    else
                    {
                        clAgendamentor.CreatedFrom = loData.CreatedFrom;
                        clAgendamentor.CreatedUserId = loData.CreatedUserId;
                        // A new row starts as RequestSent if any of technician (null or 0), date,
                        // start or end is missing, otherwise Planned. For example TechnicoId 12
                        // with a date but no StartTime gives RequestSent.
                        if (clAgendamentor.TechnicoId == null || clAgendamentor.TechnicoId == 0 || clAgendamentor.ScheduleDate == null || clAgendamentor.StartTime == null || clAgendamentor.EndTime == null)
                        {
                            clAgendamentor.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.RequestSent);
                        }
                        else
                        {
                            clAgendamentor.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.Planned);
                        }

                        // RowNo is one past the highest row number for the project object, and the
                        // code is the object's code, a dash and RowNo padded to at least two
                        // digits. A current maximum of 6 gives RowNo 7 and a code ending in -07;
                        // RowNo 123 ends in -123.
                        clAgendamentor.RowNo = _dlSchedule.GetMaximumRowNo(loData.ProjectObjectId) + 1;
                        clAgendamentor.Code = _dlSchedule.GetProjectObjectCode(loData.ProjectObjectId) + "-" + String.Format("{0:00}", clAgendamentor.RowNo);
                        clAgendamentor.CreatedDate = GetCurrentDateTime(clientId);
                        // New rows always get AgendamentorStatusId 4, whatever loData carries.
                        clAgendamentor.AgendamentorStatusId = 4;
                        _dlSchedule.Add(clAgendamentor);

                    }
                    // Applies the same RequestSent or Planned rule through BLStatusMaintenance for
                    // both new and updated rows. It is skipped while the id is still 0.
                    if (clAgendamentor.AgendamentorId > 0)
                    {
                        if (clAgendamentor.TechnicoId == null || clAgendamentor.TechnicoId == 0 || clAgendamentor.ScheduleDate == null || clAgendamentor.StartTime == null || clAgendamentor.EndTime == null)
                        {
                            BLStatusMaintenance.UpdateStatus(clAgendamentor.AgendamentorId, BLStatusInformation.StatusInformation.RequestSent);
                        }
                        else
                        {
                            BLStatusMaintenance.UpdateStatus(clAgendamentor.AgendamentorId, BLStatusInformation.StatusInformation.Planned);
                        }
                    }

                    // Timings are saved and the technician alert considered only when technician,
                    // date, start and end are all present, the mirror of the Planned condition
                    // above.
                    if ((clAgendamentor.TechnicoId != null && clAgendamentor.TechnicoId != 0) && clAgendamentor.ScheduleDate != null && clAgendamentor.StartTime != null && clAgendamentor.EndTime != null)
                    {
                        BLScheduleTimings clScheduleTiming = new BLScheduleTimings();
                        Entity.ScheduleTimings enScheduleTiming = new Entity.ScheduleTimings();

                        enScheduleTiming.AgendamentorId = clAgendamentor.AgendamentorId;
                        // Convert.ToDateTime is safe on these nullable values here because the
                        // enclosing condition has already ruled out null.
                        enScheduleTiming.ScheduleDate = Convert.ToDateTime(clAgendamentor.ScheduleDate);
                        enScheduleTiming.StartTime = Convert.ToDateTime(clAgendamentor.StartTime);
                        enScheduleTiming.EndTime = Convert.ToDateTime(clAgendamentor.EndTime);

                        clScheduleTiming.SaveScheduleTimings(clientId, languageId, verticalId, enScheduleTiming);

                        //Sending Email for technician
                        int lnAgendamentorId = enScheduleTiming.AgendamentorId;
                        // SendEmail returns a nullable flag; only an explicit true sends the
                        // notification, so null and false both skip it.
                        bool? lnEmailChekBo = this.SendEmail(lnAgendamentorId, "SCNEW");
                        // The acting user is the modifier when one is set, otherwise the creator.
                        // On a new row ModifiedUserId stays null, so the creator is used.
                        int? lnLoggeduserid = clAgendamentor.ModifiedUserId != null ? clAgendamentor.ModifiedUserId : clAgendamentor.CreatedUserId;

                        if (lnEmailChekBo == true) this.SendNotifications(enScheduleTiming.AgendamentorId, clAgendamentor.TechnicoId, lnLoggeduserid.GetValueOrDefault(0), "SCNEW");
                    }


                    // Code is the stored value on update and the newly built value on insert.
                    code = clAgendamentor.Code;
                    return clAgendamentor.AgendamentorId;
                }
                else
                {
                    return 0;
                }

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveSchedule");
            }
        }

        /// <summary>
        /// Deletes a schedule and its dependent rows. Returns true when the id is 0 or negative and
        /// when no row is found, so true does not mean a row was removed.
        /// </summary>
        public bool DeleteSchedule(long ScheduleID)
        {
            try
            {
                if (ScheduleID > 0)
                {
                    Data.CH_tblAgendamentor clAgendamentor = new Data.CH_tblAgendamentor();
                    clAgendamentor = _dlSchedule.GetSchedulebyId(ScheduleID);

                    if (clAgendamentor != null)
                    {
                        // Dependent import details, notification logs, inspection assets and
                        // timings are removed first, and the schedule row itself last.
                        _dlSchedule.DeleteInspImportDetailsbyScheduleID(clAgendamentor.AgendamentorId);
                        _dlSchedule.DeleteNotificationLogsbyScheduleID(clAgendamentor.AgendamentorId);
                        _dlSchedule.DeleteInspectionAssetsbyScheduleID(clAgendamentor.AgendamentorId);
                        _dlSchedule.DeleteScheduleTimings(clAgendamentor.AgendamentorId);
                        _dlSchedule.Remove(clAgendamentor);
                    }
                }
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteSchedule");
            }

        }

        /// <summary>
        /// Returns true when every check passes; each failed check throws a translated
        /// ExceptionContainer fault instead of returning false. The checks run in order:
        /// reference-number uniqueness, customer-reference uniqueness, then, only when a
        /// ScheduleDate is set, start before end, working hours, lunch hour and technician
        /// availability.
        /// </summary>
        public bool ValidateAgendamentor(int clientId, int languageId, int verticalId, Entity.Schedule loData)
        {
            try
            {
                BLAttributes clAttribute = new BLAttributes();
                BLConfigurationParameters clScheduleConfig = new BLConfigurationParameters();
                int iProductId = 0;

                // Only text attributes of the Schedule family are loaded; the two reference-number
                // checks below look up their column names in this list.
                List<Entity.Attribute> AttributeList = clAttribute.GetAttributeDetails(clientId, languageId, verticalId, Data.BaseData.AttributeFamily.Schedule, Data.BaseData.AttributeColumnType.Text, 0);

                Entity.Attribute lelement = AttributeList.Where(a => a.ColumnName_Text.Equals("ReferenceNumber")).FirstOrDefault();
                if (lelement != null)
                {
                    // Uniqueness is enforced only when the attribute is both flagged unique and
                    // present. ValidateReferenceNumber returning false means the value is already
                    // taken, checked within the same project object.
                    if (lelement.UniqueValue.GetValueOrDefault() && lelement.ATT_PRESENT_BO && !_dlSchedule.ValidateReferenceNumber(loData.ReferenceNumber, Convert.ToInt64(loData.ProjectObjectId), "ReferenceNumber"))
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_ReferenceNoAlreadyExists", "Reference Number Already Exists. Please enter new value."), "ValidateAgendamentor");
                    }
                }

                lelement = AttributeList.Where(a => a.ColumnName_Text.Equals("CustomerReferenceNumber")).FirstOrDefault();
                if (lelement != null)
                {
                    if (lelement.UniqueValue.GetValueOrDefault() && lelement.ATT_PRESENT_BO && !_dlSchedule.ValidateReferenceNumber(loData.CustomerReferenceNumber, Convert.ToInt64(loData.ProjectObjectId), "CustomerReferenceNumber"))
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_CustReferenceNoAlreadyExists", "Customer Reference Number Already Exists.Please enter new value."), "ValidateAgendamentor");
                    }
                }

                // Every time-related check sits inside this block, so a schedule without a date
                // skips them all, including the technician clash check.
                if (loData.ScheduleDate != null)
                {
                    // Start equal to end passes; only a start strictly after the end is rejected.
                    if (loData.StartTime != null && loData.EndTime != null && loData.StartTime > loData.EndTime)
                    {
                        throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_StartEndTimeError", "Schedule Start time should be less than End time."), "ValidateAgendamentor");
                    }


                    // Working hours come from the first setup record; with no setup record the
                    // working-hour and lunch checks are skipped.
                    BLSetup clSetup = BLSetup.GetSetupData().FirstOrDefault();

                    if (clSetup != null)
                    {
                        // Only the time of day is compared. With setup hours 08:00 to 17:00 a
                        // start at 07:30 is rejected, whatever its date.
                        if (loData.StartTime.Value.TimeOfDay < clSetup.dbStarttime.Value.TimeOfDay)
                        {
                            throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_InvalidStartTime", "Appointment start time should not lower the setting start time."), "ValidateAgendamentor");
                        }
                        if (loData.EndTime.Value.TimeOfDay > clSetup.dbEndtime.Value.TimeOfDay)
                        {
                            throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_InvalidEndTime", "Appointment end time is not more than the setting end time."), "ValidateAgendamentor");
                        }
                        // Rejects a start inside [lunch start, lunch end) or an end inside (lunch
                        // start, lunch end). With lunch 12:00 to 13:00, 11:00 to 12:00 passes
                        // because its end equals the lunch start, and 12:30 to 14:00 fails. 11:00
                        // to 14:00 passes because neither endpoint falls inside the lunch window.
                        if (loData.StartTime.Value.TimeOfDay.TotalHours >= clSetup.dbStarttime.GetValueOrDefault().TimeOfDay.TotalHours &&
                            ((loData.StartTime.Value.TimeOfDay.TotalHours >= clSetup.dbLunchStartTime.GetValueOrDefault().TimeOfDay.TotalHours && loData.StartTime.Value.TimeOfDay.TotalHours < clSetup.dbLunchEndTime.GetValueOrDefault().TimeOfDay.TotalHours) ||
                            (loData.EndTime.Value.TimeOfDay.TotalHours > clSetup.dbLunchStartTime.GetValueOrDefault().TimeOfDay.TotalHours && loData.EndTime.Value.TimeOfDay.TotalHours < clSetup.dbLunchEndTime.GetValueOrDefault().TimeOfDay.TotalHours)))
                        {
                            throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "msg_Lunchtimewarn", "Schedule Time should not fall in lunch hour!"), "ValidateAgendamentor");
                        }
                    }

                    // The product comes from the project, and its configuration decides whether
                    // technician double booking is checked; the configuration object is cast to
                    // BLProductSettings to read that flag.
                    iProductId = _dlSchedule.GetProductIdbyProjectID(loData.ProjectId.GetValueOrDefault(0));
                    clScheduleConfig = clScheduleConfig.GetConfigurationParameters(clientId, 0, iProductId, 0);
                    if (clScheduleConfig != null)
                    {
                        if (((BLProductSettings)clScheduleConfig).dbValidateSchduleDate.GetValueOrDefault() == true)
                        {
                            BLAgendamentor clAgendamentor = new BLAgendamentor();
                            List<BLAgendamentor> clAgendamentorList = new List<BLAgendamentor>();

                            // The search window runs from one second after ScheduleDate to 23
                            // hours 59 minutes after it.
                            DateTime ScheduleStartDate = loData.ScheduleDate ?? DateTime.Now;
                            int technicoId = loData.TechnicoId.GetValueOrDefault();

                            if (loData.AgendamentorId == 0)
                            {
                                // Each existing appointment is shrunk by one minute at both ends
                                // before testing overlap, so back-to-back bookings pass. For an
                                // existing 10:00 to 11:00, a new 11:00 to 12:00 passes. A new
                                // 10:30 to 11:30 clashes because 10:59 falls inside it.
                                clAgendamentorList = clAgendamentor.GetAgendamentorByScheduleFilter(technicoId, BLAgendamentor.ScheduleFilter.Today, ScheduleStartDate.AddSeconds(1), ScheduleStartDate.AddHours(23).AddMinutes(59)).Where(a => (a.dbStartTime.Value.AddMinutes(1) >= loData.StartTime && a.dbStartTime.Value.AddMinutes(1) <= loData.EndTime) ||
                                      (a.dbEndTime.Value.AddMinutes(-1) >= loData.StartTime && a.dbEndTime.Value.AddMinutes(-1) <= loData.EndTime) || (loData.StartTime >= a.dbStartTime.Value.AddMinutes(1) && loData.StartTime <= a.dbEndTime.Value.AddMinutes(-1)) ||
                                      (loData.EndTime >= a.dbStartTime.Value.AddMinutes(1) && loData.EndTime <= a.dbEndTime.Value.AddMinutes(-1))).ToList();
                            }
                            else
                            {
                                // Same one-minute-shrunk overlap test as for new appointments,
                                // applied when an existing appointment is edited; the edited
                                // appointment itself is left out.
                                clAgendamentorList = clAgendamentor.GetAgendamentorByScheduleFilter(technicoId, BLAgendamentor.ScheduleFilter.Today, ScheduleStartDate.AddSeconds(1), ScheduleStartDate.AddHours(23).AddMinutes(59))
                                .Where(a => (a.dbAgendamentorId != loData.AgendamentorId) && ((a.dbStartTime.Value.AddMinutes(1) >= loData.StartTime && a.dbStartTime.Value.AddMinutes(1) <= loData.EndTime) || (a.dbEndTime.Value.AddMinutes(-1) >= loData.StartTime && a.dbEndTime.Value.AddMinutes(-1) <= loData.EndTime) || (loData.StartTime >= a.dbStartTime.Value.AddMinutes(1) && loData.StartTime <= a.dbEndTime.Value.AddMinutes(-1)) ||
                                      (loData.EndTime >= a.dbStartTime.Value.AddMinutes(1) && loData.EndTime <= a.dbEndTime.Value.AddMinutes(-1)))).ToList();
                            }

                            // Any single overlapping appointment for the technician is enough to
                            // reject the schedule.
                            if (clAgendamentorList.Count > 0)
                            {
                                throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "Msg_TechnicoUnavailable", "Technician not available at that date and time, Please change the technician."), "ValidateAgendamentor");
                            }
                        }
                    }
                }
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateAgendamentor");
            }
        }

        /// <summary>
        /// Maps the rows for one project service into Schedule entities. ReferenceNumber,
        /// CustomerReferenceNumber, ID_PI_RequestType, ClosedDate and the lock fields are not
        /// copied, and no nested project data is loaded, unlike GetSchedulebyId.
        /// </summary>
        public List<Entity.Schedule> GetScheduleByServiceID(int ProjectServiceID)
        {
            try
            {
                List<Entity.Schedule> liSchedule = new List<Entity.Schedule>();

                liSchedule = _dlSchedule.GetScheduleByServiceID(ProjectServiceID).Select(a => new Entity.Schedule
                {
                    AgendamentorId = a.AgendamentorId,
                    ProjectServiceId = Convert.ToInt32(a.ProjectServiceId == null ? 0 : a.ProjectServiceId),
                    ProjectObjectId = a.ProjectObjectId,
                    ProjectId = Convert.ToInt32(a.ProjectId == null ? 0 : a.ProjectId),
                    TechnicoId = a.TechnicoId,
                    ScheduleDate = a.ScheduleDate,
                    AgendamentorStatusId = a.AgendamentorStatusId,
                    CreatedUserId = a.CreatedUserId,
                    CreatedDate = a.CreatedDate,
                    ModifiedUserId = a.ModifiedUserId,
                    ModifiedDate = a.ModifiedDate,
                    StartTime = a.StartTime,
                    EndTime = a.EndTime,
                    StatusID_PI_StatusInformation = a.StatusID_PI_StatusInformation,
                    RowNo = a.RowNo,
                    Code = a.Code,
                    ID_EmployeeBasic_Salesman = a.ID_EmployeeBasic_Salesman,
                    ID_Establishment_InvoiceAddress = a.ID_Establishment_InvoiceAddress,
                    Source = a.Source,
                    CancelledReason = a.CancelledReason,
                    Price = a.Price,
                    VATPercent = a.VATPercent

                }).ToList();

                liSchedule = liSchedule == null ? new List<Entity.Schedule>() : liSchedule;

                return liSchedule;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetScheduleByServiceID");
            }
        }

        /// <summary>
        /// Copies an existing row onto a new project object and service and inserts it as a new
        /// row, returning what InsertData returns. Technician, times, status and the other fields
        /// are carried over as they are. Only the id, object, service, row number and code change.
        /// </summary>
        public long CloneSchedule(long ScheduleID, int ProjectObjectID, int ProjectServiceID)
        {
            try
            {
                Data.CH_tblAgendamentor clAgendamentor = new Data.CH_tblAgendamentor();
                clAgendamentor = _dlSchedule.GetSchedulebyId(ScheduleID);
                clAgendamentor.AgendamentorId = 0;
                clAgendamentor.ProjectObjectId = ProjectObjectID;
                clAgendamentor.ProjectServiceId = ProjectServiceID;
                // Row number and code are computed for the target object, not the source, using
                // the same max-plus-one rule and two-digit code as SaveSchedule.
                clAgendamentor.RowNo = _dlSchedule.GetMaximumRowNo(clAgendamentor.ProjectObjectId) + 1;
                clAgendamentor.Code = _dlSchedule.GetProjectObjectCode(clAgendamentor.ProjectObjectId) + "-" + String.Format("{0:00}", clAgendamentor.RowNo);

                return _dlSchedule.InsertData(clAgendamentor);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CloneSchedule");
            }

        }

        /// <summary>
        /// Creates a child schedule from the row scheduleID points to and returns the new row
        /// object. Its project service is resolved for the given checklist, its parent link set,
        /// times and inspector replaced, status set to Planned and hold, export and closed markers
        /// cleared. It also gets a fresh row number, code and GUID. Times are not checked by
        /// ValidateAgendamentor here.
        /// </summary>
        public Data.CH_tblAgendamentor ReInspectionSchedule(int loginUserId, int? scheduleID, DateTime? validityDateTime, DateTime? scheduleStartDateTime, DateTime? scheduleEndDateTime, int inspector, int checklistId, string ReinspectionComment, string Longitude_X = "", string Lattitude_Y = "", string PinColorCode = "", int PinNumber = 0)
        {
            try
            {
                Data.CH_tblAgendamentor clAgendamentorNew = new Data.CH_tblAgendamentor();
                Data.PI_NotificationSetting clNotification = new Data.PI_NotificationSetting();
                BLAgendamentor clAgendamentor = new BLAgendamentor();
                EmailBusiness clEmailBussiness = new EmailBusiness();
                BLNotifications clpushnotification = new BLNotifications();

                clAgendamentorNew = _dlSchedule.GetSchedulebyId(scheduleID);

                //changes for refering service type
                long laProjectserviceid = blprojectservices.ReInspectionProjectService(Convert.ToInt32(clAgendamentorNew.ProjectServiceId), checklistId);
                // The new row may point to a different project service than its parent, chosen by
                // ReInspectionProjectService for the checklist.
                clAgendamentorNew.ProjectServiceId = Convert.ToInt32(laProjectserviceid);

                clAgendamentorNew.AgendamentorId = 0;
                clAgendamentorNew.Parent_ScheduleId = scheduleID;
                // The validity date passed in becomes the new row's ScheduleDate.
                clAgendamentorNew.ScheduleDate = validityDateTime;
                clAgendamentorNew.StartTime = scheduleStartDateTime;
                clAgendamentorNew.EndTime = scheduleEndDateTime;
                // An inspector of 0 or below keeps the parent's technician, so a null inspector
                // converted to 0 by a caller keeps the parent's technician too.
                clAgendamentorNew.TechnicoId = inspector > 0 ? inspector : clAgendamentorNew.TechnicoId;
                clAgendamentorNew.ReInspectionComments = ReinspectionComment;
                clAgendamentorNew.StatusID_PI_StatusInformation = Convert.ToInt32(BLStatusInformation.StatusInformation.Planned);
                clAgendamentorNew.IsCloneInspectionExported = null;
                clAgendamentorNew.IsHoldInspection = null;
                clAgendamentorNew.ClosedDate = null;
                clAgendamentorNew.RowNo = _dlSchedule.GetMaximumRowNo(clAgendamentorNew.ProjectObjectId) + 1;
                clAgendamentorNew.Code = _dlSchedule.GetProjectObjectCode(clAgendamentorNew.ProjectObjectId) + "-" + String.Format("{0:00}", clAgendamentorNew.RowNo);
                clAgendamentorNew.AgendamentorGuid = Guid.NewGuid().ToString();

                // Empty map values are stored as null rather than as empty strings; PinNumber is
                // stored as given, including 0.
                clAgendamentorNew.Longitude_X = string.IsNullOrEmpty(Longitude_X) ? null : Longitude_X;
                clAgendamentorNew.Lattitude_Y = string.IsNullOrEmpty(Lattitude_Y) ? null : Lattitude_Y;
                clAgendamentorNew.PinColorCode = string.IsNullOrEmpty(PinColorCode) ? null : PinColorCode;
                clAgendamentorNew.PinNumber = PinNumber;
                clAgendamentorNew.CreatedUserId = loginUserId;
                // Uses the server clock through DateTime.Now, whereas SaveSchedule uses
                // GetCurrentDateTime(clientId).
                clAgendamentorNew.CreatedDate = DateTime.Now;

                _dlSchedule.InsertData(clAgendamentorNew);

                // The alert setting is read through the parent schedule's id with template code
                // "SCUD", while the notification itself is sent for the new row's id.
                bool? lnEmailChekBo = this.SendEmail(scheduleID, "SCUD");
                if (lnEmailChekBo == true) this.SendNotifications(clAgendamentorNew.AgendamentorId, clAgendamentorNew.TechnicoId, loginUserId, "SCUD");
                return clAgendamentorNew;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ReInspectionSchedule");
            }
        }

        /// <summary>
        /// SendNotifications
        /// </summary>
        public void SendNotifications(int pAgendamentorsId, int? pTechnicoId, int pLoginUserid, string templateCode)
        {
            // Builds the mail body for the "EML" template in the configured culture, then sends it
            // only as a push notification to the technician; a null technician id is passed as 0.
            // The template lookup and mail data build run before the try block, so their
            // exceptions propagate unwrapped.
            string cultureName = ConfigurationManager.AppSettings.Get("CultureSetting");

            CH.Data.PI_EmailTemplate EmailReportTemplate = new CH.Data.PI_EmailTemplate();
            EmailDataSource clEmailDataSource = new EmailDataSource();
            BLNotifications clpushnotification = new BLNotifications();
            long nCommunicationId = 0;

            EmailReportTemplate = clEmailDataSource.GetReportEmailTemplate(cultureName, templateCode, pAgendamentorsId, 0, 0, "EML");

            EmailDataSource clMailDataSource = new EmailDataSource();
            // The returned data source carries MailBody, the only part of it used below; the
            // communication id is filled through the ref parameter.
            clMailDataSource = clEmailDataSource.GetMailDataSource(pAgendamentorsId, EmailReportTemplate, pTechnicoId.GetValueOrDefault(0), ref nCommunicationId, pLoginUserid, "", true);
            BLInspectionCommunication clInspectionCommunication = new BLInspectionCommunication();

            try
            {
                // Only web faults are caught and they are rethrown unchanged; other exceptions
                // from the push reach the caller as they are.
                clpushnotification.PushNotification(pAgendamentorsId, pTechnicoId.GetValueOrDefault(0), pLoginUserid, templateCode, clMailDataSource.MailBody);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Decides whether an alert should be sent; it sends nothing itself. It returns false when
        /// no notification setting is found. Otherwise "SCNEW", "SCUD" and "SCRM" select the
        /// create, reschedule and cancel flags, which may be null. Any other template code gives
        /// true.
        /// </summary>
        public bool? SendEmail(int? scheduleId, string Templatecode)
        {
            List<Entity.ProjectBasics> list = new List<Entity.ProjectBasics>();
            DLProjectDefaultValuesConfig dl = new DLProjectDefaultValuesConfig();
            int? PI_ID = new Nullable<int>(0);
            bool? sendMailBo = new bool?(false);
            BLConfigurationParameters clConfig = new BLConfigurationParameters();
            Data.PI_NotificationSetting clVerticalEmail = new Data.PI_NotificationSetting();
            // Only the first row of the result is read, for the service type id used to find the
            // notification setting; PI_ID stays 0 when the list is null.
            list = _dlSchedule.GetIDs(scheduleId);
            if (list != null)
            {
                // The client id is read into a local but nothing below uses it.
                int clientId = list[0].ClientId.GetValueOrDefault();
                PI_ID = list[0].PIServiceTypeID;
            }

            clVerticalEmail = _dlSchedule.GetNotificationDetails(PI_ID);

            if (clVerticalEmail != null)
            {
                sendMailBo = true;
                if (Templatecode == "SCNEW")
                {
                    sendMailBo = clVerticalEmail.ScheduleCreateAlert;
                }
                else if (Templatecode == "SCUD")
                {
                    sendMailBo = clVerticalEmail.ReScheduleAlert;
                }
                else if (Templatecode == "SCRM")
                {
                    sendMailBo = clVerticalEmail.ScheduleCancelAlert;
                }
            }

            return sendMailBo;
        }

        /// <summary>
        /// Applies the same changes to every listed schedule, one load and update per id, and
        /// returns true. Rows updated before a failing id keep their changes, since no transaction
        /// spans the loop here.
        /// </summary>
        public bool InspectionMassUpdate(long[] scheduleIDs, DateTime? scheduleStartDateTime, DateTime? scheduleEndDateTime, int? inspector, int? checklistId)
        {
            try
            {

                Data.CH_tblAgendamentor clAgendamentorNew = new Data.CH_tblAgendamentor();

                for (int i = 0; i < scheduleIDs.Length; i++)
                {
                    clAgendamentorNew = _dlSchedule.GetSchedulebyId(scheduleIDs[i]);

                    clAgendamentorNew.AgendamentorId = clAgendamentorNew.AgendamentorId;
                    if (checklistId != null && checklistId > 0)
                    {
                        // A positive checklistId changes the checklist on the schedule's project
                        // service, which affects every schedule sharing that service.
                        _dlSchedule.UpdateChecklist(Convert.ToInt32(clAgendamentorNew.ProjectServiceId), checklistId.GetValueOrDefault(0));
                    }
                    // ScheduleDate and StartTime both get the start value, and EndTime is set even
                    // when scheduleEndDateTime is null; with no start value all three are left as
                    // stored.
                    if (scheduleStartDateTime != null)
                    {
                        clAgendamentorNew.ScheduleDate = scheduleStartDateTime;
                        clAgendamentorNew.StartTime = scheduleStartDateTime;
                        clAgendamentorNew.EndTime = scheduleEndDateTime;
                    }
                    // A null or non-positive inspector compares as false here, so the stored
                    // technician is kept.
                    clAgendamentorNew.TechnicoId = inspector > 0 ? inspector : clAgendamentorNew.TechnicoId;
                    _dlSchedule.Update(clAgendamentorNew);
                }


                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "InspectionMassUpdate");
            }

        }


        /// <summary>
        /// Guards project deletion: returns true when the project has no schedules and throws a
        /// translated fault when it has one or more.
        /// </summary>
        public bool CheckDependencyRecordsByProjectID(int ClientID, int VerticalID, int LanguageID, int ProjectID)
        {
            try
            {

                int recordsCount = _dlSchedule.GetScheduleByProjectID(ProjectID);

                if (recordsCount > 0)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ScheduleDependency", "Unable to Delete. Inspection Data is Created. Please delete related Inspection records"), "CheckDependencyRecordsByProjectID");
                }

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckDependencyRecordsByProjectID");
            }
        }

        /// <summary>
        /// Returns the checklist id the data layer links to the schedule, wrapping any failure.
        /// </summary>
        public int GetChecklistByScheduleId(long pkId)
        {
            try
            {
                return _dlSchedule.GetChecklistByScheduleId(pkId);
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetChecklistByScheduleId");
            }
        }

        /// <summary>
        /// Marks an unscheduled inspection as Planned for the technician, starting now in the
        /// enterprise's time zone, and returns the reloaded schedule. A null or empty TimeZone
        /// falls back to the server's local time; otherwise it is treated as a system time zone id.
        /// </summary>
        public Entity.Schedule UpdateUnScheduledStatus(int ClientID, int ScheduleId, int TechnicoId)
        {
            try
            {
                BLClientBasics clientBasics = new BLClientBasics();
                BLServiceTypes serviceTypes = new BLServiceTypes();
                Entity.Enterprise entEnterprise = clientBasics.GetEnterpriseInfo(ClientID);
                DateTime currentDateTime = entEnterprise.TimeZone != null && entEnterprise.TimeZone != "" ? TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, entEnterprise.TimeZone) : DateTime.Now;
                // The int schedule id is widened to long through a string round trip to match the
                // lookup's parameter type.
                decimal? carga = serviceTypes.GetCargaByExecutionId(long.Parse(ScheduleId.ToString()));

                DateTime startTime = currentDateTime;
                DateTime endTime = startTime;

                // The duration in minutes comes from the service type value, called carga here. A
                // value of 45 gives an end 45 minutes after start, 1.5 gives 90 seconds, and null,
                // zero or negative gives the 60-minute default.
                if (carga != null && carga > decimal.Zero)
                    endTime = endTime.AddMinutes(double.Parse(carga.ToString()));
                else
                    endTime = endTime.AddMinutes((double)60);

                _dlSchedule.UpdateUnScheduledStatus(ScheduleId, TechnicoId, (int)CH.Business.BLStatusInformation.StatusInformation.Planned, currentDateTime, startTime, endTime);

                return GetSchedulebyId(ScheduleId, ClientID);
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "UpdateUnScheduledStatus");
            }

        }

        /// <summary>
        /// Direct pass-through with no exception wrapping.
        /// </summary>
        public bool UnlockInspectionByScheduleID(int ScheduleId)
        {
            return _dlSchedule.UnlockInspectionByScheduleID(ScheduleId);
        }

        /// <summary>
        /// Builds the transaction-side Schedule by calling GetSchedulebyId and copying its flat
        /// fields. The nested project service, object and project data loaded there are not copied,
        /// and failures are rethrown without wrapping.
        /// </summary>
        public Entity.Transactions.Schedule GetScheduleDetailsbyIdForTransactions(long id, int clientId)
        {
            try
            {
                Entity.Schedule enAgendamentor = new Entity.Schedule();
                Entity.Transactions.Schedule enTransAgendamentor = new Entity.Transactions.Schedule();

                enAgendamentor = this.GetSchedulebyId(id, clientId);

                enTransAgendamentor.AgendamentorId = enAgendamentor.AgendamentorId;
                enTransAgendamentor.ReferenceNumber = enAgendamentor.ReferenceNumber;
                enTransAgendamentor.CustomerReferenceNumber = enAgendamentor.CustomerReferenceNumber;
                enTransAgendamentor.ProjectServiceId = enAgendamentor.ProjectServiceId;
                enTransAgendamentor.ProjectObjectId = enAgendamentor.ProjectObjectId;
                enTransAgendamentor.ProjectId = enAgendamentor.ProjectId;
                enTransAgendamentor.TechnicoId = enAgendamentor.TechnicoId;
                enTransAgendamentor.ScheduleDate = enAgendamentor.ScheduleDate;
                enTransAgendamentor.AgendamentorStatusId = enAgendamentor.AgendamentorStatusId;
                enTransAgendamentor.CreatedUserId = enAgendamentor.CreatedUserId;
                enTransAgendamentor.CreatedDate = enAgendamentor.CreatedDate;
                enTransAgendamentor.ModifiedUserId = enAgendamentor.ModifiedUserId;
                enTransAgendamentor.ModifiedDate = enAgendamentor.ModifiedDate;
                enTransAgendamentor.StartTime = enAgendamentor.StartTime;
                enTransAgendamentor.EndTime = enAgendamentor.EndTime;
                enTransAgendamentor.StatusID_PI_StatusInformation = enAgendamentor.StatusID_PI_StatusInformation;
                enTransAgendamentor.RowNo = enAgendamentor.RowNo;
                enTransAgendamentor.Code = enAgendamentor.Code;
                enTransAgendamentor.ID_EmployeeBasic_Salesman = enAgendamentor.ID_EmployeeBasic_Salesman;
                enTransAgendamentor.ID_Establishment_InvoiceAddress = enAgendamentor.ID_Establishment_InvoiceAddress;
                enTransAgendamentor.Source = enAgendamentor.Source;
                enTransAgendamentor.CancelledReason = enAgendamentor.CancelledReason;
                enTransAgendamentor.Price = enAgendamentor.Price;
                enTransAgendamentor.VATPercent = enAgendamentor.VATPercent;
                enTransAgendamentor.ID_PI_RequestType = enAgendamentor.ID_PI_RequestType;
                enTransAgendamentor.ClosedDate = enAgendamentor.ClosedDate;
                enTransAgendamentor.OfflineLock = enAgendamentor.OfflineLock;
                enTransAgendamentor.LockedBy = enAgendamentor.LockedBy;

                enTransAgendamentor.LockedByStr = enAgendamentor.LockedByStr;

                return enTransAgendamentor;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Direct pass-through; the data layer records the closing user.
        /// </summary>
        public void CloseInspection(long ScheduleId, int UserId)
        {
            _dlSchedule.CloseInspection(ScheduleId, UserId);
        }

        public void UpdateInspectorComments(long ScheduleId, string Comment)
        {
            _dlSchedule.UpdateInspectorComments(ScheduleId, Comment);
        }

        /// <summary>
        /// Mode "new" can create a re-inspection and can close the parent, then saves an object
        /// validity record and returns its result. Mode "edit" closes an open parent on request and
        /// creates and links a re-inspection only if none is linked yet. It then updates the
        /// validity date and returns the last data-layer result. Any other mode returns 0 without
        /// changes.
        /// </summary>
        public long CreateReInspection(int userId, int ScheduleId, DateTime ValidityDate, DateTime? StartTime, DateTime? EndTime, int? Inspector, int ChecklistId, int ObjectID, string ReinspectionComment, bool IsReinspection, bool isCloseInspection, string mode, int clientId)
        {
            try
            {
                BLSchedule clScheduleBL = new BLSchedule();
                Data.CH_tblAgendamentor clAgendamentor = null;
                Data.PI_ObjectValidityDate clObjValiDateLawPack = new Data.PI_ObjectValidityDate();
                BLObjectValidityDate clObjValidity = new BLObjectValidityDate();
                BLCheckListExecution clSchedule = new BLCheckListExecution();
                long nCreateSchedule = 0;
                //Create Schedule
                if (mode == "new")
                {
                    // A null Inspector becomes 0 here, so ReInspectionSchedule keeps the parent's
                    // technician.
                    if (IsReinspection == true) clAgendamentor = this.ReInspectionSchedule(userId, ScheduleId, ValidityDate, StartTime, EndTime, Convert.ToInt32(Inspector), ChecklistId, ReinspectionComment);
                    // The parent is closed after the child row is created, so the child's copy
                    // never carries the parent's closed date even before ReInspectionSchedule
                    // clears it.
                    if (isCloseInspection == true) this.CloseInspection(ScheduleId, userId);

                    //Update in object validity date
                    clObjValiDateLawPack.ID_PI_Establishment = ObjectID;
                    clObjValiDateLawPack.ID_CH_tblMastserviceType = ChecklistId;
                    clObjValiDateLawPack.ScheduleID = ScheduleId;
                    if (clAgendamentor == null)
                    {
                        // Without a re-inspection the validity record has no next schedule, but it
                        // is saved anyway.
                        clObjValiDateLawPack.NextScheduleId = null;
                    }
                    else
                    {
                        clObjValiDateLawPack.NextScheduleId = clAgendamentor.AgendamentorId;
                    }

                    // Only the date part is kept, without the time of day.
                    clObjValiDateLawPack.ValidityDate = ValidityDate.Date;
                    clObjValiDateLawPack.CreatorUserId = userId;
                    clObjValiDateLawPack.CreationDate = DateTime.Now;
                    // The validity record links the object, checklist, parent schedule and
                    // optional next schedule; its save result is what this mode returns.
                    nCreateSchedule = clObjValidity.SaveObjectValidityDate(clObjValiDateLawPack);

                }
                else if (mode == "edit")
                {
                    Entity.Schedule clAgendamentorbyScheduleID = this.GetSchedulebyId(ScheduleId, clientId);

                    if (clAgendamentorbyScheduleID != null)
                    {
                        // Already closed inspections are not closed again, so the original closing
                        // date and user stay.
                        if (clAgendamentorbyScheduleID.ClosedDate == null && isCloseInspection == true)
                        {
                            this.CloseInspection(ScheduleId, userId);
                        }
                        Entity.ObjectValidity clObjValidityinfo = clObjValidity.GetObjectValidityDateByScheduleID(ScheduleId);
                        if (clObjValidityinfo != null)
                        {
                            // A re-inspection is created only when the parent has no next
                            // inspection linked, so repeated edits cannot create a second child.
                            if (clObjValidityinfo.NextInspectionID == null && IsReinspection == true)
                            {
                                DateTime RVd = ValidityDate.Date;
                                clAgendamentor = this.ReInspectionSchedule(userId, ScheduleId, ValidityDate, StartTime, EndTime, Convert.ToInt32(Inspector), ChecklistId, ReinspectionComment);
                                nCreateSchedule = clObjValidity.UpdateNextInspectionbyScheduleID(ScheduleId, clAgendamentor.AgendamentorId);
                            }
                        }
                        DateTime dateValidity = ValidityDate.Date;
                        // The validity date is always updated in edit mode, and its result
                        // replaces any value from the link update above.
                        nCreateSchedule = clObjValidity.UpdateObjectValidityDatebyScheduleID(ScheduleId, dateValidity);
                    }
                }
                return nCreateSchedule;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the calendar events for the client, vertical and date range straight from the
        /// data layer; failures are rethrown unchanged.
        /// </summary>
        public List<Object> GetEvents(long ClientId, long VerticalID, DateTime StartDate, DateTime EndDate)
        {
            try
            {
                return _dlSchedule.GetEvents(ClientId, VerticalID, StartDate, EndDate);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Moves a schedule's timing and technician through the data layer and returns true; the
        /// new times are not validated against working hours or clashes here.
        /// </summary>
        public bool UpdateSchduleTiming(int SchduleID, int TechnicoId, DateTime ScheduleDate, DateTime EndTime, int UserId)
        {
            try
            {
                _dlSchedule.UpdateSchduleTiming(SchduleID, TechnicoId, ScheduleDate, EndTime, UserId);
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as UpdateSchduleTiming but changes the object instead of the technician; again no
        /// validation runs.
        /// </summary>
        public bool UpdateObjectandTiming(int SchduleID, int ObjectId, DateTime ScheduleDate, DateTime EndTime, int UserId)
        {
            try
            {
                _dlSchedule.UpdateObjectandTiming(SchduleID, ObjectId, ScheduleDate, EndTime, UserId);
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pass-through returning the quick inspection summary for one schedule.
        /// </summary>
        public Entity.QuickInspectionInfo GetQuickInspectionInfo(int SchduleID)
        {
            try
            {
                return _dlSchedule.GetQuickInspectionInfo(SchduleID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Pass-through returning the client's unscheduled inspections.
        /// </summary>
        public List<Entity.UnscheduleInspection> GetUnscheduledInspectionList(long ClientID)
        {
            try
            {
                return _dlSchedule.GetUnscheduledInspectionList(ClientID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks every schedule id returned for this schedule and its project as updated and sets
        /// its checklist execution result to "F". The display text is the first DisplayValue with
        /// result type "F" for the execution's checklist, or null if none. Returns true; there is
        /// no try block, so failures reach the caller unwrapped.
        /// </summary>
        public bool UpdateStatusResultforBPMInspections(int ScheduleId, int clientId)
        {
            int ProjectID = this.GetSchedulebyId(ScheduleId, clientId).ProjectId.GetValueOrDefault(0);
            List<Int32> lstSchedule = _dlSchedule.GetScheduleIds(ScheduleId, ProjectID);
            foreach (int schId in lstSchedule)
            {
                Data.CH_tblAgendamentor clAgendamentor = _dlSchedule.GetSchedulebyId(schId);
                clAgendamentor.StatusID_PI_StatusInformation = (int)EnumGeneralMasterData.StatusInformation.Update;
                _dlSchedule.Update(clAgendamentor);

                Data.PI_ChecklistExecution clChecklistExecution = _dlChecklistExecution.GetChecklistExecutionbyScheduleID(schId);
                clChecklistExecution.Result = "F";
                clChecklistExecution.SystemResult = "F";
                clChecklistExecution.ResultDisplayText = _dlChecklistResultType.GetResultDescriptionByChecklistId(clChecklistExecution.ServiceTypeID_CH_tblMastServiceType).Where(a => a.ResultType == "F").Select(a => a.DisplayValue).FirstOrDefault();
                _dlChecklistExecution.Update(clChecklistExecution);
            }
            return true;
        }

        /// <summary>
        /// Pass-through to the data layer for the attribute family id of a project and schedule.
        /// </summary>
        public Int64 GetAttributeFamilyId(int projectId, int scheduleId)
        {
            return _dlSchedule.GetAttributeFamilyId(projectId, scheduleId);
        }

        /// <summary>
        /// Pass-through returning the highest pin number the data layer finds for this id.
        /// </summary>
        public int GetMaximumPinNumber(int AgendamentorId)
        {
            return _dlSchedule.GetMaximumPinNumber(AgendamentorId);
        }

        /// <summary>
        /// Any exception is turned into false, so false means either not a disagree inspection or a
        /// failed lookup.
        /// </summary>
        public bool IsDisagreeInspection(int clientId, int parentScheduleId)
        {
            try
            {
                return _dlSchedule.IsDisagreeInspection(clientId, parentScheduleId);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Uses a fresh DLSchedule and GetCurrentDateTime() without a client id. Any exception
        /// returns false, so false also covers errors, not only a refused update.
        /// </summary>
        public bool UpdateHoldCloneInspection(int userId, int agendamentorId, bool onHold)
        {
            try
            {
                DLSchedule clDLSchedule = new DLSchedule();
                return clDLSchedule.UpdateHoldCloneInspection(userId, agendamentorId, onHold, GetCurrentDateTime());
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false when the schedule does not exist and true after the colour is stored;
        /// every other field is saved unchanged.
        /// </summary>
        public bool UpdateAgendamentorPinColorCode(int AgendamentorId, string PinColorCode)
        {
            try
            {
                Data.CH_tblAgendamentor clAgendamentorNew = new Data.CH_tblAgendamentor();
                clAgendamentorNew = _dlSchedule.GetSchedulebyId(AgendamentorId);
                if (clAgendamentorNew != null)
                {
                    clAgendamentorNew.PinColorCode = PinColorCode;
                    _dlSchedule.Update(clAgendamentorNew);
                    return true;
                }
                return false;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stamps every schedule of the project with the server's current time as its closed date,
        /// replacing any date already set, and updates each row separately.
        /// </summary>
        public void UpdateClosedDateforAgendamentors(int ProjectId)
        {
            try
            {
                foreach (Data.CH_tblAgendamentor item in _dlSchedule.GetAgendamentorsByProjectId(ProjectId))
                {
                    item.ClosedDate = DateTime.Now;
                    _dlSchedule.Update(item);
                }
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
