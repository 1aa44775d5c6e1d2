/*
 * Passes e-mail template requests to one DLEmailTemplate data-layer instance, adding a duplicate
 * check before saves and a not-found check before deletes. Reads return data-layer results
 * directly, and a save hands every template field to the data layer, which performs the write.
 * Every method passes WebFaultException<ExceptionContainer> on unchanged and turns any other
 * exception into a PIException; the delete method reports those with a dependency message in place
 * of the original error.
 */
using LORLARIA.Data;
using LORLARIA.Entity;
using PI_EmailTemplates = LORLARIA.Entity.PI_EmailTemplates;
using System.Collections.Generic;
using System.Text;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System;
namespace LORLARIA.Business
{
    /// <summary>
    /// Business rules for e-mail notification templates per client.
    /// </summary>
    public class BLEmailTemplate
    {
        /// <summary>
        /// Created in the constructor and used by every method of the instance.
        /// </summary>
        private readonly IDLPIEmailTemplates _IDLPIEmailTemplates;
        public BLEmailTemplate()
        {
            _IDLPIEmailTemplates = new DLEmailTemplate();
        }
        /// <summary>
        /// isStatic is passed to the data layer as a filter; rows are returned as data-layer
        /// entities without mapping.
        /// </summary>
        public List<PI_EmailTemplates> GetAllEmailTemplatesPaging(int ClientID, bool isStatic, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                // The data layer sets RecordCount through the ref parameter; paging and sorting
                // values are passed through without checks.
                return _IDLPIEmailTemplates.GetAllEmailTemplatesPaging(ClientID, isStatic, Search, jtStartIndex, jtPageSize, jtSorting, ref RecordCount);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetAllEmailTemplatesPaging");
            }
        }
        /// <summary>
        /// Product, UserGroup and Checklist are passed through as plain integers with no range
        /// check in this method.
        /// </summary>
        public long SaveEmailTemplateDetails(long ID, string languageCode, int clientId, int MailType, string Description, int Product, int UserGroup, int Checklist, string Subject, string NotificationType,string MailMessage, bool isFileAttachment)
        {
            try
            {
                // Duplicates are judged by mail type and description within the client, leaving
                // out the template's own ID.
                if (_IDLPIEmailTemplates.CheckDuplicateRecords(ID, MailType, Description, clientId) > 0)
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_DuplicateRecords", "Record already exists.. Please try another value"), "SaveEmailTemplateDetails");
                // The data layer performs the insert or update and returns the record's ID.
                return _IDLPIEmailTemplates.SaveEmailTemplateDetails(ID, languageCode, clientId, MailType, Description, Product, UserGroup, Checklist, Subject, NotificationType,MailMessage,isFileAttachment);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveEmailTemplateDetails");
            }
        }

        /// <summary>
        /// Both the client ID and the template ID go to the data layer, which decides how the
        /// lookup is scoped.
        /// </summary>
        public PI_EmailTemplates GetPIEmailTemplateDetails(int clientID, int emailTemplateID)
        {
            try
            {
                return _IDLPIEmailTemplates.GetPIEmailTemplateDetails(clientID, emailTemplateID);
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetPIEmailTemplateDetails");
            }
        }

        /// <summary>
        /// parentId is passed through as is, and the mail types come back without mapping.
        /// </summary>
        public List<EMailType> GetMailType(int parentId)
        {

            try
            {
                return _IDLPIEmailTemplates.GetMailType(parentId);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMailType");
            }

        }
        /// <summary>
        /// The code is found by mail type ID through GetEmailTemplateCodebyMailTypeId.
        /// </summary>
        public string GetMailTypeCodeByMailTypeId(long id)
        {

            try
            {
                return _IDLPIEmailTemplates.GetEmailTemplateCodebyMailTypeId(id);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // The tag names the description lookup, so faults from this method are logged
                // under that name.
                throw ExceptionContainer.PIException(ex, "GetMailTypeCodeByDescription");
            }

        }
        /// <summary>
        /// The description is passed as given, with no trimming or null check in this method.
        /// </summary>
        public string GetMailTypeCodeByDescription(string description)
        {

            try
            {
                return _IDLPIEmailTemplates.GetMailTypeCodeByDescription(description);

            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetMailTypeCodeByDescription");
            }

        }

        public bool DeleteDynamicEmailTemplate(long ID)
        {
            try
            {
                // Fully qualified because the PI_EmailTemplates alias above names the entity type,
                // while the delete works on the data-layer entity; this new instance is replaced
                // at once by the lookup result.
                LORLARIA.Data.PI_EmailTemplates objData = new LORLARIA.Data.PI_EmailTemplates();
                // A null result means no template with this ID exists and leads to the not-found
                // fault.
                objData = _IDLPIEmailTemplates.GetEmailTemplateById(ID);
                if (objData != null)
                {
                    // A missing template raises "Record not Found" as a WebFaultException, which
                    // passes through the first catch unchanged.
                    _IDLPIEmailTemplates.Remove(objData);
                    // True is returned only after Remove completes without throwing.
                    return true;
                }
                else
                    throw ExceptionContainer.PIException(Translation.GetString("Msg_RecordNotFound", "Record not Found"), "DeleteDynamicEmailTemplate");
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception)
            {
                // Any other failure, including one raised by Remove, is reported as a dependency
                // error.
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteDynamicEmailTemplate");
            }
        }
    }
}
