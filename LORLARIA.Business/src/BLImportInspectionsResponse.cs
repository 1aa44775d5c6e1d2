/*
 * Imports inspection responses from an uploaded Excel workbook for one checklist and schedule,
 * then writes a result for each row back into the same workbook. ImportInspections first calls
 * ValidateDataRow to check the header row of the first worksheet and count the data rows. It then
 * saves an import header record marked in progress and passes the file to GetXLFileData. For each
 * data row, that method creates a sub-schedule and a checklist execution, then saves, deletes or
 * checks each response cell. It appends status and description columns and records one import
 * detail per processed row, returning success and error counts by reference so the header can be
 * saved again with its final status.
 */
using LORLARIA.Business;
using LORLARIA.Data;
using System.IO;
using System.Data;
using System;
using System.Globalization;
using System.Linq;
using System.Data.Entity;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceModel.Web;
using OfficeOpenXml;
using System.Drawing;
using OfficeOpenXml.Style;
using System.Data.SqlClient;
using PI.Escalation.Data.DTO;
using System.Text;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using LORLARIA.Business;
using TaskManager;

namespace LORLARIA.Business
{
    /// <summary>
    /// Business-layer importer that holds one data-access object for import header records and one
    /// for import detail records; each instance creates both in its constructor.
    /// </summary>
    public class BLImportInspectionsResponse : BaseBusiness
    {
        #region Variabe Declaration

        /// <summary>
        /// Saves the import header record; SaveImportInspection returns the ID that the detail
        /// records written in GetXLFileData point back to.
        /// </summary>
        private readonly IDLImportInspection _dlImport;
          /// <summary>
          /// Receives one PI_INSP_IMPORT_DETAILS record for each worksheet row that got a schedule
          /// in GetXLFileData.
          /// </summary>
          private readonly IDLImportInspectionDetails _dlImportDet;

        #endregion

        #region Constructor

        public BLImportInspectionsResponse()
            : base()
        {
            _dlImport = new DLImportInspection();
            _dlImportDet = new DLImportInspectionDetails();
        }
        #endregion

        #region Server Request Interface Methods

        /// <summary>
        /// Save Checklist Response
        /// </summary>
        public bool ImportInspections(int userId, int clientId, int verticalId, int languageId, int productId, int checklistId, int scheduleId, long activityId, string uniqueIdentifierIds, string filename, string fileExtn, string sourceFile, ref string msgUpload)
        {
            // A WebFaultException carrying an ExceptionContainer is rethrown as it is, which
            // covers the template errors thrown by ValidateDataRow; any other exception is wrapped
            // under the name "ImportInspections".
            try
            {
                DataTable dtData = new DataTable();
                PI_INSP_IMPORT importObj = new PI_INSP_IMPORT();
                //uploaded checklist items
                string uuid = string.Empty;
                // The success and error counters are filled by GetXLFileData through ref
                // parameters; they are still zero at the first save, so the header starts with
                // zero counts.
                int successCount = 0;
                // Set by ValidateDataRow to the number of rows below the header row and stored as
                // the header's total inspection count.
                int scheduleCount = 0;
                int errorCount = 0;
                string strFileStatus = string.Empty;
                //Validate file row data
                if (ValidateDataRow(clientId, verticalId, languageId, checklistId, sourceFile, uniqueIdentifierIds, ref scheduleCount))
                {
                    //Save Import header
                    importObj.ID = 0;
                    importObj.FileCode = filename;
                    importObj.FileName = Path.GetFileName(sourceFile);
                    importObj.FilePath = Path.GetDirectoryName(sourceFile);
                    //File count count
                    importObj.Insp_Success_Count = successCount;
                    importObj.Insp_Error_Count = errorCount;
                    importObj.Re_Insp_Count = null;
                    importObj.Deleted = false;
                    importObj.CreatedUserId = userId;
                    importObj.CreatedDate = DateTime.Now;
                    importObj.ClientID_CH_tblClientBasic = clientId;
                    importObj.ID_Languages = languageId;
                    importObj.ID_Verticals = verticalId;
                    // The product service type is set only for a positive productId; otherwise the
                    // new entity keeps its default for that property.
                    if (productId > 0)
                    {
                        importObj.PIServiceTypeId_PI_tblMasterserviceType = productId;
                    }

                    importObj.ServiceTypeId_CH_tblMastserviceType = checklistId;
                    importObj.AgendamentorId_CH_tblAgendamentor = scheduleId;
                    importObj.ID_PI_Entity = null;
                    importObj.Totla_Inspection = scheduleCount;
                    // The header is saved as InProgress before any row is read, so that it already
                    // has an ID when detail records are added.
                    importObj.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.InProgress).ToString();
                    // The returned ID replaces the 0 set above and is passed to GetXLFileData as
                    // inspImportId, linking every detail record to this header.
                    importObj.ID = _dlImport.SaveImportInspection(importObj);
                    // Runs synchronously over every data row and saves the workbook; an exception
                    // thrown here skips the second header save, so the header stays InProgress.
                    GetXLFileData(userId, clientId, verticalId, languageId, importObj.ID, productId, checklistId,
                        scheduleId, activityId, uniqueIdentifierIds, sourceFile, filename, ref successCount, ref errorCount);

                    // Copies the final counts gathered by GetXLFileData onto the header before it
                    // is saved a second time with the ID now set.
                    importObj.Insp_Success_Count = successCount;
                    importObj.Insp_Error_Count = errorCount;
                    // A single counted error makes the whole file a Failure, including rows that
                    // were saved but missed a mandatory or numeric response; e.g. 9 successes and
                    // 1 error gives Failure.
                    if (errorCount == 0)
                    {
                        importObj.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.Success).ToString();
                    }
                    else
                    {
                        importObj.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.Failure).ToString();
                    }
                    //Update Xl record status save import details
                    
                   importObj.ID = _dlImport.SaveImportInspection(importObj);
                    // Returns true once the header has been saved with its final counts, even when
                    // rows failed; the stored status and counts carry the real outcome.
                    return true;
                }
                else
                {
                    // False is returned only when the first worksheet has no used range; template
                    // and empty-data problems throw instead.
                    return false;
                }
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                // Wraps unexpected failures, such as a non-numeric header prefix hitting
                // Convert.ToInt32, into the application's exception container.
                throw ExceptionContainer.PIException(ex, "ImportInspections");
            }
        }

        /// <summary>
        /// Validate data row(s) and mandatory values
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="checklistId"></param>
        /// <param name="strfilepath"></param>
        /// <param name="uniqueIdentifierIds"></param>
        /// <param name="inspectionCount"></param>
        /// <returns></returns>
        private bool ValidateDataRow(int clientId, int verticalId, int languageId, int checklistId, string strfilepath, string uniqueIdentifierIds, ref int inspectionCount)
        {
            // Expected layout: row 2 holds response headers shaped "<configId>_<text>", data
            // starts at row 3, and the last used column holds an inspection id that is left out of
            // these checks.
            FileInfo excelFile = new FileInfo(strfilepath);
            ExcelPackage ex = new ExcelPackage(excelFile);
            ExcelWorksheet worksheet = ex.Workbook.Worksheets[1];
            if (worksheet.Dimension != null)
            {
                int iRowCnt = worksheet.Dimension.End.Row;
                int iColCnt = worksheet.Dimension.End.Column;
                int xli = 0;
                // The header row is 2 and headerrow here means the first data row (3), unlike
                // GetXLFileData where headerrow equals the header row itself.
                int headerRowInDB = 2;
                int headerrow = headerRowInDB + 1;
                bool isEmptyRowFound = true;
                string responseIdString = "";

                BLChecklistConfiguration blChecklistConfiguration = new BLChecklistConfiguration();

                // Stops at iColCnt - 1 so the last used column, the inspection id read by
                // GetXLFileData, is never validated as a response header.
                for (xli = 1; xli <= iColCnt - 1; xli++)
                {
                    responseIdString = "";
                    // A null header cell is skipped, but a non-null one must contain an underscore
                    // after its first character: "15_Door" passes with id "15", while "Door" or
                    // "_Door" throws the template error.
                    if ((worksheet.Cells[headerRowInDB, xli]).Value != null)
                    {
                        if (!string.IsNullOrEmpty(((worksheet.Cells[headerRowInDB, xli])).Value.ToString())
                            && ((worksheet.Cells[headerRowInDB, xli])).Value.ToString().IndexOf("_") > 0)
                        {
                            int intindex = ((worksheet.Cells[headerRowInDB, xli])).Value.ToString().IndexOf("_");

                            // The prefix before the first underscore is the checklist
                            // configuration id; Convert.ToInt32 below throws on a non-numeric
                            // prefix such as "ab_x".
                            responseIdString = ((worksheet.Cells[headerRowInDB, xli])).Value.ToString().Substring(0, intindex);

                            //Validating the checklist tiem is associated with  Checklist.
                            if (!blChecklistConfiguration.GetChecklistConfigurationDetails(checklistId, Convert.ToInt32(responseIdString)))
                            {
                                // A header whose id is not configured under checklistId aborts the
                                // whole import before any header record is saved.
                                throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId,
                                    "Msg_InvalidCheckListImportExcelFileTemplate", "Import excel file template response checklist is invalid. Please export the excel template then fill the inspection data then import it."),
                                    "ValidateDataRow");
                            }
                        }
                        else
                        {
                            throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId,
                                       "Msg_InvalidImportExcelFileTemplate", "Import excel file template format is invalid. Please export the excel template then fill the inspection data then import it."),
                                   "ValidateDataRow");
                        }
                    }
                    //To check ANY column value rows are empty. atleast one inspection data required.
                    if (worksheet.Cells[headerrow, xli].Value != null && !string.IsNullOrEmpty(worksheet.Cells[headerrow, xli].Value.ToString().Trim()))
                    {
                        // Only row 3 is inspected: one non-blank cell among the first iColCnt - 1
                        // columns is enough to show that inspection data is present.
                        isEmptyRowFound = false;
                    }
                }

                // Throws when there is no row below the header or when the first data row is
                // completely blank.
                if (iRowCnt <= headerRowInDB || isEmptyRowFound)
                {
                    throw ExceptionContainer.PIException(Translation.GetString(clientId, verticalId, languageId,
                                "msg_AtleastOneInspectionDataRowImportExcel", "Atleast one inspection data row required in the excel file."),
                   "ValidateDataRow");
                }
                // Counts every row below the header; e.g. a used range ending at row 12 gives 10,
                // including blank rows that GetXLFileData later reports as errors.
                inspectionCount = iRowCnt - headerRowInDB;
                return true;
            }
            // A worksheet with no used range returns false without throwing, and ImportInspections
            // then saves nothing.
            return false;
        }

        /// <summary>
        /// Get the satas from xl.
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="clientId"></param>
        /// <param name="verticalId"></param>
        /// <param name="languageId"></param>
        /// <param name="inspImportId"></param>
        /// <param name="productId"></param>
        /// <param name="checklistId"></param>
        /// <param name="scheduleId"></param>
        /// <param name="activityId"></param>
        /// <param name="uniqueIdentifierIds"></param>
        /// <param name="strfilepath"></param>
        /// <param name="filename"></param>
        /// <param name="successCount"></param>
        /// <param name="errorCount"></param>
        /// <returns></returns>
        private bool GetXLFileData(int userId, int clientId, int verticalId, int languageId, long inspImportId,
           int productId, int checklistId, int scheduleId, long activityId, string uniqueIdentifierIds, string strfilepath, string filename, ref int successCount, ref int errorCount)
        {
            // responseId is reset for each column before use, and executionId is overwritten on
            // each row that gets a schedule.
            long executionId = 0;
            long responseId = 0;
            
            
            LORLARIA.Data.PI_ChecklistConfiguration loResponseConfig;

            PI_INSP_IMPORT_DETAILS importDetailObj = null;
            LORLARIA.Data.CH_tblAgendamentor scheduleDetails = null;

            try
            {
                // Opens the workbook again from the same path; ex.Save at the end writes the added
                // status columns back into this file.
                FileInfo loXlFile = new FileInfo(strfilepath);
                ExcelPackage ex = new ExcelPackage(loXlFile);
                importDetailObj = new PI_INSP_IMPORT_DETAILS();
                int headerRowInDB = 2;
                // Here headerrow is the header row (2), so data rows start at 3, the same row that
                // ValidateDataRow checked for content.
                int headerrow = headerRowInDB; // Change this value to the row no in which headers will be.
                int statusColNo = 0;
                int messageColNo = 0;
                int iRowCnt = 0;
                int iColCnt = 0;
                ExcelWorksheet worksheet = ex.Workbook.Worksheets[1];

                if (worksheet.Dimension != null)
                {
                    BLADOConnection loDataConnection = new BLADOConnection();

                    BLBPMDefinition blBistaDefinition = new BLBPMDefinition();
                    BLCheckListExecutions loChecklistExecutions = new BLCheckListExecutions();
                    BLChecklistConfiguration loChecklistConfiguration = new BLChecklistConfiguration();
                    LORLARIA.Data.DLCheckListExecutionDetails objDlExecutionDetails = new LORLARIA.Data.DLCheckListExecutionDetails();
                    List<PI_ChecklistExecutionDetails> loExecutionDetails = new List<PI_ChecklistExecutionDetails>();
                    // All child configuration items of the checklist are loaded once, and answer
                    // ("A") and question ("Q") items are then found in memory for each cell.
                    List<LORLARIA.Data.PI_ChecklistConfiguration> loChecklistItems = new LORLARIA.Data.Internal_Tables.DLChecklistConfiguration().GetAllChildsByChecklistId(checklistId);

                    int xli = 0;
                    int xlj = 0;
                    long detailsId = 0;
                    int valueCount = 0;
                    int deletedCount = 0;
                    int noReponseCount = 0;
                    bool isValid = true;
                    bool isFailed = false;
                    bool isEmptyRow = false;

                    string inspDescription = "";
                    string filepath = filename;
                    string descr_LangKey = "";
                    string responseValueText = "";

                    // uniqueIdentifierIds must be comma-separated longs, e.g. "12,15" gives [12,
                    // 15]; a value long.Parse rejects throws before any row is handled.
                    List<long> uuidsList = uniqueIdentifierIds.Split(',').Select(long.Parse).ToList();
                    List<int> uuidsColList = new List<int>();
                    iRowCnt = worksheet.Dimension.End.Row;
                    iColCnt = worksheet.Dimension.End.Column;
                    // The two result columns go just right of the last used column: with iColCnt 8
                    // the status is in 9 and the description in 10, while column 8 still holds the
                    // inspection id.
                    statusColNo = iColCnt + 1;
                    worksheet.Cells[headerRowInDB, statusColNo].Value = "Upload Status";
                    messageColNo = statusColNo + 1;
                    worksheet.Cells[headerRowInDB, messageColNo].Value = "Upload Description";

                    // Finds the response columns whose header id is in uuidsList; ValidateDataRow
                    // has already rejected non-blank headers without an underscore after the first
                    // character, so Substring gets a valid length here.
                    for (xli = 1; xli <= iColCnt - 1; xli++)
                    {
                        if (worksheet.Cells[headerRowInDB, xli].Value != null && !string.IsNullOrEmpty(worksheet.Cells[headerRowInDB, xli].Value.ToString().Trim()))
                        {
                            int intIndex = worksheet.Cells[headerRowInDB, xli].Value.ToString().IndexOf("_");
                            responseId = Convert.ToInt64(worksheet.Cells[headerRowInDB, xli].Value.ToString().Substring(0, intIndex));
                            if (uuidsList.Contains(responseId))
                                uuidsColList.Add(xli);
                        }
                    }

                    // Each data row becomes one sub-schedule and one execution; the loop runs to
                    // the last used row, including trailing blank rows.
                    for (xli = headerrow + 1; xli <= iRowCnt; xli++)
                    {
                        // Per-row state is reset so the messages, failure flag and activity label
                        // of one row do not leak into the next.
                        inspDescription = "";
                        isFailed = false;
                        isEmptyRow = true;
                        filepath = filename;
                        // A row counts as blank only if every cell in columns 1 to iColCnt - 1 is
                        // blank; a value in the inspection id column alone does not count.
                        for (xlj = 1; xlj <= iColCnt - 1; xlj++)
                        {
                            if (worksheet.Cells[xli, xlj].Value != null && !string.IsNullOrEmpty(worksheet.Cells[xli, xlj].Value.ToString().Trim()))
                            {
                                isEmptyRow = false;
                                break;
                            }
                        }
                        if (!isEmptyRow)
                        {
                            // Builds the row label from the identifier columns: filename "Import"
                            // with cells "A12" and "North" gives "Import - A12 - North", which is
                            // passed to ImportSubAgendamentor and shown in the description.
                            foreach (int colIx in uuidsColList)
                            {
                                if ((colIx > 0) && worksheet.Cells[xli, colIx].Value != null && !string.IsNullOrEmpty(worksheet.Cells[xli, colIx].Value.ToString()))
                                {
                                    filepath += " - " + worksheet.Cells[xli, colIx].Value.ToString();
                                }
                            }
                            // An exception inside this block marks only the current row as Error
                            // with its message, and the loop goes on with the next row.
                            try
                            {
                                int inspId = 0;
                                // The last column is used as an inspection id only when IsNumber
                                // accepts it; otherwise inspId stays 0. A decimal such as "12.5"
                                // passes IsNumber but makes Convert.ToInt32 throw, so the row
                                // becomes an Error.
                                if ((worksheet.Cells[xli, iColCnt].Value != null) && (worksheet.Cells[xli, iColCnt].Value.ToString().Trim() != string.Empty)
                                  && IsNumber(worksheet.Cells[xli, iColCnt].Value.ToString().Trim()))
                                {
                                    inspId = Convert.ToInt32(worksheet.Cells[xli, iColCnt].Value.ToString().Trim());
                                }
                                // When no schedule with a positive AgendamentorId comes back, the
                                // row gets no status text, no counter change and no detail record.
                                scheduleDetails = blBistaDefinition.ImportSubAgendamentor(userId, scheduleId, inspId, activityId, filepath);

                                if (scheduleDetails != null && scheduleDetails.AgendamentorId > 0)
                                {
                                    // Nullable project and project service ids are passed as 0
                                    // when they are missing.
                                    executionId = loChecklistExecutions.ImportChecklistExecution(userId, scheduleDetails.ProjectId ?? 0,
                                        scheduleDetails.ProjectServiceId ?? 0, scheduleDetails.AgendamentorId, checklistId);

                                    // When executionId is not positive the response loop is
                                    // skipped, but the row is still counted as a success with
                                    // "Response count: 0".
                                    if (executionId > 0)
                                    {
                                        // The existing details of this execution are loaded once
                                        // per row so each column can find the detail id to update
                                        // or delete.
                                        loExecutionDetails = objDlExecutionDetails.GetExecutionDetailsbyChecklistExecutionID(executionId);
                                        valueCount = 0;
                                        deletedCount = 0;
                                        noReponseCount = 0;

                                        for (xlj = 1; xlj <= iColCnt - 1; xlj++)
                                        {
                                            responseId = 0;
                                            responseValueText = "";
                                            descr_LangKey = "";

                                            // A null header cell leaves responseId at 0, and that
                                            // column is ignored for every row.
                                            if (worksheet.Cells[headerrow, xlj].Value != null)
                                            {
                                                int intIndex = worksheet.Cells[headerrow, xlj].Value.ToString().IndexOf("_");
                                                responseId = Convert.ToInt64(worksheet.Cells[headerrow, xlj].Value.ToString().Substring(0, intIndex));
                                            }
                                            if (responseId > 0)
                                            {
                                                // detailsId is 0 when no detail is saved yet for
                                                // this configuration item in this execution;
                                                // SaveExecutionDetails then returns the new id.
                                                detailsId = loExecutionDetails.Where(a => a.ID_PI_ChecklistExecution == executionId && a.ID_PI_ChecklistConfiguration == responseId).Select(a => a.ID).FirstOrDefault();

                                                // Finds the answer item (Type "A") of this checklist
                                                // whose id matches the header prefix; its settings
                                                // decide how the cell is stored.
                                                loResponseConfig = loChecklistItems.Where(a => a.Type == "A" && a.ServiceTypeID_CH_tblMastServiceType == checklistId && a.ID == responseId).FirstOrDefault();
                                                if (worksheet.Cells[xli, xlj].Value != null && !string.IsNullOrEmpty(worksheet.Cells[xli, xlj].Value.ToString().Trim()))
                                                {
                                                    isValid = true;
                                                    // A free-text answer stores the trimmed cell text as
                                                    // its value; FreeTextType "N" additionally requires
                                                    // IsNumber to accept it.
                                                    if (loResponseConfig.IsFreeText == true)
                                                    {
                                                        responseValueText = worksheet.Cells[xli, xlj].Value.ToString().Trim();
                                                        if (!string.IsNullOrEmpty(loResponseConfig.FreeTextType) && loResponseConfig.FreeTextType.Trim() == "N" && !IsNumber(responseValueText))
                                                        {
                                                            // A non-numeric value in a numeric column is not
                                                            // saved and fails the row, but the remaining columns
                                                            // are still processed.
                                                            isValid = false;
                                                            isFailed = true;
                                                            inspDescription += " Response " + worksheet.Cells[headerRowInDB, xlj].Value.ToString() + " is numeric type. Enter the numeric value in the column.";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An option answer stores the cell text as
                                                        // descr_LangKey, blanked when it equals the item's
                                                        // own description; e.g. cell "Yes" with description
                                                        // "Yes" saves an empty key.
                                                        descr_LangKey = worksheet.Cells[xli, xlj].Value.ToString().Trim();
                                                        if (descr_LangKey.Trim() == loResponseConfig.Description.Trim())
                                                        {
                                                            descr_LangKey = "";
                                                        }
                                                    }
                                                    if (isValid)
                                                    {
                                                        // Saves or updates the detail with either the free
                                                        // text or the option key (the other is left empty)
                                                        // and the item's bookmark name; the returned id is
                                                        // kept in detailsId.
                                                        detailsId = loDataConnection.SaveExecutionDetails(userId, scheduleDetails.ProjectId ?? 0,
                                                            scheduleDetails.ProjectServiceId ?? 0, executionId, detailsId, checklistId, responseId,
                                                           responseValueText, descr_LangKey, loResponseConfig.BookMarkName);
                                                        valueCount++;
                                                    }
                                                }
                                                else
                                                {
                                                    //for empty row .
                                                    if (detailsId > 0)
                                                    {
                                                        #region Delete Task manager instance.
                                                        // When a blank cell has a saved detail, its task
                                                        // manager entry is removed first, but only if that
                                                        // module is enabled for the client; the detail
                                                        // itself is deleted afterwards.
                                                        if (IsEnabledModule(clientId, BaseBusiness.Modules.TaskManager))
                                                        {
                                                            // Delete the taskmanagement
                                                            TaskManager.Task task = new Task();
                                                            task.DeleteTaskManager(userId, detailsId);
                                                        }
                                                        #endregion End DeleteTaskManageration.
                                                        // Only a delete that reports true is counted and
                                                        // noted as "Deleted" in the row description.
                                                        if (BLCheckListExecutionDetails.DeleteCheckListExecutionDetails(detailsId) == true)
                                                        {
                                                            deletedCount++;
                                                            inspDescription += " Response " + worksheet.Cells[headerRowInDB, xlj].Value.ToString() + " Deleted. ";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Counts blank cells that had nothing saved for this
                                                        // execution.
                                                        noReponseCount++;
                                                    }
                                                    //Mandatory check
                                                    bool? isMandatory = loChecklistItems.Where(a => a.Type == "Q" && a.ServiceTypeID_CH_tblMastServiceType == checklistId && a.ID == loResponseConfig.ParentId).FirstOrDefault().IsMandatory;
                                                    // Mandatory is read from the parent question (Type
                                                    // "Q") of the answer item; a blank mandatory cell
                                                    // fails the row whether or not a saved detail was
                                                    // deleted.
                                                    if (isMandatory == true)
                                                    {
                                                        isFailed = true;
                                                        inspDescription += " Response " + worksheet.Cells[headerRowInDB, xlj].Value.ToString() + " is mandatory. ";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // A failed row adds to errorCount instead of successCount,
                                    // even though its valid responses have already been saved.
                                    if (isFailed)
                                    {
                                        errorCount++;
                                    }
                                    else
                                    {
                                        successCount++;
                                    }
                                    // Each count is placed in front of the messages, so the result
                                    // reads " Response count: 5 No response count: 2 Deleted
                                    // Rresponse count: 1" followed by the collected messages.
                                    if (deletedCount > 0)
                                    { inspDescription = " Deleted Rresponse count: " + deletedCount.ToString() + inspDescription; }
                                    if (noReponseCount > 0)
                                    { inspDescription = " No response count: " + noReponseCount.ToString() + inspDescription; }
                                    inspDescription = " Response count: " + valueCount.ToString() + inspDescription;

                                    // The translated "Activity" label and the row label are placed
                                    // in front, e.g. "Activity: Import - A12. Response count: 5
                                    // ...".
                                    inspDescription = Translation.GetString(clientId, verticalId, languageId,
                                              "lbl_Activity", "Activity") + ": " + filepath + "." + inspDescription;

                                    // Rows with missing mandatory or invalid numeric values still
                                    // get a status starting with "Success", marked as "Success
                                    // with error".
                                    worksheet.Cells[xli, statusColNo].Value = "Success";
                                    if (isFailed)
                                    {
                                        worksheet.Cells[xli, statusColNo].Value = "Success with error";
                                    }
                                    worksheet.Cells[xli, messageColNo].Value = inspDescription;
                                    //Save import history record.
                                    importDetailObj = new PI_INSP_IMPORT_DETAILS();
                                    // One history record per row that got a schedule, linked to
                                    // the header through inspImportId and holding the same
                                    // description text as the worksheet.
                                    importDetailObj.AgendamentorId_CH_tblAgendamentor = scheduleDetails.AgendamentorId;
                                    importDetailObj.ID_PI_INSP_IMPORT = inspImportId;
                                    importDetailObj.RecordStatus = inspDescription;
                                    _dlImportDet.Add(importDetailObj);

                                    // Only when the last column gave no inspection id is the
                                    // schedule's status set to Update, using its own Entity
                                    // Framework context and save.
                                    if (inspId == 0)
                                    {
                                        //Completly Ru/Finished the respoonse to change the status to Update.   
                                        using (pidevEntities pidevDB = new pidevEntities())
                                        {
                                            var scheduleObj = (from a in pidevDB.CH_tblAgendamentor
                                                               where a.AgendamentorId == scheduleDetails.AgendamentorId
                                                               select a).FirstOrDefault();

                                            if (scheduleObj != null)
                                            {
                                                scheduleObj.ModifiedUserId = userId;
                                                // Uses the base class's current time, while
                                                // ImportInspections stamps the header with
                                                // DateTime.Now.
                                                scheduleObj.ModifiedDate = GetCurrentDateTime();
                                                scheduleObj.StatusID_PI_StatusInformation = (int)EnumGeneralMasterData.StatusInformation.Update;
                                                pidevDB.SaveChanges();
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex1)
                            {
                                // The exception message goes into the description column, and the
                                // row counts as an error.
                                worksheet.Cells[xli, statusColNo].Value = "Error";
                                worksheet.Cells[xli, messageColNo].Value = ex1.Message;
                                errorCount++;
                            }
                        }
                        else
                        {
                            // Rows with all blank cells count as errors and create no schedule,
                            // execution or history record.
                            worksheet.Cells[xli, statusColNo].Value = "Error";
                            worksheet.Cells[xli, messageColNo].Value = "Row contains value of all columns are  empty.";
                            errorCount++;
                        }

                        //Style Rows of Import response
                        worksheet.Cells[xli, statusColNo].Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                        // Every data row's status and description cells get a thin black border
                        // and black text, whatever their outcome.
                        worksheet.Cells[xli, statusColNo].Style.Font.Color.SetColor(System.Drawing.Color.Black);
                        worksheet.Cells[xli, messageColNo].Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                        worksheet.Cells[xli, messageColNo].Style.Font.Color.SetColor(System.Drawing.Color.Black);
                    }
                }

                // Row 1 above the new columns is shaded dark gray and bold.
                using (var rng = worksheet.Cells[1, statusColNo, 1, messageColNo])
                {
                    rng.Style.Font.Bold = true;
                    rng.AutoFitColumns();
                    rng.Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                    rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    rng.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.DarkGray);
                    rng.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                }
                // The header row cells "Upload Status" and "Upload Description" are shaded light
                // gray and bold.
                using (var rng = worksheet.Cells[headerrow, statusColNo, headerrow, messageColNo])
                {
                    rng.Style.Font.Bold = true;
                    rng.AutoFitColumns();
                    rng.Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                    rng.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    rng.Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                    rng.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                }
                // Column widths are fitted to the content of the status and description cells
                // across all data rows.
                using (var rng = worksheet.Cells[headerrow + 1, statusColNo, iRowCnt, messageColNo])
                {
                    rng.AutoFitColumns();
                    rng.Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                    rng.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                }
                // Draws one thin border around the whole data block, from column 1 through the
                // description column.
                using (var rng = worksheet.Cells[headerrow + 1, 1, iRowCnt, messageColNo])
                {
                    rng.Style.Border.BorderAround(ExcelBorderStyle.Thin, System.Drawing.Color.Black);
                    rng.Style.Font.Color.SetColor(System.Drawing.Color.Black);
                }
                // Writes the changed workbook back to the path it was opened from, so the uploaded
                // file ends up holding the per-row results.
                ex.Save();
                return true;
            }
            catch (WebFaultException<ExceptionContainer> exContainer)
            {
                throw exContainer;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ImportInspections");
            }
        }

        /// <summary>
        /// IsNumber
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsNumber(String value)
        {
            // Commas are replaced by dots before parsing with the invariant culture and
            // NumberStyles.Any, so "12,5" is read as 12.5, while "1,234.5" becomes "1.234.5" and
            // fails.
            decimal deci;
            return decimal.TryParse(value.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out deci);
        }
        #endregion
    }
}
