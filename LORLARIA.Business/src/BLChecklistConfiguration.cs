/*
 * Stores checklist configuration rows as one tree, linked by ParentId, with Type "L" for levels,
 * "Q" for questions and "A" for answers, all belonging to a checklist identified by
 * ServiceTypeID_CH_tblMastServiceType. New rows start from GetDefaultData or from a stored row.
 * They are written through the data-layer interface and given SortOrder equal to their own
 * generated ID; then their ParentIDs are regenerated and the parent's HasChild setting is
 * refreshed. The save methods for levels, questions, answers, formulas and jumps then record a
 * CHECKLIST_CONFIG sync entry through BLFOSyncTables. A delete first runs undeletable,
 * template-copy and execution checks, then moves a parent question's positive/negative links and
 * removes either one row or a whole subtree. Many read methods pass straight through to the data
 * layer and turn non-web exceptions into ExceptionContainer faults.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Data.Internal_Tables;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// BLChecklistConfiguration is a class which provides methods to do the CRUD operations and all the other operation with respective to Checklist Configurations!.
    /// </summary>
    public class BLChecklistConfiguration : BaseBusiness
    {
        /// <summary>
        /// Data-layer access to the checklist configuration table, built once in the constructor
        /// and used throughout for reads, inserts, updates, removals, bookmark and dependency
        /// checks, and sync record counts.
        /// </summary>
        private readonly IDLCheckListConfiguration _DLChecklistConfig;
        /// <summary>
        /// KPI data access, used only by GetChecklistConfiguration to turn a stored KPI id into its
        /// KPI code.
        /// </summary>
        private readonly IDLCheckListKPI _DLCheckListKPI;

        /// <summary>
        /// Creates concrete data-layer objects directly, so each business instance has its own pair
        /// and nothing is passed in from outside.
        /// </summary>
        public BLChecklistConfiguration()
        {
            _DLChecklistConfig = new DLChecklistConfiguration();
            _DLCheckListKPI = new DLCheckListKPI();
        }

        /// <summary>
        /// Provides a null checklist configuration!.
        /// </summary>        
        public PI_ChecklistConfiguration GetDefaultData()
        {
            // Builds a new row with every nullable link set to null, text columns set to empty
            // strings and flags set to false; each call returns a fresh instance, so callers may
            // change it freely. Description, the checklist id, ParentId, IsActive and the unique
            // codes are not set here, so a caller that inserts a row must assign them itself.
            PI_ChecklistConfiguration _defaultObject = new PI_ChecklistConfiguration()
            {
                tmpExistingServConfiqId = null,
                tmpExistingParentId = null,
                TypeID_PI_TblMastTypes = null,
                Type = string.Empty,
                ParentIDs = string.Empty,
                Alert = string.Empty,
                BookMarkName = string.Empty,
                ScaleID_PI_tblMastScale = null,
                MoveTo = null,
                HasChild = false,
                SortOrder = null,
                MultipleAnswers = false,
                RiskFactorRequired = false,
                AlternateText = null,
                IsFreeText = false,
                CreatorUserId = null,
                CreationDate = null,
                ModifierUserId = null,
                ModifiedDate = null,
                ID_PI_FormulaHeader = null,
                Alert_Image_Url = null,
                DefaultDesc = null,
                IsMandatory = false,
                ID_PI_PassCutoffConfiguration = null,
                ID_PI_TblCorrectiveActions_1 = null,
                ID_PI_TblCorrectiveActions_2 = null,
                ID_PI_TblCorrectiveActions_3 = null,
                Is_DynamicAnswer = false,
                Expression = null,            
                CompareValueFrom = null,
                CompareValueTo = null,
                ID_PI_ChecklistConfiguration_Positive = null,
                ID_PI_ChecklistConfiguration_Negative = null,
                Is_Critical = false,
                ID_PI_ChecklistConfiguration_DefaultAnswer = null,
                FreeTextType = string.Empty,
                FreeTextList = string.Empty,
                ID_PI_Articles = null,
                Pre_AttachedImage = string.Empty,
                Terminate = false,
                RepeatLQ = false,
                HideInReportGen = false,
                CorrectiveActions = string.Empty,
                ID_InternalTable = null,
                IsForceTask = false,
                TaskType = null,
                Clause = null
            };
            // The caller either fills this object for an insert or, on the update paths, replaces
            // it at once with the stored row.
            return _defaultObject;
        }

        /// <summary>
        /// Get all checklist configuration details based server config Id.
        /// </summary>
        public ChecklistConfigurationlist GetCheckListDetails(int checkListID)
        {
            ChecklistConfigurationlist checkList = new ChecklistConfigurationlist();
            // The result comes straight from the data layer for the given checklist id; no further
            // shaping is done here.
            return _DLChecklistConfig.GetCheckListDetails(checkListID);
        }

        /// <summary>
        /// Add Checklist Questions.
        /// </summary>
        public long AddLevel(string Description,
                             long? ParentId,
                             long pkid,
                             int pchecklistId,
                             int pUserID,
                             string KPIUpdateType,
                             long KPICode,
                             bool RepeatLevel,
                             string RepeatLevelTrans)
        {
            // Inserts a level when pkid is 0 and otherwise updates the level with that id; it
            // returns the row id, which is the new key after an insert and the same pkid after an
            // update. KPICode 0 and ParentId 0 both mean "none" and are stored as null. Every
            // exception, including the validation fault raised just below, reaches the catch at
            // the end and is wrapped again with the "Add Level" context.
            try
            {
                // Only the description is required. A null or empty description stops the call
                // before any data access; whitespace-only text passes this check.
                if (string.IsNullOrEmpty(Description))
                {
                    throw ExceptionContainer.PIException("Enter the manadatory fields", "Add level");
                }

                #region Local declarations

                long? kpiId = 0;

                #endregion Local declarations

                // A KPI code of 0 means no KPI, so the foreign key is stored as null instead of 0;
                // for example, KPICode 0 becomes null and KPICode 42 stays 42.
                if (KPICode == 0)
                {
                    kpiId = null;
                }
                else
                {
                    kpiId = KPICode;
                }

                // A ParentId of 0 is stored as null, which makes the level a top-level row of the
                // checklist rather than a child of row 0.
                if(ParentId == 0)
                    ParentId = null;

                // pkid 0 selects the insert path; any other value is taken as the id of an
                // existing row that will be loaded and changed.
                if (pkid == 0)
                {
                    // Adding new Record
                    PI_ChecklistConfiguration _PI_ChecklistConfiguration = GetDefaultData();
                    // The description is trimmed on insert, while the update branch stores the
                    // text as it was sent.
                    _PI_ChecklistConfiguration.Description = Description.Trim();
                    _PI_ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType = pchecklistId;
                    _PI_ChecklistConfiguration.ParentId = ParentId;
                    // Type "L" marks the row as a level; the delete and validation methods in this
                    // class branch on "L", "Q" and "A".
                    _PI_ChecklistConfiguration.Type = "L";
                    _PI_ChecklistConfiguration.IsActive = true;
                    // HasChild starts as null rather than the default false and is later set
                    // through UpdateHaschildSettingsbyId.
                    _PI_ChecklistConfiguration.HasChild = null;
                    // The creation time of a level comes from GetCurrentDateTime for this user,
                    // while the update branch and the question and answer inserts use
                    // System.DateTime.Now.
                    _PI_ChecklistConfiguration.CreationDate = GetCurrentDateTime(pUserID);
                    _PI_ChecklistConfiguration.CreatorUserId = pUserID;
                    _PI_ChecklistConfiguration.IsMultiLineObservation = false;
                    _PI_ChecklistConfiguration.BookMarkName = null;
                    // Both unique codes are fetched from the data layer for this checklist before
                    // the insert. DeleteLevelQuestionAnswersByParentId later uses UniqueCode to
                    // find the mapped rows whose MoveTo it clears.
                    _PI_ChecklistConfiguration.UniqueCode = _DLChecklistConfig.GetCheckListMaxUniqueCode(pchecklistId);
                    _PI_ChecklistConfiguration.TemplateUniqueCode = _DLChecklistConfig.GetCheckListMaxTemplateUniqueCode(pchecklistId);
                    _PI_ChecklistConfiguration.ID_PI_ChecklistKPI = kpiId;
                    _PI_ChecklistConfiguration.RepeatLQ = RepeatLevel;
                    _PI_ChecklistConfiguration.RepeatLQTrans = RepeatLevelTrans;

                    // The code relies on Add filling the entity's ID with the generated key, which
                    // is copied into pkid on the next line.
                    _DLChecklistConfig.Add(_PI_ChecklistConfiguration);
                    pkid = _PI_ChecklistConfiguration.ID;

                    // If no positive key came back, the sort order and HasChild steps are skipped,
                    // but RegenerateParentIDs below still runs with that pkid.
                    if (pkid > 0)
                    {
                        PI_ChecklistConfiguration _PI_ChecklistConfiguration1 = GetDefaultData();

                        // The stored row is read again, and the default object created just above
                        // is thrown away.
                        _PI_ChecklistConfiguration1 = _DLChecklistConfig.GetbyId(pkid);

                        // SortOrder is set to the row's own ID, so rows created here sort in
                        // insertion order; for example, a new level with ID 1050 gets SortOrder
                        // 1050.
                        _PI_ChecklistConfiguration1.SortOrder = pkid;
                        _PI_ChecklistConfiguration1.ID_PI_ChecklistKPI = kpiId;
                        _DLChecklistConfig.Update(_PI_ChecklistConfiguration1);

                        //Updating Haschild or Not
                        CH.Data.DLCheckListConfig.UpdateHaschildSettingsbyId(_PI_ChecklistConfiguration1.ID, _PI_ChecklistConfiguration1.ParentId ?? 0);
                    }
                    
                    // Assigning ParentIds
                    CH.Data.DLCheckListConfig.RegenerateParentIDs(pkid);
                }
                else
                {
                    // Updating the existing record
                    PI_ChecklistConfiguration _PI_ChecklistConfiguration = GetDefaultData();
                    // On update the stored row replaces the default object, so every column not
                    // assigned below keeps its saved value.
                    _PI_ChecklistConfiguration = _DLChecklistConfig.GetbyId(pkid);
                    _PI_ChecklistConfiguration.Description = Description;
                    // The modification stamp uses System.DateTime.Now, not the user-based
                    // GetCurrentDateTime used for inserts.
                    _PI_ChecklistConfiguration.ModifiedDate = System.DateTime.Now;
                    _PI_ChecklistConfiguration.ModifierUserId = pUserID;
                    _PI_ChecklistConfiguration.ID_PI_ChecklistKPI = kpiId;
                    _PI_ChecklistConfiguration.RepeatLQ = RepeatLevel;
                    _PI_ChecklistConfiguration.RepeatLQTrans = RepeatLevelTrans;

                    _DLChecklistConfig.Update(_PI_ChecklistConfiguration);
                    // "UPDATEALL" and "NULL" pass the level's KPI id (null when KPICode was 0) to
                    // UpdateKPI_LevelQuestionAnswer, and "UPDATEEMPTY" uses the IFEmpty variant.
                    // Any other value, including null, leaves the rows under the level as they
                    // are, and only the level row itself changes.
                    if (KPIUpdateType == "UPDATEALL" || KPIUpdateType == "NULL")
                    {
                        _DLChecklistConfig.UpdateKPI_LevelQuestionAnswer(pkid, _PI_ChecklistConfiguration.ID_PI_ChecklistKPI);
                    }
                    else if (KPIUpdateType == "UPDATEEMPTY")
                    {
                        _DLChecklistConfig.UpdateKPI_IFEmptyLevelQuestionAnswer(pkid, _PI_ChecklistConfiguration.ID_PI_ChecklistKPI);
                    }
                }

                // Records a sync entry for the whole checklist table: id 0, table name, the
                // CHECKLIST_CONFIG code, the checklist id as the reference, and the acting user as
                // both creator and modifier.
                BLFOSyncTables _Default = new BLFOSyncTables();
                _Default.dbId = 0;
                _Default.dbTableName = "PI_ChecklistConfiguration";
                _Default.dbTableCode = BLFOSyncTables.enmSyncTables.CHECKLIST_CONFIG.ToString();
                _Default.dbReferenceId = pchecklistId;
                _Default.dbCreatedUserId = pUserID;
                _Default.dbModifiedUserId = pUserID;
                // The row count is queried only for a positive checklist id; a checklist id of 0
                // records a count of 0 without a query.
                if (_Default.dbReferenceId > 0)
                {
                    _Default.dbRecordCounts = _DLChecklistConfig.GetRecordCountsInChecklistConfiguration(_Default.dbReferenceId);
                }
                else
                {
                    _Default.dbRecordCounts = 0;
                }
                _Default.SaveFO_SyncTables(pUserID, _Default);
                // After an insert this is the generated key; after an update it is the pkid that
                // was passed in.
                return pkid;
            }
            catch (System.Exception e)
            {
                // Wraps every exception, including the mandatory-field fault thrown above, so
                // callers always receive a PIException with the "Add Level" context.
                throw ExceptionContainer.PIException(e, "Add Level");
            }
        }

        /// <summary>
        /// Save Formula for Answer.
        /// </summary>
        public long SaveFormula(int clientId, int verticalId, int languageId, int pUserID, ChecklistConfiguration objData)
        {
            // Writes the formula part of a question: formula header, positive and negative answer
            // links, expression, compare range and output selection are taken from objData, and
            // every other column keeps its stored value. When objData.ID is not positive no row is
            // loaded, and the defaults from GetDefaultData are the starting point. The return
            // value is objData.ID as passed in.
            try
            {
                PI_ChecklistConfiguration _ChecklistConfiguration = GetDefaultData();
                DLADOConnection _dlExec = new DLADOConnection();

                if (objData.ID > 0) // If objData.ID=<0 mean Question Saving In Progress So No Need To Fetch The Details.
                {
                    _ChecklistConfiguration = _DLChecklistConfig.GetbyId(objData.ID);
                }

                // The null-conditional keeps a null description as null instead of throwing while
                // trimming.
                _ChecklistConfiguration.Description = _ChecklistConfiguration.Description?.Trim();
                _ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType = _ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType;
                _ChecklistConfiguration.ParentId = _ChecklistConfiguration.ParentId;
                _ChecklistConfiguration.Is_Critical = _ChecklistConfiguration.Is_Critical;
                _ChecklistConfiguration.RepeatLQ = _ChecklistConfiguration.RepeatLQ;
                _ChecklistConfiguration.RepeatLQTrans = _ChecklistConfiguration.RepeatLQTrans;
                _ChecklistConfiguration.HideInReportGen = _ChecklistConfiguration.HideInReportGen;
                _ChecklistConfiguration.ID_PI_ChecklistConfiguration_DefaultAnswer = _ChecklistConfiguration.ID_PI_ChecklistConfiguration_DefaultAnswer;
                _ChecklistConfiguration.Alert = _ChecklistConfiguration.Alert;
                _ChecklistConfiguration.AlternateText = _ChecklistConfiguration.AlternateText;
                _ChecklistConfiguration.Alert_Image_Url = GetFileURL(WordReport.Utilities.GetFilePath(WordReport.Utilities.FileType.ObservationPreAttachedImage, _ChecklistConfiguration.Alert_Image_Url));
                _ChecklistConfiguration.IsUndeletable = _ChecklistConfiguration.IsUndeletable;
                _ChecklistConfiguration.IsMandatory = _ChecklistConfiguration.IsMandatory;
                _ChecklistConfiguration.MultipleAnswers = _ChecklistConfiguration.MultipleAnswers;
                _ChecklistConfiguration.Is_DynamicAnswer = _ChecklistConfiguration.Is_DynamicAnswer;
                // The seven columns from here onward that read objData form the only formula
                // input; FromValue and ToValue map onto CompareValueFrom and CompareValueTo.
                _ChecklistConfiguration.ID_PI_FormulaHeader = objData.ID_PI_FormulaHeader;
                _ChecklistConfiguration.ID_PI_ChecklistConfiguration_Positive = objData.ID_PI_ChecklistConfiguration_Positive;
                _ChecklistConfiguration.ID_PI_ChecklistConfiguration_Negative = objData.ID_PI_ChecklistConfiguration_Negative;
                _ChecklistConfiguration.Expression = objData.Expression;
                _ChecklistConfiguration.CompareValueFrom = objData.FromValue;
                _ChecklistConfiguration.CompareValueTo = objData.ToValue;
                _ChecklistConfiguration.BookMarkName = _ChecklistConfiguration.BookMarkName;
                _ChecklistConfiguration.Clause = _ChecklistConfiguration.Clause;
                _ChecklistConfiguration.HideQuestion = _ChecklistConfiguration.HideQuestion;
                _ChecklistConfiguration.SelectOutput = objData.SelectOutput;
                _ChecklistConfiguration.Alert_Image_Url = _ChecklistConfiguration.Alert_Image_Url;
                // The modification stamp and user are set just before the save.
                _ChecklistConfiguration.ModifiedDate = System.DateTime.Now;
                _ChecklistConfiguration.ModifierUserId = pUserID;

                // The row is saved first, and then UpdateKPICodeToAnswer is called with the same
                // id, the same pair of calls that AddQuestion makes on update.
                _DLChecklistConfig.Update(_ChecklistConfiguration);
                _DLChecklistConfig.UpdateKPICodeToAnswer(_ChecklistConfiguration.ID);

                // RepeatLQ is read from objData, not from the stored row, to decide whether the
                // repeat-question bookmarks of the answers are removed.
                if (objData.RepeatLQ == true)
                {
                    _DLChecklistConfig.RemoveRepeateQuestionAnswersBookmark(objData.ID);
                }

                // Writes id, sort order and description again through the ADO connection after the
                // data-layer update, as most saves in this class do.
                _dlExec.UpdateChecklistConfig(_ChecklistConfiguration.ID, _ChecklistConfiguration.SortOrder, _ChecklistConfiguration.Description);

                BLFOSyncTables _Default = new BLFOSyncTables();
                _Default.dbId = 0;
                _Default.dbTableName = "PI_ChecklistConfiguration";
                _Default.dbTableCode = BLFOSyncTables.enmSyncTables.CHECKLIST_CONFIG.ToString();
                // The sync reference is the checklist id of the stored row, so a row that was not
                // loaded records a count of 0 unless the default object has a checklist id.
                _Default.dbReferenceId = _ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType;
                _Default.dbCreatedUserId = pUserID;
                _Default.dbModifiedUserId = pUserID;
                if (_Default.dbReferenceId > 0)
                {
                    _Default.dbRecordCounts = _DLChecklistConfig.GetRecordCountsInChecklistConfiguration(_Default.dbReferenceId);
                }
                else
                {
                    _Default.dbRecordCounts = 0;
                }
                _Default.SaveFO_SyncTables(pUserID, _Default);
                return objData.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Save Checklist Question!.
        /// </summary>
        public long AddQuestion(int clientId, int verticalId, int languageId,
                                int pUserID, ChecklistConfiguration objData, bool IsBookMarkChanged)
        {
            // Inserts a question when objData.ID is 0 and otherwise updates the stored question,
            // copying display, KPI, formula and bookmark settings from objData. New questions get
            // sort order, ParentIDs and the parent's HasChild set after the insert. The id is
            // written back to objData.ID and returned.
            try
            {
                #region Local declarations

                DLADOConnection _dlExec = new DLADOConnection();

                // The fault is raised only when the description is empty and there is also no
                // parent; for example, Description "" with ParentID 5 passes, while Description ""
                // with ParentID null or 0 is rejected.
                if (string.IsNullOrEmpty(objData.Description) && (objData.ParentID ?? 0) == 0)
                {
                    throw ExceptionContainer.PIException("Enter the manadatory fields", "AddQuestion");
                }

                #endregion Local declarations

                // The duplicate check runs only when a bookmark name is given. It passes the
                // checklist, the question's own id and parent, and the type "Q" to the data layer.
                // Convert.ToInt32 turns a null checklist id into 0 and throws on values beyond the
                // int range.
                if (!string.IsNullOrEmpty(objData.BookMarkName) && _DLChecklistConfig.CheckDuplicateBookmark(clientId, Convert.ToInt32(objData.ServiceTypeID_CH_tblMastServiceType), objData.ID, objData.ParentID, objData.BookMarkName, "Q"))
                {
                    // The message is translated for the client, vertical and language, with the
                    // English text as the fallback.
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_ValidateQuestionBookmarkText", "Bookmark is duplicate!. Enter new value."), "AddQuestion");
                }
                
                #region Save data

                PI_ChecklistConfiguration _PI_ChecklistConfiguration = GetDefaultData();

                // Only a positive id loads the stored row, so columns that are not assigned below
                // keep their saved values.
                if (objData.ID > 0) // If objData.ID<=0 mean Question Saving In Progress So No Need To Fetch The Details.
                {
                    _PI_ChecklistConfiguration = _DLChecklistConfig.GetbyId(objData.ID);
                }

                _PI_ChecklistConfiguration.Description = objData.Description.Trim();
                // The explicit cast requires a checklist id: a null
                // ServiceTypeID_CH_tblMastServiceType throws InvalidOperationException here.
                _PI_ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType = (int)objData.ServiceTypeID_CH_tblMastServiceType;
                _PI_ChecklistConfiguration.ParentId = objData.ParentID;
                _PI_ChecklistConfiguration.Is_Critical = objData.Is_Critical;
                _PI_ChecklistConfiguration.RepeatLQ = objData.RepeatLQ;
                _PI_ChecklistConfiguration.RepeatLQTrans = objData.RepeatLQTrans;
                _PI_ChecklistConfiguration.HideInReportGen = objData.HideInReportGen;
                // A KPI id of 0 or null is stored as null, the same rule AddLevel applies to
                // KPICode.
                if (objData.ID_PI_ChecklistKPI == null || objData.ID_PI_ChecklistKPI == 0)
                {
                    _PI_ChecklistConfiguration.ID_PI_ChecklistKPI = null;
                }
                else
                {
                    _PI_ChecklistConfiguration.ID_PI_ChecklistKPI = objData.ID_PI_ChecklistKPI;
                }
                // The pass cutoff is replaced only by a positive id; 0 or null keeps the stored
                // value, or null for a new row. AddAnswers instead stores null when it receives 0.
                if (objData.ID_PI_PassCutoffConfiguration != null && objData.ID_PI_PassCutoffConfiguration > 0)
                {
                    _PI_ChecklistConfiguration.ID_PI_PassCutoffConfiguration = objData.ID_PI_PassCutoffConfiguration;
                }
                _PI_ChecklistConfiguration.ID_PI_ChecklistConfiguration_DefaultAnswer = objData.ID_PI_ChecklistConfiguration_DefaultAnswer;
                _PI_ChecklistConfiguration.Alert = objData.Alert;
                _PI_ChecklistConfiguration.AlternateText = objData.AlternateText;
                _PI_ChecklistConfiguration.IsUndeletable = objData.IsUndeletable;
                _PI_ChecklistConfiguration.IsMandatory = objData.IsMandatory;
                // The object's IsMultipleResponse and IsDynamicResponse map onto the entity's
                // MultipleAnswers and Is_DynamicAnswer columns.
                _PI_ChecklistConfiguration.MultipleAnswers = objData.IsMultipleResponse;
                _PI_ChecklistConfiguration.Is_DynamicAnswer =objData.IsDynamicResponse;
                _PI_ChecklistConfiguration.ID_PI_FormulaHeader = objData.ID_PI_FormulaHeader;
                _PI_ChecklistConfiguration.ID_PI_ChecklistConfiguration_Positive = objData.ID_PI_ChecklistConfiguration_Positive;
                _PI_ChecklistConfiguration.ID_PI_ChecklistConfiguration_Negative = objData.ID_PI_ChecklistConfiguration_Negative;
                _PI_ChecklistConfiguration.Expression = objData.Expression;
                _PI_ChecklistConfiguration.CompareValueFrom = objData.FromValue;
                _PI_ChecklistConfiguration.CompareValueTo = objData.ToValue;
                _PI_ChecklistConfiguration.BookMarkName = objData.BookMarkName;
                _PI_ChecklistConfiguration.Clause = objData.Clause;
                _PI_ChecklistConfiguration.HideQuestion = objData.HideQuestion;

                // Only an id of exactly 0 inserts; every other id takes the update branch.
                if (objData.ID == 0)
                {
                    // Adding new Record
                    // The image is stored as a URL built from the observation pre-attached image
                    // folder and the file name sent in.
                    _PI_ChecklistConfiguration.Alert_Image_Url = GetFileURL(WordReport.Utilities.GetFilePath(WordReport.Utilities.FileType.ObservationPreAttachedImage, objData.Alert_Image_Url));
                    // Type "Q" marks the row as a question for GetQuestionAnswerbyParentId,
                    // CheckAnswerExecutedByParentId and DeleteLevelQuestionAnswersByParentId.
                    _PI_ChecklistConfiguration.Type = "Q";
                    _PI_ChecklistConfiguration.IsActive = true;
                    _PI_ChecklistConfiguration.HasChild = null;
                    _PI_ChecklistConfiguration.IsMultiLineObservation = false;
                    _PI_ChecklistConfiguration.CreationDate = System.DateTime.Now;
                    _PI_ChecklistConfiguration.CreatorUserId = pUserID;
                    // A null checklist id is passed as 0 when the unique codes are fetched.
                    _PI_ChecklistConfiguration.UniqueCode = _DLChecklistConfig.GetCheckListMaxUniqueCode(objData.ServiceTypeID_CH_tblMastServiceType ?? 0);
                    _PI_ChecklistConfiguration.TemplateUniqueCode = _DLChecklistConfig.GetCheckListMaxTemplateUniqueCode(objData.ServiceTypeID_CH_tblMastServiceType ?? 0);
         
                    // Add is expected to fill the generated ID, which is copied back into objData
                    // so it becomes the return value.
                    _DLChecklistConfig.Add(_PI_ChecklistConfiguration);

                    objData.ID = _PI_ChecklistConfiguration.ID;

                    //Update Sort Order
                    if (objData.ID > 0)
                    {
                        // The default object is replaced at once by the stored row read below.
                        PI_ChecklistConfiguration _PI_ChecklistConfiguration1 = GetDefaultData();

                        _PI_ChecklistConfiguration1 = _DLChecklistConfig.GetbyId(objData.ID);

                        // SortOrder is set only on the in-memory copy; the value reaches storage
                        // through UpdateChecklistConfig on the next line, together with the new
                        // row's description.
                        _PI_ChecklistConfiguration1.SortOrder = objData.ID;
                        _dlExec.UpdateChecklistConfig(objData.ID, _PI_ChecklistConfiguration1.SortOrder, _PI_ChecklistConfiguration.Description);

                        // ParentIDs are regenerated before the parent's HasChild setting is
                        // refreshed; AddLevel does these two steps in the opposite order.
                        CH.Data.DLCheckListConfig.RegenerateParentIDs(objData.ID);

                        //Updating Haschild or Not
                        CH.Data.DLCheckListConfig.UpdateHaschildSettingsbyId(_PI_ChecklistConfiguration1.ID, _PI_ChecklistConfiguration1.ParentId ?? 0);
                    }
                }
                else
                {
                    // The old file is deleted from disk only when the client sends an empty string
                    // and a file was stored; a question without an image keeps the bare folder URL.
                    // A null value leaves the file where it is.
                    if ((objData.Alert_Image_Url == string.Empty) && (!string.IsNullOrEmpty(Path.GetFileName(_PI_ChecklistConfiguration.Alert_Image_Url))))
                    {
                        // Path.GetFileName takes the last segment of the stored URL, for example
                        // ".../photo.png" gives "photo.png", and the physical file is looked up in
                        // the observation pre-attached image folder. A missing file does not raise
                        // an error from File.Delete.
                        File.Delete(WordReport.Utilities.GetFilePath(WordReport.Utilities.FileType.ObservationPreAttachedImage, Path.GetFileName(_PI_ChecklistConfiguration.Alert_Image_Url)));
                    }

                    // Updating the existing record
                    _PI_ChecklistConfiguration.Alert_Image_Url = GetFileURL(WordReport.Utilities.GetFilePath(WordReport.Utilities.FileType.ObservationPreAttachedImage, objData.Alert_Image_Url));
                    // The modification stamp and user are set only on this update path; the insert
                    // path sets the creation fields instead.
                    _PI_ChecklistConfiguration.ModifiedDate = System.DateTime.Now;
                    _PI_ChecklistConfiguration.ModifierUserId = pUserID;

                    // The row is saved before UpdateKPICodeToAnswer runs for the question id, the
                    // same order SaveFormula uses.
                    _DLChecklistConfig.Update(_PI_ChecklistConfiguration);
                    _DLChecklistConfig.UpdateKPICodeToAnswer(_PI_ChecklistConfiguration.ID);

                    // When the question repeats, the data layer removes the bookmarks of its
                    // repeated answers.
                    if (objData.RepeatLQ == true)
                    {
                        _DLChecklistConfig.RemoveRepeateQuestionAnswersBookmark(objData.ID);
                    }

                    // Mirrors id, sort order and description through the ADO connection after the
                    // data-layer update.
                    _dlExec.UpdateChecklistConfig(_PI_ChecklistConfiguration.ID, _PI_ChecklistConfiguration.SortOrder, _PI_ChecklistConfiguration.Description);
                }

                // The sync reference is the nullable checklist id from objData; when it is null
                // the positive check below fails and a count of 0 is recorded.
                BLFOSyncTables _Default = new BLFOSyncTables();
                _Default.dbId = 0;
                _Default.dbTableName = "PI_ChecklistConfiguration";
                _Default.dbTableCode = BLFOSyncTables.enmSyncTables.CHECKLIST_CONFIG.ToString();
                _Default.dbReferenceId = objData.ServiceTypeID_CH_tblMastServiceType;
                _Default.dbCreatedUserId = pUserID;
                _Default.dbModifiedUserId = pUserID;
                if (_Default.dbReferenceId > 0)
                {
                    _Default.dbRecordCounts = _DLChecklistConfig.GetRecordCountsInChecklistConfiguration(_Default.dbReferenceId);
                }
                else
                {
                    _Default.dbRecordCounts = 0;
                }
                _Default.SaveFO_SyncTables(pUserID, _Default);
                // After an insert this holds the generated id, because it was copied back from the
                // entity.
                return objData.ID;

                #endregion Save data
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Save Checklist Answer!.
        /// </summary>
        public long AddAnswers(int clientId, int verticalId, int languageId,
                               string Description, long? ParentId, long pkid,
                               int pchecklistId, int? pAnswerTypeID,
                               bool pIsFreetext, int? pScaleid, bool IsTerminate,
                               string dbFreeTextType, string ItemListDescription,
                               string BookMarkName, long? ArticlesType,
                               string DefaultDesc, string AlternateText,
                               string ListDataTypeText, bool isRiskFactorReqiured,
                               bool isDynamicFieldMapping, int? CascadeMasterID,
                               int pUserID, string dict, bool isMultiLineExists,
                               long dbID_PI_PassCutoffConfiguration, bool isForceTask,
                               bool isForceAttachment, string correctiveActions,
                               bool isUploadDocuments, string UploadDocumentTo,
                               bool IsBookMarkChanged, string ConsentData,
                               int? idInternalTable, string ForceTaskType, int? minValue, int? maxValue, decimal? interval, bool isForceComments, bool CopyResponse)
        {
            // Inserts an answer when pkid is 0 and otherwise updates it; then it saves multi-line
            // observations, links the answer to its parent question as that question's positive or
            // negative answer, and records a sync entry. All ids that arrive as 0 are stored as
            // null. The returned value is the new or existing answer id.
            try
            {
                #region Local declaration of variable

                // Holds the Type flag of the chosen answer type; true makes this answer the
                // parent's positive answer, and false makes it the negative one.
                bool ischecked = false;
                DLADOConnection _dlExec = new DLADOConnection();
                // Same rule as for questions: an empty description is rejected only when there is
                // no parent either.
                if (string.IsNullOrEmpty(Description) && (ParentId ?? 0) == 0)
                {
                    throw ExceptionContainer.PIException("Enter the manadatory fields", "AddAnswers");
                }

                // The bookmark must be unique within the data layer's scope for answers (type
                // "A"); the answer's own id is passed so the data layer can scope the check.
                if (!string.IsNullOrEmpty(BookMarkName) && _DLChecklistConfig.CheckDuplicateBookmark(clientId, pchecklistId, pkid, ParentId, BookMarkName, "A"))
                {
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(clientId, verticalId, languageId, "msg_ValidateAnswerBookmarkText", "Bookmark is duplicate!. Enter new value."), "AddAnswers");
                }

                // Zero values of the optional foreign keys are turned into null, so a row never
                // points at id 0; for example, pScaleid 0 is stored as a null scale.
                if(pAnswerTypeID == 0)
                    pAnswerTypeID = null;
                if(pScaleid == 0)
                    pScaleid = null;
                if(ArticlesType == 0)
                    ArticlesType = null;
                if(CascadeMasterID == 0)
                    CascadeMasterID = null;

                #endregion Local declaration of variable

                // pkid 0 selects the insert path; every other value updates the stored answer with
                // that id.
                if (pkid == 0)
                {
                    // Adding new Record
                    PI_ChecklistConfiguration _PI_ChecklistConfiguration = GetDefaultData();

                    _PI_ChecklistConfiguration.Description = Description.Trim();
                    _PI_ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType = pchecklistId;
                    _PI_ChecklistConfiguration.ParentId = ParentId;
                    _PI_ChecklistConfiguration.Type = "A";
                    _PI_ChecklistConfiguration.IsActive = true;
                    _PI_ChecklistConfiguration.HasChild = null;
                    _PI_ChecklistConfiguration.IsMultiLineObservation = false;
                    _PI_ChecklistConfiguration.IsFreeText = pIsFreetext;
                    _PI_ChecklistConfiguration.TypeID_PI_TblMastTypes = pAnswerTypeID;
                    _PI_ChecklistConfiguration.ScaleID_PI_tblMastScale = pScaleid;
                    _PI_ChecklistConfiguration.CreationDate = System.DateTime.Now;
                    _PI_ChecklistConfiguration.CreatorUserId = pUserID;
                    _PI_ChecklistConfiguration.Terminate = IsTerminate;
                    _PI_ChecklistConfiguration.BookMarkName = BookMarkName;
                    _PI_ChecklistConfiguration.ID_PI_Articles = ArticlesType;
                    _PI_ChecklistConfiguration.FreeTextType = dbFreeTextType;
                    _PI_ChecklistConfiguration.DefaultDesc = DefaultDesc;
                    _PI_ChecklistConfiguration.AlternateText = AlternateText;
                    _PI_ChecklistConfiguration.FreeTextList = ListDataTypeText;
                    _PI_ChecklistConfiguration.RiskFactorRequired = isRiskFactorReqiured;
                    _PI_ChecklistConfiguration.DynamicFieldMapping = isDynamicFieldMapping;
                    _PI_ChecklistConfiguration.ID_PI_CCCascadingDropdownMaster = CascadeMasterID;
                    _PI_ChecklistConfiguration.IsMultiLineObservation = isMultiLineExists;
                    _PI_ChecklistConfiguration.IsForceTask = isForceTask;
                    _PI_ChecklistConfiguration.IsForceAttachment = isForceAttachment;
                    _PI_ChecklistConfiguration.IsForceComments = isForceComments;
                    // The unique codes come from the data layer for this checklist and are fetched
                    // before the insert.
                    _PI_ChecklistConfiguration.UniqueCode = _DLChecklistConfig.GetCheckListMaxUniqueCode((long)pchecklistId);
                    _PI_ChecklistConfiguration.TemplateUniqueCode = _DLChecklistConfig.GetCheckListMaxTemplateUniqueCode((long)pchecklistId);

                    // A pass cutoff id of 0 is stored as null on both the insert and the update
                    // path.
                    _PI_ChecklistConfiguration.ID_PI_PassCutoffConfiguration = dbID_PI_PassCutoffConfiguration == 0 ? (long?) null : dbID_PI_PassCutoffConfiguration;
                    _PI_ChecklistConfiguration.CorrectiveActions = correctiveActions;
                    _PI_ChecklistConfiguration.UploadDocumentTo = UploadDocumentTo;
                    _PI_ChecklistConfiguration.IsUploadObservationDocuments = isUploadDocuments;
                    _PI_ChecklistConfiguration.ConsentData = ConsentData;
                    // The int internal-table id is widened to long, and a null value stays null.
                    _PI_ChecklistConfiguration.ID_InternalTable = idInternalTable == null ? (long?) null : (long) (int)idInternalTable;
                    _PI_ChecklistConfiguration.TaskType = ForceTaskType;
                    // Adding for Integer and Decimal Answer Types
                    _PI_ChecklistConfiguration.MinValue = minValue;
                    _PI_ChecklistConfiguration.MaxValue = maxValue;
                    _PI_ChecklistConfiguration.Interval = interval;
                    // The CopyResponse argument is stored in IsCopyResponseToInspection.
                    _PI_ChecklistConfiguration.IsCopyResponseToInspection = CopyResponse;

                    // Add is expected to fill the generated ID, which becomes pkid for the steps
                    // after it and the return value.
                    _DLChecklistConfig.Add(_PI_ChecklistConfiguration);
                    pkid = _PI_ChecklistConfiguration.ID;

                    //Update Sort Order
                    if (pkid > 0)
                    {
                        // The default object is replaced at once by the stored row; its SortOrder
                        // is changed only in memory.
                        PI_ChecklistConfiguration _PI_ChecklistConfiguration1 = GetDefaultData();

                        _PI_ChecklistConfiguration1 = _DLChecklistConfig.GetbyId(pkid);
                        _PI_ChecklistConfiguration1.SortOrder = pkid;
                        // Passes pkid itself as the sort order, so the new answer sorts by its ID,
                        // together with the Description argument.
                        _dlExec.UpdateChecklistConfig(pkid, pkid, Description);

                        //Update ParentId
                        CH.Data.DLCheckListConfig.RegenerateParentIDs(pkid);
                        //Update Parent item if hasChild flag is true
                        _dlExec.UpdateHaschildSettingsbyId(_PI_ChecklistConfiguration1.ID, _PI_ChecklistConfiguration1.ParentId);
                    }
                    
                }
                else
                {
                    PI_ChecklistConfiguration _PI_ChecklistConfiguration = GetDefaultData();
                    // On update the stored answer is loaded, so columns not assigned below (unique
                    // codes, creation fields, Type) keep their values.
                    _PI_ChecklistConfiguration = _DLChecklistConfig.GetbyId(pkid);

                    _PI_ChecklistConfiguration.Description = Description;
                    _PI_ChecklistConfiguration.ServiceTypeID_CH_tblMastServiceType = pchecklistId;
                    // The update takes the checklist id and parent from the arguments, so the same
                    // call can move an answer under another question.
                    _PI_ChecklistConfiguration.ParentId = ParentId;
                    _PI_ChecklistConfiguration.IsFreeText = pIsFreetext;
                    _PI_ChecklistConfiguration.TypeID_PI_TblMastTypes = pAnswerTypeID;
                    _PI_ChecklistConfiguration.ScaleID_PI_tblMastScale = pScaleid;
                    _PI_ChecklistConfiguration.Terminate = IsTerminate;
                    _PI_ChecklistConfiguration.BookMarkName = BookMarkName;
                    _PI_ChecklistConfiguration.ID_PI_Articles = ArticlesType;
                    _PI_ChecklistConfiguration.FreeTextType = dbFreeTextType;
                    _PI_ChecklistConfiguration.DefaultDesc = DefaultDesc;
                    _PI_ChecklistConfiguration.AlternateText = AlternateText;
                    _PI_ChecklistConfiguration.FreeTextList = ListDataTypeText;
                    _PI_ChecklistConfiguration.RiskFactorRequired = isRiskFactorReqiured;
                    _PI_ChecklistConfiguration.ModifiedDate = System.DateTime.Now;
                    _PI_ChecklistConfiguration.ModifierUserId = pUserID;
                    _PI_ChecklistConfiguration.ID_PI_CCCascadingDropdownMaster = CascadeMasterID;
                    _PI_ChecklistConfiguration.DynamicFieldMapping = isDynamicFieldMapping;
                    _PI_ChecklistConfiguration.IsMultiLineObservation = isMultiLineExists;
                    _PI_ChecklistConfiguration.IsForceTask = isForceTask;
                    _PI_ChecklistConfiguration.IsForceAttachment = isForceAttachment;
                    _PI_ChecklistConfiguration.IsForceComments = isForceComments;

                    _PI_ChecklistConfiguration.ID_PI_PassCutoffConfiguration = dbID_PI_PassCutoffConfiguration == 0 ? (long?) null : dbID_PI_PassCutoffConfiguration;
                    _PI_ChecklistConfiguration.CorrectiveActions = correctiveActions;
                    _PI_ChecklistConfiguration.UploadDocumentTo = UploadDocumentTo;
                    _PI_ChecklistConfiguration.IsUploadObservationDocuments = isUploadDocuments;
                    _PI_ChecklistConfiguration.ConsentData = ConsentData;
                    _PI_ChecklistConfiguration.ID_InternalTable = idInternalTable == null ? (long?)null : (long)(int)idInternalTable;
                    _PI_ChecklistConfiguration.TaskType = ForceTaskType;
                    // Adding for Integer and Decimal Answer Types
                    _PI_ChecklistConfiguration.MinValue = minValue;
                    _PI_ChecklistConfiguration.MaxValue = maxValue;
                    _PI_ChecklistConfiguration.Interval = interval;
                    _PI_ChecklistConfiguration.IsCopyResponseToInspection = CopyResponse;

                    // Saved through the data layer and then mirrored through the ADO connection
                    // with the stored sort order.
                    _DLChecklistConfig.Update(_PI_ChecklistConfiguration);
                    _dlExec.UpdateChecklistConfig(_PI_ChecklistConfiguration.ID, _PI_ChecklistConfiguration.SortOrder, Description);
                }

                // Observation rows are saved only when the answer is flagged multi-line, using the
                // new or existing pkid and the dict payload; nothing is cleared when the flag is
                // false.
                if (isMultiLineExists)
                {
                    BLChecklistObservation BLChecklistObservation = new BLChecklistObservation();
                    BLChecklistObservation.SaveChecklistObservations(pkid, dict);
                }

                // Links the answer to its parent question. A positive answer type makes it the
                // parent's positive answer, any other type makes it the negative one, and no type
                // removes any link from the parent to this answer.
                if (pkid > 0)
                {
                    PI_ChecklistConfiguration _PI_ChecklistConfiguration11 = new PI_ChecklistConfiguration();

                    // Reads the Type flag of the chosen answer type in its own short-lived
                    // context; a null flag counts as false, so the answer becomes the negative
                    // one.
                    if (pAnswerTypeID > 0)
                    {
                        using (pidevEntities _context = new pidevEntities())
                        {
                            ischecked = _context.PI_TblMastTypes.Where(Type => Type.TypeId == pAnswerTypeID).FirstOrDefault<PI_TblMastTypes>().Type ?? false;
                        }
                    }

                    using (pidevEntities _context = new pidevEntities())
                    {
                        // The parent is loaded by ParentId in its own context, changed in memory,
                        // and then saved through UpdateData after the context has been disposed.
                        _PI_ChecklistConfiguration11 = _context.PI_ChecklistConfiguration.Where(a => a.ID == ParentId).FirstOrDefault();

                        // With an answer type, the link for that side is overwritten even when it
                        // pointed at another answer before; for example, a parent with Positive
                        // 900 gets Positive 950 when answer 950 is saved with a positive type.
                        if (pAnswerTypeID > 0)
                        {
                            if (ischecked)
                            {
                                _PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Positive = pkid;
                            }
                            else
                            {
                                _PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Negative = pkid;
                            }
                        }
                        else
                        {
                            // Without an answer type, a link is cleared only when it points at
                            // this answer; for example, Positive 900 becomes null when answer 900
                            // is saved with type 0, while Negative 901 stays as it is.
                            if (_PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Positive == pkid)
                            {
                                _PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Positive = null;
                            }

                            if (_PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Negative == pkid)
                            {
                                _PI_ChecklistConfiguration11.ID_PI_ChecklistConfiguration_Negative = null;
                            }
                        }
                    }

                    // The changed parent is saved and mirrored, keeping its own sort order and
                    // description.
                    _DLChecklistConfig.UpdateData(_PI_ChecklistConfiguration11);
                    _dlExec.UpdateChecklistConfig(_PI_ChecklistConfiguration11.ID, _PI_ChecklistConfiguration11.SortOrder, _PI_ChecklistConfiguration11.Description);
                }

                #region Free Text and positive answer mapping

                // For free-text types "N" and "DE" the parent's positive answer is set to this
                // answer after the type-based linking, so Positive ends up pointing here whatever
                // answer type was chosen.
                if (dbFreeTextType == "N" || dbFreeTextType == "DE")
                {
                    PI_ChecklistConfiguration c10 = new PI_ChecklistConfiguration();

                    // The parent is read again in a new context, so the type-based change saved
                    // just above is loaded before the positive link is set.
                    using (pidevEntities c = new pidevEntities())
                    {
                        c10 = c.PI_ChecklistConfiguration.Where(a => a.ID == ParentId).FirstOrDefault();
                    }

                    c10.ID_PI_ChecklistConfiguration_Positive = pkid;

                    _DLChecklistConfig.UpdateData(c10);
                    _dlExec.UpdateChecklistConfig(c10.ID, c10.SortOrder, c10.Description);
                }

                #endregion Free Text and positive answer mapping

                // The sync entry uses the checklist id passed in, and it records the row count
                // only when that id is positive.
                BLFOSyncTables _Default = new BLFOSyncTables();
                _Default.dbId = 0;
                _Default.dbTableName = "PI_ChecklistConfiguration";
                _Default.dbTableCode = BLFOSyncTables.enmSyncTables.CHECKLIST_CONFIG.ToString();
                _Default.dbReferenceId = pchecklistId;
                _Default.dbCreatedUserId = pUserID;
                _Default.dbModifiedUserId = pUserID;
                if (_Default.dbReferenceId > 0)
                {
                    _Default.dbRecordCounts = _DLChecklistConfig.GetRecordCountsInChecklistConfiguration(_Default.dbReferenceId);
                }
                else
                {
                    _Default.dbRecordCounts = 0;
                }
                _Default.SaveFO_SyncTables(pUserID, _Default);
                // After an insert this is the generated key; after an update it is the pkid that
                // was passed in.
                return pkid;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Get Formula List!.
        /// </summary>
        public ChecklistConfigurationlist GetFormulalist(long pParentId, bool isActiveOnly)
        {
            // Returns the direct children of pParentId, filtered to active rows when requested; it
            // is the same data-layer call as GetChildbyParentId, with the same fault context.
            try
            {
                return _DLChecklistConfig.GetChildbyParentID(pParentId, isActiveOnly);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetChildbyParentId");
            }
        }

        /// <summary>
        /// Get all child checklist item i.e to say level, answer and question!.
        /// </summary>
        public ChecklistConfigurationlist GetChildbyParentId(long pParentId, bool isActiveOnly)
        {
            // Returns the direct children of the parent (levels, questions or answers), optionally
            // only the active ones, and wraps any failure as a PIException.
            try
            {
                return _DLChecklistConfig.GetChildbyParentID(pParentId, isActiveOnly);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetChildbyParentId");
            }
        }

        /// <summary>
        /// Get Question Answer and its child is questions is exist only one level deep!.
        /// </summary>
        public ChecklistConfigurationlist GetQuestionAnswerbyParentId(long pParentId, string Type, bool isActiveOnly)
        {
            // Flattens the direct children of pParentId and, right after each child of type "Q",
            // adds that question's own children, going one level deep. For example, children [Q10,
            // A11] where Q10 has [A12, A13] give [Q10, A12, A13, A11]. Each question costs one
            // more data-layer call.
            try
            {
                ChecklistConfigurationlist QuestionAnswerList = _DLChecklistConfig.GetChildbyParentID(pParentId, isActiveOnly);
                List<ChecklistConfiguration> QA = new List<ChecklistConfiguration>();
                List<ChecklistConfiguration> QAQ = new List<ChecklistConfiguration>();

                foreach (ChecklistConfiguration val in QuestionAnswerList.ChecklistConfiguration)
                {
                    QA.Add(val);

                    if (val.Type == "Q")
                    {
                        foreach (ChecklistConfiguration val1 in _DLChecklistConfig.GetChildbyParentID(val.ID, isActiveOnly).ChecklistConfiguration)
                        {
                            QA.Add(val1);
                        }
                    }
                }

                // Only the list inside the first call's result is replaced, so all other
                // properties of that container stay as the data layer returned them.
                QuestionAnswerList.ChecklistConfiguration = QA;
                return QuestionAnswerList;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetChildbyParentId");
            }
        }

        /// <summary>
        /// Get checklist type based on primary key.
        /// </summary>
        public ChecklistConfiguration GetChecklistConfiguration(long pkid)
        {
            try
            {
                // Maps the stored row onto the transfer object, taking the first match or null.
                // The checklist id fills both CheckListID and TemplateID. MultipleAnswers,
                // Is_DynamicAnswer, CompareValueFrom/To, TaskType and IsCopyResponseToInspection
                // are renamed to IsMultipleResponse, IsDynamicResponse, FromValue/ToValue,
                // ForceTaskType and CopyResponse.
                ChecklistConfiguration Result = _DLChecklistConfig.GetChecklistConfiguration(pkid).AsEnumerable().Select(val => new ChecklistConfiguration()
                {
                    ID = val.ID,
                    Description = val.Description,
                    CheckListID = val.ServiceTypeID_CH_tblMastServiceType,
                    Haschild = val.HasChild,
                    IsMandatory = val.IsMandatory,
                    IsMultipleResponse = val.MultipleAnswers,
                    IsFreeText = val.IsFreeText,
                    ScaleId = val.ScaleID_PI_tblMastScale,
                    ParentID = val.ParentId,
                    AnswerTypeID = val.TypeID_PI_TblMastTypes,
                    Type = val.Type,
                    TemplateID = val.ServiceTypeID_CH_tblMastServiceType,
                    FreeTextType = val.FreeTextType,
                    FreeTextList = val.FreeTextList,
                    BookMarkName = val.BookMarkName,
                    Terminate = val.Terminate,
                    ID_PI_Articles = val.ID_PI_Articles,
                    DefaultDesc = val.DefaultDesc,
                    Alert = val.Alert,
                    AlternateText = val.AlternateText,
                    ID_PI_ChecklistConfiguration_DefaultAnswer = val.ID_PI_ChecklistConfiguration_DefaultAnswer,
                    ID_PI_PassCutoffConfiguration = val.ID_PI_PassCutoffConfiguration,
                    Is_Critical = val.Is_Critical,
                    HideInReportGen = val.HideInReportGen,
                    RepeatLQ = val.RepeatLQ,
                    RepeatLQTrans = val.RepeatLQTrans,
                    RiskFactorRequired = val.RiskFactorRequired,
                    DynamicFieldMapping = val.DynamicFieldMapping,
                    ID_PI_CCCascadingDropdownMaster = val.ID_PI_CCCascadingDropdownMaster,
                    isMultilineObservation = val.IsMultiLineObservation,                    
                    MoveTo = val.MoveTo,
                    IsForceTask = val.IsForceTask,
                    IsForceAttachment = val.IsForceAttachment,
                    IsForceComments = val.IsForceComments,
                    IsActive = val.IsActive,
                    PreAttachedImage = val.Pre_AttachedImage,
                    Alert_Image_Url = val.Alert_Image_Url,
                    IsUndeletable = val.IsUndeletable,
                    CorrectiveActions = val.CorrectiveActions,
                    ID_PI_ChecklistKPI = val.ID_PI_ChecklistKPI,
                    IsDynamicResponse=val.Is_DynamicAnswer,
                    ID_PI_FormulaHeader=val.ID_PI_FormulaHeader,
                    ID_PI_ChecklistConfiguration_Positive=val.ID_PI_ChecklistConfiguration_Positive,
                    ID_PI_ChecklistConfiguration_Negative=val.ID_PI_ChecklistConfiguration_Negative,
                    Expression=val.Expression,
                    FromValue=val.CompareValueFrom,
                    ToValue= val.CompareValueTo,
                    SelectOutput = val.SelectOutput,
                    UploadDocumentTo = val.UploadDocumentTo,
                    IsUploadObservationDocuments = val.IsUploadObservationDocuments,
                    ConsentData = val.ConsentData,
                    Id_InternalTable = val.ID_InternalTable,
                    ForceTaskType = val.TaskType,
                    MinValue = val.MinValue,
                    MaxValue = val.MaxValue,
                    Interval = val.Interval,
                    Clause = val.Clause,
                    CopyResponse = val.IsCopyResponseToInspection,
                    HideQuestion = val.HideQuestion
                }).FirstOrDefault();

                // Only a found row is enriched: the jump target's description (MoveTo null is
                // looked up as 0), the KPI code (KPI id null is looked up as 0), and a
                // pre-attached image URL built from the stored file name and the pre-attached
                // image folder.
                if (Result != null)
                {
                    Result.MoveDescription = _DLChecklistConfig.GetDescriptionByMoveId(Result.CheckListID, Result.MoveTo ?? 0);
                    Result.KPICode = _DLCheckListKPI.GetKPICodebyId(Result.ID_PI_ChecklistKPI ?? 0);
                    Result.PreAttachedImageUrl = GetFileURL(WordReport.Utilities.GetFilePath(WordReport.Utilities.FileType.PreAttachedImage, Result.PreAttachedImage));
                    return Result;
                }

                // A missing row returns an empty object rather than null, so callers must check
                // its ID to detect "not found".
                return new ChecklistConfiguration();
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetChecklistConfiguration");
            }
        }

        /// <summary>
        /// This funtion Update link to document to ObservationPreAttachedImage's table
        /// </summary>
        public bool UpdateChecklistPreAttachedImages(long pChecklistConfigID, string ImageName)
        {
            // Stores the image name in Pre_AttachedImage, which GetChecklistConfiguration later
            // turns into a URL under the pre-attached image folder. There is no try/catch, so
            // data-layer exceptions reach the caller unwrapped.
            PI_ChecklistConfiguration _PI_ChecklistConfiguration = new PI_ChecklistConfiguration();
            DLADOConnection _dlADO = new DLADOConnection();

            _PI_ChecklistConfiguration = _DLChecklistConfig.GetbyId(pChecklistConfigID);
            _PI_ChecklistConfiguration.Pre_AttachedImage = ImageName;
            _DLChecklistConfig.Update(_PI_ChecklistConfiguration);
            _dlADO.UpdateChecklistConfig(_PI_ChecklistConfiguration.ID, _PI_ChecklistConfiguration.SortOrder, _PI_ChecklistConfiguration.Description);
            // The result reflects only whether the loaded row has a positive ID, not whether the
            // update changed anything.
            if (_PI_ChecklistConfiguration.ID > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This funtion delete link to PreAttachedImage From PI_ChecklistConfiguration
        /// </summary>
        public bool DeleteChecklistPreAttachedImages(long pChecklistConfigID)
        {
            // Clears Pre_AttachedImage to an empty string and mirrors the row; no file on disk is
            // touched by this method.
            PI_ChecklistConfiguration _PI_ChecklistConfiguration = new PI_ChecklistConfiguration();
            DLADOConnection _dlADO = new DLADOConnection();
            _PI_ChecklistConfiguration = _DLChecklistConfig.GetbyId(pChecklistConfigID);
            _PI_ChecklistConfiguration.Pre_AttachedImage = string.Empty;
            _DLChecklistConfig.Update(_PI_ChecklistConfiguration);
            _dlADO.UpdateChecklistConfig(pChecklistConfigID, _PI_ChecklistConfiguration.SortOrder, _PI_ChecklistConfiguration.Description);
            // As with the update method, true means only that the loaded row has a positive ID.
            if (_PI_ChecklistConfiguration.ID > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Find particular checklist config based on checklist id and configuration id exists!.
        /// </summary>
        public bool GetChecklistConfigurationDetails(long checklistId, long configurationId)
        {
            // Returns the data layer's answer on whether the configuration id exists under the
            // checklist id; any failure is wrapped with this method's name.
            try
            {
                return _DLChecklistConfig.GetChecklistConfigurationDetails(checklistId, configurationId);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetChecklistConfigurationDetails");
            }
        }

        /// <summary>
        /// Get level based on template id.
        /// </summary>
        public ChecklistConfigurationlist GetlevelbyTemplateID(long pTemplateID, bool isActiveOnly)
        {
            // Returns the levels of the template or checklist id, optionally only the active ones.
            try
            {
                return _DLChecklistConfig.GetlevelbyTemplateID(pTemplateID, isActiveOnly);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetlevelbyTemplateID");
            }
        }

        /// <summary>
        /// Returns every configuration row of the checklist as the data layer builds it, optionally
        /// only the active ones, and wraps any failure with this method's name.
        /// </summary>
        public ChecklistConfigurationlist GetAllConfigurationList(long pTemplateID, bool isActiveOnly)
        {
            try
            {
                return _DLChecklistConfig.GetAllConfigurationList(pTemplateID, isActiveOnly);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetAllConfigurationList");
            }
        }

        /// <summary>
        /// Get level based on searched text!.
        /// </summary>
        public ChecklistConfigurationlist GetlevelbySearchText(int pTemplateID, string SearchType, string SearchText, int ParentID)
        {
            // Runs the search through the ADO connection and, when it returns a list, marks
            // whether the checklist is a template checklist; a null search result is returned as
            // null.
            try
            {
                DLADOConnection _dlExec = new DLADOConnection();
                ChecklistConfigurationlist levl = new ChecklistConfigurationlist();
                levl = _dlExec.GetlevelbySearchText(pTemplateID, SearchType, SearchText, ParentID);
                if (levl != null)
                {
                    levl.IsTemplateChecklist = _DLChecklistConfig.IsTemplateChecklist(pTemplateID);
                }
                return levl;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetlevelbyTemplateID");
            }
        }

        /// <summary>
        /// Get Config Scale Value!.
        /// </summary>
        public List<Lookup> GetScaleValue(int clientId)
        {
            // Returns the scale lookup values for the client; web faults pass through unchanged,
            // and other exceptions are wrapped.
            try
            {
                return _DLChecklistConfig.GetScaleValue(clientId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetScaleValue");
            }
        }

        /// <summary>
        /// Delete checklist configuration's details based on primary key!.
        /// </summary>        
        public bool DeleteChecklistConfiguaration(long pkid, long ChecklistID)
        {
            // Deletion order: undeletable check, template-copy check, execution dependency check,
            // then repointing of the parent question's answer links, and finally the data-layer
            // delete. Rows with children are removed through the recursive subtree delete; other
            // rows lose their observation grid rows and are removed alone. True is returned
            // whenever no exception is raised.
            try
            {
                ValidateUndeletableQuestions(pkid, ChecklistID);

                ValidateTemplateRecords(pkid, ChecklistID);

                // Any dependency count above 0 blocks the delete before anything is changed.
                if (_DLChecklistConfig.CheckDependencyRecords(pkid) > 0)
                {
                    throw ExceptionContainer.PIException("Sorry Execution already proceeded.. unable to delete.", "DeleteChecklistConfiguaration");
                }

                // Filled through the ref argument by the data-layer delete; a value above 0 sends
                // the call down the subtree path.
                int RecordsExist = 0;

                //Updation for deleting selecting positive or negative (only) of badge or intervals -> starts here
                PI_ChecklistConfiguration remResult = new PI_ChecklistConfiguration();
                // Finds the first row whose positive or negative link points at the row being
                // deleted; when several rows point at it, only that first one is adjusted.
                using (pidevEntities context = new pidevEntities())
                {
                    // Consider Interval type and Badge type multiple children.
                    // If single select option then we need to update to the next available.
                    // Children are determined for DM and DO outputs.

                    PI_ChecklistConfiguration QuestionDetails = new PI_ChecklistConfiguration();
                    List<PI_ChecklistConfiguration> QuestionDetailsList = new List<PI_ChecklistConfiguration>();

                    QuestionDetails = context.PI_ChecklistConfiguration.Where(a => a.ID_PI_ChecklistConfiguration_Positive == pkid || a.ID_PI_ChecklistConfiguration_Negative == pkid).FirstOrDefault<PI_ChecklistConfiguration>();

                    if (QuestionDetails != null)
                    {
                        // The siblings are the other children of that question, excluding the row
                        // being deleted; with no siblings the links are left as they are.
                        QuestionDetailsList = context.PI_ChecklistConfiguration.Where(b => b.ParentId == QuestionDetails.ID && !(b.ID == pkid)).ToList();

                        if (QuestionDetailsList.Count > 0)
                        {
                            // Links are moved only for SelectOutput "DM" or "DO"; with any other
                            // output the parent keeps its links.
                            if (QuestionDetails.SelectOutput == "DM" || QuestionDetails.SelectOutput == "DO")
                            {
                                // pId and nId record whether a replacement was found. Once a link
                                // is moved it no longer equals pkid, so the first matching sibling
                                // in list order wins.
                                long pId = 0, nId = 0;
                                for (int i = 0; i < QuestionDetailsList.Count; i++)
                                {
                                    if (QuestionDetailsList[i].PI_TblMastTypes != null)
                                    {
                                        // A sibling whose answer type description is "Positive"
                                        // takes over the positive link, and a sibling typed
                                        // "Negative" takes over the negative link, each only while
                                        // that link still points at the deleted row.
                                        if (QuestionDetailsList[i].PI_TblMastTypes.Description == "Positive" && QuestionDetails.ID_PI_ChecklistConfiguration_Positive == pkid)
                                        {
                                            pId = QuestionDetailsList[i].ID;
                                            QuestionDetails.ID_PI_ChecklistConfiguration_Positive = pId;
                                        }

                                        if (QuestionDetailsList[i].PI_TblMastTypes.Description == "Negative" && QuestionDetails.ID_PI_ChecklistConfiguration_Negative == pkid)
                                        {
                                            nId = QuestionDetailsList[i].ID;
                                            QuestionDetails.ID_PI_ChecklistConfiguration_Negative = nId;
                                        }
                                    }
                                    else
                                    {
                                        // A sibling without an answer type can take over only the
                                        // positive link, and only for "DO"; for example, with
                                        // Positive 30 being deleted and untyped siblings 31 and
                                        // 32, Positive becomes 31.
                                        if (QuestionDetails.ID_PI_ChecklistConfiguration_Positive == pkid && QuestionDetails.SelectOutput == "DO")
                                        {
                                            pId = QuestionDetailsList[i].ID;
                                            QuestionDetails.ID_PI_ChecklistConfiguration_Positive = pId;
                                        }
                                    }
                                }

                                // When no sibling could take over, the link is cleared; for
                                // example, under "DM" with only "Negative" siblings, a positive
                                // link to the deleted row becomes null.
                                if (QuestionDetails.ID_PI_ChecklistConfiguration_Positive == pkid && pId == 0)
                                    QuestionDetails.ID_PI_ChecklistConfiguration_Positive = null;

                                if (QuestionDetails.ID_PI_ChecklistConfiguration_Negative == pkid && nId == 0)
                                    QuestionDetails.ID_PI_ChecklistConfiguration_Negative = null;

                                // This repointing is saved in its own context, after the
                                // execution check above and before the data-layer delete and
                                // the child check below.
                                context.SaveChanges();
                            }
                        }
                    }
                }

                // The data layer returns the row to delete and reports through RecordsExist
                // whether it still has rows below it.
                remResult = _DLChecklistConfig.DeleteChecklistConfiguaration(pkid, ref RecordsExist);

                if (RecordsExist > 0)
                {
                    // Executions anywhere under the subtree block the delete; the link repointing
                    // above has already been saved by then.
                    if (CheckAnswerExecutedByParentId(pkid))
                    {
                        throw ExceptionContainer.PIException("Sorry Execution already proceeded.. unable to delete.", "DeleteChecklistConfiguaration");
                    }
                    // Removes the whole subtree, the row itself included, through the recursive
                    // walk below.
                    DeleteLevelQuestionAnswersByParentId(pkid);
                }
                else
                {
                    //Deletion Grid Format
                    BLChecklistObservation BLChecklistObservation = new BLChecklistObservation();
                    // Without children, the row's observation grid rows are removed first;
                    // Convert.ToInt32 throws OverflowException for ids beyond the int range.
                    BLChecklistObservation.DeleteChecklistObservationByServiceConfiqId(Convert.ToInt32(pkid));
                    _DLChecklistConfig.Remove(remResult);
                }

                return true;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "DeleteChecklistConfiguaration");
            }
        }

        /// <summary>
        /// Check Answer Executed By ParentId!.
        /// </summary>        
        public bool CheckAnswerExecutedByParentId(long pkid)
        {
            // Walks the children of pkid. Answers are checked directly, each question's answers
            // are checked one level down, and every other child type is searched recursively. It
            // returns true at the first executed answer. For example, level L1 with [Q2 → [A3,
            // A4], L5 → [Q6 → [A7]]] checks A3, A4 and then A7.
            List<PI_ChecklistConfiguration> checkloglist = new List<PI_ChecklistConfiguration>();

            foreach (PI_ChecklistConfiguration levelId in _DLChecklistConfig.GetAllChildByParentId(pkid))
            {
                if (levelId.Type == "A")
                {
                    if (_DLChecklistConfig.CheckAnswerExecuted(levelId.ID) > 0)
                    {
                        return true;
                    }
                    continue;
                }
                else if (levelId.Type == "Q")
                {
                    List<PI_ChecklistConfiguration> QuestionList = new List<PI_ChecklistConfiguration>();
                    foreach (PI_ChecklistConfiguration QAnswers in _DLChecklistConfig.GetAllChildByParentId(levelId.ID))
                    {
                        if (_DLChecklistConfig.CheckAnswerExecuted(QAnswers.ID) > 0)
                        {
                            return true;
                        }
                    }
                    continue;
                }
                else
                {
                    // Any other child type is treated as a nested level and searched recursively.
                    if (CheckAnswerExecutedByParentId(levelId.ID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Delete Level,Question,Answers based on parentid where updating movetoanswer!.
        /// </summary>
        public void DeleteLevelQuestionAnswersByParentId(long id)
        {
            // Removes a subtree depth-first. Each question child loses its answers (together with
            // their observation grid rows and every MoveTo that maps to them) and is then removed;
            // every other child is deleted by recursion. Finally the row with this id is removed
            // after clearing its own MoveTo mappings, so answers always go before their question
            // and children before their parent.
            List<PI_ChecklistConfiguration> checkloglist = new List<PI_ChecklistConfiguration>();
            PI_ChecklistConfiguration pResult;

            foreach (PI_ChecklistConfiguration levelId in _DLChecklistConfig.GetAllChildByParentId(id))
            {
                if (levelId.Type == "Q")
                {
                    List<PI_ChecklistConfiguration> QuestionList = new List<PI_ChecklistConfiguration>();

                    foreach (PI_ChecklistConfiguration QAnswers in _DLChecklistConfig.GetAllChildByParentId(levelId.ID))
                    {
                        //Deletion Grid Format
                        BLChecklistObservation BLChecklistObservation = new BLChecklistObservation();
                        // Observation grid rows are removed for each answer before the answer
                        // itself, using an int conversion of its id.
                        BLChecklistObservation.DeleteChecklistObservationByServiceConfiqId(Convert.ToInt32(QAnswers.ID));

                        //Remove movedto Answers.!.
                        foreach (PI_ChecklistConfiguration PI_ChecklistConfigurationData in _DLChecklistConfig.GetUniqueCodeMappedList(QAnswers.ServiceTypeID_CH_tblMastServiceType, (long)(QAnswers.UniqueCode ?? 0)))
                        {
                            // Each row returned for this answer's checklist and UniqueCode (0 when
                            // none) has MoveTo cleared and is saved, so none keeps a jump to the
                            // removed answer.
                            PI_ChecklistConfigurationData.MoveTo = null;
                            _DLChecklistConfig.Update(PI_ChecklistConfigurationData);
                        }

                        // The answer is removed only after its mapped jumps are cleared; its
                        // question is removed after all of its answers.
                        _DLChecklistConfig.Remove(QAnswers);
                    }
                    _DLChecklistConfig.Remove(levelId);
                }
                else
                {
                    // A level, or any other non-question child, is handled by the same method,
                    // which removes that child as its last step.
                    DeleteLevelQuestionAnswersByParentId(levelId.ID);
                }
            }

            // After all children are gone, the row itself is read again, its mapped jumps are
            // cleared, and it is removed.
            PI_ChecklistConfiguration pResult1 = _DLChecklistConfig.GetbyId(id);

            //Remove movedto Answers.!.
            foreach (PI_ChecklistConfiguration PI_ChecklistConfigurationData in _DLChecklistConfig.GetUniqueCodeMappedList(pResult1.ServiceTypeID_CH_tblMastServiceType, (long)(pResult1.UniqueCode ?? 0)))
            {
                PI_ChecklistConfigurationData.MoveTo = null;
                _DLChecklistConfig.Update(PI_ChecklistConfigurationData);
            }

            _DLChecklistConfig.Remove(pResult1);
        }

        /// <summary>
        /// Get list of single response questions based on answer details!.
        /// </summary>
        public List<long> GetAnswersforSingleResponseQuestions(long AnswerID)
        {
            try
            {
                // Returns the answer ids the data layer finds for single-response questions
                // related to this answer; web faults pass through unchanged.
                return _DLChecklistConfig.GetAnswersforSingleResponseQuestions(AnswerID);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetAnswersforSingleResponseQuestions");
            }
        }

        /// <summary>
        /// Showing linked answers for lightbox!.
        /// </summary>
        public List<long> GetExecutionDetailsIdByResponseID(long AnswerID, long ExecutionID)
        {
            try
            {
                // Returns the execution detail ids linked to this answer within the given
                // execution; other exceptions are wrapped with this method's name.
                return _DLChecklistConfig.GetExecutionDetailsIdByResponseID(AnswerID, ExecutionID);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetExecutionDetailsIdByResponseID");
            }
        }

        /// <summary>
        /// Get Observation Columns!.
        /// </summary>
        public List<Lookup> GetObservationColumns()
        {
            try
            {
                // Returns the observation column lookups from the data layer, wrapping any non-web
                // failure.
                return _DLChecklistConfig.GetObservationColumns();
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetObservationColumns");
            }
        }

        /// <summary>
        /// Save Jump!.
        /// </summary>
        public long SaveJumpForChecklist(long answerid, long moveValue)
        {
            try
            {
                // Sets the answer's MoveTo jump target, saves it through UpdateData, mirrors it,
                // records a sync entry for its checklist and returns the answer id.
                PI_ChecklistConfiguration pResult = _DLChecklistConfig.GetbyId(answerid);
                DLADOConnection dldal = new DLADOConnection();

                pResult.ID = answerid;
                pResult.MoveTo = moveValue;

                _DLChecklistConfig.UpdateData(pResult);
                dldal.UpdateChecklistConfig(pResult.ID, pResult.SortOrder, pResult.Description);

                //Updating Syn table for Checkist Config
                BLFOSyncTables _default = new BLFOSyncTables();
                _default.dbId = 0;
                _default.dbTableName = "PI_ChecklistConfiguration";
                _default.dbTableCode = BLFOSyncTables.enmSyncTables.CHECKLIST_CONFIG.ToString();
                _default.dbReferenceId = pResult.ServiceTypeID_CH_tblMastServiceType;
                // This sync call uses user id 0 and sets neither the user fields nor a record
                // count, unlike the other save methods.
                _default.SaveFO_SyncTables(0, _default);

                return pResult.ID;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "SaveJumpForChecklist");
            }
        }

        /// <summary>
        /// Check Parent Id chcklist Record Exists or not returns  id!.
        /// checklist id serevies as 0 into checklist configuration(while settings).
        /// </summary>
        public long ChecklistConfigurationRecordExists(long checklistId)
        {
            try
            {
                // Passes the checklist id to the data layer and returns the id it reports; per the
                // summary, a checklist id of 0 is used while settings are being configured.
                return _DLChecklistConfig.ChecklistConfigurationRecordExists(checklistId);
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "ChecklistConfigurationRecordExists");
            }
        }

        /// <summary>
        /// Delete parallely for template and sub checklist.
        /// </summary>        
        public bool DeleteChecklistConfigurationsByChecklistId(int checklistId)
        {
            // Removes every result description of the checklist and then every configuration row
            // the data layer lists for it, each after its observation grid rows. No undeletable,
            // template or execution checks are made here, and there is no try/catch, so any
            // failure stops the loop part-way and reaches the caller.
            List<PI_ChecklistConfiguration> ConfigurationIdsList = new List<PI_ChecklistConfiguration>();
            List<PI_ResultDescription> DeleteResultDescriptionList = new List<PI_ResultDescription>();

            BLChecklistResultType BLChecklistResultType = new BLChecklistResultType();

            // Result descriptions are removed first, each through a new DLChecklistResultType
            // instance.
            foreach (PI_ResultDescription pResult in BLChecklistResultType.GetResultDescriptionByChecklistId(checklistId))
            {
                DLChecklistResultType _dlli = new DLChecklistResultType();
                _dlli.Remove(pResult);
            }

            foreach (PI_ChecklistConfiguration b in _DLChecklistConfig.GetAllChildsByChecklistId(checklistId))
            {
                //Deletion Grid Format
                BLChecklistObservation BLChecklistObservation = new BLChecklistObservation();
                // Observation grid rows are removed before the configuration row; the int
                // conversion throws for ids beyond the int range.
                BLChecklistObservation.DeleteChecklistObservationByServiceConfiqId(Convert.ToInt32(b.ID));

                _DLChecklistConfig.Remove(b);
            }

            return true;
        }

        /// <summary>
        /// Returns the parent name for the given id as the data layer resolves it.
        /// </summary>
        public string GetParentNameById(long id)
        {
            return _DLChecklistConfig.GetParentNameById(id);
        }

        /// <summary>
        /// Builds the filtered, ordered query below and passes it, with a null second argument, to
        /// the data layer's Getdata for conversion into transfer objects.
        /// </summary>
        public List<ChecklistConfiguration> GetAllChecklistConfiguration(long pCheckListId, int pCheckListConfigurationId)
        {
            return _DLChecklistConfig.Getdata(GetConfiqurationList(pCheckListId, pCheckListConfigurationId), null);
        }

        /// <summary>
        /// Picks rows by argument combination: both positive gives that row only if it belongs to
        /// the checklist; only the configuration id positive gives that row; checklist positive
        /// with -1 gives top-level rows; checklist positive with any other value gives all its
        /// rows; otherwise the query is empty. For example, (12, -1) gives the root rows of
        /// checklist 12, (12, 0) all of its rows, and (0, 0) none.
        /// </summary>
        public IQueryable<PI_ChecklistConfiguration> GetConfiqurationList(long pCheckListId, int pCheckListConfigurationId)
        {
            if (pCheckListId > 0 && pCheckListConfigurationId > 0)
                return _DLChecklistConfig.GetData().Where(a => a.ServiceTypeID_CH_tblMastServiceType == pCheckListId && a.ID == pCheckListConfigurationId).OrderBy(b => b.SortOrder);
            else if (pCheckListConfigurationId > 0)
                return _DLChecklistConfig.GetData().Where(a => a.ID == pCheckListConfigurationId).OrderBy(b => b.SortOrder);
            else if (pCheckListId > 0 && pCheckListConfigurationId == -1)
                return _DLChecklistConfig.GetData().Where(a => a.ServiceTypeID_CH_tblMastServiceType == pCheckListId && a.ParentId == null).OrderBy(b => b.SortOrder);
            else if (pCheckListId > 0)
                return _DLChecklistConfig.GetData().Where(a => a.ServiceTypeID_CH_tblMastServiceType == pCheckListId).OrderBy(b => b.SortOrder);
            else
                return _DLChecklistConfig.GetData().Where(a => false);
        }

        /// <summary>
        /// Returns the pass cutoff value the data layer reads for the given configuration id.
        /// </summary>
        public string GetPassCutoffConfigurationValue(long id_PassConfig)
        {
            return _DLChecklistConfig.GetPassCutoffConfigurationValue(id_PassConfig);
        }

        /// <summary>
        /// Not allowed to Delete If it is configured as Undeletable Question!.
        /// </summary>
        public void ValidateUndeletableQuestions(long id,long checklistId)
        {
            // Chooses the undeletable check by row type: "Q" checks the question itself, "A"
            // checks the answer's question, and any other type, including a null type, is checked
            // as a level. A positive check raises a translated fault, which passes through the
            // first catch unchanged.
            try
            {
                string details = _DLChecklistConfig.GetTypebyId(id);

                if(details == "Q")
                {
                    if(_DLChecklistConfig.CheckQuestionIsUndeletable(id, checklistId) == true)
                        throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString("msg_ValidateUndeletableQuestions", "Not allowed to delete. Question is configured as undeletable question."), "DeleteChecklistConfiguaration");
                }
                else if(details == "A")
                {
                    if (_DLChecklistConfig.CheckAnswerIsUndeletable(id, checklistId) == true)
                        throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString("msg_ValidateUndeletableQuestionsAns", "Not allowed to delete. Answer's Question is configured as undeletable question."), "DeleteChecklistConfiguaration");
                }
                else
                {
                    if (_DLChecklistConfig.CheckLevelIsUndeletable(id, checklistId) == true)
                        throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString("msg_ValidateUndeletableQuestionsLvl", "Not allowed to delete. Level has undeletable questions."), "DeleteChecklistConfiguaration");

                }
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "ValidateUndeletableQuestions");
            }
        }

        /// <summary>
        /// Validate that child configurations which are having parent check list as 'template' can't be deleted
        /// </summary>
        public void ValidateTemplateRecords(long id, long checklistId)
        {
            // Blocks deletion only when the checklist is a template and the row has been copied to
            // child checklists; the copy count is not queried for a checklist that is not a
            // template.
            if (_DLChecklistConfig.IsParentChecklistTemplate(checklistId) == true && _DLChecklistConfig.CheckTemplateRecordsCopied(id, checklistId) > 0)
                throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString("msg_ValidateTemplateRecords", "Can't delete the records which are copied to child checklists"), "ValidateTemplateRecords");
        }


        /// <summary>
        /// Checking the records is new or not in config template checklist.
        /// </summary>
        public ChecklistConfigurationlist GetNewRecordsInTemplateChecklist(long checklistId, long parentId)
        {
            try
            {
                // Returns the rows of the template checklist under the parent that the data layer
                // reports as new, wrapping any non-web failure.
                return _DLChecklistConfig.GetNewRecordsInTemplateChecklist(checklistId, parentId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (System.Exception e)
            {
                throw ExceptionContainer.PIException(e, "GetNewRecordsInTemplateChecklist");
            }
        }

        /// <summary>
        /// Returns true when the ADO business connection counts at least one KPI code under the
        /// level, for example a count of 3 gives true and 0 gives false.
        /// </summary>
        public bool CheckKPICodeUnderLevel(long LevelId)
        {
            BLADOConnection _BLADOConnection = new BLADOConnection();
            return _BLADOConnection.CheckExistsKPICode(LevelId) > 0 ? true : false;
        }

        /// <summary>
        /// Returns the data layer's count of sub-levels under the given level.
        /// </summary>
        public long GetSubLevelCount(long levelId)
        {
            return _DLChecklistConfig.GetSubLevelCount(levelId);
        }
    }
}
