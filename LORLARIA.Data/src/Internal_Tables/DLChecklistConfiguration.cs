/*
 * Reads and writes checklist configuration rows, which form a tree. Each row has a Type of "L",
 * "Q" or "A", points to its parent through ParentId and to its ancestors through a colon-separated
 * ParentIDs string, and belongs to one checklist master row through
 * ServiceTypeID_CH_tblMastServiceType. Inserts and updates go through the Repository base class.
 * Reads, checks and the KPI and bookmark updates open their own pidevEntities context, usually in
 * a using block, and several list reads call sibling methods for each row, each of which opens a
 * further context. A jump is stored as a MoveTo value that names another row's UniqueCode in the
 * same checklist, and GetCheckListMaxUniqueCode supplies the highest code plus one. Template
 * handling relies on TemplateUniqueCode being shared between a checklist flagged IsTemplate and
 * the checklists whose ParentId points at it.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data.Internal_Tables
{
    /// <summary>
    /// Description: contains all methods related Checklist Configuration
    /// </summary>
    public class DLChecklistConfiguration : Repository<PI_ChecklistConfiguration>, IDLCheckListConfiguration
    {
        #region UPDATE
        /// <summary>
        /// update checklist configuration
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long UpdateData(PI_ChecklistConfiguration objData)
        {
            // Delegates to the Repository base Update. The value returned is only the ID already
            // carried by objData, so it says nothing about whether a row was actually changed.
            this.Update(objData);
            return objData.ID;
        } 
        #endregion


        #region INSERT

        /// <summary>
        /// Add Level
        /// Description : To Add Tasks
        /// </summary>
        /// <param name="obj"></param>
        public long AddLevel(PI_ChecklistConfiguration obj)
        {
            // Delegates to the Repository base Add and then reads obj.ID, so the returned key is
            // whatever the base call left on the entity.
            this.Add(obj);
            return obj.ID;

        } 
        #endregion

        #region GENERIC METHODS

        /// <summary>
        /// Get level Details by Template Id
        /// Description : To get level details by templateID
        /// </summary>
        /// <param name="pTemplateID">template id</param>
        /// <param name="isActiveOnly">active records only</param>
        /// <returns>top level records of checklist configuration</returns>
        public ChecklistConfigurationlist GetlevelbyTemplateID(long pTemplateID, bool isActiveOnly)
        {
            // The list starts empty, so a checklist with no matching rows still yields a result
            // object whose ChecklistConfiguration is an empty list rather than null.
            List<ChecklistConfiguration> lstAchecklist = new List<ChecklistConfiguration>();
            ChecklistConfigurationlist reslst = new ChecklistConfigurationlist();
            using (var db = new pidevEntities())
            {
                // Only top-level rows are taken: Type "L" with no ParentId, within the given
                // checklist. Deeper rows are reached through GetChildbyParentID by passing a
                // parent id.
                var iqServiceConfiq = db.PI_ChecklistConfiguration.Where(val => val.ServiceTypeID_CH_tblMastServiceType == pTemplateID && val.Type == "L" && val.ParentId == null).OrderBy(val => val.SortOrder).AsQueryable();
                if (isActiveOnly)
                {
                    // The active filter is layered onto the same IQueryable, so it becomes part of
                    // the single SQL query rather than an in-memory pass.
                    iqServiceConfiq = iqServiceConfiq.Where(val => val.IsActive == true).AsQueryable();
                }
                // This projection runs in the database. IsPositive is read through the
                // PI_TblMastTypes navigation, which the provider turns into a join. ToList
                // materializes the rows before the context is disposed at the end of the using
                // block.
                lstAchecklist = iqServiceConfiq.OrderBy(val => val.SortOrder).Select(val => new ChecklistConfiguration()
                {
                    ID = val.ID,
                    Description = val.Description,
                    Haschild = val.HasChild,
                    IsMandatory = val.IsMandatory,
                    IsMultipleResponse = val.MultipleAnswers,
                    IsFreeText = val.IsFreeText,
                    ScaleId = val.ScaleID_PI_tblMastScale,
                    ParentID = val.ParentId,
                    AnswerTypeID = val.TypeID_PI_TblMastTypes,
                    IsPositive = val.PI_TblMastTypes.Type,
                    Type = val.Type,
                    IsActive = val.IsActive,
                    UniqueCode = val.UniqueCode,
                    ID_PI_ChecklistKPI = val.ID_PI_ChecklistKPI,
                    RepeatLQ = val.RepeatLQ,
                    IsDynamicResponse = val.Is_DynamicAnswer,
                    ID_PI_FormulaHeader = val.ID_PI_FormulaHeader,
                    ID_PI_ChecklistConfiguration_Positive = val.ID_PI_ChecklistConfiguration_Positive,
                    ID_PI_ChecklistConfiguration_Negative = val.ID_PI_ChecklistConfiguration_Negative,
                    IsUploadObservationDocuments = val.IsUploadObservationDocuments,
                    UploadDocumentTo = val.UploadDocumentTo,
                    Clause = val.Clause
                })
                .ToList();
            }
            // The template flag is looked up in a second context after the first has been
            // disposed. It is set even when no levels were found.
            reslst.IsTemplateChecklist = IsTemplateChecklist(pTemplateID);
            reslst.ChecklistConfiguration = lstAchecklist;
            return reslst;
        }

        /// <summary>
        /// Is Template Checklist
        /// Description : Is template Checklist Check
        /// </summary>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public bool IsTemplateChecklist(long checklistId)
        {
            // Looks up the checklist master row whose ServiceTypeId equals the argument. The
            // parameter is a checklist id, not a configuration row id.
            CH_tblMastserviceType Objtype = new CH_tblMastserviceType();
            using (pidevEntities _context = new pidevEntities())
            {
                Objtype = _context.CH_tblMastserviceType.Where(CL => CL.ServiceTypeId == checklistId).FirstOrDefault();
            }

            if (Objtype != null)
            {
                // A missing master row and a null IsTemplate both come out as false, so callers
                // only ever see true for an explicit IsTemplate value of true.
                return Objtype.IsTemplate.GetValueOrDefault(false);
            }
            return false;
        }

        /// <summary>
        /// Get Is Parent Checklist IsTemplate
        /// Description : Is Parent Checklist Template
        /// </summary>
        /// <param name="checklistId"></param> 
        public bool? IsParentChecklistTemplate(long checklistId)
        {
            CH_tblMastserviceType Objtype = new CH_tblMastserviceType();
            using (pidevEntities _context = new pidevEntities())
            {
                // Unlike IsTemplateChecklist, the nullable IsTemplate is returned as stored. Null
                // therefore means either that no master row exists or that its flag is null, and
                // callers cannot tell those two cases apart.
                return _context.CH_tblMastserviceType.Where(CL => CL.ServiceTypeId == checklistId).Select(CL => CL.IsTemplate).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get all details
        /// Description : To Get Level Details
        /// </summary>
        /// <param name="pTemplateID">template id</param>
        /// <param name="isActiveOnly">active records only</param>
        /// <returns>all records of checklist configuration</returns>
        public ChecklistConfigurationlist GetAllConfigurationList(long pTemplateID, bool isActiveOnly)
        {


            // Unlike GetlevelbyTemplateID, no Type or ParentId filter is applied: every row of the
            // checklist comes back in one flat list, and the tree can be rebuilt from ParentID.
            List<ChecklistConfiguration> lstAchecklist = new List<ChecklistConfiguration>();
            using (var db = new pidevEntities())
            {
                var iqServiceConfiq = db.PI_ChecklistConfiguration.Where(val => val.ServiceTypeID_CH_tblMastServiceType == pTemplateID).OrderBy(val => val.SortOrder).AsQueryable();
                if (isActiveOnly)
                {
                    iqServiceConfiq = iqServiceConfiq.Where(val => val.IsActive == true).AsQueryable();
                }
                // The first projection runs as SQL. ScaleValue and ScaleColor come through the
                // PI_TblMastScale navigation, and FromValue and ToValue are renamed from the
                // CompareValueFrom and CompareValueTo columns.
                lstAchecklist = iqServiceConfiq.OrderBy(val => val.SortOrder).Select(val => new ChecklistConfiguration()
                {
                    ID = val.ID,
                    Description = val.Description,
                    Haschild = val.HasChild,
                    IsMandatory = val.IsMandatory,
                    IsMultipleResponse = val.MultipleAnswers,
                    IsFreeText = val.IsFreeText,
                    ScaleId = val.ScaleID_PI_tblMastScale,
                    ParentID = val.ParentId,
                    AnswerTypeID = val.TypeID_PI_TblMastTypes,
                    IsPositive = val.PI_TblMastTypes.Type,
                    Type = val.Type,
                    IsActive = val.IsActive,
                    UniqueCode = val.UniqueCode,
                    IsForceAttachment = val.IsForceAttachment,
                    IsForceComments = val.IsForceComments,
                    IsForceTask = val.IsForceTask,
                    MoveTo = val.MoveTo,
                    ServiceTypeID_CH_tblMastServiceType = (long)val.ServiceTypeID_CH_tblMastServiceType,
                    Alert = val.Alert,
                    Alert_Image_Url = val.Alert_Image_Url,
                    FreeTextType = val.FreeTextType,
                    AlternateText = val.AlternateText,
                    FreeTextList = val.FreeTextList,
                    isMultilineObservation = val.IsMultiLineObservation,
                    CorrectiveActions = val.CorrectiveActions,
                    ScaleValue = val.PI_TblMastScale.Scale,
                    ScaleColor = val.PI_TblMastScale.ColorCode,
                    ID_PI_ChecklistKPI = val.ID_PI_ChecklistKPI,
                    RepeatLQ = val.RepeatLQ,
                    IsDynamicResponse = val.Is_DynamicAnswer,
                    FromValue = val.CompareValueFrom,
                    ToValue = val.CompareValueTo,
                    Expression=val.Expression,
                    SelectOutput=val.SelectOutput,
                    ID_PI_FormulaHeader=val.ID_PI_FormulaHeader,
                    ID_PI_ChecklistConfiguration_Positive = val.ID_PI_ChecklistConfiguration_Positive,
                    ID_PI_ChecklistConfiguration_Negative = val.ID_PI_ChecklistConfiguration_Negative,
                    IsUploadObservationDocuments = val.IsUploadObservationDocuments,
                    UploadDocumentTo = val.UploadDocumentTo,
                    Id_InternalTable = val.ID_InternalTable,
                    ForceTaskType = val.TaskType,
                    Clause = val.Clause,
                    MinValue = val.MinValue,
                    MaxValue = val.MaxValue,
                    Interval = val.Interval
                })
                .ToList();

                // This second pass runs in memory, after ToList, because GetJumpId is an ordinary
                // C# method that LINQ to Entities cannot translate into SQL. It copies each field
                // and adds JumpId, which costs one more query per row. Any field added to the SQL
                // projection above must also be copied here, or it is lost from the result.
                lstAchecklist = lstAchecklist.Select(val => new ChecklistConfiguration()
                {
                    ID = val.ID,
                    Description = val.Description,
                    Haschild = val.Haschild,
                    IsMandatory = val.IsMandatory,
                    IsMultipleResponse = val.IsMultipleResponse,
                    IsFreeText = val.IsFreeText,
                    ScaleId = val.ScaleId,
                    ParentID = val.ParentID,
                    AnswerTypeID = val.AnswerTypeID,
                    IsPositive = val.IsPositive,
                    Type = val.Type,
                    IsActive = val.IsActive,
                    UniqueCode = val.UniqueCode,
                    IsForceAttachment = val.IsForceAttachment,
                    IsForceComments = val.IsForceComments,
                    IsForceTask = val.IsForceTask,
                    MoveTo = val.MoveTo,
                    ServiceTypeID_CH_tblMastServiceType = val.ServiceTypeID_CH_tblMastServiceType,
                    Alert = val.Alert,
                    Alert_Image_Url = val.Alert_Image_Url,
                    AlternateText = val.AlternateText,
                    FreeTextType = val.FreeTextType,
                    FreeTextList = val.FreeTextList,
                    isMultilineObservation = val.isMultilineObservation,
                    JumpId = GetJumpId(val.ServiceTypeID_CH_tblMastServiceType, val.MoveTo),
                    CorrectiveActions = val.CorrectiveActions,
                    ScaleValue = val.ScaleValue,
                    ScaleColor = val.ScaleColor,
                    ID_PI_ChecklistKPI = val.ID_PI_ChecklistKPI,
                    RepeatLQ = val.RepeatLQ,
                    IsDynamicResponse = val.IsDynamicResponse,
                    FromValue = val.FromValue,
                    ToValue = val.ToValue,
                    Expression = val.Expression,
                    SelectOutput = val.SelectOutput,
                    ID_PI_FormulaHeader = val.ID_PI_FormulaHeader,
                    ID_PI_ChecklistConfiguration_Positive = val.ID_PI_ChecklistConfiguration_Positive,
                    ID_PI_ChecklistConfiguration_Negative = val.ID_PI_ChecklistConfiguration_Negative,
                    IsUploadObservationDocuments = val.IsUploadObservationDocuments,
                    UploadDocumentTo = val.UploadDocumentTo,
                    Id_InternalTable = val.Id_InternalTable,
                    ForceTaskType = val.ForceTaskType,
                    Clause = val.Clause,
                    MinValue = val.MinValue,
                    MaxValue = val.MaxValue,
                    Interval = val.Interval
                }).ToList();

            }


            // Only ChecklistConfiguration is set on the result; IsTemplateChecklist is left at its
            // default here.
            ChecklistConfigurationlist reslst = new ChecklistConfigurationlist();
            reslst.ChecklistConfiguration = lstAchecklist;
            return reslst;

        }
        /// <summary>
        /// Turns a MoveTo value, which is a UniqueCode, into the ID of the row carrying that code
        /// in the same checklist. For example, if MoveTo is 14 and the row with UniqueCode 14 in
        /// checklist 3 has ID 902, the result is 902.
        /// </summary>
        private long GetJumpId(long? ServiceTypeId, long? MoveTo)
        {
            using (var db = new pidevEntities())
            {
                // Without both a checklist and a MoveTo there is no target to look for, so the
                // database is not queried.
                if (ServiceTypeId.HasValue && MoveTo.HasValue)
                {
                    // FirstOrDefault on a long projection yields 0 when no row carries the code,
                    // so a dangling MoveTo also comes back as 0.
                    return db.PI_ChecklistConfiguration.Where(a => (long)a.ServiceTypeID_CH_tblMastServiceType == ServiceTypeId && a.UniqueCode == MoveTo).Select(a => a.ID).FirstOrDefault();
                }
                // A result of 0 stands for "no jump", both here and when no matching row is found.
                return 0;
            }
        }

        /// <summary>
        /// Get Checklist Configuration Details
        /// Description : To Checklist Configuration Details
        /// </summary>
        /// <param name="checklistId"></param>
        /// <param name="configurationId"></param>
        /// <returns></returns>
        public bool GetChecklistConfigurationDetails(long checklistId, long configurationId)
        {
            using (var _context = new pidevEntities())
            {
                // The id pair only counts as a match when the configuration row belongs to that
                // checklist. The projected rows are discarded and only their count decides the
                // result.
                if (_context.PI_ChecklistConfiguration
                    .Where(val => val.ServiceTypeID_CH_tblMastServiceType == checklistId && val.ID == configurationId)
                    .Select(val => new ChecklistConfiguration()
                    {
                        ID = val.ID,
                        Description = val.Description,
                    })
                    .ToList().Count == 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Get Execution Details
        /// Description : To Get Execution Details
        /// </summary>
        /// <param name="ChecklistID"></param>
        /// <returns></returns>
        public int GetExecutionDetails(long ChecklistID)
        {
            // The result is the number of execution-detail rows recorded against the checklist.
            // The rows are loaded with ToList and then counted in memory.
            List<PI_ChecklistExecutionDetails> lstExecutionDetails = new List<PI_ChecklistExecutionDetails>();

            using (var _context = new pidevEntities())
            {
                lstExecutionDetails = _context.PI_ChecklistExecutionDetails
                                       .Where(a => a.ServiceTypeID_CH_tblMastServiceType == ChecklistID)
                                       .ToList();
            }
            // A result of 0 means the checklist has no recorded execution details.
            return lstExecutionDetails.Count;

        }

        /// <summary>
        /// Get Checklist Details
        /// Description : To Get Checklist Details For Feedback
        /// </summary>
        /// <param name="ChecklistID"></param>
        /// <returns></returns>
        public ChecklistConfigurationlist GetCheckListDetails(int ChecklistID)
        {
            List<ChecklistConfiguration> lstAchecklist = new List<ChecklistConfiguration>();

            using (var _context = new pidevEntities())
            {
                // Only "Q" rows of the checklist are returned, with just ID and Description. No
                // ordering is applied, so the sequence is whatever the database returns.
                lstAchecklist = _context.PI_ChecklistConfiguration.Where(val => val.Type == "Q" && val.ServiceTypeID_CH_tblMastServiceType == ChecklistID)
                                        .Select(val => new ChecklistConfiguration()
                                        {
                                            ID = val.ID,
                                            Description = val.Description
                                        })
                                        .ToList();
            }

            ChecklistConfigurationlist reslst = new ChecklistConfigurationlist();
            reslst.ChecklistConfiguration = lstAchecklist;
            return reslst;
        }

        /// <summary>
        /// Builds a lookup of the scales defined for one client: Value is the ScaleId and
        /// Description the scale text.
        /// </summary>
        public List<Lookup> GetScaleValue(int clientId)
        {
            List<Lookup> lstAchecklist = new List<Lookup>();

            using (var _context = new pidevEntities())
            {
                // Sorting is on the Scale column, not on the description, so the lookup follows
                // the scale order.
                lstAchecklist = _context.PI_TblMastScale.Where(a=>a.ClientID_CH_tblClientBasic==clientId).OrderBy(a=>a.Scale).AsQueryable()
                    .Select(val => new Lookup()
                    {
                        Value=val.ScaleId,
                        Description=val.Description
                    })
                    .ToList();
            }


            return lstAchecklist;
        }

        /// <summary>
        /// Returns the tracked entity from a context that is disposed before the method returns, so
        /// lazy navigation properties on it cannot be loaded afterwards.
        /// </summary>
        public PI_ChecklistConfiguration GetbyId(long pkID)
        {
            PI_ChecklistConfiguration _PI_ChecklistConfiguration = new PI_ChecklistConfiguration();
            using (var _context = new pidevEntities())
            {
                // FirstOrDefault replaces the placeholder object created above, so a missing ID
                // yields null, not an empty entity.
                _PI_ChecklistConfiguration = _context.PI_ChecklistConfiguration.Where(a => a.ID == pkID).Select(a => a).FirstOrDefault();
            }
            return _PI_ChecklistConfiguration;
        }
        /// <summary>
        /// Get Child level details by parentid 
        /// Description : To Get Child level details by parentid 
        /// </summary>
        /// <param name="pParentId">parent id</param>
        /// <param name="isActiveOnly">active records only</param>
        /// <returns>child records of checklist configuration</returns>

        public ChecklistConfigurationlist GetChildbyParentID(long pParentId, bool isActiveOnly)
        {
            // Both the list and the wrapper start empty, so an unknown parent returns an empty
            // list with IsTemplateChecklist left at its default.
            List<ChecklistConfiguration> reslst = new List<ChecklistConfiguration>();
            ChecklistConfigurationlist ccflst = new ChecklistConfigurationlist();
            using (var db = new pidevEntities())
            {
                // The query starts from all rows so that the optional active filter can be applied
                // before the ParentId filter inside the join below.
                var iqServiceConfiq = db.PI_ChecklistConfiguration.Select(val => val).AsQueryable();
                if (isActiveOnly)
                {
                    iqServiceConfiq = iqServiceConfiq.Where(a => a.IsActive == true).AsQueryable();
                }
                // The "into gropScale" clause makes this a group join, so rows with no matching
                // scale are kept. The cast to int? makes the join key types match the nullable
                // ScaleID_PI_tblMastScale column.
                reslst = (from val in iqServiceConfiq
                          join Scale in db.PI_TblMastScale on val.ScaleID_PI_tblMastScale equals (int?)Scale.ScaleId into gropScale
                          where val.ParentId == pParentId
                          orderby val.SortOrder
                          select new
                          {
                              // The row and its scale group are carried together so that
                              // ScaleColor can be taken from the group, giving the matching
                              // scale's ColorCode or null when there is none.
                              val = val,
                              Scale = gropScale
                          })
                          .Select(val => new ChecklistConfiguration()
                          {
                              ID = val.val.ID,
                              CheckListID = val.val.ServiceTypeID_CH_tblMastServiceType,
                              Description = val.val.Description,
                              Haschild = val.val.HasChild,
                              IsMandatory = val.val.IsMandatory,
                              IsMultipleResponse = val.val.MultipleAnswers,
                              IsFreeText = val.val.IsFreeText,
                              ScaleId = val.val.ScaleID_PI_tblMastScale,
                              AnswerTypeID = val.val.TypeID_PI_TblMastTypes,
                              Type = val.val.Type,
                              ParentID = val.val.ParentId,
                              TemplateID = val.val.ServiceTypeID_CH_tblMastServiceType,
                              FreeTextList = val.val.FreeTextList,
                              FreeTextType = val.val.FreeTextType,
                              ScaleColor = val.Scale.Where(a => a.ScaleId == val.val.ScaleID_PI_tblMastScale).Select(a => a.ColorCode).FirstOrDefault(),
                              isMultilineObservation = val.val.IsMultiLineObservation,
                              DefaultDesc = val.val.DefaultDesc,
                              MoveTo = val.val.MoveTo,
                              UniqueCode = val.val.UniqueCode,
                              IsDynamicResponse = val.val.Is_DynamicAnswer,
                              FromValue = val.val.CompareValueFrom,
                              ToValue = val.val.CompareValueTo,
                              Expression = val.val.Expression,
                              SelectOutput = val.val.SelectOutput,
                              IsPositive = val.val.PI_TblMastTypes.Type,
                              IsActive = val.val.IsActive,
                              IsUndeletable = val.val.IsUndeletable,
                              CorrectiveActions = val.val.CorrectiveActions,
                              ID_PI_ChecklistKPI = val.val.ID_PI_ChecklistKPI,
                              ID_PI_ChecklistConfiguration_Positive = val.val.ID_PI_ChecklistConfiguration_Positive,
                              ID_PI_ChecklistConfiguration_Negative = val.val.ID_PI_ChecklistConfiguration_Negative,
                              RepeatLQ = val.val.RepeatLQ,
                              Clause = val.val.Clause
                          })
                          .ToList()
                          .Select(a => new ChecklistConfiguration()
                          {
                              ID = a.ID,
                              Description = a.Description,
                              Haschild = a.Haschild,
                              IsMandatory = a.IsMandatory,
                              IsMultipleResponse = a.IsMultipleResponse,
                              IsFreeText = a.IsFreeText,
                              ScaleId = a.ScaleId,
                              AnswerTypeID = a.AnswerTypeID,
                              Type = a.Type,
                              ParentID = a.ParentID,
                              TemplateID = a.TemplateID,
                              FreeTextList = a.FreeTextList,
                              FreeTextType = a.FreeTextType,
                              ScaleColor = a.ScaleColor,
                              isMultilineObservation = a.isMultilineObservation,
                              DefaultDesc = a.DefaultDesc,
                              MoveTo = a.MoveTo,
                              QuestionDescription = GetParentNameByParentId(pParentId),
                              MoveDescription = GetDescriptionByMoveId(a.CheckListID, a.MoveTo.GetValueOrDefault()),
                              UniqueCode = a.UniqueCode,
                              IsDynamicResponse = a.IsDynamicResponse,
                              FromValue = a.FromValue,
                              ToValue = a.ToValue,
                              Expression = a.Expression,
                              SelectOutput = a.SelectOutput,
                              IsPositive = a.IsPositive,
                              IsActive = a.IsActive,
                              IsUndeletable = a.IsUndeletable,
                              CorrectiveActions = a.CorrectiveActions,
                              ID_PI_ChecklistKPI = a.ID_PI_ChecklistKPI,
                              ID_PI_ChecklistConfiguration_Positive = a.ID_PI_ChecklistConfiguration_Positive,
                              ID_PI_ChecklistConfiguration_Negative = a.ID_PI_ChecklistConfiguration_Negative,
                              RepeatLQ = a.RepeatLQ,
                              Clause = a.Clause
                          })
                          .ToList();

                // The template flag is found through any child of the parent, via its checklist
                // master row. This lookup ignores isActiveOnly, so inactive children also count.
                var objChecklist = (from CL in db.CH_tblMastserviceType
                                    join CC in db.PI_ChecklistConfiguration on CL.ServiceTypeId equals CC.ServiceTypeID_CH_tblMastServiceType
                                    where CC.ParentId == pParentId
                                    select CL).FirstOrDefault();
                // When the parent has no children at all, nothing is found and IsTemplateChecklist
                // keeps the wrapper's default.
                if (objChecklist != null)
                {
                    ccflst.IsTemplateChecklist = objChecklist.IsTemplate.GetValueOrDefault(false);
                }
            }
            // In the second, in-memory projection above, QuestionDescription is the same parent
            // description for every row but is still queried once per row. MoveDescription is
            // resolved per row from the checklist id and MoveTo; a null MoveTo becomes 0, for
            // which GetDescriptionByMoveId returns an empty string without querying. CheckListID
            // is read only for that lookup and is not copied into the returned rows.
            ccflst.ChecklistConfiguration = reslst;
            return ccflst;
        }

        /// <summary>
        /// Get Parent Description
        /// Description : To Get Parent Description by parent ID
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public string GetParentNameByParentId(long parentId)
        {
            using (var _context = new pidevEntities())
            {
                // Returns null when no row has this ID, and null also when the row's Description
                // is null.
                return _context.PI_ChecklistConfiguration.Where(a => a.ID == parentId)
                                        .Select(a => a.Description).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get From configuration by ID
        /// Description : To Get From configuration by ID
        /// </summary>
        /// <param name="pkid">configuration id</param>
        /// <returns>records of checklist configuration with the given id</returns>
        public List<PI_ChecklistConfiguration> GetChecklistConfiguration(long pkid)
        {
            List<PI_ChecklistConfiguration> lstAchecklist = new List<PI_ChecklistConfiguration>();
            using (var db = new pidevEntities())
            {
                // Returns the full entities rather than a projection. The list is empty when no
                // row has that ID.
                lstAchecklist = db.PI_ChecklistConfiguration.Where(val => val.ID == pkid)
                    .ToList();
            }


            return lstAchecklist;
        }

        /// <summary>
        /// Get next question
        /// Description : To get the jump target or the next question of a checklist
        /// </summary>
        /// <param name="pkid">configuration id</param>
        /// <param name="checklistId">checklist id</param>
        /// <returns>id of the next question</returns>
        public long? GetChecklistConfigurationFeedback(long pkid, int checklistId)
        {
            PI_ChecklistConfiguration Objlevel = new PI_ChecklistConfiguration();
            using (var db = new pidevEntities())
            {
                // First choice is the row's jump target: the row whose UniqueCode equals this
                // row's MoveTo, searched only within the given checklist. The cast to long? lets
                // the UniqueCode key match the nullable MoveTo.
                Objlevel = (from val in db.PI_ChecklistConfiguration
                            join qstn in db.PI_ChecklistConfiguration on val.MoveTo equals (long?)qstn.UniqueCode
                            where val.ID == pkid && qstn.ServiceTypeID_CH_tblMastServiceType == checklistId
                            select qstn).FirstOrDefault();

                // With no MoveTo, or a MoveTo that names no row in this checklist, the method
                // falls back to sequential order.
                if (Objlevel == null)
                {
                    // The fallback starts from the given row's parent, which must itself belong to
                    // the checklist. A row without a parent, or whose parent sits in another
                    // checklist, leaves currentQuest null.
                    var currentQuest = (from val in db.PI_ChecklistConfiguration
                                        join qstn in db.PI_ChecklistConfiguration on val.ParentId equals (long?)qstn.ID
                                        where val.ID == pkid && qstn.ServiceTypeID_CH_tblMastServiceType == checklistId
                                        select qstn).FirstOrDefault();

                    // The next row is the first "Q" row in the whole checklist whose SortOrder is
                    // greater than the parent's. For example, if the parent has SortOrder 5 and
                    // the checklist's "Q" rows have SortOrder 3, 7 and 9, the row at 7 is chosen.
                    // This relies on SortOrder being comparable across the whole checklist, not
                    // just among siblings.
                    Objlevel = currentQuest == null ? null : db.PI_ChecklistConfiguration.Where(val => val.SortOrder > currentQuest.SortOrder && val.Type == "Q"
                                                        && val.ServiceTypeID_CH_tblMastServiceType == checklistId).OrderBy(val => val.SortOrder)
                                                        .FirstOrDefault();



                }
            }
            // Null is returned both when no parent can be found and when the parent is the last
            // "Q" row in sort order.
            if (Objlevel != null)
            {
                return Objlevel.ID;
            }

            return null;
        }

        /// <summary>
        /// Delete checklist configurations
        /// Description : To Delete checklist configurations
        /// </summary>
        /// <param name="pkid">integer id</param>
        /// <param name="count">number of child records</param>
        /// <returns>the record to delete when it has no children</returns>
        public PI_ChecklistConfiguration DeleteChecklistConfiguaration(long pkid, ref int count)
        {
            try
            {
                PI_ChecklistConfiguration Objlevel = new PI_ChecklistConfiguration();
                using (var db = new pidevEntities())
                {
                    // Counts direct children only. The count is written back through the ref
                    // parameter before any row is loaded, so callers see it whatever is returned.
                    count = db.PI_ChecklistConfiguration
                              .Where(a => a.ParentId == pkid)
                              .Select(a => a).Count();
                    // The row itself is loaded only when it has no children.
                    if (count == 0)
                    {
                        // FirstOrDefault gives null when no row has this ID, replacing the empty
                        // placeholder.
                        Objlevel = db.PI_ChecklistConfiguration
                             .Where(a => a.ID == pkid)
                             .Select(a => a).FirstOrDefault();
                    }

                }
                // Callers tell the outcomes apart by count. When count is above zero, the returned
                // object is the freshly built empty entity, not a database row. When count is
                // zero, it is the loaded row, or null if the ID is unknown.
                return Objlevel;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion


        #region Jump Configuration

        /// <summary>
        /// GetAnswersforSingleResponseQuestions list
        /// Description : To get Answers for Single Response Question 
        /// </summary> 
        /// <returns>list of records</returns>
        public List<long> GetAnswersforSingleResponseQuestions(long AnswerID)
        {
            try
            {
                PI_ChecklistConfiguration Objlevel = new PI_ChecklistConfiguration();
                List<long> configIds = new List<long>();
                using (var db = new pidevEntities())
                {
                    // The given row's ParentId is read as the question id. Siblings of the answer
                    // are then found through that id.
                    var QuestionID = db.PI_ChecklistConfiguration.Where(a => a.ID == AnswerID).Select(a => a.ParentId.Value).FirstOrDefault();
                    // The MultipleAnswers flag is read from the parent row, not from the answer
                    // itself.
                    var MultipleAnswers = db.PI_ChecklistConfiguration.Where(a => a.ID == QuestionID).Select(a => a.MultipleAnswers).FirstOrDefault();
                    // Sibling ids are gathered only when the flag reads false. In every other case
                    // the method returns an empty list.
                    if (MultipleAnswers == false)
                    {
                        // Every direct child of the question is returned, the given answer
                        // included, whatever its Type or active state.
                        configIds = db.PI_ChecklistConfiguration.Where(a => a.ParentId == QuestionID).Select(a => a.ID).ToList();
                    }
                }
                return configIds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// GetExecutionDetailsIdByResponseID list
        /// Description : To get Answers for Execution detail occurance
        /// </summary> 
        /// <returns>list of records</returns>
        public List<long> GetExecutionDetailsIdByResponseID(long AnswerID, long ExecutionID)
        {
            try
            {
                List<long> configIds = new List<long>();
                using (var db = new pidevEntities())
                {
                    // Resolves the given row's parent first, so that every sibling answer of the
                    // same question can be checked against the execution.
                    var QuestionID = db.PI_ChecklistConfiguration.Where(a => a.ID == AnswerID).Select(a => a.ParentId.Value).FirstOrDefault();
                    // One execution-detail lookup is issued per sibling, inside the same context.
                    foreach (var id in db.PI_ChecklistConfiguration.Where(a => a.ParentId == QuestionID).Select(a => a.ID).ToList())
                    {
                        // FirstOrDefault on a long projection yields 0 when the sibling has no
                        // detail row in this execution.
                        var ExecutionId = db.PI_ChecklistExecutionDetails.Where(a => a.ID_PI_ChecklistConfiguration == id && a.ID_PI_ChecklistExecution == ExecutionID).Select(a => a.ID).FirstOrDefault();
                        // A 0 is still added, so the list has one entry per sibling. For example,
                        // siblings 21, 22 and 23 with only 22 recorded as detail 77 give [0, 77,
                        // 0].
                        configIds.Add(ExecutionId);
                    }
                }
                return configIds;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }



        #endregion

        #region Delete
        /// <summary>
        /// Check Record is in Checklist Execution Details
        /// Description : To Check Record is in Checklist Execution Details
        /// </summary>
        /// <param name="ConfigurationID"></param>
        /// <returns></returns>
        public int CheckDependencyRecords(long ConfigurationID)
        {
            List<PI_ChecklistExecutionDetails> ExecutionRecords = new List<PI_ChecklistExecutionDetails>();
            using (var _context = new pidevEntities())
            {
                // Counts the execution-detail rows that reference this configuration row directly.
                // The rows are loaded with ToList and counted in memory.
                ExecutionRecords = _context.PI_ChecklistExecutionDetails
                                            .Where(a => a.ID_PI_ChecklistConfiguration == ConfigurationID)
                                            .ToList();

            }
            // Zero means that no execution has recorded this row.
            return ExecutionRecords.Count;
        }

        /// <summary>
        /// Check Record is in Checklist Execution by configuration ID
        /// Description : To Check the checklist of a configuration has been executed
        /// </summary>
        /// <param name="ConfigurationID"></param>
        /// <returns></returns>
        public int CheckChecklistExecuted(long ConfigurationID)
        {
            List<PI_ChecklistExecutionDetails> ExecutionRecords = new List<PI_ChecklistExecutionDetails>();
            using (var _context = new pidevEntities())
            {
                // The configuration row's checklist is read first. For an unknown ID this yields
                // the default value of that column, and that default is then used in the count
                // below.
                var checklistId = _context.PI_ChecklistConfiguration.Where(a => a.ID == ConfigurationID)
                                            .Select(a => a.ServiceTypeID_CH_tblMastServiceType).FirstOrDefault();
                // The count covers every execution detail of the whole checklist, not only those
                // recorded against this row, so any execution of the checklist makes it non-zero.
                return _context.PI_ChecklistExecutionDetails
                                            .Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId)
                                            .Select(a => a.ID).Count();

            }
        }
        #endregion

        #region Observation & Recommendation Flag Functions

        /// <summary>
        /// Get Observation Flag description , value
        /// Description : To Get Mapped Flags
        /// </summary>
        /// <returns></returns>
        public List<Lookup> GetObservationColumns()
        {
            List<Lookup> columns = new List<Lookup>();
            using (var _context = new pidevEntities())
            {
                // Lists all observation master rows, sorted by description, as Value/Description
                // pairs with ObserId as the Value.
                columns = _context.PI_TblMastObservation.Select(a => a).OrderBy(a => a.Description)
                    .Select(val => new Lookup()
                    {
                        Value = val.ObserId,
                        Description = val.Description
                    })
                    .ToList();
            }
            return columns;
        }
        #endregion

        public long ChecklistConfigurationRecordExists(long checklistId)
        {
            using (var _context = new pidevEntities())
            {
                // Despite returning a long, the result is the number of rows the checklist has. A
                // result of 0 means none exist.
                return _context.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId).Count();
            }
        }

        /// <summary>
        /// To Get Description by unique code
        /// </summary>
        /// <param name="checklistID"></param>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public string GetDescriptionByMoveId(long checklistID, long uniqueId)
        {
            // A uniqueId of zero or less, which includes a null MoveTo passed through
            // GetValueOrDefault, is treated as "no jump" and is answered without a query.
            if (uniqueId > 0)
            {
                using (var _context = new pidevEntities())
                {
                    // The code is matched only inside the given checklist, because UniqueCode
                    // values are assigned per checklist.
                    var description = _context.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistID && a.UniqueCode == uniqueId)
                        .Select(a => a.Description).FirstOrDefault();

                    // This is null when no row carries the code, which callers receive as distinct
                    // from the empty string returned for a non-positive code.
                    return description;
                }
            }
            else {
                // An empty string, rather than null, is returned for a missing jump.
                return string.Empty;
            }
        }

        /// <summary>
        /// GetAllChild by parentid
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<PI_ChecklistConfiguration> GetAllChildByParentId(long id)
        {
            using (var _context = new pidevEntities())
            {
                List<PI_ChecklistConfiguration> lstConfigurations = new List<PI_ChecklistConfiguration>();
                // Only direct children are returned. Rows further down the tree are not included,
                // whatever their Type or active state.
                return _context.PI_ChecklistConfiguration
                    .Where(a => a.ParentId == id)
                    .ToList();
            }
        }

        /// <summary>
        /// CheckAnswerExecuted
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int CheckAnswerExecuted(long id)
        {
            using (var _context = new pidevEntities())
            {
                // Counts execution details recorded against this exact configuration row, the same
                // count that CheckDependencyRecords returns.
                return _context.PI_ChecklistExecutionDetails.Where(a => a.ID_PI_ChecklistConfiguration == id).Count();
            }
        }

        // added methods for copy feature in checklist template 

        /// <summary>
        /// GetAllChildsByChecklistId
        /// </summary>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public List<PI_ChecklistConfiguration> GetAllChildsByChecklistId(int checklistId)
        {
            using (var _context = new pidevEntities())
            {
                // Returns every row of the checklist, including inactive rows and all Types, as
                // tracked entities from a disposed context.
                return _context.PI_ChecklistConfiguration
                    .Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId).ToList();
            }
        }

        /// <summary>
        /// Get Parent Description by Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>

        public string GetParentNameById(long id)
        {
            using (var _context = new pidevEntities())
            {
                // Gives the same result as GetParentNameByParentId: the Description of the row
                // with this ID, or null.
                return _context.PI_ChecklistConfiguration.Where(a => a.ID == id)
                                        .Select(a => a.Description).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get checklist Configuration Data Active Only
        /// </summary>
        /// <returns></returns>
         
        public IQueryable<PI_ChecklistConfiguration> GetData()
        {
            // The context here is created without a using block, so the returned query remains
            // usable when Getdata enumerates it later. Only active rows are included, ordered by
            // SortOrder.
            return new pidevEntities().PI_ChecklistConfiguration.Where(a => a.IsActive == true).OrderBy(a => a.SortOrder).AsQueryable();
        }

        /// <summary>
        /// Projects the supplied query into view models and runs it with ToList. The SQL therefore
        /// executes here, against whatever context produced the configurations.
        /// </summary>
        public List<ChecklistConfiguration> Getdata(IQueryable<PI_ChecklistConfiguration> configurations, int? agendamentorId)
        {
            // ScaleDescription and MastTypeDescription are read through navigation properties,
            // which the provider turns into joins.
            var plstAchecklist = configurations
                    .Select(a => new ChecklistConfiguration()
                    {
                        ID = a.ID,
                        Description = a.Description,
                        ParentID = a.ParentId,
                        Alert = a.Alert,
                        Terminate = a.Terminate,
                        Is_Critical = a.Is_Critical,
                        ID_PI_PassCutoffConfiguration = a.ID_PI_PassCutoffConfiguration,
                        IsMandatory = a.IsMandatory,
                        DefaultDesc = a.DefaultDesc,
                        IsFreeText = a.IsFreeText,
                        IsMultipleResponse = a.MultipleAnswers,
                        BookMarkName = a.BookMarkName,
                        MoveTo = a.MoveTo,
                        Type = a.Type,
                        SortOrder = a.SortOrder,
                        ParentIDs = a.ParentIDs,
                        ScaleDescription = a.PI_TblMastScale.Description,
                        MastTypeDescription = a.PI_TblMastTypes.Description,
                        IsActive = a.IsActive,
                        IsUndeletable = a.IsUndeletable,
                        CorrectiveActions = a.CorrectiveActions,
                        ID_PI_ChecklistKPI = a.ID_PI_ChecklistKPI,
                        RepeatLQ = a.RepeatLQ,
                        IsForceTask = a.IsForceTask,
                        ForceTaskType = a.TaskType,
                        Clause = a.Clause
                    })
                    .ToList();

            // An empty result is replaced rather than returned as an empty list.
            if (plstAchecklist.Count() == 0)
            {
                // The replacement holds exactly one placeholder row, so callers never receive an
                // empty list from this method.
                plstAchecklist = GetDefaultData();
            }

            return plstAchecklist.ToList();
        }

        /// <summary>
        /// Builds the placeholder used when Getdata finds nothing.
        /// </summary>
        private List<ChecklistConfiguration> GetDefaultData()
        {
            return new List<ChecklistConfiguration>(){
                        new ChecklistConfiguration{
                            // ID -1 marks the placeholder. Callers that iterate the result need to
                            // skip it, or treat it as a blank root with no parent.
                            ID=-1,
                            Description="",
                            ParentID=null,
                            IsActive=true
                        }
                    };
        }

        public string GetPassCutoffConfigurationValue(long id_PassConfig)
        {
            string passConfiguration = string.Empty;
            using (var _context = new pidevEntities())
            {
                // Non-positive ids skip the query and keep the empty string.
                if (id_PassConfig > 0)
                {
                    // Null is returned when no cut-off row has this ID, which differs from the
                    // empty string returned for a non-positive id.
                    passConfiguration = _context.PI_PassCutoffConfiguration.Where(a => a.ID == id_PassConfig).Select(a => a.Description).FirstOrDefault();
                }
            }
            return passConfiguration;
        }

        public int GetCheckListMaxUniqueCode(long CheckListID)
        {
            using (var _context = new pidevEntities())
            {
                // A non-positive checklist id gets 1 without a query, the same as a checklist with
                // no rows.
                if (CheckListID > 0)
                {
                    // Max over an empty set comes back null from the query, so GetValueOrDefault
                    // turns it into 0 and the result is 1. If the highest UniqueCode is 7, the
                    // result is 8. Rows from every Type count toward the maximum.
                    return _context.PI_ChecklistConfiguration
                                                .Where(a => a.ServiceTypeID_CH_tblMastServiceType == CheckListID)
                                                .Max(m => m.UniqueCode).GetValueOrDefault(0) + 1;
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Get CheckList Max Unique Code By Template 
        /// </summary>
        /// <param name="CheckListId"></param>
        /// <returns></returns>
        public int? GetCheckListMaxTemplateUniqueCode(long CheckListId)
        {
            // The result stays null unless the checklist exists, has a positive id and is flagged
            // as a template.
            int? CheckListTemplateuniqueCode = default(int?);
            using (var _context = new pidevEntities())
            {
                if (CheckListId > 0)
                {
                    // IsTemplate is read as nullable; a missing master row also gives null.
                    bool? IsTemplate = _context.CH_tblMastserviceType.Where(a => a.ServiceTypeId == CheckListId).Select(a => a.IsTemplate).FirstOrDefault();

                    // Only an explicit true continues; null and false leave the result null.
                    if (IsTemplate != null && IsTemplate == true)
                    {
                        // Max is taken over every row of the template checklist, of all Types.
                        CheckListTemplateuniqueCode = _context.PI_ChecklistConfiguration
                                                .Where(a => a.ServiceTypeID_CH_tblMastServiceType == CheckListId)
                                                .Max(m => m.TemplateUniqueCode);
                        // Null, meaning no codes yet, becomes 0 + 1 = 1. A highest code of 14
                        // becomes 15.
                        CheckListTemplateuniqueCode = CheckListTemplateuniqueCode.GetValueOrDefault(0) + 1;
                    }
                }
            }

            return CheckListTemplateuniqueCode;
        }

        /// <summary>
        /// Get Checklist UniqueCode Mapped List
        /// </summary>
        /// <param name="CheckListID"></param>
        /// <param name="UniqueCode"></param>
        /// <returns></returns>
        public List<PI_ChecklistConfiguration> GetUniqueCodeMappedList(long CheckListID, long UniqueCode)
        {
            // Finds the rows of a checklist whose MoveTo points at the given UniqueCode, that is,
            // the rows that jump to that code.
            using (var _context = new pidevEntities())
            {
                List<PI_ChecklistConfiguration> ChecklistUniquecodeMapped = new List<PI_ChecklistConfiguration>();
                // Both ids must be positive. Otherwise the empty list is returned without a query.
                if (CheckListID > 0 && UniqueCode > 0)
                {
                    ChecklistUniquecodeMapped = _context.PI_ChecklistConfiguration
                                                .Where(a => a.ServiceTypeID_CH_tblMastServiceType == CheckListID && a.MoveTo == UniqueCode)
                                                .ToList();
                }
                return ChecklistUniquecodeMapped;
            }

        }

        /// <summary>
        /// Check Question Can be Deleted
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public bool? CheckQuestionIsUndeletable(long Id, long checklistId)
        {
            // Returns nullable: false for any row of a template checklist, otherwise the row's own
            // IsUndeletable value, which can be null.
            bool? CheckQuestionIsUndeletable;
            using (var db = new pidevEntities())
            {
                // The checklist master's IsTemplate is read first, and it takes precedence over
                // the row's own flag.
                var isParentChannelTemplate = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == checklistId).Select(a => a.IsTemplate).FirstOrDefault();
                // Comparing a bool? with true is false for both null and false, so only an
                // explicit template flag short-circuits.
                if (isParentChannelTemplate == true)
                {
                    CheckQuestionIsUndeletable = false;
                }
                else
                {
                    // Null comes back when no row has this ID, and also when its IsUndeletable is
                    // null.
                    CheckQuestionIsUndeletable = db.PI_ChecklistConfiguration.Where(a => a.ID == Id).Select(a => a.IsUndeletable).FirstOrDefault();
                }
            }

            return CheckQuestionIsUndeletable;
        }

        /// <summary>
        /// CheckAnswerIsUndeletable
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public bool? CheckAnswerIsUndeletable(long Id, long checklistId)
        {
            bool? CheckQuestionIsUndeletable;
            using (var db = new pidevEntities())
            {
                // Same template short-circuit as CheckQuestionIsUndeletable. For non-template
                // checklists, however, the flag is read from the row's parent rather than from the
                // row itself.
                var isParentChannelTemplate = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == checklistId).Select(a => a.IsTemplate).FirstOrDefault();
                if (isParentChannelTemplate == true)
                {
                    CheckQuestionIsUndeletable = false;
                }
                else
                {
                    // The self-join goes from the row to its parent through ParentId. The parent's
                    // IsUndeletable decides, and null is returned when the row or its parent is
                    // missing.
                    CheckQuestionIsUndeletable = (from a in db.PI_ChecklistConfiguration
                                                  join b in db.PI_ChecklistConfiguration on a.ParentId equals (long?)b.ID
                                                  where a.ID == Id
                                                  select b.IsUndeletable).FirstOrDefault();
                }
            }
            return CheckQuestionIsUndeletable;
        }

        /// <summary>
        /// Returns true when any undeletable "Q" row lists this id among its ancestors in
        /// ParentIDs. Rows of template checklists always give false.
        /// </summary>
        public bool? CheckLevelIsUndeletable(long Id, long checklistId)
        {
            bool? CheckQuestionIsUndeletable;
            using (var db = new pidevEntities())
            {
                // Same template short-circuit as the other undeletable checks: an explicit true
                // IsTemplate gives false.
                var isParentChannelTemplate = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == checklistId).Select(a => a.IsTemplate).FirstOrDefault();
                if (isParentChannelTemplate == true)
                {
                    CheckQuestionIsUndeletable = false;
                }
                else
                {
                    // The id is wrapped in colons so that it matches only a whole segment of
                    // ParentIDs.
                    var idToken = ":" + Id.ToString() + ":";
                    // Each row's ParentIDs is also wrapped in colons before the search, so first
                    // and last segments match too. For example, for Id 12, "3:12:40" becomes
                    // ":3:12:40:" and contains ":12:", while "3:120" becomes ":3:120:" and does
                    // not. The search is not limited to checklistId.
                    var IsParentUndeletable = db.PI_ChecklistConfiguration.Where(a => (":" + a.ParentIDs + ":").Contains(idToken)
                                                                                        && a.Type == "Q" && a.IsUndeletable == true).Select(a => a.ID).ToList();
                    // Any match makes the level undeletable; the ids themselves are loaded but not
                    // used further.
                    if (IsParentUndeletable.Count() > 0)
                    {
                        CheckQuestionIsUndeletable = true;
                    }
                    else
                    {
                        CheckQuestionIsUndeletable = false;
                    }
                }
            }
            return CheckQuestionIsUndeletable;
        }

        /// <summary>
        /// Get Type By Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetTypebyId(long id)
        {
            using (var _context = new pidevEntities())
            {
                // Returns the Type letter ("L", "Q" or "A" elsewhere in this class), or null for
                // an unknown id.
                return _context.PI_ChecklistConfiguration.Where(a => a.ID == id).Select(a => a.Type).FirstOrDefault();
            }
        }

        /// <summary>
        /// Check Template Records Copied
        /// CheckTemplateRecordsCopied
        /// </summary>
        /// <param name="id"></param>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public int CheckTemplateRecordsCopied(long id, long checklistId)
        {
            // The count stays 0 when the row has no positive TemplateUniqueCode.
            int count = 0;

            using (var _context = new pidevEntities())
            {
                // The row's TemplateUniqueCode is the key shared with its copies. It is null when
                // the row is missing or was never given one.
                var templateUniqueCode = _context.PI_ChecklistConfiguration.Where(a => a.ID == id)
                                        .Select(a => a.TemplateUniqueCode).FirstOrDefault();
                // A lifted comparison with a null code is false, so rows without a code are never
                // counted.
                if (templateUniqueCode > 0)
                {
                    // Counts rows carrying the same TemplateUniqueCode in checklists whose
                    // ParentId is checklistId, that is, the copies of this row. For example, two
                    // child checklists each holding a row with code 14 give 2.
                    count = (from a in _context.PI_ChecklistConfiguration
                             join b in _context.CH_tblMastserviceType on a.ServiceTypeID_CH_tblMastServiceType equals b.ServiceTypeId
                             where a.TemplateUniqueCode == templateUniqueCode && b.ParentId == checklistId
                             select a.Type).Count();
                }

            }

            return count;

        }

        /// <summary>
        /// Get All New Records in Template Checklist Based On Template Unique Code
        /// GetNewRecordsInTemplateChecklist
        /// </summary>
        /// <param name="checklistId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public ChecklistConfigurationlist GetNewRecordsInTemplateChecklist(long checklistId, long parentId)
        {
            List<ChecklistConfiguration> lstAchecklist = new List<ChecklistConfiguration>();
            ChecklistConfigurationlist con = new ChecklistConfigurationlist();
            List<PI_ChecklistConfiguration> lstAllTemplateChecklist = new List<PI_ChecklistConfiguration>();

            List<int?> Rtemplateuniquecodes = new List<int?>();
            CH_tblMastserviceType objChecklist = new CH_tblMastserviceType();

            using (var _context = new pidevEntities())
            {
                // The checklist is loaded first, and its ParentId is used as the template it was
                // copied from. The queries below dereference objChecklist, so the checklist must
                // exist.
                objChecklist = _context.CH_tblMastserviceType.Where(CHK => CHK.ServiceTypeId == checklistId).FirstOrDefault();

                // These are all TemplateUniqueCode values present in the parent (template)
                // checklist.
                var parenttemplateuniquecodes = _context.PI_ChecklistConfiguration
                                .Where(a => objChecklist.ParentId == a.ServiceTypeID_CH_tblMastServiceType && a.TemplateUniqueCode != null).Select(a => a.TemplateUniqueCode).ToList();
                // These are the codes already present in this checklist.
                var templateuniquecodes = _context.PI_ChecklistConfiguration
                                .Where(a => objChecklist.ServiceTypeId == a.ServiceTypeID_CH_tblMastServiceType && a.TemplateUniqueCode != null).Select(a => a.TemplateUniqueCode).ToList();

                // Except also removes duplicate codes, so this holds each template code once that
                // has no counterpart here. For example, template codes {1, 2, 3, 5} against local
                // codes {1, 3} leave {2, 5}.
                Rtemplateuniquecodes = parenttemplateuniquecodes.Except(templateuniquecodes).ToList();
            }
            // Each missing code brings in the template rows listed in ParentIDs of the template
            // row with that code.
            foreach (var templateuniquecode in Rtemplateuniquecodes)
            {
                var parentid = objChecklist.ParentId;
                // The ParentId is passed as an int with 0 for null, and a null code is passed as
                // 0.
                var parentrecords = GetParentRecords(parentid.GetValueOrDefault(), templateuniquecode.GetValueOrDefault(0));
                var parentUniqueCodes = parentrecords.Select(b => b.TemplateUniqueCode).ToList();
                // lstAllTemplateChecklist is the list being built, so rows already gathered for an
                // earlier code are not added a second time.
                var chkLevelUniqueCodes = lstAllTemplateChecklist.Select(b => b.TemplateUniqueCode).ToList(); ;
                // Only codes not yet gathered survive. For example, if code 2 brought rows with
                // codes 1 and 2 and code 5 brings rows with codes 1 and 5, only code 5's row is
                // added.
                var NewUniqueCodes = parentUniqueCodes.Except(chkLevelUniqueCodes).ToList();
                // Rows are filtered back by the surviving codes, so all rows sharing a new code in
                // this batch are kept.
                var RequiredParentRecords = parentrecords.Where(chk => NewUniqueCodes.Contains(chk.TemplateUniqueCode)).ToList();
                lstAllTemplateChecklist.AddRange(RequiredParentRecords);
            }
            // Sorting happens once, after all rows are gathered, using SortOrder from the template
            // checklist. Only the fields needed to show the tree are projected.
            lstAchecklist = lstAllTemplateChecklist.OrderBy(val => val.SortOrder)
               .Select(val => new ChecklistConfiguration()
               {
                   ID = val.ID,
                   Description = val.Description,
                   Haschild = val.HasChild,
                   ParentID = val.ParentId,
                   ParentIDs = val.ParentIDs,
                   UniqueCode = val.UniqueCode == null ? null : (long?)val.UniqueCode,
                   Type = val.Type
               })
               .ToList();
            con.ChecklistConfiguration = lstAchecklist;
            // Both properties receive the same list instance, so a change through one is seen
            // through the other.
            con.AllChecklistConfiguration = lstAchecklist;
            return con;
        }

        /// <summary>
        /// Get parents records Which Should be Visible to checklist
        /// </summary>
        /// <param name="checklistId"></param>
        /// <param name="templateUniqueCode"></param>
        /// <returns></returns>
        public List<PI_ChecklistConfiguration> GetParentRecords(int checklistId, int templateUniqueCode)
        {
            using (var _context = new pidevEntities())
            {
                // Only the first row of the checklist with this code is used, and only its
                // ParentIDs string is read.
                var parentids = _context.PI_ChecklistConfiguration
                               .Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId
                                           && a.TemplateUniqueCode == templateUniqueCode)
                               .Select(a => a.ParentIDs).FirstOrDefault();

                // A row with no ParentIDs, or no matching row at all, yields an empty list.
                if (!string.IsNullOrEmpty(parentids))
                {
                    // ParentIDs is a colon-separated list of ids; "3:12:40" gives "3", "12" and
                    // "40".
                    var ids = parentids.Split(':').ToList();
                    // Ids are compared as strings against each row's ID converted by ToString. The
                    // rows are not restricted to the checklist, so any row whose ID appears in the
                    // list is returned.
                    return _context.PI_ChecklistConfiguration
                               .Where(a => ids.Contains(a.ID.ToString())).ToList();
                }
                else
                {
                    return new List<PI_ChecklistConfiguration>();
                }

            }
        }

        /// <summary>
        /// Update KPI CODE TO Answer
        /// </summary>
        /// <param name="QuestionID"></param>
        public bool UpdateKPICodeToAnswer(long QuestionID)
        {
            using (var _context = new pidevEntities())
            {
                // The KPI code is read from the given row. If no row has that ID, the code is null
                // and the children below are cleared.
                var KPICode = _context.PI_ChecklistConfiguration.Where(a => a.ID == QuestionID).Select(a => a.ID_PI_ChecklistKPI).FirstOrDefault();
                // Only direct children are updated; deeper rows keep their KPI.
                var plstAchecklist = _context.PI_ChecklistConfiguration.Where(a => a.ParentId == QuestionID).ToList();
                if (plstAchecklist.Count > 0)
                {
                    // The children are tracked by this context, so setting the property is enough
                    // for SaveChanges to write it.
                    plstAchecklist.ForEach(a =>
                    {
                        a.ID_PI_ChecklistKPI = KPICode;
                    });
                    // All children are saved in a single SaveChanges call.
                    _context.SaveChanges();
                }
                // True is returned whether or not any child existed.
                return true;
            }
        }

        /// <summary>
        /// UpdateKPI_LevelQuestionAnswer        
        /// </summary>
        /// <param name="LevelID"></param>
        /// <param name="KPICode"></param>
        /// <returns></returns>
        public bool UpdateKPI_LevelQuestionAnswer(long LevelID, long? KPICode)
        {
            using (var _context = new pidevEntities())
            {
                // Sets the KPI on every descendant of the given row, but not on the row itself.
                var plstAchecklist = _context.PI_ChecklistConfiguration.Where(a => a.ParentId == LevelID).ToList();

                foreach (var levelQuestion in plstAchecklist)
                {
                    // An "L" child is updated and then descended into, so sub-levels and their
                    // questions are reached.
                    if (levelQuestion.Type == "L")
                    {
                        levelQuestion.ID_PI_ChecklistKPI = KPICode;
                        _context.SaveChanges();
                        // Each recursive call opens its own context and reloads its children, so
                        // changes are saved before going deeper.
                        UpdateKPI_LevelQuestionAnswer(levelQuestion.ID, KPICode);
                    }
                    else if (levelQuestion.Type == "Q")
                    {
                        levelQuestion.ID_PI_ChecklistKPI = KPICode;
                        _context.SaveChanges();
                        // A "Q" child is descended into as well, so its answers receive the same
                        // code.
                        UpdateKPI_LevelQuestionAnswer(levelQuestion.ID, KPICode);
                    }
                    else if (levelQuestion.Type == "A")
                    {
                        // An "A" child is updated but treated as a leaf. Rows of any other Type
                        // are neither changed nor descended into.
                        levelQuestion.ID_PI_ChecklistKPI = KPICode;
                        _context.SaveChanges();
                    }
                }
                // The result is always true; an exception is the only way a failure shows.
                return true;
            }
        }

        /// <summary>
        /// UpdateKPI_IFEmptyLevelQuestionAnswer
        /// </summary>
        /// <param name="LevelID"></param>
        /// <param name="KPICode"></param>
        /// <returns></returns>
        public bool UpdateKPI_IFEmptyLevelQuestionAnswer(long LevelID, long? KPICode)
        {
            using (var _context = new pidevEntities())
            {
                // Walks the same tree as UpdateKPI_LevelQuestionAnswer but fills only rows whose
                // KPI is empty, so codes set explicitly lower down are kept.
                var plstAchecklist = _context.PI_ChecklistConfiguration.Where(a => a.ParentId == LevelID).ToList();

                foreach (var levelQuestion in plstAchecklist)
                {
                    // An "L" child is filled only if empty, but it is always descended into, so
                    // empty rows under an already coded level are still filled.
                    if (levelQuestion.Type == "L")
                    {
                        if (!levelQuestion.ID_PI_ChecklistKPI.HasValue)
                        {
                            levelQuestion.ID_PI_ChecklistKPI = KPICode;
                            _context.SaveChanges();
                        }

                        // The recursion keeps the fill-if-empty rule for sub-levels.
                        UpdateKPI_IFEmptyLevelQuestionAnswer(levelQuestion.ID, KPICode);
                    }
                    else if (levelQuestion.Type == "Q")
                    {
                        // A "Q" child that already has a KPI is left alone together with its
                        // answers, because descent happens only inside this branch.
                        if (!levelQuestion.ID_PI_ChecklistKPI.HasValue)
                        {
                            levelQuestion.ID_PI_ChecklistKPI = KPICode;
                            _context.SaveChanges();

                            // Once an empty question is filled, its subtree is updated with the
                            // overwriting method. Its answers therefore take the new code even if
                            // they already had one.
                            UpdateKPI_LevelQuestionAnswer(levelQuestion.ID, KPICode);
                        }
                    }
                    else if (levelQuestion.Type == "A")
                    {
                        // An "A" child is filled only when empty and has no further descent.
                        if (!levelQuestion.ID_PI_ChecklistKPI.HasValue)
                        {
                            levelQuestion.ID_PI_ChecklistKPI = KPICode;
                            _context.SaveChanges();
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// True when another item of the same type in the checklist already has this bookmark,
        /// ignoring case; answers ("A") are compared only with the answers of the same question.
        /// </summary>
        public bool CheckDuplicateBookmark(int clientId, int checklistId, long Id, Nullable<long> parentId, string bookmarkText, string strType)
        {
            using (var _context = new pidevEntities())
            {
                // The row being edited is excluded by Id, so keeping its own bookmark is not
                // reported as a duplicate. Both sides are lower-cased inside the query, which
                // makes the match case-insensitive.
                var query = _context.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId && a.ID != Id && a.Type == strType
                                                                       && a.BookMarkName.ToLower() == bookmarkText.ToLower());
                // For other Types the search spans the whole checklist, whatever the parent.
                if (strType == "A")
                    query = query.Where(a => a.ParentId == parentId);
                // Any single match reports a duplicate.
                return query.Count() > 0;
            }
        }

        /// <summary>
        /// Remove RepeateQuestionAnswersBookmark
        /// </summary>
        /// <param name="questionId"></param>
        /// <returns></returns>
        public bool RemoveRepeateQuestionAnswersBookmark(long questionId)
        {
            using (var _context = new pidevEntities())
            {
                // Only direct children lose their bookmark; the given row keeps its own.
                var plstAchecklist = _context.PI_ChecklistConfiguration.Where(a => a.ParentId == questionId).ToList();
                if (plstAchecklist.Count > 0)
                {
                    plstAchecklist.ForEach(a =>
                    {
                        // Setting the bookmark to null, rather than to an empty string, leaves the
                        // children with no bookmark value at all.
                        a.BookMarkName = null;
                    });
                    // All cleared children are saved together; nothing is written when there are
                    // none.
                    _context.SaveChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Get Record Counts in Checklist Configuration
        /// </summary>
        /// <param name="ServiceTypeId"></param>
        /// <returns></returns>
        public long GetRecordCountsInChecklistConfiguration(long? ServiceTypeId)
        {
            using (var _context = new pidevEntities())
            {
                // A null or non-positive id fails this lifted comparison and falls through to 0
                // without a query.
                if (ServiceTypeId > 0)
                {
                    // Every row of the checklist is counted, whatever its Type or active state.
                    var count = _context.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == ServiceTypeId).Count();
                    if (count > 0)
                    {
                        return count;
                    }
                }
            }
            // Zero covers an invalid id and a checklist without rows alike.
            return 0;
        }

        /// <summary>
        /// Get SubLevel Count.
        /// </summary>
        /// <param name="levelId"></param>
        /// <returns></returns>
        public long GetSubLevelCount(long levelId)
        {
            using (var _context = new pidevEntities())
            {
                // Non-positive level ids return 0 without a query.
                if (levelId > 0)
                {
                    // Only direct "L" children are counted; questions and deeper levels are not.
                    var count = _context.PI_ChecklistConfiguration.Where(a => a.ParentId == levelId && a.Type == "L").Count();
                    if (count > 0)
                    {
                        return count;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Get All Reponse Checklist Configurations to KPI Values as N/A
        /// </summary>
        /// <param name="checklistId"></param>
        /// <returns></returns>
        public List<PI_ChecklistConfiguration> GetAllReponseChecklistConfigurationByChecklistId(long checklistId)
        {
            using (var _context = new pidevEntities())
            {
                List<PI_ChecklistConfiguration> lstConfigurations = new List<PI_ChecklistConfiguration>();
                // Non-positive ids skip the query and return the empty list.
                if (checklistId > 0)
                {
                    // Every "A" row of the checklist is returned, active or not, as tracked
                    // entities from a context that is disposed on return.
                    return _context.PI_ChecklistConfiguration.Where(a => a.ServiceTypeID_CH_tblMastServiceType == checklistId && a.Type == "A").ToList();
                }

                return lstConfigurations;
            }

        }

    }
}
