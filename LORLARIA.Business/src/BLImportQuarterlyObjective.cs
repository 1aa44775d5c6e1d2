/*
 * Imports a spreadsheet of quarterly real points per store. Each row is checked against the
 * selected year and quarter, and each store's cluster is then moved or kept depending on whether
 * it met its quarterly target. QuarterlyObjectiveImport drives the flow. GetXLData loads the sheet
 * into a DataTable, and a header import record is saved to obtain an ID. Each row is then
 * validated by ValidData, resolved to an establishment and its cluster rendas, and written as a
 * cluster log entry and a detail record. Row outcomes go into the table's UploadStatus and
 * UploadDescription columns, the table is handed to WriteXLDate, and the header is saved again
 * with final counts and status. SaveObjectClusterInStoreTracking applies a manual cluster change
 * using the same log shape, DoRollBack reverses an import through the cluster log, and the paging
 * and delete methods serve the list of past imports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CH.Business;
using System.Data;

namespace LORLARIA.Business
{
    using LORLARIA.Data;
    using LORLARIA.Entity;
    using System.IO;
    using System.Web;
    using OfficeOpenXml;
    using PI.TranslationLayer;
    using Translation = PI.TranslationLayer.Translation;
    using System.Data.SqlClient;
    using System.Data.OleDb;
    using System.ServiceModel.Web;

    /// <summary>
    /// Business layer for quarterly objective imports. The import header is read and written
    /// through _dlImport, while details, cluster logs and establishment updates go through other
    /// business classes created inside each call.
    /// </summary>
    public class BLImportQuarterlyObjective : InspectionImportPRIVATE
    {
        /// <summary>
        /// Data-layer access for the import header. It is saved twice per import (first to obtain
        /// the ID, then with final counts), and it also serves file-name existence counts, paging,
        /// the roll-back flag and header deletion.
        /// </summary>
        private readonly IDLImportQuarterlyObjective _dlImport;

        /// <summary>
        /// Supplies the client-specific current date and time stamped on the header, the details
        /// and the cluster logs.
        /// </summary>
        BaseBusiness objBase = new BaseBusiness();

        public BLImportQuarterlyObjective()
        {
            // Always bound to DLQuarterlyObjectiveImport; no constructor accepts another
            // implementation.
            this._dlImport = new DLQuarterlyObjectiveImport();
        }

        /// <summary>
        /// Returns false only when the file code is already in use, and nothing is saved in that
        /// case. Otherwise it returns true even when some rows failed, with msgUpload saying which
        /// outcome occurred. year and quarter are the selected values as text and are compared with
        /// each row's Year and Quarter cells; quarterValue is the number stored on details and
        /// logs.
        /// </summary>
        public Boolean QuarterlyObjectiveImport(int ClientID, int verticalId, int languageId, string year, string quarter, int quarterValue, string filepath, string filename, string fileExtn, string SourceFile, int userId, ref string msgUpload)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();

                LORLARIA.Data.PI_QuaterlyObjectiveImport importRecord = new LORLARIA.Data.PI_QuaterlyObjectiveImport();
                int successCount = 0; //total success count
                int errorCount = 0;  //total error count                
                // filename becomes the file code that must be unique across imports; SourceFile is
                // the name of the file on disk.
                importRecord.FileCode = filename;
                importRecord.FileName = SourceFile;
                importRecord.Import_Success_Count = successCount;
                importRecord.Import_Error_Count = errorCount;
                importRecord.Deleted = false;
                importRecord.CreatedUserId = userId;
                importRecord.CreatedDate = objBase.GetCurrentDateTime(ClientID);
               
                // Plain concatenation: filepath "uploads/" and SourceFile "q1.xlsx" give
                // "uploads/q1.xlsx", so filepath must already end with a separator.
                string filePathUrl = filepath + SourceFile;
                // An empty worksheet yields a table with no rows, so Total_Records is 0 and the
                // row loop below does nothing.
                dt = GetXLData(filePathUrl);               
                importRecord.Total_Records = dt.Rows.Count;

                int uploadFileExistId = 0;
                // Any existing import with this file code rejects the upload before the header is
                // ever saved.
                uploadFileExistId = ImportUploadFileExistCount(filename);
                if (uploadFileExistId > 0)
                {
                    // The suffixed code and status -5000 are set on the record, but the method
                    // returns before any save, so this call does not persist them.
                    importRecord.FileCode = filename + "-" + uploadFileExistId;
                    importRecord.FileStatus = (-5000).ToString();
                    msgUpload = Translation.GetString(ClientID,verticalId, languageId, "msg_ImportFileNameAlreadyExist", "Imported File name already exists. Please use another name");
                    return false;
                }
                else
                {
                    // 5004 marks the header as in progress; it keeps that status if a
                    // WebFaultException aborts the row loop.
                    importRecord.FileStatus = (5004).ToString();
                }

                // This first save yields the ID that every detail and cluster log row points to,
                // so it must come before the loop.
                importRecord.ID = _dlImport.SaveQuaterlyObjectiveImport(importRecord);


                long establishmentId = 0;
                string errorRequiredFields = string.Empty;
                BLADOConnection aDOConnection = new BLADOConnection();
                BLObject bLObject = new BLObject();

                // Set in both branches of the cluster step before it is read, so its value does
                // not carry meaning from one row to the next.
                bool isClusterProcess = true;
                bool isError = false;

                string IDPOS = string.Empty;

                System.Data.DataTable dtObjectID = new System.Data.DataTable();

                Dictionary<long, int> objDic = new Dictionary<long, int>();

                // Each row is handled on its own. A failed check sets UploadStatus and
                // UploadDescription, counts one error and moves to the next row with continue;
                // only a WebFaultException stops the whole import.
                foreach (DataRow drow in dt.Rows)
                {
                    try
                    {                               
                        LORLARIA.Data.PI_QuaterlyObjectiveDetails importDetailsRecord = new LORLARIA.Data.PI_QuaterlyObjectiveDetails();
                        isError = false;

                        // Required-field failures use the translated Error label, while the later
                        // checks write the literal "Error".
                        if (!ValidData(ClientID,verticalId,languageId,drow, ref errorRequiredFields))
                        {
                            isError = true;
                            drow["UploadStatus"] = Translation.GetString(ClientID,verticalId, languageId, "lbl_ImportInspection_Error", "Error");
                            drow["UploadDescription"] = errorRequiredFields;
                            errorCount += 1;

                            continue;
                        }

                        // ID_POS is the store's reference code and is also saved as the detail's
                        // ERP code.
                        IDPOS = drow["ID_POS"].ToString().Trim();

                        // Only the first returned row's Object_Id is used. An empty result table
                        // throws on Rows[0], and the generic catch below records that as a row
                        // error.
                        dtObjectID = aDOConnection.GetObjectByDynamicReferenceId(ClientID, languageId, verticalId, userId, IDPOS);
                        if (dtObjectID.Rows[0]["Object_Id"] != null && !string.IsNullOrEmpty(dtObjectID.Rows[0]["Object_Id"].ToString().Trim()))
                        {
                            establishmentId = Convert.ToInt64(dtObjectID.Rows[0]["Object_Id"].ToString());
                        }
                        else
                        {
                            isError = true;
                            drow["UploadStatus"] = "Error";
                            drow["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_mismatchedIDPOS", "ID POS is not available for any Stores");
                            errorCount += 1;
                            continue;
                        }
                        // Exact text comparison after trimming, so the cell must read exactly as
                        // the selected year string.
                        if (drow["Year"].ToString().Trim() != year)
                        {
                            isError = true;
                            drow["UploadStatus"] = "Error";
                            drow["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_mismatchedYear", "Year in the Excel File mismatched with the Selected year");
                            errorCount += 1;
                            continue;
                        }
                        // The cell is matched against the quarter text, not against quarterValue.
                        if (drow["Quarter"].ToString().Trim() != quarter)
                        {
                            isError = true;
                            drow["UploadStatus"] = "Error";
                            drow["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_mismatchedQuarter", "Quarter in the Excel File mismatched with the Selected quarter");
                            errorCount += 1;
                            continue;
                        }

                        BLQuarterlyObjectiveImportDetails objBLImportDetails = new BLQuarterlyObjectiveImportDetails();
                        QuarterlyObjectiveImportDetails objEntImportDetails = new QuarterlyObjectiveImportDetails();

                        objEntImportDetails.dbID = 0;
                        objEntImportDetails.dbID_PI_ESTABLISHMENT = establishmentId;
                        objEntImportDetails.dbID_PI_QuaterlyObjectiveImport = importRecord.ID;
                        objEntImportDetails.dbQuarter = Convert.ToString(quarterValue);
                        objEntImportDetails.dbYear = Convert.ToString(year);
                        // A non-numeric RealPoints throws here and is counted by the generic
                        // catch; that row then gets no detail record.
                        objEntImportDetails.dbRealPoints = Convert.ToDecimal(drow["RealPoints"].ToString().Trim());
                        objEntImportDetails.dbERP_Code = IDPOS;
                        objEntImportDetails.dbCreationDate = objBase.GetCurrentDateTime(ClientID);
                        objEntImportDetails.dbCreatorUserID = userId;

                        //cluster update activity
                        
                        BLClusterRendas objClusterRend = new BLClusterRendas();
                        BLCluster objCluster = new BLCluster();

                        ClusterRendas objEntClusterRend = new ClusterRendas();
                        Cluster objEntCluster = new Cluster();
                        ObjectClusterLog objClusterRendaImportLog = new ObjectClusterLog();
                        long existOCLid = 0;
                        BLObjectClusterLog objClusterImportLog = new BLObjectClusterLog();
                       
                        // Current cluster rendas (cluster, hierarchy and quarterly target) for
                        // this store, year and quarterValue. Null means the store has no cluster
                        // for the period, and the row fails further down.
                        objEntClusterRend = objClusterRend.GetEstablishmentClusterbyId(establishmentId, Convert.ToInt32(year), quarterValue);  //selected 
                        // The store's active cluster log, if any. When present, its To values
                        // become the From values of the new entry so that successive moves stay
                        // chained.
                        ObjectClusterLog objClusterRendaExist = objClusterImportLog.GetActiveObjectClusterLog(establishmentId);

                        if (objEntClusterRend != null)
                        {
                            // Missing the target moves the store to the next cluster in the
                            // hierarchy; meeting or exceeding it keeps the store where it is.
                            // Example: with a target of 80, real points of 72.5 mean a move and 80
                            // means a stay.
                            if (objEntImportDetails.dbRealPoints < objEntClusterRend.QuarterlyTargetPoint)
                            {
                                isClusterProcess = true;
                                // Null when the current cluster has no next tier, which leads to
                                // the fallback block below.
                                objEntCluster = objCluster.GetNextClusterByClusterHeirarchy(objEntClusterRend.ClusterHeirarchy);
                                // need to check exist or not for new cluster
                                
                                if (objEntCluster != null)
                                {
                                    // Rendas of the next cluster for the year. A value of 0 means
                                    // that cluster has none configured, and the row fails without
                                    // writing a log.
                                    long? nextClusterRendasid = objClusterRend.GetClusterRendasDetailsByYear(objEntCluster.ID, Convert.ToInt32(year)); 
                                    if (nextClusterRendasid == 0)
                                    {
                                        isError = true;
                                        drow["UploadStatus"] = "Error";
                                        drow["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_ClusterRendasNotAvailable", "Selected year and quarter doesn't have the Cluster Rendas");
                                        errorCount += 1;
                                        continue;
                                    }        

                                    if (objClusterRendaExist != null)
                                    {
                                        // Chains from the active log's destination rendas rather
                                        // than from the current rendas, and passes the active
                                        // log's ID to the save.
                                        objClusterRendaImportLog.ID_PI_ClusterRendas_From = objClusterRendaExist.ID_PI_ClusterRendas_To;
                                        existOCLid = objClusterRendaExist.ID;
                                    }                                                                                                          
                                    else
                                    {
                                        existOCLid = 0;
                                        objClusterRendaImportLog.ID_PI_ClusterRendas_From = objEntClusterRend.ID;
                                    }
                                    objClusterRendaImportLog.ID_PI_Cluster_To = objEntCluster.ID;
                                    objClusterRendaImportLog.ID_PI_Cluster_From = objEntClusterRend.ClusterID;
                                    objClusterRendaImportLog.ID_PI_ClusterRendas_To = nextClusterRendasid;                                   
                                }
                                else
                                {
                                    // Clearing this forces the fallback block below, which logs
                                    // the store as staying in its current cluster and rendas.
                                    // isClusterProcess stays true, so the establishment is then
                                    // updated to that same cluster.
                                    objClusterRendaExist = null;
                                }
                            }
                            else
                            {
                                // Target met: only the log is written, and no cluster update is
                                // applied to the establishment.
                                isClusterProcess = false;
                                // With an active log, the new entry repeats that log's destination
                                // cluster and rendas as both From and To, and passes the log's ID
                                // to the save.
                                if (objClusterRendaExist != null)
                                {
                                    objClusterRendaImportLog.ID_PI_ClusterRendas_From = objClusterRendaExist.ID_PI_ClusterRendas_To;
                                    objClusterRendaImportLog.ID_PI_ClusterRendas_To = objClusterRendaExist.ID_PI_ClusterRendas_To;
                                    objClusterRendaImportLog.ID_PI_Cluster_From = objClusterRendaExist.ID_PI_Cluster_To;
                                    objClusterRendaImportLog.ID_PI_Cluster_To = objClusterRendaExist.ID_PI_Cluster_To;
                                    existOCLid = objClusterRendaExist.ID;
                                }
                            }
                            
                            // objEntCluster starts as a new instance and is only set to null by
                            // the next-tier lookup. This branch is therefore reached when no
                            // higher tier exists, or when the target was met with no active log.
                            if ((objEntCluster == null || !isClusterProcess) && objClusterRendaExist == null)
                            {
                                // ClusterID is nullable, and 0 is passed when it is unset; the
                                // From and To cluster IDs come from the cluster that is looked up.
                                Cluster objClsfrom = objCluster.GetClusterbyID(objEntClusterRend.ClusterID ?? 0);
                                objClusterRendaImportLog.ID_PI_ClusterRendas_From = objEntClusterRend.ID;
                                objClusterRendaImportLog.ID_PI_ClusterRendas_To = objEntClusterRend.ID;
                                objClusterRendaImportLog.ID_PI_Cluster_From = objClsfrom.ID;
                                objClusterRendaImportLog.ID_PI_Cluster_To = objClsfrom.ID;
                                existOCLid = 0;
                            }

                            // Change type "A" marks log rows written by this import, while
                            // SaveObjectClusterInStoreTracking writes "M".
                            objClusterRendaImportLog.ChangeType = "A";
                            objClusterRendaImportLog.Comments = "";
                            objClusterRendaImportLog.CreationDate = objBase.GetCurrentDateTime(ClientID);
                            objClusterRendaImportLog.CreatorUserID = userId;
                            objClusterRendaImportLog.ID_PI_ESTABLISHMENT = establishmentId;
                            objClusterRendaImportLog.isActive = true;
                            objClusterRendaImportLog.Year = objEntImportDetails.dbYear;
                            objClusterRendaImportLog.Quarter = Convert.ToString(quarterValue);
                            // Convert.ToInt32 on a decimal rounds to the nearest integer with ties
                            // to even, so 72.5 points is logged as 72 and 73.5 as 74.
                            objClusterRendaImportLog.AcheivedPoints = Convert.ToInt32(objEntImportDetails.dbRealPoints);
                            objClusterRendaImportLog.GoalPoints = objEntClusterRend.QuarterlyTargetPoint;
                            // Ties this log entry to the import header saved before the loop.
                            objClusterRendaImportLog.ID_PI_QuaterlyObjectiveImport = importRecord.ID;
                            
                            // The establishment's cluster changes only after the log save reports
                            // a positive result, and only when isClusterProcess is set. The detail
                            // record below is saved whatever this result is.
                            if (objClusterImportLog.SaveImportClusterLog(objClusterRendaImportLog, existOCLid) > 0)
                            {
                                if(isClusterProcess)
                                    bLObject.UpdateEstablishmentCluster(ClientID, Convert.ToInt32(establishmentId), objClusterRendaImportLog.ID_PI_Cluster_To ?? 0); 
                            }
                        }
                        else
                        {
                            isError = true;
                            drow["UploadStatus"] = "Error";
                            // Reached when the store has no cluster rendas for the selected year
                            // and quarterValue.
                            drow["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_ClusterNotAvailable", "Selected Object doesn't configured with any Cluster");
                            errorCount += 1;
                            continue;
                        }
                        // Every failing path above ends in continue, so a row that reaches this
                        // point is counted as a success and marked Success.
                        if(isError)
                        {
                            errorCount += 1;
                        }
                        else
                        {                            
                            successCount += 1;
                        }                  
                        if (!isError)
                        {
                            drow["UploadStatus"] = "Success";
                        }
                        else
                        {
                            drow["UploadStatus"] = "Error";
                        }
                        // The detail row is saved last, so a row that throws earlier has no detail
                        // record but may already have written a cluster log.
                        objBLImportDetails.SaveQuarterlyObjectiveImportDetails(objEntImportDetails);
                    }
                    catch (WebFaultException<ExceptionContainer> ex)
                    {
                        // The fault's message is stored on the row and the fault is rethrown. This
                        // ends the import with the header left at 5004 and zero counts, and the
                        // spreadsheet is not rewritten.
                        drow["UploadDescription"] = ex.Detail.Message;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        // Any other row exception counts as an error and stores its message;
                        // UploadStatus is not set on this path.
                        errorCount += 1;
                        drow["UploadDescription"] = ex.Message;
                    }
                }

                // -5002 means the import completed with errors and 5000 means every row succeeded.
                // These codes also serve as translation keys in GetImportedDataByPaging.
                if (errorCount > 0)
                {
                    importRecord.FileStatus = (-5002).ToString();
                }
                else
                {
                    importRecord.FileStatus = (5000).ToString();
                }

                importRecord.Import_Success_Count = successCount;
                importRecord.Import_Error_Count = errorCount;                

                // Second save of the same record, now carrying its ID, final counts and status.
                importRecord.ID = _dlImport.SaveQuaterlyObjectiveImport(importRecord);

                // The table, with UploadStatus and UploadDescription filled for each row, is
                // passed to WriteXLDate with the same path the data came from. The completion
                // message tells users to download that file to see the errors.
                WriteXLDate(filePathUrl, dt);

                if (errorCount > 0)
                {
                    msgUpload = Translation.GetString(ClientID, verticalId, languageId, "msg_ImportSuccessWithError", "Import process completed with errors. Please download the excel file to view the errors.");
                }
                else
                {
                    msgUpload = Translation.GetString(ClientID, verticalId, languageId, "msg_ImportSuccess", "File Imported Successfully");
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults already in the service format pass through unchanged; anything else is
                // wrapped together with the method name.
                throw ex;
            }
            catch (Exception ex)
            {                
                throw ExceptionContainer.PIException(ex, "QuarterlyObjectiveImport");
            }
        }

        /// <summary>
        /// Returns how many existing imports use this file code. The caller treats any value above
        /// zero as a clash and uses it as the suffix on the rejected code.
        /// </summary>
        public int ImportUploadFileExistCount(string filename)
        {
            try
            {
                return _dlImport.GetImportFileExistCount(filename);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Checks the four required cells and returns false if any of them is blank after trimming.
        /// Every blank field is listed rather than stopping at the first.
        /// </summary>
        private Boolean ValidData(int clientId, long verticalId, long languageId, DataRow row, ref string errorRequiredFields)
        {
            errorRequiredFields = string.Empty;
            Boolean validationStatus = true;            

            if (row["ID_POS"] == null || string.IsNullOrEmpty(row["ID_POS"].ToString().Trim()))
            {
                validationStatus = false;
                // Each message is prefixed with ", ", so the result starts with a comma. With Year
                // and RealPoints blank and the default texts it reads ", Year Empty, RealPoints
                // Empty".
                errorRequiredFields = errorRequiredFields + ", " + Translation.GetString(clientId, verticalId, languageId, "lbl_Required_ID_POS", "ID_POS Empty");
            }
            if (row["Year"] == null || string.IsNullOrEmpty(row["Year"].ToString().Trim()))
            {
                validationStatus = false;
                errorRequiredFields = errorRequiredFields + ", " + Translation.GetString(clientId, verticalId, languageId, "lbl_Required_Year", "Year Empty");
            }
            if (row["Quarter"] == null || string.IsNullOrEmpty(row["Quarter"].ToString().Trim()))
            {
                validationStatus = false;
                errorRequiredFields = errorRequiredFields + ", " + Translation.GetString(clientId, verticalId, languageId, "lbl_Required_Quarter", "Quarter Empty");
            }
            if (row["RealPoints"] == null || string.IsNullOrEmpty(row["RealPoints"].ToString().Trim()))
            {
                validationStatus = false;
                errorRequiredFields = errorRequiredFields + ", " + Translation.GetString(clientId, verticalId, languageId, "lbl_Required_RealPoints", "RealPoints Empty");
            }
            return validationStatus;
        }

        /// <summary>
        /// Deletes an import's detail rows first and deletes the header only when that succeeds.
        /// Otherwise it returns false and keeps the header.
        /// </summary>
        public Boolean DeleteImportQuarterlyRecordsDetails(int ClientID, int LanguageID, int VerticalID, int UserID, int ID)
        {
            try
            {
                BLQuarterlyObjectiveImportDetails objDlImporTradeAreaDetails = new BLQuarterlyObjectiveImportDetails();
                if (objDlImporTradeAreaDetails.DeleteQuarterlyObjectiveDetails(ID))
                {
                    return _dlImport.DeleteImportDetailsRecords(ID);// delete header
                }
                else
                {
                    return false;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteImportQuarterlyRecordsDetails");
            }
        }

        /// <summary>
        /// Pages past imports through the data layer, which also sets recordcount, and builds a
        /// display entry for each header. Each header costs an employee-name query plus
        /// RollBackActive, GetYear and GetQuarter calls.
        /// </summary>
        public List<QuarterlyObjectiveImport> GetImportedDataByPaging(int clientId, int languageId, int verticalId,int jtStartIndex, int jtPageSize, ref long recordcount, string Search, DateTime ImportFromDate, DateTime ImportToDate)
        {
            try
            {
                // Context used only for the employee-name lookup inside the projection.
                LORLARIA.Data.pidevEntities db = new pidevEntities();
                List<LORLARIA.Data.PI_QuaterlyObjectiveImport> objData = new List<LORLARIA.Data.PI_QuaterlyObjectiveImport>();

                return _dlImport.GetImportDetailsPaging(Search, ImportFromDate, ImportToDate, jtStartIndex, jtPageSize, ref recordcount).Select(a =>
                {
                    // ErrorMessage translates FileStatus using the status as both key and default,
                    // so an untranslated 5000 shows as "5000". EmployeeName comes from the first
                    // employee whose ID matches the creator.
                    return new QuarterlyObjectiveImport()
                    {
                        ID = a.ID,
                        FileCode = a.FileCode,
                        FileName = a.FileName,
                        FileStatus = a.FileStatus,
                        Import_Error_Count = a.Import_Error_Count,
                        Import_Success_Count = a.Import_Success_Count,
                        Total_Records = a.Total_Records,
                        Deleted = a.Deleted,
                        ErrorMessage = Translation.GetString(clientId, verticalId, languageId, a.FileStatus, a.FileStatus),
                        EmployeeName = Convert.ToString(db.CH_tblEmployeeBasics.Where(EB => EB.EmployeeId == a.CreatedUserId).Select(EB => EB.EmployeeName).FirstOrDefault()),
                        CreatedDate = a.CreatedDate,
                        CreatedUserId = a.CreatedUserId,
                        RollBackActiveID=_dlImport.RollBackActive(),
                        IsRollBack=a.IsRollBack,
                        dbYear=_dlImport.GetYear(a.ID),
                        dbQuarter=_dlImport.GetQuarter(a.ID)
                    };

                }).ToList();
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetImportedDataByPaging");
            }
        }

        /// <summary>
        /// Read excel data from the first worksheet to Datatable.
        /// </summary>
        /// <param name="strfilepath">Excuted File Path</param>
        /// <returns>Data table</returns>
        private DataTable GetXLData(string strfilepath)
        {

            // The sheet is read from the worksheet at index 1 of the package, and every other
            // worksheet is ignored.
            FileInfo existingFile = new FileInfo(strfilepath);
            DataTable dt = new DataTable();
            ExcelWorksheet worksheet = null;
            worksheet = new ExcelPackage(existingFile).Workbook.Worksheets[1];



            // Dimension is null for a worksheet with no cells, and the table is then returned with
            // no columns and no rows.
            if (worksheet.Dimension != null)
            {
                int rowCount = worksheet.Dimension.End.Row;     //get row count
                int colCount = worksheet.Dimension.End.Column;

                int row = 0;


                int questionStartIndex = 0;


                BLChecklistConfiguration objBLImport = new BLChecklistConfiguration();

                dt.Columns.Add("ID_POS");
                dt.Columns.Add("Year");
                dt.Columns.Add("Quarter");
                dt.Columns.Add("RealPoints");
                // ImportColumn has four members, so extra columns start at sheet column 5. The
                // loop stops at colCount - 1, so the last used column is not added.
                questionStartIndex = Enum.GetNames(typeof(ImportColumn)).Length + 1;
                for (int col = questionStartIndex; col <= colCount - 1; col++)
                {
                    // Fallback name for a blank header; column 6, for example, becomes "0006".
                    string colName = "000" + col;
                    if (worksheet.Cells[1, col].Value != null)
                    {
                        // An extra column's name is the header text before its first underscore,
                        // or the whole header text when it has no underscore.
                        int firstposition = worksheet.Cells[1, col].Value.ToString().IndexOf("_");
                        colName = firstposition >= 0 ? worksheet.Cells[1, col].Value.ToString().Substring(0, firstposition) : worksheet.Cells[1, col].Value.ToString();
                        // DataTable column names must be unique. Two headers with the same prefix,
                        // or a prefix equal to an existing column name, make Add throw.
                        dt.Columns.Add(colName);
                    }
                    else
                    {
                        dt.Columns.Add(colName);
                    }
                }
                // Result columns filled in by the import loop and written back with the sheet.
                dt.Columns.Add("UploadStatus");
                dt.Columns.Add("UploadDescription");

                // Row 1 holds headers. Every later row up to the last used one becomes a record,
                // blank rows included, and those then fail ValidData.
                for (row = 2; row <= rowCount; row++)
                {
                    DataRow dr = dt.NewRow();
                    // Only the first four cells are read, and blank cells become empty strings;
                    // the extra columns stay unset.
                    if (worksheet.Cells[row, 1].Value != null && !string.IsNullOrEmpty(worksheet.Cells[row, 1].Value.ToString()))
                        dr["ID_POS"] = worksheet.Cells[row, 1].Value;
                    else
                        dr["ID_POS"] = string.Empty;
                    if (worksheet.Cells[row, 2].Value != null && !string.IsNullOrEmpty(worksheet.Cells[row, 2].Value.ToString()))
                        dr["Year"] = worksheet.Cells[row, 2].Value;
                    else
                        dr["Year"] = string.Empty;
                    if (worksheet.Cells[row, 3].Value != null && !string.IsNullOrEmpty(worksheet.Cells[row, 3].Value.ToString()))
                        dr["Quarter"] = worksheet.Cells[row, 3].Value;
                    else
                        dr["Quarter"] = string.Empty;
                    if (worksheet.Cells[row, 4].Value != null && !string.IsNullOrEmpty(worksheet.Cells[row, 4].Value.ToString()))
                        dr["RealPoints"] = worksheet.Cells[row, 4].Value;
                    else
                        dr["RealPoints"] = string.Empty;
                    dt.Rows.Add(dr);
                }

            }
            return dt;
        }


        /// <summary>
        /// Explict cast the excel column with index to Import column names
        /// </summary>
        private enum ImportColumn
        {
            /// <summary>
            /// Values are the sheet column numbers of the fixed fields, and GetXLData uses the
            /// member count to find where extra columns begin.
            /// </summary>
            ID_POS = 1,
            Year = 2,
            Quarter = 3,
            RealPoints = 4,
        }

        /// <summary>
        /// Manually moves a store to objectClusterToID for the given period and records the move as
        /// an "M" log entry chained to the active one. Returns true without writing anything when
        /// the store has no current rendas. Throws a translated fault when the current or target
        /// cluster lacks rendas.
        /// </summary>
        public Boolean SaveObjectClusterInStoreTracking(int clientID, int verticalID, int languageID, int userid, long objectId, int year, int quarterValue, int objectClusterFromID, int objectClusterToID)
        {
            try
            {
                //Validation 
                //check cluster rendas is configured for selected year and quater                

                ClusterRendas objEntClusterRend = new ClusterRendas();                
                BLClusterRendas objClusterRend = new BLClusterRendas();
                
                BLObjectClusterLog objClusterLog = new BLObjectClusterLog();
                BLCluster objCluster = new BLCluster();
                BLObject objbusObject = new BLObject();
                DLObjectClusterLog objDlObjectClusterLog = new DLObjectClusterLog();
                PI_ObjectClusterLog objObjectClusterLog = new PI_ObjectClusterLog();
                string errMessage = string.Empty;
                ObjectClusterLog objClusterRendaImportLog = new ObjectClusterLog();                
                long existOCLid = 0;

                // Current rendas for the store; its quarterly target becomes the log's goal
                // points.
                objEntClusterRend = objClusterRend.GetEstablishmentClusterbyId(objectId, Convert.ToInt32(year), quarterValue);  //selected 

                if (objEntClusterRend != null)
                {
                    // A returned object with ID 0 is treated as missing configuration and stops
                    // the change.
                    if (objEntClusterRend.ID == 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString(clientID, verticalID, languageID, "msg_ConfigureClusterRendas", "Please configure Cluster Rendas for the selected cluster for current year!"), "SaveObjectClusterInStoreTracking");
                    }
                    BLObjectClusterLog objClusterImportLog = new BLObjectClusterLog();
                    ObjectClusterLog objClusterRendaExist = objClusterImportLog.GetActiveObjectClusterLog(objectId);
                    // Rendas of the target cluster for the year; a value of 0 stops the change
                    // with the same message.
                    long? nextClusterRendasid = objClusterRend.GetClusterRendasDetailsByYear(objectClusterToID, Convert.ToInt32(year));
                    if (nextClusterRendasid == 0)
                    {
                        throw ExceptionContainer.PIException(Translation.GetString(clientID, verticalID, languageID, "msg_ConfigureClusterRendas", "Please configure Cluster Rendas for the selected cluster for current year!"), "SaveObjectClusterInStoreTracking");
                    }

                    // Chaining from the active log makes From the last recorded destination. With
                    // no active log, both From fields are left null.
                    if (objClusterRendaExist != null)
                    {
                        objClusterRendaImportLog.ID_PI_Cluster_From = objClusterRendaExist.ID_PI_Cluster_To;
                        objClusterRendaImportLog.ID_PI_ClusterRendas_From = objClusterRendaExist.ID_PI_ClusterRendas_To;
                        existOCLid = objClusterRendaExist.ID;
                        objClusterRendaImportLog.AcheivedPoints = Convert.ToInt32(objClusterRendaExist.AcheivedPoints);
                    }
                    else
                    {
                        existOCLid = 0;
                        objClusterRendaImportLog.ID_PI_ClusterRendas_From = null;
                        objClusterRendaImportLog.ID_PI_Cluster_From = null;
                    }
                    objClusterRendaImportLog.ChangeType = "M";
                    objClusterRendaImportLog.Comments = "";
                    objClusterRendaImportLog.CreationDate = objBase.GetCurrentDateTime(clientID);
                    objClusterRendaImportLog.CreatorUserID = userid;
                    objClusterRendaImportLog.ID_PI_Cluster_To = objectClusterToID;
                    objClusterRendaImportLog.ID_PI_ESTABLISHMENT = objectId;
                    objClusterRendaImportLog.isActive = true;
                    objClusterRendaImportLog.Quarter = Convert.ToString(quarterValue);
                    objClusterRendaImportLog.GoalPoints = objEntClusterRend.QuarterlyTargetPoint;
                    objClusterRendaImportLog.Year = Convert.ToString(year);
                    objClusterRendaImportLog.ID_PI_ClusterRendas_To = nextClusterRendasid;
                    // A manual entry records 0 achieved points, replacing any value copied from
                    // the active log above.
                    objClusterRendaImportLog.AcheivedPoints = 0;
                    // The establishment is moved only after the log save reports a positive
                    // result.
                    if (objClusterImportLog.SaveImportClusterLog(objClusterRendaImportLog, existOCLid) > 0)
                    {
                        // Update Cluster identified for ESI
                        
                            objbusObject.UpdateEstablishmentCluster(clientID, Convert.ToInt32(objectId), objectClusterToID);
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
                throw ExceptionContainer.PIException(ex, "SaveObjectClusterInStoreTracking");
            }
        }

        /// <summary>
        /// Rolls back an import through the cluster log and then marks the header IsRollBack. When
        /// the log rollback fails, it returns false and leaves the header untouched.
        /// </summary>
        public Boolean DoRollBack(int userId, int clientID, int verticalID, int languageID, long importId)
        {
            try
            {
                BLObjectClusterLog objImportClusterLog = new BLObjectClusterLog();
                if (objImportClusterLog.DoRollBack(userId, clientID, verticalID, languageID, importId))
                {
                    // The header is fetched by ID so the flag is set on the stored record before
                    // Update saves it.
                    PI_QuaterlyObjectiveImport importrecord = _dlImport.GetImportRecordById(importId);
                    importrecord.IsRollBack = true;
                    _dlImport.Update(importrecord);//Update Rollback 
                    return true;
                }
                return false;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DoRollBack");
            }
        }
         
    }

}
