/*
 * Checks and removes checklists, stored as CH_tblMastserviceType rows, and answers several lookups
 * used around them, all through one data-layer object built in the constructor. Deletion and
 * template conversion each run a fixed sequence of dependency checks. Each sequence stops at the
 * first positive one by throwing a fault whose message is translated for the given client,
 * vertical and language. The lookup methods pass data-layer results through or reshape them into
 * Checklist or MultipleAnswer lists; the mast-type lookup also reads the client and vertical from
 * the ASP.NET session. Only DeleteCheckList and ValidateChecklistConvertToTemplate wrap failures
 * in ExceptionContainer faults; the other methods rethrow what they catch.
 */
using CH.Business;
using Newtonsoft.Json;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;


namespace LORLARIA.Business
{
    public class BLCheckList : BaseBusiness
    {
        #region Class Level Variables
        private readonly IDLCheckList _dlCheckList;
        #endregion
        #region Constructor
        public BLCheckList()
        {
            this._dlCheckList = new DLCheckList();
        }
        #endregion

        #region Delete Checklist
        /// <summary>
        /// isFromChecklistConfiguration has two effects: it skips the configuration-dependency
        /// check, and it makes this method delete the checklist's configurations itself before
        /// removing the checklist row.
        /// </summary>
        public bool DeleteCheckList(int ClientID, int VerticalID, int LanguageID, int id, bool isFromChecklistConfiguration)
        {
            try
            {
                // Check for the child records.
                if (_dlCheckList.CheckUserCheckListMappingDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ChecklistUserDependency", "Unable to Delete. Record used in Users. Please delete related records"), "DeleteCheckList");
                // Twelve dependency kinds, counting the user-mapping check above, are checked in a
                // fixed order. The first positive count throws, so a caller sees only the first
                // blocking dependency even when several exist.
                if (_dlCheckList.CheckCheckListProjectDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListProductDependency", "Unable to Delete. Record used in Product. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListReportTemplateDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msgCheckListReportTemplateDependency", "Unable to Delete. Record used in Report Template. Please delete related records"), "DeleteCheckList");
                // This is the only check that can be bypassed. With the flag set, configuration
                // rows are removed below instead of blocking the delete.
                if (_dlCheckList.CheckCheckListConfigurationDependencyRecords(id) > 0 && !isFromChecklistConfiguration)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListConfigurationDependency", "Unable to Delete. Record used in CheckList Configuration. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListExecutionDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListExecutionDependency", "Unable to Delete. Record used in CheckList Execution. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListExecutionDetailDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListExcutionDetailDependency", "Unable to Delete. Record used in CheckList Execution Details. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListClientReportDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListClientReportDependency", "Unable to Delete. Record used in Client Report. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListContactsDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListContactsDependency", "Unable to Delete. Record used in Contacts. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListEmailTemplateDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListEmailTemplateDependency", "Unable to Delete. Record used in Email Template. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListInspectionImportDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListInspectionImportDependency", "Unable to Delete. Record used in Inspection Import. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckProjectDefaultValuesDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListProjectDefaultValuesDependency", "Unable to Delete. Record used in Project Default Values. Please delete related records"), "DeleteCheckList");
                if (_dlCheckList.CheckCheckListResultDescriptionDependencyRecords(id) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListResultDescriptionDependency", "Unable to Delete. Record used in Result Description. Please delete related records"), "DeleteCheckList");

                // Reached only after every dependency check has passed, so nothing is deleted when
                // any check throws.
                if (isFromChecklistConfiguration)
                {
                    BLChecklistConfiguration ClCheckListConfiguration = new BLChecklistConfiguration();
                    ClCheckListConfiguration.DeleteChecklistConfigurationsByChecklistId(id);
                }
                // Delete related and then actual records
                CH_tblMastserviceType _objData = _dlCheckList.GetCheckListbyId(id);
                if (_objData != null)
                {
                    // Object-level checklist links for the service type are deleted before the
                    // checklist row itself. A missing checklist, or a ServiceTypeId of 0 or less,
                    // removes nothing.
                    if (_objData.ServiceTypeId > 0)
                    {
                        _dlCheckList.DeleteObjectLevelChecklist(_objData.ServiceTypeId);
                        _dlCheckList.Remove(_objData);
                    }
                }

                // Returns true even when no checklist row was found, so true means no dependency
                // blocked the call, not that a row was removed.
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "DeleteCheckList");
            }
        }

        /// <summary>
        /// Returns true or throws. Unlike deletion, it checks only users, projects, report
        /// templates and email templates, and then refuses checklists that were themselves created
        /// from a template.
        /// </summary>
        public bool ValidateChecklistConvertToTemplate(int ClientID, int VerticalID, int LanguageID, int checklistId)
        {
            try
            {
                if (_dlCheckList.CheckUserCheckListMappingDependencyRecords(checklistId) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_ChecklistToTemplateUserDependency", "This checklist is already mapped with the user(s), hence cannot be converted as new template."), "ValidateChecklistConvertToTemplate");
                if (_dlCheckList.CheckCheckListProjectDependencyRecords(checklistId) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListToTemplateProjectDependency", "This checklist is already mapped to project, hence cannot be converted as new template."), "ValidateChecklistConvertToTemplate");
                if (_dlCheckList.CheckCheckListReportTemplateDependencyRecords(checklistId) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msgCheckListToTemplateReportDependency", "This checklist is already mapped to report template, hence cannot be converted as new template."), "ValidateChecklistConvertToTemplate");
                if (_dlCheckList.CheckCheckListEmailTemplateDependencyRecords(checklistId) > 0)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListToTemplateEmailDependency", "This checklist is already mapped to email template, hence cannot be converted as new template."), "ValidateChecklistConvertToTemplate");
                if (_dlCheckList.CheckChecklistHasParent(checklistId) == true)
                    throw ExceptionContainer.PIException(BaseBusiness.GetTranslationString(ClientID, VerticalID, LanguageID, "msg_CheckListToTemplateParentDependency", "This checklist is created from the template  hence cannot convert this to a new template."), "ValidateChecklistConvertToTemplate");

                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ValidateChecklistConvertToTemplate");
            }
        }

        /// <summary>
        /// Passes the text straight to the data layer; any exception is rethrown as caught, not
        /// wrapped in a fault.
        /// </summary>
        public Int64 GetTypeIdOfCriticalCombination(string criticalCombination)
        {
            try
            {
                return _dlCheckList.GetTypeIdOfCriticalCombination(criticalCombination);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int64 GetTypeIdOfMastTypes(string description)
        {
            try
            {
                // Stays 0 when the session lacks LoginClientID or Vertical, and the lookup below
                // then runs with vertical 0.
                long BusinessVerticalID = 0;

                //Fetch the BusinessVerticalID saved in session..
                if (HttpContext.Current.Session["LoginClientID"] != null && HttpContext.Current.Session["Vertical"] != null)
                {
                    // The session values are converted with Convert.ToInt32 and Convert.ToInt64
                    // and then resolved, as a client and vertical pair, to a business vertical ID.
                    BusinessVerticalID = new BLBusinessVerticals().GetBusinessVerticalId(Convert.ToInt32(HttpContext.Current.Session["LoginClientID"]), Convert.ToInt64(HttpContext.Current.Session["Vertical"]));
                }

                return _dlCheckList.GetTypeIdOfMastTypes(description, BusinessVerticalID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int64 GetTypeIdOfMastScales(string description)
        {
            try
            {
                // Unlike the mast-type lookup, no business vertical is passed, so the scale lookup
                // is by description alone.
                return _dlCheckList.GetTypeIdOfMastScales(description);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Boolean CheckCheckListExecutionDetailDependencyRecords(int id)
        {
            try
            {
                // Inverted sense: true means no execution-detail rows use the checklist, and false
                // means at least one does.
                if (_dlCheckList.CheckCheckListExecutionDetailDependencyRecords(id) > 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool CheckCheckListProjectDependency(int checklistId)
        {
            try
            {
                // True when at least one project uses the checklist.
                if (_dlCheckList.CheckCheckListProjectDependencyRecords(checklistId) > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public List<Checklist> GetProjectObjectsChecklists(int userId, int clientId, int verticalId, long ProjectId)
        {
            try
            {
                List<Checklist> _lstChecklist = new List<Checklist>();
                // Rows are mapped to Checklist, with a null PIServiceTypeId becoming ProductId 0.
                // They are then grouped by Description, keeping the first row of each group. For
                // example, two rows described 'Fire' with IDs 3 and 9, in that order, yield only
                // ID 3.
                return _lstChecklist = _dlCheckList.GetProjectObjectsChecklists(userId, clientId, verticalId, ProjectId).Select(a => new Checklist()
                {
                    ID = a.ServiceTypeId,
                    Description = a.ServiceType,
                    ProductId = a.PIServiceTypeId != null ? (long)a.PIServiceTypeId : 0
                }).ToList().GroupBy(x => x.Description).Select(group => group.First()).ToList();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Get the group of list from the Repeat Answer ID:
        /// As already each dropdown or subform returns the same repeat answer id for Grouping. Fetch the Subforms only when required to avoid 
        /// unnecessary data loads
        /// </summary>
        /// <param name="agendamentorId">Master ID of the Execution Table to get Multiple Answers</param>
        /// <param name="parentId">Parent ID Of the Question to Get the Group Of new List</param>
        /// <param name="LevelOrder">LevelorderID is to get the List of repeat multiple</param>
        /// <returns></returns>
        public List<MultipleAnswer> GetGroupofListfromRepeatAnswerId(int agendamentorId, int parentId, int LevelOrder)
        {
            try
            {
                List<MultipleAnswer> lstanswer = new List<MultipleAnswer>();
                // The rows come from a direct ADO query in DLADOConnection, not from the checklist
                // data-layer object.
                DataTable dTable = new DLADOConnection().GetGroupofListfromRepeatAnswerId(agendamentorId, parentId, LevelOrder);

                if (dTable.Rows.Count > 0)
                {
                    // Each DBNull column falls back to an empty string or 0. An empty table skips
                    // this step, so callers get an empty list, not null.
                    lstanswer = dTable.AsEnumerable().Select(row => new LORLARIA.Entity.MultipleAnswer
                    {
                        RepeatQuestionId = row["RepeatQuestionId"] != DBNull.Value ? Convert.ToString(row["RepeatQuestionId"]) : "",
                        RepeatOrder = row["RepeatOrder"] != DBNull.Value ? Convert.ToInt32(row["RepeatOrder"]) : 0,
                        Counts = row["Counts"] != DBNull.Value ? Convert.ToInt32(row["Counts"]) : 0

                    }).ToList();
                }
                return lstanswer;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
