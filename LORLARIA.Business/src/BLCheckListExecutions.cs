/*
 * Manages checklist execution records tied to a schedule: it copies them to a new schedule,
 * deletes them with their dependents, writes observation answers in bulk for several schedules,
 * and creates or looks up executions. The records form a tree: one execution per schedule, detail
 * rows under the execution, and image rows plus files and observation rows under each detail.
 * Cloning walks down the tree, inserting each parent first so its new ID can be stamped on the
 * children. Deletion walks up the tree, removing report generations, task-manager entries, image
 * files and child rows before their parent. All methods share the data-layer objects built in the
 * constructor; most pass WebFaultException<ExceptionContainer> through and wrap other errors with
 * ExceptionContainer.PIException and the method name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

using System.IO;
using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;
using System.Configuration;
using CH.Business;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business-layer operations on checklist executions; inherits from BaseBusiness and uses its
    /// GetCurrentDateTime and the static GetTranslationString.
    /// </summary>
    public class BLCheckListExecutions : BaseBusiness
    {
        #region [Objects]
        /// <summary>
        /// Data access for the execution row; the schedule-ID lookup on it is the entry point of
        /// the clone, delete, mass-update and import paths.
        /// </summary>
        private readonly IDLCheckListExecution _dlChkExecution;
        /// <summary>
        /// Data access for execution detail rows, one per answered checklist configuration item,
        /// each pointing at its execution through ID_PI_ChecklistExecution.
        /// </summary>
        private readonly IDLCheckListExecutionDetails _dlExeDetails;
        /// <summary>
        /// Image rows; a row's ID and ImageName together name its file on disk, so the clone and
        /// delete methods keep these rows and the files in step.
        /// </summary>
        private readonly IDLExecutionImages _dlExecutionImages;
        /// <summary>
        /// Observation rows hanging off a detail row through ID_PI_ChecklistExecutionDetails.
        /// </summary>
        private readonly IDLExecutionObservations _dlExecutionObs;
        /// <summary>
        /// Report generation rows; only used here to clear them before an execution is deleted.
        /// </summary>
        private readonly IDLReportGeneration _dlReportGeneration;

        #endregion [Objects]

        #region [Constructors]

        /// <summary>
        /// Each instance builds its own data-layer objects, and every method of that instance
        /// shares them; the fields are readonly and cannot be replaced after construction.
        /// </summary>
        public BLCheckListExecutions()
        {
            _dlChkExecution = new DLCheckListExecution();
            _dlExeDetails = new DLCheckListExecutionDetails();
            _dlExecutionImages = new DLExecutionImages();
            _dlExecutionObs = new DLExecutionObservations();
            _dlReportGeneration = new DLReportGeneration();
        }

        #endregion [Constructors]


        #region [Business Methods]

        /// <summary>
        /// Copy execution detilas to new service
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <returns></returns>
        public bool CloneCheckListExecution(long ScheduleID, long NewScheudleID, int NewProjectSeriveID, int clientId)
        {
            // Old IDs are kept because each loaded entity has its ID set to 0 and then to the
            // inserted ID, yet its children must still be fetched by the original ID.
            long oldPIExecutionID = 0;
            long oldExeDetialID = 0;
            try
            {
                // A non-positive ScheduleID, an unknown schedule or a schedule without an
                // execution all end at the final return true with nothing copied.
                if (ScheduleID > 0)
                {
                    BLSchedule blSchedule = new BLSchedule();
                    // The schedule is only checked for null here, which confirms it exists for
                    // clientId; none of its fields are used.
                    Schedule selectedSchedule = blSchedule.GetSchedulebyId(ScheduleID, clientId);

                    PI_ChecklistExecution selectedExecutionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleID);
                    if (selectedSchedule != null && selectedExecutionObject != null)
                    {
                        oldPIExecutionID = selectedExecutionObject.ID;
                        // The loaded entity is reused as the new row. ID 0 marks it for insert,
                        // and only the project service and schedule references change, so every
                        // other column is carried over.
                        selectedExecutionObject.ID = 0;
                        selectedExecutionObject.ProjectServiceID_CH_tblProjectServices = NewProjectSeriveID;
                        // Convert.ToInt32 throws OverflowException if NewScheudleID is beyond the
                        // Int32 range; the generic catch below wraps it.
                        selectedExecutionObject.AgendamentorId_CH_tblAgendamentor = System.Convert.ToInt32(NewScheudleID);
                        selectedExecutionObject.ID = _dlChkExecution.InsertData(selectedExecutionObject);

                        //Save Execution Details
                        if (selectedExecutionObject.ID > 0)
                        {
                            // Details are read by the old execution ID. Each fetched entity is
                            // changed in place and inserted as a copy bound to the new execution.
                            List<PI_ChecklistExecutionDetails> executionDetailsList = _dlExeDetails.GetExecutionDetailsbyChecklistExecutionID(oldPIExecutionID);
                            foreach (PI_ChecklistExecutionDetails executionList in executionDetailsList)
                            {
                                // The original detail ID lets the image and observation clones
                                // find the source rows; after the insert, executionList.ID holds
                                // the new detail's ID.
                                oldExeDetialID = executionList.ID;
                                executionList.ID = 0;
                                // The project service comes from the new execution, so each copied
                                // detail matches its new parent.
                                executionList.ProjectServiceID_CH_tblProjectServices = selectedExecutionObject.ProjectServiceID_CH_tblProjectServices;
                                executionList.ID_PI_ChecklistExecution = selectedExecutionObject.ID;
                                executionList.ID = _dlExeDetails.InsertData(executionList);

                                //Clone Execution Images - DB/Folder
                                CloneChecklistExecutionImages(NewScheudleID, oldExeDetialID, executionList.ID);

                                //Clone Execution Questionnaires
                                CloneChecklistExecutionObservations(oldExeDetialID, executionList.ID);
                            }
                            // Returns true whether or not the old execution had any detail rows.
                            // If the execution insert yields an ID of 0 or less, the method
                            // instead reaches the outer return true with no details copied.
                            return true;
                        }
                    }
                }
                return true;
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already shaped as WebFaultException<ExceptionContainer> pass through
                // unchanged; any other exception is wrapped below and tagged with this method's
                // name.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CloneCheckListExecution");
            }
        }

        /// <summary>
        /// Clone Checklist Execution Images - DB/Folder
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <param name="OldExeDetialID"></param>
        /// <param name="NewExeDetailID"></param>
        /// <returns></returns>
        public bool CloneChecklistExecutionImages(long ScheduleID, long OldExeDetialID, long NewExeDetailID)
        {
            // Images sit flat in one folder under the FileTransferLocation app setting, each file
            // named "{imageId}_{ImageName}". The path is built by plain concatenation, so the
            // setting must end with a path separator.
            string uploadPath = ConfigurationManager.AppSettings["FileTransferLocation"] + "Images\\Execution\\";
            string filePath = string.Empty;
            try
            {
                // Images are fetched by the old detail ID; each one is re-pointed at the new
                // detail, renamed when possible and inserted as a new row.
                List<PI_CheckListExecutionImages> executionImagesList = _dlExecutionImages.GetExecutionImagesbyExecutionDetailsID(OldExeDetialID);
                foreach (PI_CheckListExecutionImages executionImage in executionImagesList)
                {
                    long oldImgID = executionImage.ID;
                    executionImage.ID = 0;
                    executionImage.ID_PI_ChecklistExecutionDetails = NewExeDetailID;

                    //Update Image name
                    filePath = uploadPath + Convert.ToString(oldImgID) + "_" + executionImage.ImageName;

                    // Example: ImageName "15_301_a_b.jpg" splits into four parts; with ScheduleID
                    // 42 and NewExeDetailID 905 it becomes "42_905_a_b.jpg". Names with any other
                    // number of underscores keep their name. A null ImageName makes Split throw,
                    // and the generic catch wraps that.
                    var naming = executionImage.ImageName.Split('_');
                    if (naming.Length > 0)
                    {
                        if (naming.Length == 4)
                        {
                            //Updated the image name as new schedule id, new execution detials id
                            naming[0] = Convert.ToString(ScheduleID);
                            naming[1] = Convert.ToString(NewExeDetailID);
                            executionImage.ImageName = naming[0] + "_" + naming[1] + "_" + naming[2] + "_" + naming[3];
                        }
                    }
                    // The row is inserted before the file copy, and the destination file name uses
                    // executionImage.ID as it stands after InsertData.
                    _dlExecutionImages.InsertData(executionImage);

                    //Copy files to new location
                    if (File.Exists(filePath))
                    {
                        File.Copy(filePath, uploadPath + Convert.ToString(executionImage.ID) + "_" + executionImage.ImageName);
                    }

                }
                // Also returns true when the old detail had no images.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CloneChecklistExecutionImages");
            }
        }

        /// <summary>
        /// Clone Checklist Execution Observations
        /// </summary>
        /// <param name="OldExeDetialID"></param>
        /// <param name="NewExeDetailID"></param>
        /// <returns></returns>
        public bool CloneChecklistExecutionObservations(long OldExeDetialID, long NewExeDetailID)
        {
            try
            {
                // Observations are fetched by the old detail ID, re-pointed in memory and then
                // written together in one InsertList call.
                List<PI_ChecklistExecutionObservations> execObservationList = _dlExecutionObs.GetExecutionObservationsbyDetailsID(OldExeDetialID);
                foreach (PI_ChecklistExecutionObservations execObservations in execObservationList)
                {
                    // The ID is reset to 0 so each observation is written as a new row, as in the
                    // other clone steps.
                    execObservations.ID = 0;
                    execObservations.ID_PI_ChecklistExecutionDetails = NewExeDetailID;
                }

                //batch insert
                if (execObservationList.Count() > 0)
                {
                    _dlExecutionObs.InsertList(execObservationList);
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CloneChecklistExecutionObservations");
            }
        }

        /// <summary>
        /// Check any execution records exist
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="VerticalID"></param>
        /// <param name="LangaugeID"></param>
        /// <param name="ScheduleID"></param>
        /// <returns></returns>
        public bool CheckDependencyRecordsbyScheduleID(int ClientID, int VerticalID, int LangaugeID, long ScheduleID)
        {
            try
            {
                // A non-positive ScheduleID counts as having no dependents and returns true.
                if (ScheduleID > 0)
                {
                    PI_ChecklistExecution selectedExecutionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleID);

                    // An existing execution blocks the deletion by throwing. The message comes
                    // from GetTranslationString for the given client, vertical and language, keyed
                    // by msg_ChecklistExecutionDependency, so callers only ever see true or an
                    // exception.
                    if (selectedExecutionObject != null)
                    {
                        //TRANSLATION_STRING : Unable to delete. Inspection is Executed. Please delete related records.
                        throw ExceptionContainer.PIException(BLCheckListExecutions.GetTranslationString(ClientID, VerticalID, LangaugeID, "msg_ChecklistExecutionDependency", "Unable to delete. Inspection is Executed. Please delete related records."), "CheckDependencyRecordsbyScheduleID");
                    }
                }
                return true; //No Execution Exist for the current schedule
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckDependencyRecordsbyScheduleID");
            }
        }

        /// <summary>
        /// Delete Execution Records - while deleting schedule
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <returns></returns>
        public bool DeleteChecklistExecution(long ScheduleID)
        {
            try
            {
                // A non-positive ScheduleID, or a schedule without an execution, returns true with
                // nothing deleted.
                if (ScheduleID > 0)
                {
                    PI_ChecklistExecution selectedExecutionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleID);
                    // Report generations and detail rows (with their own children) are removed
                    // first, and the execution row last, so that no remaining row refers to a
                    // removed execution.
                    if (selectedExecutionObject != null)
                    {
                        //Delete Report Generations
                        DeleteReportGeneration(selectedExecutionObject.ID);

                        //Delete Execution Details
                        DeleteChecklistExecutionDetails(selectedExecutionObject.ID);

                        //Delete Execution
                        _dlChkExecution.Remove(selectedExecutionObject);
                    }
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteChecklistExecution");
            }
        }

        /// <summary>
        /// Delete Report Generation
        /// </summary>
        /// <param name="ExecutionID"></param>
        /// <returns></returns>
        public bool DeleteReportGeneration(long ExecutionID)
        {
            try
            {
                // A non-positive ExecutionID returns true without calling the data layer.
                if (ExecutionID > 0)
                {
                    //Delete Report Generation
                    _dlReportGeneration.DeleteAllReportGenerationByExecutionID(ExecutionID);
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteReportGeneration");
            }
        }

        /// <summary>
        /// Delete All Execution Details for a Given Execution
        /// </summary>
        /// <param name="ExecutionID"></param>
        /// <returns></returns>
        public bool DeleteChecklistExecutionDetails(long ExecutionID)
        {
            try
            {
                if (ExecutionID > 0)
                {
                    // One task manager instance is reused for every detail row of the execution.
                    TaskManager.Task taskmanager = new TaskManager.Task();

                    // This holds the detail rows of the execution. Their task-manager entries,
                    // image files and rows, and observations are removed one detail at a time
                    // before the bulk detail delete, because those lookups need each detail's ID.
                    var selectedExecutionObject = _dlExeDetails.GetExecutionDetailsbyChecklistExecutionID(ExecutionID);

                    //Execution Details Dependent Table
                    foreach (var execdtl in selectedExecutionObject)
                    {
                        //Delete TaskManager Entry for Execution Details
                        taskmanager.DeleteTaskManager(0, execdtl.ID);

                        //Delete Execution Images
                        DeleteChecklistExecutionImages(execdtl.ID);

                        //Delete Execution Observations
                        DeleteChecklistExecutionObservation(execdtl.ID);
                    }

                    //Delete all Execution Details for the Current Execution 
                    return _dlExeDetails.DeleteCheckListExecutionDetails(ExecutionID);
                }

                // A non-positive ExecutionID returns true with nothing deleted. Otherwise the
                // method returns whatever the data layer's bulk delete reports.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteChecklistExecutionDetails");
            }
        }

        /// <summary>
        /// Delete Execution Images
        /// </summary>
        /// <param name="ExecutionDetailID"></param>
        /// <returns></returns>
        public bool DeleteChecklistExecutionImages(long ExecutionDetailID)
        {
            // This must match the folder and naming used when images are cloned, or the files
            // below will not be found.
            string uploadPath = ConfigurationManager.AppSettings["FileTransferLocation"] + "Images\\Execution\\";

            try
            {
                if (ExecutionDetailID > 0)
                {
                    var selectedImageListObject = _dlExecutionImages.GetExecutionImagesbyExecutionDetailsID(ExecutionDetailID);
                    // Files are deleted before the rows because each file name is rebuilt from the
                    // row's ID and ImageName, which DeleteRange then removes. Files already
                    // missing are skipped.
                    foreach (var _image in selectedImageListObject)
                    {
                        // Delete all Execution Images for the Current Execution Details
                        string filePath = uploadPath + Convert.ToString(_image.ID) + "_" + _image.ImageName;
                        FileInfo file = new FileInfo(filePath);
                        if (System.IO.File.Exists(filePath))
                            file.Delete();
                    }

                    //Delete DB
                    return _dlExecutionImages.DeleteRange(ExecutionDetailID);


                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteChecklistExecutionImages");
            }
        }

        /// <summary>
        /// Delete Observations
        /// </summary>
        /// <param name="ExecutionDetailID"></param>
        /// <returns></returns>
        public bool DeleteChecklistExecutionObservation(long ExecutionDetailID)
        {
            try
            {
                if (ExecutionDetailID > 0)
                {
                    // The result of the data layer's range delete is passed straight back;
                    // non-positive IDs return true without a call.
                    return _dlExecutionObs.DeleteRange(ExecutionDetailID);
                }

                return true;

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteChecklistExecutionObservation");
            }
        }

        /// <summary>
        /// Mass Update The CheckList Execution related Datas
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="UserID"></param>
        /// <param name="ScheduleIDs"></param>
        /// <param name="dictionaryList"></param>
        /// <returns></returns>
        public bool MassUpdateCheckListExecutionDatas(int ClientID, int UserID, int[] ScheduleIDs, List<CustomDictionary> dictionaryList)
        {
            // 1) Find execution ID from Schedule ID
            // 2) Find Execution Details ID from Question ID
            // 3) Save Observation 

            try
            {
                // For each schedule an execution is found or created, and then every
                // dictionaryList entry is written as an answer, with Key as the configuration ID
                // and Value as the observation text. Example: 2 schedules and 3 entries give 6
                // detail writes and 6 status refreshes. An empty ScheduleIDs returns true with no
                // work, and a null array throws and is wrapped.
                for (int i = 0; i < ScheduleIDs.Length; i++)
                {
                    //Get Execution ID. if null create a new execution
                    var executionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleIDs[i]);
                    if (executionObject == null)
                    {
                        // The schedule is looked up for ClientID. The new execution copies its
                        // schedule, project, project service and service IDs, storing null project
                        // IDs as 0.
                        Schedule scheduleObj = new BLSchedule().GetSchedulebyId(Convert.ToInt64(ScheduleIDs[i]), ClientID);
                        if (scheduleObj != null)
                        {
                            executionObject = new PI_ChecklistExecution();
                            executionObject.AgendamentorId_CH_tblAgendamentor = scheduleObj.AgendamentorId;
                            executionObject.ProjectID_CH_tblProjectBasics = scheduleObj.ProjectId ?? 0;
                            executionObject.ProjectServiceID_CH_tblProjectServices = scheduleObj.ProjectServiceId ?? 0;
                            executionObject.ServiceTypeID_CH_tblMastServiceType = scheduleObj.ProjectServiceData.ServiceId;
                            // CreationDate and StartDate come from two separate GetCurrentDateTime
                            // calls for the client.
                            executionObject.CreationDate = GetCurrentDateTime(ClientID);
                            executionObject.StartDate = GetCurrentDateTime(ClientID);
                            executionObject.CreatorUserId = UserID;
                            _dlChkExecution.InsertData(executionObject);
                        }
                    }

                    foreach (CustomDictionary givenAnswer in dictionaryList)
                    {
                        //Find execution details ID
                        var execDet = _dlExeDetails.GetExecutionDetailsbyQuestionID(executionObject.ID, Convert.ToInt64(givenAnswer.Key));

                        //Delete Single Response Answers
                        BLChecklistConfiguration blConfig = new BLChecklistConfiguration();
                        // Detail IDs linked to this response are each passed, when positive, to
                        // DeleteSingleResponseAnswers. That call clears stored answers for the
                        // related responses before the new value is saved.
                        List<long> detailIds = blConfig.GetExecutionDetailsIdByResponseID(Convert.ToInt64(givenAnswer.Key), executionObject.ID);
                        foreach (long id in detailIds)
                        {
                            if (id > 0)
                            {
                                DeleteSingleResponseAnswers(execDet, Convert.ToInt64(givenAnswer.Key), executionObject.ID, UserID, id);
                            }
                        }
                        // A BLCheckListExecution, a separate class from this one, is created for
                        // each answer; it supplies the scale for new rows and the status refresh
                        // below.
                        BLCheckListExecution blExecution = new BLCheckListExecution();
                        if (execDet == null)
                        {
                            // New rows take the execution's project, project service and service
                            // IDs and a scale looked up from the configuration ID. The remaining
                            // fields are set to empty strings or nulls.
                            execDet = new PI_ChecklistExecutionDetails();
                            execDet.ID = 0;
                            execDet.ID_PI_ChecklistConfiguration = Convert.ToInt64(givenAnswer.Key);
                            execDet.ID_PI_ChecklistExecution = executionObject.ID;
                            execDet.ProjectID_CH_tblProjectBasics = executionObject.ProjectID_CH_tblProjectBasics;
                            execDet.ProjectServiceID_CH_tblProjectServices = executionObject.ProjectServiceID_CH_tblProjectServices;
                            execDet.ServiceTypeID_CH_tblMastServiceType = executionObject.ServiceTypeID_CH_tblMastServiceType;
                            execDet.Scale = blExecution.GetScaleValueForConfigurationId(Convert.ToInt64(givenAnswer.Key));
                            execDet.ID_PI_TblMastRiskFactor = null;
                            execDet.CorrectiveAction = string.Empty;
                            execDet.ID_PI_FormulaResultsHeader = null;
                            execDet.NonConfirmation = string.Empty;
                            execDet.Longitude = string.Empty;
                            execDet.Lattitude = string.Empty;
                            execDet.CreationDate = GetCurrentDateTime(ClientID);
                            execDet.CreatorUserId = UserID;
                        }
                        //Set Observation
                        execDet.Observations = Convert.ToString(givenAnswer.Value);

                        //Save/Update
                        if (execDet.ID == 0)
                        {
                            // ID 0 means the row was built just above and is added; an existing
                            // row keeps its creation data and gets the modified date and user
                            // stamped before Update.
                            _dlExeDetails.Add(execDet);
                        }
                        else
                        {
                            execDet.ModifiedDate = GetCurrentDateTime(ClientID);
                            execDet.ModifierUserId = UserID;
                            _dlExeDetails.Update(execDet);
                        }

                        // The status refresh runs once per answer rather than once per schedule,
                        // and only when both the execution ID and the schedule ID are positive.
                        if (executionObject.ID > 0 && ScheduleIDs[i]>0)
                        {
                            blExecution.UpdateStatusInformationsforV3(ScheduleIDs[i]);
                        }
                         
                    }
                }
                // Reached only after every schedule and every answer has been written; any failure
                // along the way throws instead.
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "MassUpdateCheckListExecutionDatas");
            }
        }

        /// <summary>
        /// Delete Single Response Answers - Single Response
        /// </summary>
        /// <param name="objExecutionDetails"></param>
        /// <param name="AnswerID"></param>
        /// <param name="ExecutionID"></param>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool DeleteSingleResponseAnswers(PI_ChecklistExecutionDetails objExecutionDetails, long AnswerID, long ExecutionID, int userID, long ExecutionDetailsID)
        {
            try
            {
                BLChecklistConfiguration blConfig = new BLChecklistConfiguration();
                // Response IDs linked to AnswerID; with one ID or none, the method changes nothing
                // and returns true.
                List<long> responseIds = blConfig.GetAnswersforSingleResponseQuestions(AnswerID);

                if (responseIds.Count > 1)
                {
                    // The task manager is only used in the branch below, when no detail row exists
                    // for the answer itself.
                    TaskManager.Task taskmanager = new TaskManager.Task();

                    //Delete Execution Details Observation  
                    _dlExecutionObs.DeleteSingleResponeObservations(responseIds, ExecutionID);

                    //Delete Execution Details Images  
                    _dlExecutionImages.DeleteSingleResponeImages(responseIds, ExecutionID);

                    // Observations and images for all the response IDs in this execution are
                    // always cleared. Detail rows and the task-manager entry for
                    // ExecutionDetailsID are removed only when objExecutionDetails is null;
                    // otherwise the detail rows stay.
                    if (objExecutionDetails == null)
                    {
                        //Delete TaskManager Entry for Execution Details
                        taskmanager.DeleteTaskManager(userID, ExecutionDetailsID);

                        //Delete Execution Details Records
                        _dlExeDetails.DeleteSingleResponseDetails(responseIds, ExecutionID);
                    }
                }
                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteSingleResponseAnswers");
            }
        }

        /// <summary>
        /// Removes each detail row of an inspection asset, together with its task-manager entry,
        /// image files and rows, and observations, and then runs a bulk delete by asset ID. This
        /// method has no try/catch, so errors reach the caller unwrapped.
        /// </summary>
        public bool DeleteInspectionAssetExecutionDetails(long inspectionAssetId)
        {
            TaskManager.Task taskmanager = new TaskManager.Task();
            var executionObject = _dlExeDetails.GetExecutionDetailsbyInspectionAssetID(inspectionAssetId);
            foreach (var execdtl in executionObject)
            {
                //Delete TaskManager Entry for Execution Details
                taskmanager.DeleteTaskManager(0, execdtl.ID);

                //Delete Execution Images
                DeleteChecklistExecutionImages(execdtl.ID);

                //Delete Execution Observations
                DeleteChecklistExecutionObservation(execdtl.ID);

                _dlExeDetails.Remove(execdtl);
            }
            _dlExeDetails.DeleteCheckListExecutionDetailsbyInspectionAssetID(inspectionAssetId);
            return true;
        }

        /// <summary>
        /// Same cascade as the asset version, but detail rows are selected and bulk-deleted by
        /// schedule and brand. Errors are likewise not wrapped.
        /// </summary>
        public bool DeleteInspectionBrandExecutionDetails(long scheduleId, long brandId)
        {
            TaskManager.Task taskmanager = new TaskManager.Task();
            var executionObject = _dlExeDetails.GetCheckListExecutionDetailsbyScheduleBrand(scheduleId, brandId);
            foreach (var execdtl in executionObject)
            {
                //Delete TaskManager Entry for Execution Details
                taskmanager.DeleteTaskManager(0, execdtl.ID);

                //Delete Execution Images
                DeleteChecklistExecutionImages(execdtl.ID);

                //Delete Execution Observations
                DeleteChecklistExecutionObservation(execdtl.ID);

                _dlExeDetails.Remove(execdtl);
            }
            _dlExeDetails.DeleteCheckListExecutionDetailsbyBrandID(scheduleId, brandId);
            return true;
        }

        /// <summary>
        /// Get Execution ID by Schedule ID
        /// </summary>
        /// <param name="ScheduleID"></param>
        /// <returns></returns>
        public long GetChecklistExecutionIdbyScheduleId(long ScheduleID)
        {
            try
            {
                // Returns 0 when the schedule has no execution, so callers can use 0 as "none".
                PI_ChecklistExecution selectedExecutionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleID);
                if (selectedExecutionObject != null)
                {
                    return selectedExecutionObject.ID;
                }

                return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetChecklistExecutionIdbyScheduleId");
            }
        }

        public bool CheckChangeInObservationDateOrStatus(int scheduleId, string observation, DateTime inspectionDate, int checklistId, string technicianResult)
        {
            try
            {
                // A pure pass-through; the whole comparison happens in the data layer.
                return _dlChkExecution.CheckChangeInObservationDateOrStatus(scheduleId, observation, inspectionDate, checklistId, technicianResult);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CheckChangeInObservationDateOrStatus");
            }
        }

        //V2 Methods
        public PI_ChecklistExecution GetCheckListExecutionByScheduleID(long ScheduleId)
        {
            // An unwrapped lookup that returns whatever the data layer returns, including null
            // when no execution exists.
            return _dlChkExecution.GetChecklistExecutionbyScheduleID(ScheduleId);
        }

        public long SaveExecution(PI_ChecklistExecution pI_ChecklistExecution)
        {
            // A positive ID means update; 0 or a negative ID means add. The returned value is the
            // entity's ID after the call, as the data layer leaves it.
            if (pI_ChecklistExecution.ID > 0)
            {
                _dlChkExecution.Update(pI_ChecklistExecution);
            }
            else
            {
                _dlChkExecution.Add(pI_ChecklistExecution);
            }
            return pI_ChecklistExecution.ID;
        }

        public long SaveExecutionDetails(PI_ChecklistExecutionDetails pI_ChecklistExecutionDetails)
        {
            // Always adds, whatever ID the entity carries, and returns the ID the entity holds
            // afterwards.
            _dlExeDetails.Add(pI_ChecklistExecutionDetails);
            return pI_ChecklistExecutionDetails.ID;
        }

        public long GetExecutionId(string agendamentorGuid)
        {
            // A fresh context is opened for this one query and disposed when the using block ends.
            using (pidevEntities DbContext = new pidevEntities())
            {
                // Joins schedule rows to executions on AgendamentorId and selects execution IDs
                // for the given GUID. If nothing matches, FirstOrDefault returns 0, the default
                // for long.
                var query = from a in DbContext.CH_tblAgendamentor
                            join b in DbContext.PI_ChecklistExecution on a.AgendamentorId equals b.AgendamentorId_CH_tblAgendamentor
                            where a.AgendamentorGuid == agendamentorGuid
                            select b.ID;

                return query.FirstOrDefault();
            }
        }
        public long ImportChecklistExecution(int userId, int projectId, int projectServiceId, int scheduleId, int checklistId)
        {
            try
            {
                var executionObject = _dlChkExecution.GetChecklistExecutionbyScheduleID(scheduleId);

                long executionId = 0;
                // An existing execution with a positive ID is reused, so importing the same
                // schedule twice does not create a second execution.
                if (executionObject != null && executionObject.ID > 0)
                {
                    executionId = executionObject.ID;
                }
                if (executionId == 0)
                {
                    executionObject = new PI_ChecklistExecution();
                    executionObject.ID = 0;
                    // The schedule ID goes straight into the schedule reference and checklistId
                    // into the service type column. IsOnline is set, and both dates use
                    // GetCurrentDateTime without a client ID.
                    executionObject.AgendamentorId_CH_tblAgendamentor = scheduleId;
                    executionObject.ProjectID_CH_tblProjectBasics = projectId;
                    executionObject.ProjectServiceID_CH_tblProjectServices = projectServiceId;
                    executionObject.ServiceTypeID_CH_tblMastServiceType = checklistId;
                    executionObject.IsOnline = true;
                    executionObject.CreatorUserId = userId;
                    executionObject.CreationDate = GetCurrentDateTime();
                    executionObject.StartDate = GetCurrentDateTime();
                    // The value from InsertData is both the new execution's ID and the method's
                    // result.
                    executionId = _dlChkExecution.InsertData(executionObject);
                }
                return executionId;
            }
            catch (Exception ex)
            {
                // Rethrows without wrapping, so callers get the original exception type.
                throw ex;
            }
        }
        #endregion
    }
}
