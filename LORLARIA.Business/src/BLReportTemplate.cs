/*
 * Business layer for report templates: it lists and reads templates through a DLReportTemplate
 * instance, saves them together with a version record, and deletes them with their versions and
 * mappings. Saving checks for a duplicate description and copies the entity onto a fetched or new
 * data row. It calls GetReportTemplateTypeDefault when the template is marked default, then
 * updates or inserts and hands the stored template path to BLReportTemplateVersion, which decides
 * whether a new version number is needed. Deleting runs inside a TransactionScope, so its removals
 * are committed only when Complete is reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using LORLARIA.Data;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;
using System.Transactions;

namespace LORLARIA.Business
{
    public class BLReportTemplate
    {
        private readonly IDLReportTemplate _IDLReportTemplate;

        public BLReportTemplate()
        {
            _IDLReportTemplate = new DLReportTemplate();
        }

        /// <summary>
        /// Paging, sorting and counting are done by the data layer, and this method only maps each
        /// returned row, so RecordCount is whatever the data layer sets. Product and Checklist are
        /// mapped here but not by GetClientReportTemplateByID.
        /// </summary>
        public List<LORLARIA.Entity.ReportTemplate> GetAllClientReportTemplate(int clientId, string searchReportType, string Search, int jtStartIndex, int jtPageSize, string jtSorting,  ref long RecordCount)
        {
            try
            {
                return _IDLReportTemplate.GetAllClientReportTemplate(clientId,searchReportType, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount).Select(a => new LORLARIA.Entity.ReportTemplate
                {
                    RelatorioTemplateId = a.RelatorioTemplateId,
                    RelatorioTemplate = a.RelatorioTemplate,
                    Observation = a.Observation,
                    Description = a.Description,
                    Product= a.Product,
                    Checklist=a.Checklist,
                     TemplateType = a.TemplateType,
                     IsDefault=a.IsDefault,
                     IsServiceTemplate = a.IsServiceTemplate,
                     IsReportVersion = a.IsReportVersion
                }).ToList();

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllClientReportTemplate");
            }
        }

        /// <summary>
        /// Rejects IDs of 0 or below. A missing row makes the property reads throw, which the
        /// general catch wraps. The single-template view carries the service type, output, answer
        /// type and bookmark fields that the list leaves out.
        /// </summary>
        public LORLARIA.Entity.ReportTemplate GetClientReportTemplateByID(long ID)
        {
            try
            {
                if (ID > 0)
                {
                    var objClientReportTemplate = _IDLReportTemplate.GetClientReportTemplateByID(ID);

                    return new LORLARIA.Entity.ReportTemplate
                    {
                        RelatorioTemplateId = objClientReportTemplate.RelatorioTemplateId,
                        RelatorioTemplate = objClientReportTemplate.RelatorioTemplate,
                        Observation = objClientReportTemplate.Observation,
                        Description = objClientReportTemplate.Description,
                        IsDefault=objClientReportTemplate.IsDefault,
                        PIServiceTypeId=objClientReportTemplate.PIServiceTypeId,
                        ID_CH_tblMastserviceType=objClientReportTemplate.ID_CH_tblMastserviceType,
                        TemplateType = objClientReportTemplate.TemplateType,
                        OutputType = objClientReportTemplate.OutputType,
                        IsServiceTemplate = objClientReportTemplate.IsServiceTemplate,
                        AnswerType = objClientReportTemplate.AnswerType,
                        DefaultBookMarkValue = objClientReportTemplate.DefaultBookMarkValue,
                        IsReportVersion = objClientReportTemplate.IsReportVersion
                    };
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("msg_InvalidClientReportTemplateID", "Invalid ClientReportTemplate ID"), "GetClientReportTemplateByID");
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetClientReportConfigByID");
            }

        }
        /// <summary>
        /// Saves a template and returns its ID. reportVersionId receives what
        /// SaveReportTemplateVersion returns, which is the existing version's ID when the template
        /// path has not changed. The duplicate check runs first, so a rejected save writes nothing.
        /// </summary>
        public long SaveReportTemplate(LORLARIA.Entity.ReportTemplate objReportTemplate, ref long reportVersionId)
        {
            
            try
            {
                // Any count above 0 from the duplicate check on Description stops the save before
                // any write.
                if (_IDLReportTemplate.CheckReportTemplateDuplicate(objReportTemplate.Description, objReportTemplate.RelatorioTemplateId) > 0)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveReportTemplate");
                }

                // The version helper is created per call and used only after the template row is
                // written, in either branch.
                var blversion = new BLReportTemplateVersion();

                var objReportingTemplate = _IDLReportTemplate.GetClientReportTemplateByID(objReportTemplate.RelatorioTemplateId);

                if (objReportingTemplate == null)
                {
                    objReportingTemplate = new LORLARIA.Data.CH_tblRelatorioTemplate();

                }
                objReportingTemplate.RelatorioTemplateId = objReportTemplate.RelatorioTemplateId;
                // RelatorioTemplate is the value later stored as the version's
                // DocumentTemplatePath, so changing it is what produces a new version number.
                objReportingTemplate.RelatorioTemplate = objReportTemplate.RelatorioTemplate;
                objReportingTemplate.Observation = objReportTemplate.Observation;
                objReportingTemplate.Description = objReportTemplate.Description;

                objReportingTemplate.PIServiceTypeId = objReportTemplate.PIServiceTypeId;
                objReportingTemplate.ID_CH_tblMastserviceType = objReportTemplate.ID_CH_tblMastserviceType;
                objReportingTemplate.OutputType = objReportTemplate.OutputType;

                objReportingTemplate.IsDefault = objReportTemplate.IsDefault;

                objReportingTemplate.TemplateType = objReportTemplate.TemplateType;
                objReportingTemplate.IsServiceTemplate = objReportTemplate.IsServiceTemplate;
                objReportingTemplate.ClientID_CH_tblClientBasic = objReportTemplate.ClientID_CH_tblClientBasic;
                objReportingTemplate.AnswerType = objReportTemplate.AnswerType;
                objReportingTemplate.IsReportVersion = objReportTemplate.IsReportVersion;
                // When the saved template is the default, the existing default is cleared after the
                // fields are copied and before the insert or update. Service type IDs that are not
                // set are passed as 0. Its return value is not used.
                if (objReportingTemplate.IsDefault)
                    _IDLReportTemplate.GetReportTemplateTypeDefault(objReportingTemplate.TemplateType, objReportingTemplate.RelatorioTemplateId, objReportingTemplate.PIServiceTypeId.GetValueOrDefault(0), objReportingTemplate.ID_CH_tblMastserviceType.GetValueOrDefault(0));

                // The branch follows the incoming ID: above 0 updates, otherwise inserts. An ID
                // above 0 with no stored row still updates a fresh object.
                if (objReportingTemplate.RelatorioTemplateId > 0)
                {

                    // ModifiedDate is set here, so GetValueOrDefault in the version call below
                    // gets this timestamp, not DateTime.MinValue.
                    objReportingTemplate.ModifiedDate = DateTime.Now;
                    objReportingTemplate.ModifierUserId = objReportTemplate.ModifierUserId;
                    _IDLReportTemplate.Update(objReportingTemplate);
                    // The template write and the version write are separate calls with no
                    // transaction in this method; the version is saved only after Update returns.
                    reportVersionId = blversion.SaveReportTemplateVersion(objReportingTemplate.RelatorioTemplateId, objReportingTemplate.RelatorioTemplate, objReportingTemplate.ModifiedDate.GetValueOrDefault(), objReportingTemplate.ModifierUserId);
                }
                else
                {
                    objReportingTemplate.CreationDate = DateTime.Now;
                    objReportingTemplate.CreatorUserId = objReportTemplate.CreatorUserId;
                    _IDLReportTemplate.InsertData(objReportingTemplate);
                    // The version row takes RelatorioTemplateId as it stands after InsertData, so
                    // it gets whatever ID the insert leaves on the object.
                    reportVersionId = blversion.SaveReportTemplateVersion(objReportingTemplate.RelatorioTemplateId, objReportingTemplate.RelatorioTemplate, objReportingTemplate.CreationDate.GetValueOrDefault(), objReportingTemplate.CreatorUserId);
                }
                return objReportingTemplate.RelatorioTemplateId;
            }


            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveReportTemplate");
            }
        }


        /// <summary>
        /// Returns true only after the template row is removed and the scope completed; an unknown
        /// ID throws Record not Found.
        /// </summary>
        public bool DeleteReportTemplate(int ID)
        {
            try
            {
                // Leaving this scope through any throw, before Complete is called, rolls back the
                // work done inside it.
                using (var scope = new TransactionScope())
                {
                LORLARIA.Data.CH_tblRelatorioTemplate objClientReportTemplate = new LORLARIA.Data.CH_tblRelatorioTemplate();
                var version = new BLReportTemplateVersion();

                var blMapping = new BLReportMapping();
                // Versions and mappings are removed first so the template row has no dependents
                // when it is removed. DeleteReportTemplateVersion also returns true when no
                // version exists.
                version.DeleteReportTemplateVersion(ID);

                blMapping.DeleteTemplateMappingItems(ID);
                // The row is looked up only after the dependents are gone. For an unknown ID the
                // cleared versions and mappings are rolled back when "Record not Found"
                // is thrown.
                objClientReportTemplate = _IDLReportTemplate.GetClientReportTemplateByID(ID);

                if (objClientReportTemplate != null)
                {
                    _IDLReportTemplate.Remove(objClientReportTemplate);
                    scope.Complete();
                    return true;
                }
                else
                {
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteReportTemplate");
                }
                }
            }

            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                // Every other failure, whichever step raised it, is reported as the dependency
                // message, and the original exception is not passed on.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteReportTemplate");
            }
        }
    }
}
