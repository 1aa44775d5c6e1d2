/*
 * Imports objects from the first worksheet of an uploaded Excel file in two phases. ImportObject
 * records an import entry and queues a job of type OBJ, unless the file code was already imported
 * or fails the format check. CreateObject later finds the import entry by that job's ID and runs
 * ObjectCreate. ObjectCreate reads the sheet with GetXLData and checks that every object attribute
 * has a matching header. It then turns each sheet row into one or more object rows with a level
 * number and sends them to the database in one bulk insert. Each sheet row gets an UploadStatus
 * and UploadDescription, running counts are saved every ten rows, and the annotated table is
 * written back to the file's path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CH.Business;
using System.IO;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;

using System.ServiceModel.Web;
using LORLARIA.Data;
using LORLARIA.Entity;

namespace LORLARIA.Business
{
    /// <summary>
    /// Calls ImportFileExist, ValidFileFormat and WriteXLDate on itself without declaring them, so
    /// they come from InspectionImportPRIVATE.
    /// </summary>
    public class BLImportObject : InspectionImportPRIVATE
    {
        /// <summary>
        /// Shared by ImportObject and ObjectCreate to save the import entry; after each
        /// SaveImportInspection call the returned ID is stored back on the entry before the next
        /// save.
        /// </summary>
        DLImportInspection objInspection = new DLImportInspection();

        /// <summary>
        /// Phase one: records the upload and queues the object-creation job without reading the
        /// sheet. Returns false after saving an entry with status -2000 for a repeated file code or
        /// -2001 for a failed format check. Returns true once the in-progress entry has been saved
        /// with a positive ID; msgUpload carries the message back to the caller.
        /// </summary>
        public bool ImportObject(int ClientID, int VerticalID, int LanguageID, string filepath, string filename,
            string fileExtn, string SourceFile, long EntityID,int userId, ref string msgUpload)
        {
            try
            {
                DataTable loXLData = new DataTable();
                PI_INSP_IMPORT loImport = new PI_INSP_IMPORT();
                var objAdoconnection = new LORLARIA.Data.DLADOConnection();

                string lsMsg = string.Empty;
                int liUploadSuccessCount = 0;
                int liUploadErrorcount = 0;

                // FileCode takes filename and FileName takes SourceFile; ObjectCreate later builds
                // the read path as FilePath plus FileName, so filepath has to end with a directory
                // separator.
                loImport.FileCode = filename;
                loImport.FileName = SourceFile;
                loImport.FilePath = filepath;
                loImport.Insp_Success_Count = liUploadSuccessCount;
                loImport.Insp_Error_Count = liUploadErrorcount;
                loImport.Deleted = false;
                loImport.CreatedUserId = userId;
                loImport.CreatedDate = DateTime.Now;
                loImport.ClientID_CH_tblClientBasic = ClientID;
                loImport.ID_Languages = LanguageID;
                loImport.ID_Verticals = VerticalID;
                loImport.ID_PI_Entity = EntityID;
                string fullFilePath = filepath + SourceFile;

                // loXLData is still a new, empty table here, so the total saved is 0 and
                // ValidFileFormat below also receives a table with no rows.
                loImport.Totla_Inspection = loXLData.Rows.Count;

                int liFileExist = 0;
                // A positive result is treated as an earlier import and also used as a suffix:
                // code ABC with result 2 is saved as ABC-2 under status -2000, so the rejected
                // attempt stays on record. In this case msgUpload is left as ImportFileExist set
                // it.
                liFileExist = this.ImportFileExist(filename, ref msgUpload);
                if (liFileExist > 0)
                {
                    loImport.FileCode = filename + "-" + liFileExist.ToString();
                    loImport.FileStatus = (-2000).ToString();
                    loImport.ID = objInspection.SaveImportInspection(loImport);
                    return false;
                }

                if (!this.ValidFileFormat(filename,loXLData))
                {
                    loImport.FileStatus = (-2001).ToString();
                    loImport.ID = objInspection.SaveImportInspection(loImport);
                    msgUpload = BLTranslation.GetString("msg_ObjectImport_ImportCodeInvalid", "File name does not match the File Code");
                    return false;
                }

                // The job is saved first with status N and no start or end time so that its ID can
                // be linked to the import entry; CreateObject is later called with this ID to do
                // the actual import.
                BLJOBRunner jobs = new BLJOBRunner();
                JOBRunner jobRunner = new JOBRunner();

                jobRunner.ID = 0;
                jobRunner.Status = "N";
                jobRunner.RequestTime = System.DateTime.Now;
                jobRunner.JobType = "OBJ";
                jobRunner.StartTime = null;
                jobRunner.EndTime = null;
                jobRunner.Parameter = null;
                jobRunner.ID = jobs.SaveJOB(jobRunner);

                loImport.ID_PI_JOBRunner = jobRunner.ID;
                // Saved as in progress here; ObjectCreate later replaces this with Success,
                // Failure or -2001.
                loImport.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.InProgress).ToString();
                loImport.ID = objInspection.SaveImportInspection(loImport);

                // A zero or negative ID from the save returns false, although the job has already
                // been saved by then.
                if (loImport.ID > 0)
                {
                    msgUpload = Translation.GetString("msg_ObjectImport_UploadSuccess", "File upload success and Object are creating...");
                    return true;
                }
                return false;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                // Faults already in service form are passed on as they are; any other exception is
                // wrapped by PIException with the ObjectImport context.
                throw ex;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ObjectImport");
            }
        }

        /// <summary>
        /// Phase two entry point, called with the ID of the OBJ job saved by ImportObject. Returns
        /// false when no import entry is linked to that job, otherwise the result of ObjectCreate.
        /// </summary>
        public bool CreateObject(long jobId)
        {
            try
            {
                DLImportInspection objimport = new DLImportInspection();

                PI_INSP_IMPORT loImport = objimport.GetImportInspectionByJOBId(jobId);

                if (loImport != null)
                {
                    return ObjectCreate(loImport);
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "CreateInspection");
            }
        }

        /// <summary>
        /// Reads the uploaded sheet, builds and bulk-inserts the object rows, then saves counts and
        /// final status on the import entry and writes the per-row results back to the file.
        /// Returns true whenever it finishes without throwing, even when rows failed; the outcome
        /// is held in FileStatus and the two counts.
        /// </summary>
        private bool ObjectCreate(PI_INSP_IMPORT loImport)
        {
            try
            {
                DataTable loXLData = new DataTable();
                string lsExcelfileName = string.Empty;
                string msg = "";

                int liUploadSuccessCount = 0;
                int liUploadErrorcount = 0;
                int CopyCountStatus = 0;
                int ClientId = 0;
                string Schema;
                long verticalId = 0;
                long languageId = 0;
                long entityId = 0;

                // Missing IDs on the entry become 0 here; client, vertical and language at 0 are
                // replaced by defaults below, while an entity of 0 is saved as null at the end.
                ClientId = loImport.ClientID_CH_tblClientBasic.GetValueOrDefault(0);
                verticalId = loImport.ID_Verticals.GetValueOrDefault(0);
                languageId = loImport.ID_Languages.GetValueOrDefault(0);
                entityId = loImport.ID_PI_Entity.GetValueOrDefault(0);

                string lsFilePath = loImport.FilePath;
                string lsFileName = loImport.FileName;
                int userId = loImport.CreatedUserId;
                Schema = string.Empty;
                string lsFullFilePath = lsFilePath + lsFileName;
                loXLData = GetXLData(lsFullFilePath);

                // GetXLData always adds FileName, UploadStatus and UploadDescription, so more than
                // three columns means the sheet had at least one used cell; an empty sheet has
                // exactly three and ends in the Invalid Excel Data branch.
                if (loXLData.Columns.Count > 3)
                {
                    BLClients _objClient = new CH.Business.BLClients();
                    if (ClientId == 0)
                    {
                        ClientId = _objClient.GetDefaultClientId();
                    }
                    if (verticalId == 0)
                    {
                        verticalId = Translation.GetVerticalId();
                    }
                    if (languageId == 0)
                    {
                        languageId = Translation.GetLanguageId();
                    }
                    int j = 0;
                    // colspan 2 keeps the column scans to sheet columns after the first one: index
                    // 0 is FileName, index 1 is the first sheet column, and the last two are
                    // UploadStatus and UploadDescription. For a sheet headed IsActive,
                    // NaturezaId_CH_tblMastNatureza, NameofEstablishment, totalColumns is 6 and j
                    // runs over indexes 2 and 3.
                    int colspan = 2;
                    int NameofEstablishmentCount = 0;
                    int totalColumns = loXLData.Columns.Count;
                    string filerow = string.Empty;
                    bool skipRow;
                    int rowCount = 0;
                    string NameofEstablishmentlevelOne = string.Empty;
                    string columnNamevalueone = string.Empty;

                    DLADOConnection conn = new DLADOConnection();
                    // Holds the object rows handed to InsertBulkObject after the loop; its columns
                    // follow the attribute list, not the sheet.
                    DataTable objSqlCmd = new DataTable();

                    // Attribute Family
                    BLAtttributeFamily attributefamily = new BLAtttributeFamily();

                    long AttributefamilyId = attributefamily.GetAttributefamilyID(ClientId, verticalId, "Object");
                    DLAttributes attributes = new DLAttributes();
                    List<Entity.Attribute> attribList = new List<Entity.Attribute>();
                    // The ColumnName_Text values of these object attributes serve both as the
                    // sheet headers that must be present and as the columns of the insert table.
                    attribList = attributes.GetAttributeslistdetails(ClientId, languageId, verticalId, "O", "S", AttributefamilyId);

                    foreach (var item in attribList)
                    {
                        objSqlCmd.Columns.Add(item.ColumnName_Text);
                    }
                    // NewRow().Table is objSqlCmd itself, so IsDeleted is only added when no
                    // attribute already supplies it, which avoids a duplicate column name.
                    if (!objSqlCmd.NewRow().Table.Columns.Contains("IsDeleted")) //active inactive
                    {
                        objSqlCmd.Columns.Add("IsDeleted");
                    }
                    // LevelNumber is not an attribute, so it is added here; rows get 1 for the
                    // NameofEstablishment value and 2, 3 and so on for the level columns after it.
                    objSqlCmd.Columns.Add("LevelNumber");  // add for level number

                    // check if file contains all the header value

                    var objattributecount = 0;
                    // Counts attributes found among the scanned headers. ID_PI_Entity needs no
                    // header because it is filled from entityId, but it is still only counted when
                    // the scan range holds at least one column. Any unmatched attribute leaves the
                    // count short and sends the file to the Mandatory Columns Missing branch,
                    // where nothing is inserted.
                    foreach (Entity.Attribute item in attribList)
                    {
                        j = colspan;
                        for (j = colspan; j < totalColumns - colspan; j++)
                        {
                            if (item.ColumnName_Text.ToString() != "ID_PI_Entity")
                            {
                                if (loXLData.Rows[0].Table.Columns[j].ColumnName == item.ColumnName_Text.ToString())
                                {
                                    objattributecount = objattributecount + 1;
                                    break;
                                }
                            }
                            else
                            {
                                objattributecount = objattributecount + 1;
                                break;
                            }
                        }
                    }

                    if (attribList.Count == objattributecount)
                    {
                        foreach (DataRow dr in loXLData.Rows)
                        {
                            // Object rows produced by this sheet row start at this index, so on
                            // any error they can be removed again and a failed sheet row leaves
                            // nothing in the bulk insert.
                            int firstRowIndex = objSqlCmd.Rows.Count;
                            try
                            {
                                InspectionLogging loIns = new InspectionLogging();
                                skipRow = false;
                                msg = "";
                                rowCount++;
                                long naturezaId = 0;
                                // LevelNumber starts at 1 for the NameofEstablishment row and
                                // rises by one for each filled NameofEstablishment1,
                                // NameofEstablishment2 and so on. inspectionRowCount and the two
                                // arrays remember the values already read from this sheet row so
                                // that each new object row can repeat them.
                                int LevelNumber = 1;
                                int inspectionRowCount = 0;
                                string[] columnNamevalue = new string[attribList.Count];
                                string[] columnValue = new string[attribList.Count];

                                // Written as IsDeleted on every object row; stays 0 when the first
                                // sheet column is not headed IsActive.
                                int IsActive = 0;

                                var InspectionRow = objSqlCmd.NewRow();
                                NameofEstablishmentCount = 0;

                                // adding Active Inactive logic

                                if (loXLData.Rows[0].Table.Columns[1].ToString() == "IsActive")
                                {
                                    if (dr[loXLData.Columns[j].ColumnName].ToString() != null)
                                    {
                                        string activevalue = dr[loXLData.Columns[1].ColumnName].ToString();

                                        if (string.IsNullOrEmpty(activevalue))
                                        {
                                            skipRow = true;
                                            msg = (msg + " ** " + Translation.GetString(ClientId, verticalId, languageId, "lbl_ObjectImport_InvalidIsActive", "IsActive should be either True or False")).ToString().Trim();
                                            liUploadErrorcount = liUploadErrorcount + 1;
                                            // The row stays in the loop so that it is marked as an
                                            // error below.
                                        }
                                        // The value is inverted into IsDeleted: true in any letter
                                        // case, with spaces trimmed, gives 0, and any other text,
                                        // such as False or Yes, gives 1. An empty value has
                                        // already flagged the row and also ends up as 1.
                                        if (activevalue.Trim().ToLower() == "true")
                                        {
                                            IsActive = 0;
                                        }
                                        else
                                        {
                                            IsActive = 1;
                                        }
                                    }
                                }

                                for (j = colspan; j < totalColumns - colspan; j++)
                                {
                                    // A fresh output row is started for every scanned column, but
                                    // it only reaches the table when the column is
                                    // NameofEstablishment or a filled level column; otherwise it
                                    // is dropped.
                                    DataRow drinsp = objSqlCmd.NewRow();
                                    drinsp["IsDeleted"] = IsActive;
                                    drinsp["ID_PI_Entity"] = entityId;
                                    foreach (Entity.Attribute inspItem in attribList)
                                    {
                                        //Inspection Headers are same as the attribute in the inspection
                                        if (inspItem.ColumnName_Text.ToString() == loXLData.Rows[0].Table.Columns[j].ColumnName
                                            && inspItem.ColumnName_Text.ToString() != "ID_PI_Entity")
                                        {
                                            // The object type column holds a code, not an ID: the
                                            // trimmed code is looked up, and the ID is kept in
                                            // naturezaId for establishment rows added in later
                                            // columns of this sheet row. An unknown code or empty
                                            // cell flags the row. The break only ends the
                                            // attribute loop for this column; later columns are
                                            // still read, and anything they add is removed by the
                                            // rollback below.
                                            if (dr[loXLData.Columns[j].ColumnName].ToString() != null && inspItem.ColumnName_Text.ToString().Equals("NaturezaId_CH_tblMastNatureza"))
                                            {

                                                DLNatureza objNatureza = new DLNatureza();
                                                naturezaId = objNatureza.GetNaturezaIDbyCode(dr[loXLData.Columns[j].ColumnName].ToString().Trim());// Get NaturezaId by code

                                                if (naturezaId == 0 || string.IsNullOrEmpty(dr[loXLData.Columns[j].ColumnName].ToString()))
                                                {
                                                    skipRow = true;
                                                    msg = (msg + " ** " + Translation.GetString(ClientId, verticalId, languageId, "lbl_ObjectImport_InvalidObjectType", "This Object Type is not available.")).ToString().Trim();
                                                    liUploadErrorcount = liUploadErrorcount + 1;
                                                    break;
                                                }

                                                drinsp[inspItem.ColumnName_Text.ToString()] = naturezaId;



                                            }
                                            else if (inspItem.ColumnName_Text.ToString().Equals(loXLData.Rows[0].Table.Columns[j].ColumnName))
                                            {
                                                if (!string.IsNullOrEmpty(dr[loXLData.Columns[j].ColumnName].ToString()))
                                                {
                                                    drinsp[loXLData.Rows[0].Table.Columns[j].ColumnName] = dr[loXLData.Columns[j].ColumnName].ToString();

                                                    // Copies values read from earlier columns of this
                                                    // sheet row, stored from index 1 up, onto the
                                                    // current row. With columns Code then
                                                    // NameofEstablishment, Code is stored at index 1; at
                                                    // NameofEstablishment index 1 is copied, the count
                                                    // becomes 2 and the row is added at level 1.
                                                    if (inspectionRowCount > 0)
                                                    {
                                                        for (int k = 1; k <= inspectionRowCount; k++)
                                                        {
                                                            drinsp[columnNamevalue[k]] = columnValue[k];
                                                        }
                                                    }
                                                    inspectionRowCount++;

                                                    if (inspItem.ColumnName_Text.ToString().Equals("NameofEstablishment"))
                                                    {
                                                        drinsp["NaturezaId_CH_tblMastNatureza"] = naturezaId;
                                                        drinsp["LevelNumber"] = LevelNumber;
                                                        objSqlCmd.Rows.Add(drinsp);
                                                    }

                                                }
                                                else
                                                {
                                                    // An empty required cell flags the row, and the
                                                    // message names the attribute under the translation
                                                    // key lbl_Invalid_ plus the column name.
                                                    skipRow = true;
                                                    msg = (msg + " ** " + Translation.GetString(ClientId, verticalId, languageId, "lbl_Invalid_" + inspItem.ColumnName_Text.ToString(), inspItem.ColumnName_Text.ToString() + " cannot be Empty")).ToString().Trim();
                                                    liUploadErrorcount = liUploadErrorcount + 1;
                                                    break;
                                                }
                                                columnNamevalue[inspectionRowCount] = loXLData.Rows[0].Table.Columns[j].ColumnName;
                                                columnValue[inspectionRowCount] = dr[loXLData.Columns[j].ColumnName].ToString();
                                            }

                                        }
                                        else  // Reserved for Nature level 2 and 3
                                        {
                                            // Level columns are not attributes, so they are found
                                            // here by header name: with LevelNumber 1 only
                                            // NameofEstablishment1 matches. A filled one adds a
                                            // child row one level higher, and raising LevelNumber
                                            // both stops the remaining attributes in this loop
                                            // from adding the same row again and makes
                                            // NameofEstablishment2 the next expected header. An
                                            // empty level cell adds nothing.
                                            if (loXLData.Rows[0].Table.Columns[j].ColumnName.Equals("NameofEstablishment" + LevelNumber.ToString()))
                                            {
                                                if (!string.IsNullOrEmpty(dr[loXLData.Columns[j].ColumnName].ToString()))
                                                {
                                                    drinsp["NaturezaId_CH_tblMastNatureza"] = naturezaId;
                                                    drinsp["NameofEstablishment"] = dr[loXLData.Columns[j].ColumnName].ToString();
                                                    drinsp["LevelNumber"] = LevelNumber + 1;

                                                    if (inspectionRowCount > 0)
                                                    {
                                                        for (int k = 1; k <= inspectionRowCount - 1; k++)
                                                        {
                                                            drinsp[columnNamevalue[k]] = columnValue[k];
                                                        }
                                                    }

                                                    // Set again after the copy loop so that a copied
                                                    // NameofEstablishment value cannot replace this
                                                    // level's name.
                                                    drinsp["NameofEstablishment"] = dr[loXLData.Columns[j].ColumnName].ToString();
                                                    LevelNumber++;
                                                    objSqlCmd.Rows.Add(drinsp);
                                                }
                                                else if (loXLData.Rows[0].Table.Columns[1].ToString() == "NameofEstablishment"
                                                    && loXLData.Columns[j].ColumnName != null && IsNumeric(loXLData.Columns[j].ColumnName) && !string.IsNullOrEmpty(dr[loXLData.Columns[j + 1].ColumnName].ToString()))
                                                {
                                                    skipRow = true;
                                                    msg = (msg + " ** " + Translation.GetString(ClientId, verticalId, languageId, "lbl_Invalid_NameOfEstablishment", "NameOfEstablishment cannot be Empty")).ToString().Trim();
                                                    liUploadErrorcount = liUploadErrorcount + 1;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Each flagged row adds to the error count here, and every object
                                // row it produced since firstRowIndex is removed; an unflagged row
                                // counts as one success.
                                if (skipRow)
                                {
                                    liUploadErrorcount++;
                                    while (objSqlCmd.Rows.Count > firstRowIndex)
                                        objSqlCmd.Rows.RemoveAt(firstRowIndex);
                                }
                                else
                                {
                                    liUploadSuccessCount++;
                                }

                                // The result goes into the sheet row itself so it appears in the
                                // file written back at the end; a failed row shows its reasons
                                // joined, each after **.
                                if (!skipRow)
                                {
                                    loIns.CaptureLog = "Success";
                                    dr["UploadStatus"] = loIns.CaptureLog;
                                    dr["UploadDescription"] = loIns.CaptureLog;
                                }
                                else
                                {
                                    loIns.CaptureLog = "Error";
                                    dr["UploadStatus"] = loIns.CaptureLog;
                                    dr["UploadDescription"] = msg;
                                }

                                // Every tenth sheet row the running counts are saved on the import
                                // entry, for example after rows 10, 20 and 30, so progress can be
                                // read while the job runs.
                                if (rowCount % 10 == 0)
                                {
                                    loImport.Insp_Success_Count = liUploadSuccessCount;
                                    loImport.Insp_Error_Count = liUploadErrorcount;
                                    loImport.ID = objInspection.SaveImportInspection(loImport);
                                }
                            }
                            catch (WebFaultException<CH.Business.ExceptionContainer> wex)
                            {
                                // An exception inside one sheet row marks only that row as an
                                // error, removes its object rows and lets the loop go on with the
                                // next row.
                                dr["UploadStatus"] = "Error";
                                dr["UploadDescription"] = wex.Detail.Message;
                                liUploadErrorcount++;
                                while (objSqlCmd.Rows.Count > firstRowIndex)
                                    objSqlCmd.Rows.RemoveAt(firstRowIndex);
                            }
                            catch (System.Exception ex)
                            {
                                dr["UploadStatus"] = "Error";
                                dr["UploadDescription"] = ex.Message;
                                liUploadErrorcount++;
                                while (objSqlCmd.Rows.Count > firstRowIndex)
                                    objSqlCmd.Rows.RemoveAt(firstRowIndex);
                            }
                        }

                        // All object rows are inserted in one bulk call after the loop. Rows from
                        // sheet rows marked as errors are removed from the table before this call.
                        conn.InsertBulkObject(objSqlCmd, ClientId, languageId, verticalId);

                        // Even one failed row sets the whole file to Failure; the valid rows have
                        // still been inserted by the bulk call above.
                        if (liUploadErrorcount > 0)
                        {
                            loImport.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.Failure).ToString();
                        }
                        else
                        {
                            loImport.FileStatus = ((int)EnumGeneralMasterData.UploadStatus.Success).ToString();
                        }
                    }
                    else
                    {
                        // An extra row carrying only the message is appended so the reason shows
                        // in the file written back, and the entry gets status -2001.
                        DataRow dr_ins = loXLData.NewRow();
                        InspectionLogging loIns = new InspectionLogging();
                        msg = "Mandatory Columns Missing";
                        loIns.CaptureLog = "Error";
                        dr_ins["UploadStatus"] = loIns.CaptureLog;
                        dr_ins["UploadDescription"] = msg;
                        loXLData.Rows.Add(dr_ins);
                        loImport.FileStatus = (-2001).ToString();
                        liUploadErrorcount++;
                    }
                }
                else
                {
                    // An empty first worksheet is handled the same way, with the Invalid Excel
                    // Data message.
                    DataRow dr_ins = loXLData.NewRow();
                    InspectionLogging loIns = new InspectionLogging();
                    msg = "Invalid Excel Data";
                    loIns.CaptureLog = "Error";
                    dr_ins["UploadStatus"] = loIns.CaptureLog;
                    dr_ins["UploadDescription"] = msg;
                    loXLData.Rows.Add(dr_ins);
                    loImport.FileStatus = (-2001).ToString();
                    liUploadErrorcount++;
                }

                loImport.Insp_Success_Count = liUploadSuccessCount;
                loImport.Insp_Error_Count = liUploadErrorcount;
                // An entity of 0, including one that was missing on the entry, is saved as null
                // rather than 0.
                if(entityId > 0)
                {
                    loImport.ID_PI_Entity = entityId;
                }
                else
                {
                    loImport.ID_PI_Entity = null;
                }
                
                // Final save of counts and status; it runs on every path that does not throw,
                // including both -2001 branches.
                loImport.ID = objInspection.SaveImportInspection(loImport);
                // The table, now carrying UploadStatus and UploadDescription, is passed to
                // WriteXLDate with the same path it was read from, so the per-row results can be
                // seen in the downloaded file.
                this.WriteXLDate(lsFullFilePath, loXLData);

                if (liUploadErrorcount > 0)
                {
                    string lsUploadCount = Translation.GetString("msg_ImportSuccessWithError", "Import process completed with errors. Please download the excel file to view the errors.");
                }
                else
                {
                    string lsUploadCount = Translation.GetString("msg_ImportSuccess", "Successfully imported");
                }

                return true;
            }
            catch (WebFaultException<CH.Business.ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception ex)
            {
                // An exception wrapped here then reaches CreateObject's catch, which passes it to
                // PIException again with the CreateInspection context.
                throw ExceptionContainer.PIException(ex, "ImportCreate");
            }
        }

        /// <summary>
        /// Loads the first worksheet into a DataTable: an empty leading FileName column, one column
        /// per sheet column named by its row-1 header, then UploadStatus and UploadDescription. Row
        /// 1 is the header, data starts at row 2, and every cell is stored as text, with empty
        /// cells as empty strings.
        /// </summary>
        private DataTable GetXLData(string strfilepath)
        {
            FileInfo existingFile = new FileInfo(strfilepath);
            DataTable objdt = new DataTable();
            //here i am reading first sheet only
            OfficeOpenXml.ExcelWorksheet objSheet = new OfficeOpenXml.ExcelPackage(existingFile).Workbook.Worksheets[1];
            // Dimension is null for a sheet with no used cells; the table then has only the three
            // fixed columns and no rows.
            if (objSheet.Dimension != null)
            {
                int totalRows = objSheet.Dimension.End.Row;
                int totalColumns = objSheet.Dimension.End.Column;
                int i = 0;
                int j = 0;
                objdt.Columns.Add("FileName");
                int colspan = 1;
                for (j = colspan; j <= totalColumns; j++)
                {
                    // A blank header becomes 000 plus the column number, so column 3 becomes 0003.
                    // Two header cells with the same text make Columns.Add throw, because
                    // DataTable column names must be unique.
                    string field = "000" + j.ToString();
                    if (objSheet.Cells[1, j].Value != null)
                    {
                        objdt.Columns.Add(objSheet.Cells[1, j].Value.ToString());
                    }
                    else
                    {
                        objdt.Columns.Add(field);
                    }
                }

                for (i = 2; i <= totalRows; i++)
                {
                    DataRow dr = objdt.NewRow();
                    for (j = colspan; j <= totalColumns; j++)
                    {
                        // The column name is rebuilt exactly as in the header loop so each value
                        // lands under the column created for it.
                        string strColumn = objSheet.Cells[1, j].Value != null ? objSheet.Cells[1, j].Value.ToString() : "000" + j.ToString();
                        if (objSheet.Cells[i, j].Value != null)
                        {
                            dr[strColumn] = objSheet.Cells[i, j].Value.ToString();
                        }
                        else
                        {
                            dr[strColumn] = string.Empty;
                        }
                    }
                    objdt.Rows.Add(dr);
                }

                objdt.Columns.Add("UploadStatus");
                objdt.Columns.Add("UploadDescription");
            }
            else
            {
                //Invalid Excel Upload
                objdt.Columns.Add("FileName");
                objdt.Columns.Add("UploadStatus");
                objdt.Columns.Add("UploadDescription");
            }
            return objdt;
        }

        /// <summary>
        /// Int32.TryParse with the current culture: 12 and -3 count as numeric, while 1.5, empty
        /// text and values beyond the Int32 range do not.
        /// </summary>
        private bool IsNumeric(string strValue)
        {
            int numValue;
            return Int32.TryParse(strValue, out numValue);
        }
    }
}
