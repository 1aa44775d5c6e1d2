/*
 * Imports an inspection checklist from the worksheet at index 1 of an Excel workbook read with
 * EPPlus. SaveImportChecklist drives the flow. GetXLData loads the data rows into a DataTable, and
 * ValidateTemplateXLData checks the header row and leaves its messages in the public G_validate
 * fields; any message aborts the import before anything is inserted. The method then inserts a new
 * checklist record and turns Level, Question and Answer rows into BLCheckListConfig objects, with
 * lookups through the GetTypeIdOf wrappers and BLChecklistKPI. It saves them in one bulk call and
 * hands per-row statuses to WriteXLDate. The ImportColumn enum ties sheet column numbers to
 * DataRow positions and must match the column order GetXLData builds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel.Web;
using CH.Business;
using CH.Data;
using OfficeOpenXml;
using LORLARIA.Business;
using PI.TranslationLayer;
using System.Linq;
using System.IO;

namespace LORLARIA.Business
{
    /// <summary>
    /// Keeps the translated header names and the header-check messages as instance fields, so one
    /// instance carries state from ValidateTemplateXLData into SaveImportChecklist. A newly created
    /// instance starts with every G_validate message empty.
    /// </summary>
    public class BLImportChecklist : CH.Business.InspectionImportPRIVATE
    {
        #region --[DECLARATION]------

        BaseBusiness objBase = new BaseBusiness();

        /// <summary>
        /// Each S_ field is the translated header text for one fixed column, and the second
        /// argument is the fallback when no translation exists. The same value names a DataTable
        /// column in GetXLData and is also the text a header must equal in ValidateTemplateXLData.
        /// Changing a translation therefore changes both what the sheet must contain and the names
        /// GetXLData fills rows by.
        /// </summary>
        public string S_Type = BaseBusiness.GetTranslationString("lbl_ImpCType", "type");
        public string S_Description = BaseBusiness.GetTranslationString("lbl_ImpCDescription", "description");
        public string S_SpecificationText = BaseBusiness.GetTranslationString("lbl_ImpCAlertText", "alerttext");
        public string S_ScaleValue = BaseBusiness.GetTranslationString("lbl_ImpCScale", "scale");
        /// <summary>
        /// The header check lowercases the sheet text and strips its spaces before comparing, so a
        /// header written as Mandatory Response matches this fallback. A translation that itself
        /// contains capitals or spaces could never be matched that way.
        /// </summary>
        public string S_MandatoryQuestion = BaseBusiness.GetTranslationString("lbl_ImpCMandatoryResponse", "mandatoryresponse");
        public string S_IsCriticalQuestion = BaseBusiness.GetTranslationString("lbl_ImpCIsCritical", "iscritical");
        public string S_AllowMultipleResponses = BaseBusiness.GetTranslationString("lbl_ImpCMultipleResponses", "multipleresponses");
        public string S_ResponseType = BaseBusiness.GetTranslationString("lbl_ImpCResponseType", "responsetype");
        public string S_BookmarkText = BaseBusiness.GetTranslationString("lbl_ImpCBookmark", "bookmark");
        public string S_ParentLevelName = BaseBusiness.GetTranslationString("lbl_ImpCNextLevel", "nextlevel");
        public string S_DefaultDescription = BaseBusiness.GetTranslationString("lbl_ImpCDefaultDescription", "defaultdescription");
        public string S_IsFreeText = BaseBusiness.GetTranslationString("lbl_ImpCIsFreeText", "isfreetext");
        public string S_CriticalCombination = BaseBusiness.GetTranslationString("lbl_ImpCCriticalCombination", "criticalcombination");
        public string S_CorrectiveAction = BaseBusiness.GetTranslationString("lbl_ImpCCorrectiveAction", "correctiveaction");
        /// <summary>
        /// The header check for this column and the three below keeps the sheet text's case. With
        /// the fallback KPICode, a header of KPI Code matches but kpicode does not.
        /// </summary>
        public string S_KPICode = BaseBusiness.GetTranslationString("lbl_ImpCKPICode", "KPICode");
        public string S_Terminate = BaseBusiness.GetTranslationString("lbl_ImpCTerminate", "terminate");
        /// <summary>
        /// Sheet column 15 is read under this name, and ValidateTemplateXLData compares no header
        /// against it, so its fallback with a space and capitals is never tested against the sheet.
        /// </summary>
        public string S_IsUndeletableQuestion = BaseBusiness.GetTranslationString("lbl_ImpCIsUndeletableQuestion", "Undeletable Question");

        public string S_IsForceTask = BaseBusiness.GetTranslationString("lbl_ImpCIsForceTask", "IsForceTask");
        public string S_TaskType = BaseBusiness.GetTranslationString("lbl_ImpCTaskType", "TaskType");
        public string S_Clause = BaseBusiness.GetTranslationString("lbl_ImpCClause", "Clause");

        #endregion


        #region"CONSTRUCTOR"
        public BLImportChecklist()
            : base()
        {
            
        }
        #endregion
        #region --[Save Import Checklist]--

        /// <summary>
        /// Runs the whole import for one uploaded workbook and returns true only when no row was
        /// counted as noncompliant. newChecklistId is set as soon as the checklist record exists,
        /// so the caller still receives it if a later step throws. msgUpload is set only when the
        /// method returns normally. Header problems, too few rows and a WebFaultException from a
        /// row all stop the import before the bulk save.
        /// </summary>
        public bool SaveImportChecklist(int ClientID, int verticalId, int languageId,  string description, int productId, int fromChecklistId, string filepath, string filename, string fileExtn, string SourceFile, int userId, bool isTemplate, ref string msgUpload, ref Int64 newChecklistId)
        {
            DataTable dt = new DataTable();
            DataTable dtSummarization = new DataTable();
            int ColumnCount = 0;

            int compliantCount = 0;
            // Only whether this ends above zero is used; it picks both the upload message and the
            // return value.
            int NoncompliantCount = 0;
            // One KPI helper serves every row, both for the existence check and for the id lookup
            // that follows it.
            BLChecklistKPI objChecklistKPI = new BLChecklistKPI();

            try
            {
                long IntServiceTypeId = 0;
                BLBusinessVerticals objBusiness = new BLBusinessVerticals();


                // Runs before the file is opened, so a failure here stops the import with nothing
                // read or inserted.
                IntServiceTypeId = objBusiness.GetBusinessVerticalId(ClientID, verticalId);

                // No separator is added between the two parts, so filepath must already end with
                // one for this to form a full path.
                String strtobeRead = filepath + SourceFile;

                // GetXLData returns one DataRow per sheet row from row 2 to the last used row,
                // blank rows included, so Rows.Count is the number of sheet rows below the header.
                dt = GetXLData(strtobeRead);
                // Fewer than two data rows rejects the file. A sheet whose last used row is 2
                // yields one DataRow and is refused, and a sheet with no used range yields none.
                if (dt.Rows.Count < 2)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_NoRecordsToImport", "The Import file does not have any records to import!"), "SaveImportChecklist");
                }
                // Opens the workbook a second time to check row 1 only; it reports solely through
                // the G_validate fields, which the test below reads.
                ValidateTemplateXLData(strtobeRead);

                // One non-empty message is enough to abort. This happens before the checklist
                // record is inserted, so a template with bad headers leaves nothing behind in
                // storage.
                if (!String.IsNullOrEmpty(G_validateType) ||
                    !String.IsNullOrEmpty(G_validateDescription) ||
                    !String.IsNullOrEmpty(G_validateSpecificationText) ||
                    !String.IsNullOrEmpty(G_validateScaleValue) ||
                    !String.IsNullOrEmpty(G_validateMandatoryQuestion) ||
                    !String.IsNullOrEmpty(G_validateCriticalQuestion) ||
                     !String.IsNullOrEmpty(G_validateAllowMultipleResponses) ||
                    !String.IsNullOrEmpty(G_validateResponseType) ||
                    !String.IsNullOrEmpty(G_validateBookmarkText) ||
                    !String.IsNullOrEmpty(G_validateDefaultDescription) ||
                    !String.IsNullOrEmpty(G_validateIsFreeText) ||
                    !String.IsNullOrEmpty(G_validateParentLevelName) ||
                    !String.IsNullOrEmpty(G_validateCriticalCombination) ||
                    !String.IsNullOrEmpty(G_validateTerminate) ||
                    !String.IsNullOrEmpty(G_validateUndeletable) ||
                    !String.IsNullOrEmpty(G_validateCorrectiveAction) ||
                    !String.IsNullOrEmpty(G_validateKPICODE) || 
                    !String.IsNullOrEmpty(G_validateIsForceTask) || !String.IsNullOrEmpty(G_validateTaskType) || 
                    !String.IsNullOrEmpty(G_validateClause)
                    
                    )
                {
                    // The exception text starts with the generic prompt and then appends the
                    // header messages, each followed by a blank line, so several wrong or missing
                    // headers are reported together in one error.
                    throw ExceptionContainer.PIException(Translation.GetString("msg_PleaseImportValidTemplate", "Please import valid template") + "\n\n"
                    + (!String.IsNullOrEmpty(G_validateType) ? G_validateType + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateDescription) ? G_validateDescription + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateSpecificationText) ? G_validateSpecificationText + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateScaleValue) ? G_validateScaleValue + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateMandatoryQuestion) ? G_validateMandatoryQuestion + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateCriticalQuestion) ? G_validateCriticalQuestion + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateAllowMultipleResponses) ? G_validateAllowMultipleResponses + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateResponseType) ? G_validateResponseType + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateBookmarkText) ? G_validateBookmarkText + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateDefaultDescription) ? G_validateDefaultDescription + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateIsFreeText) ? G_validateIsFreeText + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateCriticalCombination) ? G_validateCriticalCombination + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateUndeletable) ? G_validateUndeletable + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateTerminate) ? G_validateTerminate + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateCorrectiveAction) ? G_validateCorrectiveAction + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateKPICODE) ? G_validateKPICODE + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateIsForceTask) ? G_validateIsForceTask + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateTaskType) ? G_validateTaskType + "\n\n" : String.Empty)
                    + (!String.IsNullOrEmpty(G_validateClause) ? G_validateClause + "\n\n" : String.Empty)                    
                    , "SaveChecklist");
                }

                // The checklist record is created before any row is parsed, so it exists even if
                // every row later fails. Its id is the value every stored row is later tied to.
                Int64 _insCheckListID = InsertNewServiceCheckListName(description, productId, fromChecklistId, isTemplate); //Insert new ServiceCheckList
                // Set here, before row parsing, so the caller receives the new id even when a
                // later step throws.
                newChecklistId = _insCheckListID;

                String CategoryTitle = String.Empty;
                BLADOConnection objADO = new BLADOConnection();
                BLObject objPIObject = new BLObject();

                // Reset at the start of each row; it decides whether the row's UploadStatus ends
                // as Success or Error.
                bool _IsError = false;
                var errorMsg = string.Empty;

                Dictionary<Int64, Int32> _dictCheckListID = new Dictionary<Int64, Int32>();

                // These two flags enforce nesting across rows. A Level row sets _IsQuestionExist
                // so later Questions are accepted, and clears _IsLevelExist. A Question row sets
                // _IsLevelExist so later Answers are accepted. Rejected rows leave both flags as
                // they were, but a Level or Question with an unknown KPI code still sets them.
                bool _IsLevelExist = false;
                bool _IsQuestionExist = false;

                int ID_Level = 0, intNextLevel;

                // The 64-bit checklist id is narrowed to int here; an id above int.MaxValue makes
                // Convert.ToInt32 throw OverflowException, which the outer catch wraps and
                // rethrows.
                ID_Level = Convert.ToInt32(_insCheckListID);

                // parentId is 0 until the first row is stored and 1 from then on. A Level row
                // stores null while it is 0 and 1 afterwards, and a Question row stores parentId
                // itself. Example: rows Level, Level, Question give dbParentId null, 1 and 1, and
                // the Question sets intNextLevel to 2.
                int parentId = 0;
                int refLevelParentID = 0;

                // Rows are only collected here; nothing is written per row, and the whole list is
                // saved in one call after the loop.
                System.Collections.Generic.List<BLCheckListConfig> importList = new System.Collections.Generic.List<BLCheckListConfig>();

                // Rows are handled in sheet order, which matters because the nesting flags and
                // parentId carry over from earlier rows to later ones.
                foreach (DataRow dr in dt.Rows)
                {
                    BLCheckListConfig blobj = new BLCheckListConfig();
                    try
                    {
                        _IsError = false;
                        String kpiCode = "";

                        // ImportColumn values are 1-based sheet column numbers, so subtracting 1
                        // gives the ItemArray index: Type = 1 reads ItemArray[0]. This relies on
                        // GetXLData adding the fixed columns in enum order.
                        string Type = Convert.ToString(dr.ItemArray[(int)ImportColumn.Type - 1]);
                        // A row with an empty Type, including a wholly blank row inside the used
                        // range, goes to the mandatory-field error at the end of this block and is
                        // not stored.
                        if (!String.IsNullOrEmpty(Type))
                        {
                            compliantCount++;
                            intNextLevel = 0;

                            #region -----[Level]-----

                            // The Type is matched after trimming and is case-sensitive. A
                            // non-empty Type other than Level, Question or Answer matches no
                            // branch. Such a row is marked as an error and is not stored.
                            if (Type.Trim() == "Level")
                            {
                                // A Level opens a new group. Questions are allowed from now on,
                                // and Answers are refused until a Question follows this Level.
                                _IsQuestionExist = true;
                                _IsLevelExist = false;

                                if (parentId == 0)
                                {
                                    blobj.dbParentId = null;
                                }
                                else
                                {
                                    blobj.dbParentId = parentId;
                                }

                                // The description is trimmed and stored as it is; an empty
                                // description is not rejected here.
                                blobj.dbDescription = Convert.ToString(dr.ItemArray[(int)ImportColumn.Description - 1]).Trim();
                                // The stored type codes are L, Q and A for Level, Question and
                                // Answer rows.
                                blobj.dbType = "L";


                                ///Save Checklist KPIs
                                kpiCode = Convert.ToString(dr.ItemArray[(int)ImportColumn.KPICode - 1]).Trim();
                                // An empty cell or the exact text NA skips the KPI lookup. The
                                // test is case-sensitive, so na is looked up as a code.
                                if (!String.IsNullOrEmpty(kpiCode) && kpiCode != "NA")
                                {
                                    // An unknown code marks the row as an error but does not skip
                                    // it. The row is still added to importList below with no KPI
                                    // id set here, and its status ends as Error.
                                    if (objChecklistKPI.isExistsKPICode(kpiCode))
                                    {
                                        blobj.dbID_PI_ChecklistKPI = objChecklistKPI.GetIdbyKPICode(kpiCode);
                                    }
                                    else
                                    {
                                        _IsError = true;
                                        dr["UploadStatus"] = "Error";
                                        dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_KPICodeNotImported", "KPI Code Not Found in Internal Table.");
                                        NoncompliantCount++;
                                    }
                                }
                            }
                            #endregion

                            #region -----[Question]-----
                            else if (Type.Trim() == "Question")
                            {
                                // A Question is accepted only after some Level has appeared
                                // anywhere above it; otherwise it is refused and skipped.
                                if (_IsQuestionExist)
                                {
                                    _IsLevelExist = true;

                                    blobj.dbDescription = Convert.ToString(dr.ItemArray[(int)ImportColumn.Description - 1]).Trim();
                                    blobj.dbType = "Q";
                                    blobj.dbParentId = parentId;
                                    intNextLevel = parentId + 1;

                                    // Cleared first, so a blank CriticalCombination leaves the
                                    // Question with no pass cutoff configuration.
                                    blobj.dbID_PI_PassCutoffConfiguration = null;

                                    String IsCriticalCombination;
                                    IsCriticalCombination = Convert.ToString(dr.ItemArray[(int)ImportColumn.CriticalCombination - 1]).Trim();

                                    // A non-empty value is looked up by its text, and a result of
                                    // 0 or less is stored as null.
                                    if (IsCriticalCombination != string.Empty)
                                    {
                                        long CriticalCombination = GetTypeIdOfCriticalCombination(IsCriticalCombination);
                                        if (CriticalCombination > 0)
                                        {
                                            blobj.dbID_PI_PassCutoffConfiguration = CriticalCombination;
                                        }
                                        else
                                        {
                                            blobj.dbID_PI_PassCutoffConfiguration = null;
                                        }
                                    }


                                    ///Save Checklist KPIs
                                    kpiCode = Convert.ToString(dr.ItemArray[(int)ImportColumn.KPICode - 1]).Trim();
                                    if (!String.IsNullOrEmpty(kpiCode) && kpiCode != "NA")
                                    {
                                        if (objChecklistKPI.isExistsKPICode(kpiCode))
                                        {
                                            blobj.dbID_PI_ChecklistKPI = objChecklistKPI.GetIdbyKPICode(kpiCode);
                                        }
                                        else
                                        {
                                            _IsError = true;
                                            dr["UploadStatus"] = "Error";
                                            dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_KPICodeNotImported", "KPI Code Not Found in Internal Table.");
                                            NoncompliantCount++;
                                        }
                                    }
                                }
                                else
                                {
                                    // The continue skips the shared field parsing, the add and the
                                    // status block at the end, so the row stays marked Error as
                                    // set here.
                                    blobj.dbID_PI_PassCutoffConfiguration = null;
                                    _IsError = true;
                                    dr["UploadStatus"] = "Error";
                                    dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_QuestionNotImported", "Question Not Imported!");
                                    NoncompliantCount++;
                                    continue;
                                }
                            }
                            #endregion

                            #region -----[Answer]-----
                            else if (Type.Trim() == "Answer")
                            {
                                // An Answer needs a Question after the most recent Level. Answers
                                // that directly follow a Level, or that come before any Question,
                                // are refused.
                                if (_IsLevelExist)
                                {
                                    blobj.dbDescription = Convert.ToString(dr.ItemArray[(int)ImportColumn.Description - 1]).Trim();
                                    blobj.dbType = "A";
                                    blobj.dbParentId = intNextLevel;


                                    String IsCriticalCombination;
                                    IsCriticalCombination = Convert.ToString(dr.ItemArray[(int)ImportColumn.CriticalCombination - 1]).Trim();
                                    // Unlike the Question branch, the field is not cleared first,
                                    // so a blank CriticalCombination leaves whatever value the
                                    // BLCheckListConfig object starts with.
                                    if (IsCriticalCombination != string.Empty)
                                    {
                                        long CriticalCombination = GetTypeIdOfCriticalCombination(IsCriticalCombination);
                                        if (CriticalCombination > 0)
                                        {
                                            blobj.dbID_PI_PassCutoffConfiguration = CriticalCombination;
                                        }
                                        else
                                        {
                                            blobj.dbID_PI_PassCutoffConfiguration = null;
                                        }
                                    }

                                    ///Save Checklist KPIs
                                    kpiCode = Convert.ToString(dr.ItemArray[(int)ImportColumn.KPICode - 1]).Trim();
                                    if (!String.IsNullOrEmpty(kpiCode) && kpiCode != "NA")
                                    {
                                        if (objChecklistKPI.isExistsKPICode(kpiCode))
                                        {
                                            blobj.dbID_PI_ChecklistKPI = objChecklistKPI.GetIdbyKPICode(kpiCode);
                                        }
                                        else
                                        {
                                            _IsError = true;
                                            dr["UploadStatus"] = "Error";
                                            dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_KPICodeNotImported", "KPI Code Not Found in Internal Table.");
                                            NoncompliantCount++;
                                        }
                                    }
                                }
                                else
                                {
                                    _IsError = true;
                                    dr["UploadStatus"] = "Error";
                                    dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_AnswerNotImported", "Answer Not Imported!");
                                    NoncompliantCount++;
                                    continue;
                                }
                            }
                            else
                            {
                                _IsError = true;
                                dr["UploadStatus"] = "Error";
                                dr["UploadDescription"] = Translation.GetString(ClientID, verticalId, languageId, "msg_InvalidType", "Type must be Level, Question or Answer.");
                                NoncompliantCount++;
                                continue;
                            }

                            #endregion


                            // The fields below are set for every row that reached this point,
                            // whatever its Type, including rows already marked with a KPI error.
                            blobj.dbCreatorUserId = userId;

                            // NA, matched exactly after trimming, leaves dbAlert unset. Any other
                            // value, including the empty string GetXLData writes for a blank cell,
                            // is stored trimmed. The next four columns follow the same rule.
                            if (Convert.ToString(dr.ItemArray[(int)ImportColumn.SpecificationText - 1]).Trim().Trim() != "NA")
                                blobj.dbAlert = Convert.ToString(dr.ItemArray[(int)ImportColumn.SpecificationText - 1]).Trim();


                            if (Convert.ToString(dr.ItemArray[(int)ImportColumn.DefaultDescription - 1]).Trim().Trim() != "NA")
                                blobj.dbDefaultDesc = Convert.ToString(dr.ItemArray[(int)ImportColumn.DefaultDescription - 1]).Trim();

                            if (Convert.ToString(dr.ItemArray[(int)ImportColumn.CorrectiveAction - 1]).Trim().Trim() != "NA")
                                blobj.dbCorrectiveActions = Convert.ToString(dr.ItemArray[(int)ImportColumn.CorrectiveAction - 1]).Trim();

                            if (Convert.ToString(dr.ItemArray[(int)ImportColumn.BookmarkText - 1]).Trim().Trim() != "NA")
                                blobj.dbBookMarkname = Convert.ToString(dr.ItemArray[(int)ImportColumn.BookmarkText - 1]).Trim();

                            // ParentLevel is kept as plain text; nothing here checks that a Level
                            // with that name appears in the sheet.
                            if (Convert.ToString(dr.ItemArray[(int)ImportColumn.ParentLevelName - 1]).Trim().Trim() != "NA")
                                blobj.ParentLevel = Convert.ToString(dr.ItemArray[(int)ImportColumn.ParentLevelName - 1]).Trim();


                            // A force task counts only on Answer rows. YES in any letter case, or
                            // 1, sets it; every other value, a blank, NA, or a Question or Level
                            // row gives false.
                            String IsForceTask = Convert.ToString(dr.ItemArray[(int)ImportColumn.IsForceTask - 1]).Trim();
                            if ((IsForceTask != string.Empty) && (IsForceTask != "NA"))
                            {
                                if ((IsForceTask.ToUpper() == "YES") || (IsForceTask == "1"))
                                {
                                    if (Type == "Answer")
                                    {
                                        blobj.dbIsForceTask = true;
                                    }
                                    else
                                    {
                                        blobj.dbIsForceTask = false;
                                    }
                                }
                                else
                                {
                                    blobj.dbIsForceTask = false;
                                }
                            }
                            else
                            {
                                blobj.dbIsForceTask = false;
                            }

                            // TaskType is kept only for Answer rows that are force tasks. N and O
                            // pass through, and any other text, blank included, becomes NO.
                            // Example: IsForceTask yes with TaskType X gives NO, while TaskType NA
                            // or a non-force row gives an empty string.
                            if ((Convert.ToString(dr.ItemArray[(int)ImportColumn.TaskType - 1]).Trim().Trim() != "NA") && Type == "Answer")
                            { 
                                if ((IsForceTask.ToUpper() == "YES") || (IsForceTask == "1"))
                                {
                                    if (Convert.ToString(dr.ItemArray[(int)ImportColumn.TaskType - 1]).Trim().Trim() == "N")
                                        blobj.dbTaskType = "N";
                                    else if (Convert.ToString(dr.ItemArray[(int)ImportColumn.TaskType - 1]).Trim().Trim() == "O")
                                        blobj.dbTaskType = "O";
                                    else
                                        blobj.dbTaskType = "NO";
                                }
                                else
                                {
                                    blobj.dbTaskType = string.Empty;
                                }
                            }
                            else
                            {
                                blobj.dbTaskType = string.Empty;
                            }

                            // Clause is stored only for Question rows and is cleared to empty
                            // otherwise, including when the cell holds NA.
                            if ((Convert.ToString(dr.ItemArray[(int)ImportColumn.Clause - 1]).Trim().Trim() != "NA") && Type == "Question")
                            {
                                blobj.dbClause = Convert.ToString(dr.ItemArray[(int)ImportColumn.Clause - 1]).Trim();
                            }
                            else
                            {
                                blobj.dbClause = string.Empty;
                            }

                            // These flag columns share one rule: after trimming, YES in any case
                            // or the text 1 gives true, and anything else, such as No, 0, true, NA
                            // or blank, gives false.
                            String IsTerminate, FreeText, Mandatory, Critical, MultipleAnswers, Undeletable;

                            IsTerminate = Convert.ToString(dr.ItemArray[(int)ImportColumn.Terminate - 1]).Trim();
                            FreeText = Convert.ToString(dr.ItemArray[(int)ImportColumn.IsFreeText - 1]).Trim();
                            Mandatory = Convert.ToString(dr.ItemArray[(int)ImportColumn.MandatoryQuestion - 1]).Trim();
                            Critical = Convert.ToString(dr.ItemArray[(int)ImportColumn.CriticalQuestion - 1]).Trim();
                            MultipleAnswers = Convert.ToString(dr.ItemArray[(int)ImportColumn.AllowMultipleResponses - 1]).Trim();
                            Undeletable = Convert.ToString(dr.ItemArray[(int)ImportColumn.Undeletable - 1]).Trim();

                            if (IsTerminate != string.Empty && IsTerminate != "NA")
                            {
                                if (IsTerminate.ToUpper() == "YES" || IsTerminate == "1")
                                {
                                    blobj.dbTerminate = true;
                                }
                                else
                                {
                                    blobj.dbTerminate = false;
                                }
                            }
                            else
                            {
                                blobj.dbTerminate = false;
                            }

                            // Free text also sets dbFreeTextType to T when true; a false flag
                            // leaves the type untouched.
                            if (FreeText != string.Empty && FreeText != "NA")
                            {
                                if (FreeText.ToUpper() == "YES" || FreeText == "1")
                                {
                                    blobj.dbIsFreeText = true;
                                    blobj.dbFreeTextType = "T";
                                }
                                else
                                {
                                    blobj.dbIsFreeText = false;
                                }
                            }
                            else
                            {
                                blobj.dbIsFreeText = false;
                            }

                            if (Mandatory != string.Empty && Mandatory != "NA")
                            {
                                if (Mandatory.ToUpper() == "YES" || Mandatory == "1")
                                {
                                    blobj.dbIsMandatory = true;
                                }
                                else
                                {
                                    blobj.dbIsMandatory = false;
                                }
                            }
                            else
                            {
                                blobj.dbIsMandatory = false;
                            }

                            if (Critical != string.Empty && Critical != "NA")
                            {
                                if (Critical.ToUpper() == "YES" || Critical == "1")
                                {
                                    blobj.dbIs_Critical = true;
                                }
                                else
                                {
                                    blobj.dbIs_Critical = false;
                                }
                            }
                            else
                            {
                                blobj.dbIs_Critical = false;
                            }


                            if (MultipleAnswers != string.Empty && MultipleAnswers != "NA")
                            {
                                if (MultipleAnswers.ToUpper() == "YES" || MultipleAnswers == "1")
                                {
                                    blobj.dbMultipleAnswers = true;
                                }
                                else
                                {
                                    blobj.dbMultipleAnswers = false;
                                }
                            }
                            else
                            {
                                blobj.dbMultipleAnswers = false;
                            }

                            // Undeletable has no NA test, but NA is neither YES nor 1, so it still
                            // gives false. True is kept only when importing a template, and only
                            // for Question rows.
                            if (Undeletable.ToUpper() == "YES" || Undeletable == "1")
                            {
                                if (isTemplate && Type == "Question")
                                {
                                    blobj.dbIsUndeletable = true;
                                }
                                else
                                {
                                    blobj.dbIsUndeletable = false;
                                }
                            }
                            else
                            {
                                blobj.dbIsUndeletable = false;
                            }

                            // Response type and scale are resolved only for Answer rows. On other
                            // rows both properties keep the BLCheckListConfig object's starting
                            // values.
                            if (Type.Trim() == "Answer")
                            {
                                String ScaleValue, ResponseType;
                                ScaleValue = Convert.ToString(dr.ItemArray[(int)ImportColumn.ScaleValue - 1]).Trim();
                                ResponseType = Convert.ToString(dr.ItemArray[(int)ImportColumn.ResponseType - 1]).Trim();


                                if (ResponseType.Length > 0 && ResponseType != "NA")
                                {
                                    // The text is matched by GetTypeIdOfMastTypes, and a positive
                                    // result is narrowed to int. Convert.ToInt32 throws for a
                                    // value past int.MaxValue, which the row catch turns into a
                                    // noncompliant row that is not stored.
                                    long ResponseTypeID = GetTypeIdOfMastTypes(ResponseType);
                                    if (ResponseTypeID > 0)
                                    {
                                        blobj.dbTypeID_PI_TblMastTypes = Convert.ToInt32(ResponseTypeID);
                                    }
                                    else
                                    {
                                        blobj.dbTypeID_PI_TblMastTypes = null;
                                    }
                                }
                                else
                                {
                                    blobj.dbTypeID_PI_TblMastTypes = null;
                                }

                                if (ScaleValue.Length > 0 && ScaleValue != "NA")
                                {

                                    // Same pattern for the scale: text lookup, a positive id kept
                                    // as int, and 0 or less stored as null.
                                    long ScaleID = GetTypeIdOfMastScales(ScaleValue);

                                    if (ScaleID > 0)
                                    {
                                        blobj.dbScaleID_PI_tblMastScale = Convert.ToInt32(ScaleID);
                                    }
                                    else
                                    {
                                        blobj.dbScaleID_PI_tblMastScale = null;
                                    }
                                }
                                else
                                {
                                    blobj.dbScaleID_PI_tblMastScale = null;
                                }

                            }

                            blobj.dbRiskFactorRequired = false;
                            // Ties every stored row to the checklist inserted above through
                            // ID_Level.
                            blobj.dbServiceTypeID_CH_tblMastServiceType = Convert.ToInt32(ID_Level);
                            importList.Add(blobj);

                            // Set after the add, so the very first stored Level gets a null parent
                            // and every later Level gets 1.
                            parentId = 1;
                        }
                        else
                        {
                            // An empty Type ends the row with the mandatory-field message. The
                            // status is Error and the continue skips the add.
                            _IsError = true;
                            dr["UploadStatus"] = "Error";
                            dr["UploadDescription"] = Translation.GetString(ClientID,verticalId,languageId,"msg_MandatoryFieldType", "Please fill the mandatory field. Type is Mandatory");
                            NoncompliantCount++;
                            continue;
                        }

                        if (_IsError)
                        {
                            NoncompliantCount += 1;
                        }
                        else
                        {
                            compliantCount += 1;
                        }

                        ///Update XL Datatable with Upload Status
                        if (!_IsError)
                        {
                            // Only rows that were added to importList reach this point. Success
                            // here means the row is in the list, and Error means it was added
                            // despite a KPI code problem.
                            dr["UploadStatus"] = "Success";
                        }
                        else
                        {
                            dr["UploadStatus"] = "Error";
                        }

                    }
                    catch (WebFaultException<ExceptionContainer> en)
                    {
                        // A WebFaultException from any lookup ends the whole import. Its message
                        // goes onto the row, but the loop stops, the bulk save and the write-back
                        // never run, and the checklist record inserted above stays in place.
                        dr["UploadDescription"] = en.Detail.Message;
                        throw en;
                    }
                    catch (Exception ex)
                    {
                        // Any other exception is confined to its row: the row is counted as
                        // noncompliant, its message becomes the row's description, and the loop
                        // moves on. If the exception came before the add, the row is not stored.
                        NoncompliantCount += 1;
                        dr["UploadDescription"] = ex.Message;
                    }

                }

                ///Call SP for CheckListConfiguration - Upload
                if (importList != null && importList.Count > 0)
                {
                    // One bulk call passes all collected rows in sheet order, along with the
                    // DataTable's column count: 20 fixed columns, any extra header columns and the
                    // two status columns. If no row was collected, the call is skipped.
                    BLCheckListConfig blConfig = new BLCheckListConfig();
                    blConfig.ImportChecklistConfiguration(dt.Columns.Count, importList);
                }

                // intColumns is the number of ImportColumn names, currently 20, so adding an enum
                // member changes what WriteXLDate receives.
                int intColumns = Enum.GetNames(typeof(ImportColumn)).Length;
                // Runs after the bulk save, so a failure in that save is thrown before any
                // statuses are handed back with the path that was read.
                WriteXLDate(strtobeRead, dt, intColumns);

                if (NoncompliantCount > 0)
                {
                    // One noncompliant row is enough to switch to the completed-with-errors
                    // message, which points the user at the Excel file that carries the per-row
                    // statuses.
                    msgUpload = Translation.GetString(ClientID,verticalId,languageId,"msg_ImportSuccessWithError", "Import process completed with errors. Please download the excel file to view the errors.");
                }
                else
                {
                    msgUpload = Translation.GetString(ClientID,verticalId,languageId,"msg_ImportSuccess", "File Imported Successfully");
                }

                if (NoncompliantCount > 0)
                {
                    // Returns false when any row was counted noncompliant, even though the
                    // checklist and its collected rows have already been saved by this point.
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (WebFaultException<ExceptionContainer> e)
            {
                // Exceptions already of type WebFaultException<ExceptionContainer> pass up as they
                // are, so header and empty-file messages reach the caller as they were built.
                throw e;
            }
            catch (Exception ex)
            {
                // Everything else is wrapped once, together with the method name, before it leaves
                // the method.
                throw ExceptionContainer.PIException(ex, "SaveImportChecklist");
            }
        }
        
        #endregion

        #region -----[GetXLData]-----------
        /// <summary>
        /// Loads worksheet index 1 into a DataTable of string columns: the 20 fixed columns named
        /// by the S_ fields in ImportColumn order, columns for extra headers, then UploadStatus and
        /// UploadDescription. Each sheet row from 2 to the last used row becomes a DataRow, and
        /// only the 20 fixed columns are filled. A sheet with no used range returns a table with no
        /// columns and no rows.
        /// </summary>
        private DataTable GetXLData(string strfilepath)
        {
            FileInfo fileInfo = new FileInfo(strfilepath);

            DataTable dtExcelData = new DataTable();

            ExcelPackage pkg = new ExcelPackage(fileInfo);
            // The same index is checked by ValidateTemplateXLData, so both methods look at the
            // same worksheet.
            ExcelWorksheet wksheet = pkg.Workbook.Worksheets[1];

            // Dimension is null for a sheet with no cells. That skips all the work below and
            // yields an empty table, which SaveImportChecklist then rejects.
            if (wksheet.Dimension != null)
            {
                // End.Row and End.Column are the 1-based last used row and column. intRows bounds
                // the data loop, and intCols bounds the extra-column loop.
                int intRows = wksheet.Dimension.End.Row;
                int intCols = wksheet.Dimension.End.Column;

                int i = 0;
                int j = 0;

               BLChecklistConfiguration objBLChecklist = new BLChecklistConfiguration();

               
                // The order of these Add calls must match ImportColumn, since SaveImportChecklist
                // reads cells by enum position, not by name.
                dtExcelData.Columns.Add(S_Type);
                dtExcelData.Columns.Add(S_Description);
                dtExcelData.Columns.Add(S_SpecificationText);
                dtExcelData.Columns.Add(S_ScaleValue);
                dtExcelData.Columns.Add(S_MandatoryQuestion);
                dtExcelData.Columns.Add(S_IsCriticalQuestion);
                dtExcelData.Columns.Add(S_AllowMultipleResponses);
                dtExcelData.Columns.Add(S_ResponseType);
                dtExcelData.Columns.Add(S_BookmarkText);
                dtExcelData.Columns.Add(S_ParentLevelName);
                dtExcelData.Columns.Add(S_DefaultDescription);
                dtExcelData.Columns.Add(S_IsFreeText);
                dtExcelData.Columns.Add(S_CriticalCombination);
                dtExcelData.Columns.Add(S_Terminate);
                dtExcelData.Columns.Add(S_IsUndeletableQuestion);
                dtExcelData.Columns.Add(S_CorrectiveAction);
                dtExcelData.Columns.Add(S_KPICode);

                dtExcelData.Columns.Add(S_IsForceTask);
                dtExcelData.Columns.Add(S_TaskType);
                dtExcelData.Columns.Add(S_Clause);

                // With 20 enum members this is 21, the first sheet column past the fixed ones.
                int columns = Enum.GetNames(typeof(ImportColumn)).Length + 1;

                // The loop stops at intCols - 1, so the last used sheet column gets no table
                // column here. With 23 used columns, sheet columns 21 and 22 are added and 23 is
                // not.
                for (j = columns; j <= intCols - 1; j++)
                {
                    // Default name used for a blank header: sheet column 21 becomes 00021.
                    string Columnname1 = "000" + j.ToString();

                    if (wksheet.Cells[1, j].Value != null)
                    {
                        Int32 ImportFrom = 0;
                        // A non-blank extra header is cut at its first underscore, so "Zone_3"
                        // becomes "Zone". A header with no underscore is kept whole. Two
                        // headers sharing the same prefix make Columns.Add throw a
                        // duplicate-name error.
                        ImportFrom = wksheet.Cells[1, j].Value.ToString().IndexOf("_");
                        Columnname1 = ImportFrom >= 0 ? wksheet.Cells[1, j].Value.ToString().Substring(0, ImportFrom) : wksheet.Cells[1, j].Value.ToString();
                        dtExcelData.Columns.Add(Columnname1);
                    }
                    else
                    {
                        dtExcelData.Columns.Add(Columnname1);
                    }
                }

                // Added after every sheet-derived column, so these two stay last whatever extra
                // columns were found.
                dtExcelData.Columns.Add("UploadStatus");
                dtExcelData.Columns.Add("UploadDescription");

                // Row 1 is the header and is skipped. Every later row up to the last used one is
                // added, even when all its cells are blank.
                for (i = 2; i <= intRows; i++)
                {
                    DataRow dr = dtExcelData.NewRow();

                    //Type
                    if ((wksheet.Cells[i, 1].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 1].Value)))
                    {
                        // A null cell, or one whose text is empty, is stored as String.Empty, so
                        // later code never sees DBNull in the 20 fixed columns. Non-empty values
                        // are assigned as objects and converted to the string column type.
                        dr[S_Type] = wksheet.Cells[i, 1].Value;
                    }
                    else
                    {
                        dr[S_Type] = String.Empty;
                    }

                    //Description
                    if ((wksheet.Cells[i, 2].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 2].Value)))
                    {
                        dr[S_Description] = wksheet.Cells[i, 2].Value;
                    }
                    else
                    {
                        dr[S_Description] = String.Empty;
                    }

                    //SpecificationText
                    if ((wksheet.Cells[i, 3].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 3].Value)))
                    {
                        dr[S_SpecificationText] = wksheet.Cells[i, 3].Value;
                    }
                    else
                    {
                        dr[S_SpecificationText] = String.Empty;
                    }

                    //ScaleValue                   
                    if ((wksheet.Cells[i, 4].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 4].Value)))
                    {
                        dr[S_ScaleValue] = wksheet.Cells[i, 4].Value;
                    }
                    else
                    {
                        dr[S_ScaleValue] = String.Empty;
                    }

                    //Mandatory Question
                    if ((wksheet.Cells[i, 5].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 5].Value)))
                    {
                        dr[S_MandatoryQuestion] = wksheet.Cells[i, 5].Value;
                    }
                    else
                    {
                        dr[S_MandatoryQuestion] = String.Empty;
                    }

                    //IsCriticalQuestion
                    if ((wksheet.Cells[i, 6].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 6].Value)))
                    {
                        dr[S_IsCriticalQuestion] = wksheet.Cells[i, 6].Value;
                    }
                    else
                    {
                        dr[S_IsCriticalQuestion] = String.Empty;
                    }

                    //Allow Multiple Responses
                    if ((wksheet.Cells[i, 7].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 7].Value)))
                    {
                        dr[S_AllowMultipleResponses] = wksheet.Cells[i, 7].Value;
                    }
                    else
                    {
                        dr[S_AllowMultipleResponses] = String.Empty;
                    }

                    //Response Type
                    if ((wksheet.Cells[i, 8].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 8].Value)))
                    {
                        dr[S_ResponseType] = wksheet.Cells[i, 8].Value;
                    }
                    else
                    {
                        dr[S_ResponseType] = String.Empty;
                    }

                    //Bookmark Text
                    if ((wksheet.Cells[i, 9].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 9].Value)))
                    {
                        dr[S_BookmarkText] = wksheet.Cells[i, 9].Value;
                    }
                    else
                    {
                        dr[S_BookmarkText] = String.Empty;
                    }

                    //ParentLevelName
                    if ((wksheet.Cells[i, 10].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 10].Value)))
                    {
                        dr[S_ParentLevelName] = wksheet.Cells[i, 10].Value;
                    }
                    else
                    {
                        dr[S_ParentLevelName] = String.Empty;
                    }

                    //Default Description
                    if ((wksheet.Cells[i, 11].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 11].Value)))
                    {
                        dr[S_DefaultDescription] = wksheet.Cells[i, 11].Value;
                    }
                    else
                    {
                        dr[S_DefaultDescription] = String.Empty;
                    }

                    //IsFreeText
                    if ((wksheet.Cells[i, 12].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 12].Value)))
                    {
                        dr[S_IsFreeText] = wksheet.Cells[i, 12].Value;
                    }
                    else
                    {
                        dr[S_IsFreeText] = String.Empty;
                    }

                    //CriticalCombination
                    if ((wksheet.Cells[i, 13].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 13].Value)))
                    {
                        dr[S_CriticalCombination] = wksheet.Cells[i, 13].Value;
                    }
                    else
                    {
                        dr[S_CriticalCombination] = String.Empty;
                    }

                    //Terminate
                    if ((wksheet.Cells[i, 14].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 14].Value)))
                    {
                        dr[S_Terminate] = wksheet.Cells[i, 14].Value;
                    }
                    else
                    {
                        dr[S_Terminate] = String.Empty;
                    }

                    //Undeletable
                    if ((wksheet.Cells[i, 15].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 15].Value)))
                    {
                        // Sheet column 15 lands in the S_IsUndeletableQuestion column, matching
                        // ImportColumn.Undeletable = 15.
                        dr[S_IsUndeletableQuestion] = wksheet.Cells[i, 15].Value;
                    }
                    else
                    {
                        dr[S_IsUndeletableQuestion] = String.Empty;
                    }

                    //CorrectiveAction
                    if ((wksheet.Cells[i, 16].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 16].Value)))
                    {
                        dr[S_CorrectiveAction] = wksheet.Cells[i, 16].Value;
                    }
                    else
                    {
                        dr[S_CorrectiveAction] = String.Empty;
                    }

                    ////KPI Code
                    if ((wksheet.Cells[i, 17].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 17].Value)))
                    {
                        dr[S_KPICode] = wksheet.Cells[i, 17].Value;
                    }
                    else
                    {
                        dr[S_KPICode] = String.Empty;
                    }



                    if ((wksheet.Cells[i, 18].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 18].Value)))
                    {
                        dr[S_IsForceTask] = wksheet.Cells[i, 18].Value;
                    }
                    else
                    {
                        dr[S_IsForceTask] = String.Empty;
                    }

                    if ((wksheet.Cells[i, 19].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 19].Value)))
                    {
                        dr[S_TaskType] = wksheet.Cells[i, 19].Value;
                    }
                    else
                    {
                        dr[S_TaskType] = String.Empty;
                    }

                    if ((wksheet.Cells[i, 20].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 20].Value)))
                    {
                        dr[S_Clause] = wksheet.Cells[i, 20].Value;
                    }
                    else
                    {
                        dr[S_Clause] = String.Empty;
                    }
                    dtExcelData.Rows.Add(dr);
                }

            }

            // Extra columns and the two status columns are left unset on every row returned here.
            return dtExcelData;
        }
        #endregion

        #region -----[Validate XL Data]-------
        /// <summary>
        /// Header-check results shared with SaveImportChecklist. Empty means the column's header
        /// matched; otherwise the text is the message shown to the user. Only
        /// ValidateTemplateXLData writes them, and only with non-empty text.
        /// </summary>
        public String G_validateType = string.Empty, G_validateDescription = string.Empty, G_validateSpecificationText = string.Empty, G_validateScaleValue=string.Empty;
        public String G_validateMandatoryQuestion = string.Empty, G_validateCriticalQuestion = string.Empty, G_validateAllowMultipleResponses = string.Empty, G_validateResponseType = string.Empty;
        public String G_validateBookmarkText = string.Empty, G_validateParentLevelName = string.Empty, G_validateDefaultDescription = string.Empty, G_validateIsFreeText = string.Empty;
        public String G_validateCriticalCombination = string.Empty, G_validateTerminate = string.Empty, G_validateUndeletable = string.Empty, G_validateCorrectiveAction = string.Empty, G_validateKPICODE = string.Empty;
        public String G_validateIsForceTask = string.Empty, G_validateTaskType = string.Empty, G_validateClause = string.Empty;

        /// <summary>
        /// Checks row 1 of the worksheet against the S_ names and records a message for any fixed
        /// column whose header is missing or different; column 15 has no check. Columns 1 to 14 and
        /// 16 compare after lowercasing, trimming and dropping spaces, while 17 to 20 trim and drop
        /// spaces but keep case. A sheet with no used range sets no message.
        /// </summary>
        private void ValidateTemplateXLData(string strfilepath)
        {
            FileInfo fileInfo = new FileInfo(strfilepath);
            DataTable dtExcelData = new DataTable();
            ExcelPackage pkg = new ExcelPackage(fileInfo);
            ExcelWorksheet wksheet = pkg.Workbook.Worksheets[1];


            if (wksheet.Dimension != null)
            {
                int intRows = wksheet.Dimension.End.Row;
                int intCols = wksheet.Dimension.End.Column;
                int i = 0;
                int j = 0;
                BLChecklistConfiguration objBLChecklist = new BLChecklistConfiguration();
                dtExcelData.Columns.Add(S_Type);
                dtExcelData.Columns.Add(S_Description);
                dtExcelData.Columns.Add(S_SpecificationText);
                dtExcelData.Columns.Add(S_ScaleValue);
                dtExcelData.Columns.Add(S_MandatoryQuestion);
                dtExcelData.Columns.Add(S_IsCriticalQuestion);
                dtExcelData.Columns.Add(S_AllowMultipleResponses);
                dtExcelData.Columns.Add(S_ResponseType);
                dtExcelData.Columns.Add(S_BookmarkText);
                dtExcelData.Columns.Add(S_ParentLevelName);
                dtExcelData.Columns.Add(S_DefaultDescription);
                dtExcelData.Columns.Add(S_IsFreeText);
                dtExcelData.Columns.Add(S_CriticalCombination);
                dtExcelData.Columns.Add(S_Terminate);
                dtExcelData.Columns.Add(S_CorrectiveAction);
                dtExcelData.Columns.Add(S_KPICode);

                dtExcelData.Columns.Add(S_IsForceTask);
                dtExcelData.Columns.Add(S_TaskType);
                dtExcelData.Columns.Add(S_Clause);


                // This is the same starting column, 21, as in GetXLData.
                int columns = Enum.GetNames(typeof(ImportColumn)).Length + 1;

                for (j = columns; j <= intCols - 1; j++)
                {
                    string Columnname1 = "000" + j.ToString();
                    
                    if (wksheet.Cells[1, j].Value != null)
                    {
                        Int32 ImportFrom = 0;
                        // Uses the same underscore cut as GetXLData, so both tables get the same
                        // extra column names.
                        ImportFrom = wksheet.Cells[1, j].Value.ToString().IndexOf("_");
                        Columnname1 = ImportFrom >= 0 ? wksheet.Cells[1, j].Value.ToString().Substring(0, ImportFrom) : wksheet.Cells[1, j].Value.ToString();
                        dtExcelData.Columns.Add(Columnname1);
                    }
                    else
                    {
                        dtExcelData.Columns.Add(Columnname1);
                    }
                }

                dtExcelData.Columns.Add("UploadStatus");
                dtExcelData.Columns.Add("UploadDescription");

                // The loop runs once, with i fixed at 1, the header row.
                for (i = 1; i <= 1; i++)
                {
                    DataRow dr = dtExcelData.NewRow();
                    
                    //Type
                    if ((wksheet.Cells[i, 1].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 1].Value)))
                    {
                        // Example: a header of 'Type ' lowercases and trims to type, which equals
                        // the fallback, while 'Kind' does not and sets the message.
                        if (Convert.ToString(wksheet.Cells[i, 1].Value).ToLower().Trim().Replace(" ", String.Empty) != S_Type)
                        {
                            // The message starts with the sheet's own header text, untrimmed, and
                            // ends with the expected name, so the user sees both what they typed
                            // and what is wanted.
                            G_validateType = Convert.ToString(wksheet.Cells[i, 1].Value) + " " + Translation.GetString("lbl_IMPASSValidate","is not a valid column header in the template!. Please change the column header as")+ " "+ S_Type;
                        }
                    }
                    else
                    {
                        // A blank header yields the missing-header message instead, built from the
                        // expected name alone.
                        G_validateType = S_Type+" "+Translation.GetString("lbl_IMPASSHeaderMissing","header is missing");
                    }

                    //Description
                    if ((wksheet.Cells[i, 2].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 2].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 2].Value).ToLower().Trim().Replace(" ", String.Empty) != S_Description)
                        {
                            G_validateDescription = Convert.ToString(wksheet.Cells[i, 2].Value) + " " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_Description;
                        }
                    }
                    else
                    {
                        G_validateDescription = S_Description+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //SpecificationText
                    if ((wksheet.Cells[i, 3].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 3].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 3].Value).ToLower().Trim().Replace(" ", String.Empty) != S_SpecificationText)
                        {
                            G_validateSpecificationText =  Convert.ToString(wksheet.Cells[i, 3].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_SpecificationText;
                        }
                    }
                    else
                    {
                        G_validateSpecificationText = S_SpecificationText+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //ScaleValue                   
                    if ((wksheet.Cells[i, 4].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 4].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 4].Value).ToLower().Trim().Replace(" ", String.Empty) != S_ScaleValue)
                        {
                            G_validateScaleValue = Convert.ToString(wksheet.Cells[i, 4].Value)+ " " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_ScaleValue;
                        }
                    }
                    else
                    {
                        G_validateScaleValue = S_ScaleValue+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Mandatory Question
                    if ((wksheet.Cells[i, 5].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 5].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 5].Value).ToLower().Trim().Replace(" ", String.Empty) != S_MandatoryQuestion)
                        {
                            G_validateMandatoryQuestion =  Convert.ToString(wksheet.Cells[i, 5].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_MandatoryQuestion;
                        }
                    }
                    else
                    {
                        G_validateMandatoryQuestion = S_MandatoryQuestion+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //IsCriticalQuestion
                    if ((wksheet.Cells[i, 6].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 6].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 6].Value).ToLower().Trim().Replace(" ", String.Empty) != S_IsCriticalQuestion)
                        {
                            G_validateCriticalQuestion =  Convert.ToString(wksheet.Cells[i, 6].Value) + " " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_IsCriticalQuestion;
                        }
                    }
                    else
                    {
                        G_validateCriticalQuestion = S_IsCriticalQuestion+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Allow Multiple Responses
                    if ((wksheet.Cells[i, 7].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 7].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 7].Value).ToLower().Trim().Replace(" ", String.Empty) != S_AllowMultipleResponses)
                        {
                            G_validateAllowMultipleResponses =  Convert.ToString(wksheet.Cells[i, 7].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_AllowMultipleResponses;
                        }
                    }
                    else
                    {
                        G_validateAllowMultipleResponses = S_AllowMultipleResponses + " " + Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Response Type

                    if ((wksheet.Cells[i, 8].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 8].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 8].Value).ToLower().Trim().Replace(" ", String.Empty) != S_ResponseType)
                        {
                            G_validateResponseType =  Convert.ToString(wksheet.Cells[i, 8].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_ResponseType;
                        }
                    }
                    else
                    {
                        G_validateResponseType = S_ResponseType+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Bookmark Text
                    if ((wksheet.Cells[i, 9].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 9].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 9].Value).ToLower().Trim().Replace(" ", String.Empty) != S_BookmarkText)
                        {
                            G_validateBookmarkText =  Convert.ToString(wksheet.Cells[i, 9].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_BookmarkText;
                        }
                    }
                    else
                    {
                        G_validateBookmarkText = S_BookmarkText+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //ParentLevelName
                    if ((wksheet.Cells[i, 10].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 10].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 10].Value).ToLower().Trim().Replace(" ", String.Empty) != S_ParentLevelName)
                        {
                            G_validateParentLevelName = Convert.ToString(wksheet.Cells[i, 10].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_ParentLevelName;
                        }
                    }
                    else
                    {
                        G_validateParentLevelName = S_ParentLevelName+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Default Description
                    if ((wksheet.Cells[i, 11].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 11].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 11].Value).ToLower().Trim().Replace(" ", String.Empty) != S_DefaultDescription)
                        {
                            G_validateDefaultDescription = Convert.ToString(wksheet.Cells[i, 11].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_DefaultDescription;
                        }
                    }
                    else
                    {
                        G_validateDefaultDescription = S_DefaultDescription+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //IsFreeText
                    if ((wksheet.Cells[i, 12].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 12].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 12].Value).ToLower().Trim().Replace(" ", String.Empty) != S_IsFreeText)
                        {
                            G_validateIsFreeText = Convert.ToString(wksheet.Cells[i, 12].Value)+" "+ Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_IsFreeText;
                        }
                    }
                    else
                    {
                        G_validateIsFreeText = S_IsFreeText+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //CriticalCombination
                    if ((wksheet.Cells[i, 13].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 13].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 13].Value).ToLower().Trim().Replace(" ", String.Empty) != S_CriticalCombination)
                        {
                            G_validateCriticalCombination = Convert.ToString(wksheet.Cells[i, 13].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_CriticalCombination;
                        }
                    }
                    else
                    {
                        G_validateCriticalCombination = S_CriticalCombination+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //Terminate
                    if ((wksheet.Cells[i, 14].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 14].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 14].Value).ToLower().Trim().Replace(" ", String.Empty) != S_Terminate)
                        {
                            G_validateTerminate =  Convert.ToString(wksheet.Cells[i, 14].Value)+" " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_Terminate;
                        }
                    }
                    else
                    {
                        G_validateTerminate = S_Terminate+" "+Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //CorrectiveAction
                    if ((wksheet.Cells[i, 16].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 16].Value)))
                    {
                        if (Convert.ToString(wksheet.Cells[i, 16].Value).ToLower().Trim().Replace(" ", String.Empty) != S_CorrectiveAction)
                        {
                            G_validateCorrectiveAction = Convert.ToString(wksheet.Cells[i, 16].Value) + " " + Translation.GetString("lbl_IMPASSValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_CorrectiveAction;
                        }
                    }
                    else
                    {
                        G_validateCorrectiveAction = S_CorrectiveAction + " " + Translation.GetString("lbl_IMPASSHeaderMissing", "header is missing");
                    }

                    //// KPI Code
                    if ((wksheet.Cells[i, 17].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 17].Value)))
                    {
                        // No ToLower here. The fallback KPICode has capitals, so the sheet header
                        // must keep them, though spaces may still appear anywhere in it.
                        if (Convert.ToString(wksheet.Cells[i, 17].Value).Trim().Replace(" ", String.Empty) != S_KPICode)
                        {
                            G_validateKPICODE = Convert.ToString(wksheet.Cells[i, 17].Value) + " " + Translation.GetString("lbl_KPICodeValidate", "is not a valid column header in the template!. Please change the column header as") + " " + S_KPICode;
                        }
                    }
                    else
                    {
                        G_validateKPICODE = S_KPICode + " " + Translation.GetString("lbl_KPICodeHeaderMissing", "header is missing");
                    }


                    if ((wksheet.Cells[i, 18].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 18].Value)))
                    {
                        // Trimmed before spaces are removed, so Is Force Task matches the fallback
                        // IsForceTask but isforcetask does not.
                        String IsCheckedText = Convert.ToString(wksheet.Cells[i, 18].Value).Trim();
                        if (IsCheckedText.Replace(" ", String.Empty) != S_IsForceTask)
                        {
                            G_validateIsForceTask = Convert.ToString(wksheet.Cells[i, 18].Value) + " " + Translation.GetString("lbl_IsForceTask", "is not a valid column header in the template!. Please change the column header as") + " " + S_IsForceTask;
                        }
                    }
                    else
                    {
                        G_validateIsForceTask = S_IsForceTask + " " + Translation.GetString("lbl_TaskTypeHeaderMissing", "header is missing");
                    }

                    if ((wksheet.Cells[i, 19].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 19].Value)))
                    {
                        String IsCheckedText = Convert.ToString(wksheet.Cells[i, 19].Value).Trim();
                        if (IsCheckedText.Replace(" ", String.Empty) != S_TaskType)
                        {
                            G_validateTaskType = Convert.ToString(wksheet.Cells[i, 19].Value) + " " + Translation.GetString("lbl_TaskType", "is not a valid column header in the template!. Please change the column header as") + " " + S_TaskType;
                        }
                    }
                    else
                    {
                        G_validateTaskType = S_TaskType + " " + Translation.GetString("lbl_TaskTypeHeaderMissing", "header is missing");
                    }

                    if ((wksheet.Cells[i, 20].Value != null) && !String.IsNullOrEmpty(Convert.ToString(wksheet.Cells[i, 20].Value)))
                    {
                        String IsCheckedText = Convert.ToString(wksheet.Cells[i, 20].Value).Trim();
                        if (IsCheckedText.Replace(" ", String.Empty) != S_Clause)
                        {
                            G_validateClause = Convert.ToString(wksheet.Cells[i, 20].Value) + " " + Translation.GetString("lbl_Clause", "is not a valid column header in the template!. Please change the column header as") + " " + S_Clause;
                        }
                    }
                    else
                    {
                        G_validateClause = S_Clause + " " + Translation.GetString("lbl_ClauseHeaderMissing", "header is missing");
                    }
                }

            }
        }
        #endregion 
       
        #region --[Get Critical Combination ID]-------

        /// <summary>
        /// Creates a BLCheckList for each call and returns its id for the given text.
        /// SaveImportChecklist treats any value of 0 or less as no match and stores null.
        /// </summary>
        public Int64 GetTypeIdOfCriticalCombination(string criticalCombination)
        {
            try
            {
                BLCheckList objBLChecklist = new BLCheckList();
                return objBLChecklist.GetTypeIdOfCriticalCombination(criticalCombination);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region --[Get Response Type ID]-------

        /// <summary>
        /// Resolves an Answer row's response type text the same way; callers keep only a positive
        /// id, narrowed to int.
        /// </summary>
        public Int64 GetTypeIdOfMastTypes(string description)
        {
            try
            {
                BLCheckList objBLChecklist = new BLCheckList();
                return objBLChecklist.GetTypeIdOfMastTypes(description);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region --[Get Scaling ID]------------

        /// <summary>
        /// Resolves an Answer row's scale text; callers keep only a positive id, narrowed to int,
        /// and store null otherwise.
        /// </summary>
        public Int64 GetTypeIdOfMastScales(string description)
        {
            try
            {
                BLCheckList objBLChecklist = new BLCheckList();
                return objBLChecklist.GetTypeIdOfMastScales(description);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region --[Insert New ServiceCheckList Name]----------
        /// <summary>
        /// Builds and inserts the service type record that becomes the imported checklist and
        /// returns its new id. Product, description, template flag, active state and the R service
        /// level come from the arguments or fixed values. Only IsCompanyHistory and Carga can be
        /// inherited from an existing checklist.
        /// </summary>
        private Int64 InsertNewServiceCheckListName(string description, int productId, int checklistId, bool isTemplate)
        {
            BLServiceTypes objServiceTypes = new BLServiceTypes();
            BLServiceTypes objServiceTypesTemp = new BLServiceTypes();

            // A zero or negative checklistId skips the lookup entirely and goes straight to the
            // defaults.
            if (checklistId > 0)
            {
                // FirstOrDefault gives null when the lookup returns nothing, which also falls back
                // to the defaults below.
                objServiceTypesTemp = BLServiceTypes.GetServiceType(checklistId).FirstOrDefault();
            }
            else
            {
                objServiceTypesTemp = null;
            }

            if (objServiceTypesTemp == null)
            {
                objServiceTypes.dbIsCompanyHistory = false;
                objServiceTypes.dbCarga = 10;
            }
            else
            {
                // A source checklist passes on these two settings only; everything set below
                // applies in both cases.
                objServiceTypes.dbIsCompanyHistory = objServiceTypesTemp.dbIsCompanyHistory;
                objServiceTypes.dbCarga = objServiceTypesTemp.dbCarga;
            }

            objServiceTypes.dbPIServiceTypeId = productId;
            objServiceTypes.dbServiceType = description;
            objServiceTypes.dbServiceLevel = 'R'; //RISKELEMENT
            objServiceTypes.dbcloneInspection = false;
            objServiceTypes.dbActive = true;
            objServiceTypes.dbIsTemplate = isTemplate;

            // The insert's result is converted to Int64. SaveImportChecklist later narrows it to
            // int for the rows, which throws for an id above int.MaxValue.
            return Convert.ToInt64(BLServiceTypes.InsertServiceTypes(objServiceTypes));
        }
        #endregion

        #region -----[ENUM]-----

        /// <summary>
        /// Values are 1-based sheet column numbers and, minus 1, DataRow positions. The member
        /// count of 20 also decides where extra columns start in GetXLData and
        /// ValidateTemplateXLData, and it is passed to WriteXLDate. Members must therefore stay
        /// contiguous from 1 and in sheet order.
        /// </summary>
        private enum ImportColumn
        {
            Type = 1,
            Description = 2,
            SpecificationText = 3,
            ScaleValue = 4,
            MandatoryQuestion = 5,
            CriticalQuestion = 6,
            AllowMultipleResponses = 7,
            ResponseType = 8,
            BookmarkText = 9,
            ParentLevelName = 10,
            DefaultDescription = 11,
            IsFreeText = 12,
            CriticalCombination = 13,
            Terminate = 14,
            Undeletable = 15,
            CorrectiveAction = 16,
            KPICode = 17,
            IsForceTask = 18,
            TaskType = 19,
            Clause = 20,
            
        }
        #endregion
    }
}
