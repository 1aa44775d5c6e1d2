using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    /// <summary>
    /// Purpose : To operate the Procedures fro PIE-mail Templates.
    /// </summary>
    public interface IDLPIEmailTemplates : IRepository<PI_EmailTemplates>
    {
        List<LORLARIA.Entity.PI_EmailTemplates> GetAllEmailTemplatesPaging(int ClientID, bool isStatic, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        /// <summary>
        /// Method Name : SaveEmailTemplateDetails() To Save the List Of EmailTemplate.
        /// Purpose : To Save the List Of EmailTemplate.
        /// Parameters : ID,languageCode,clientId,MailType,Description,Product,UserGroup,Checklist,Subject,NotificationType,MailMessage,isFileAttachment
        /// </summary>
        long SaveEmailTemplateDetails(long ID, string languageCode, int clientId, int MailType, string Description, int? Product, int? UserGroup, int? Checklist, string Subject, string NotificationType, string MailMessage, bool isFileAttachment);
        /// <summary>
        /// Method Name : GetPIEmailTemplateDetails() To Get the List Of GetPIEmailTemplateDetails.
        /// Purpose : To Get the List Of GetPIEmailTemplateDetails.
        /// Parameters : ID,clientID
        /// </summary>
        LORLARIA.Entity.PI_EmailTemplates GetPIEmailTemplateDetails(int clientID, long emailTemplateID);
        /// <summary>
        /// Method Name : GetEmailTemplateCodebyMailTypeId() To Get the EmailTemplate.
        /// Purpose : To Get the EmailTemplate.
        /// Parameters : id
        /// </summary>
        string GetEmailTemplateCodebyMailTypeId(long id);
        /// <summary>
        /// Method Name : CheckDuplicateRecords() To Check Duplicate Records.
        /// Purpose : To Check Duplicate Records.
        /// Parameters : id, mailType, description, clientId
        /// </summary>
        int CheckDuplicateRecords(long id, int mailType, string description, int clientId);
        /// <summary>
        /// Method Name : GetMailType() To Get the MailType.
        /// Purpose : To Get the MailType.
        /// Parameters : parentId
        /// </summary>
        List<EMailType> GetMailType(int parentId);
        /// <summary>
        /// Method Name : GetMailTypeCodeByDescription() To Get the MailType.
        /// Purpose : To Get the MailType.
        /// Parameters : description
        /// </summary>
        string GetMailTypeCodeByDescription(string description);
        /// <summary>
        /// Method Name : GetEmailTemplateById() To Get the Template Object For Getting The Path of the File.
        /// Purpose : To Get the Template Object For Getting The Path of the File.
        /// Parameters : templateId
        /// </summary>
        PI_EmailTemplates GetEmailTemplateById(long templateId);

    }
    /// <summary>
    /// Data access for e-mail templates and mail types. Each method opens its own context.
    /// </summary>
    public class DLEmailTemplate : Repository<PI_EmailTemplates>, IDLPIEmailTemplates
    {
        /// <summary>
        /// Method Name : GetAllEmailTemplatesPaging() To Get one page of the client's EmailTemplates.
        /// Purpose : To list the templates whose mail type is static (isStatic true) or not, with the
        /// mail type code and the product and checklist names; Search matches the description.
        /// </summary>
        public List<LORLARIA.Entity.PI_EmailTemplates> GetAllEmailTemplatesPaging(int ClientID, bool isStatic, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                IEnumerable<LORLARIA.Entity.PI_EmailTemplates> lstTemplates = (from a in objEntity.PI_EmailTemplates
                        join b in objEntity.PI_MailType on a.ID_PI_MailType equals b.ID
                        where a.ClientID == ClientID && b.IsStatic == isStatic
                        select new LORLARIA.Entity.PI_EmailTemplates()
                        {
                            ID = a.ID,
                            ClientID = a.ClientID,
                            Description = a.Description,
                            LanguageCode = a.LanguageCode,
                            MAIL_SUBJECT = a.MAIL_SUBJECT,
                            PIServiceTypeId_PI_TblMasterServiceType = a.PIServiceTypeId_PI_TblMasterServiceType,
                            ServiceTypeId_CH_tblMastserviceType = a.ServiceTypeId_CH_tblMastserviceType,
                            FileAttachment = a.FileAttachment,
                            NotificationType = a.NotificationType,
                            ID_PI_MailType = a.ID_PI_MailType,
                            Id_PI_EntityType = a.Id_PI_EntityType,
                            ID_PI_UserGroup = a.ID_PI_UserGroup,
                            Code = b.EmailTemplateCode,
                            Product = a.PI_TblMasterServiceType.Description,
                            Checklist = a.CH_tblMastserviceType.ServiceType,
                            isStatic = isStatic
                        }).ToList();
                if (!string.IsNullOrWhiteSpace(Search))
                {
                    lstTemplates = lstTemplates.Where(a => a.Description != null && a.Description.ToLower().Contains(Search.ToLower())).ToList();
                }
                switch (jtSorting)
                {
                    case "Description DESC": lstTemplates = lstTemplates.OrderByDescending(a => a.Description).ToList(); break;
                    case "Code ASC": lstTemplates = lstTemplates.OrderBy(a => a.Code).ToList(); break;
                    case "Code DESC": lstTemplates = lstTemplates.OrderByDescending(a => a.Code).ToList(); break;
                    default: lstTemplates = lstTemplates.OrderBy(a => a.Description).ToList(); break;
                }
                RecordCount = lstTemplates.Count();
                return lstTemplates.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }
        /// <summary>
        /// Method Name : GetPIEmailTemplateDetails() To Get PIEmailTemplate Value.
        /// Purpose : To Get PIEmailTemplate Value.
        /// Parameters : ID, clientID
        /// </summary>
        public LORLARIA.Entity.PI_EmailTemplates GetPIEmailTemplateDetails(int clientID,long emailTemplateID)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // The inner join means a template whose mail type row is missing returns null, the
                // same as a template that does not exist.
                return (from a in objEntity.PI_EmailTemplates
                        join b in objEntity.PI_MailType on a.ID_PI_MailType equals b.ID
                        where a.ClientID == clientID && a.ID == emailTemplateID
                        orderby a.Description
                        select new LORLARIA.Entity.PI_EmailTemplates()
                        {
                            // A new detached object is built here so that Code can be filled from
                            // the mail type's EmailTemplateCode.
                            ID = a.ID,
                            ClientID = a.ClientID,
                            Description = a.Description,
                            LanguageCode = a.LanguageCode,
                            MAIL_MESSAGE = a.MAIL_MESSAGE,
                            MAIL_SUBJECT = a.MAIL_SUBJECT,
                            PIServiceTypeId_PI_TblMasterServiceType = a.PIServiceTypeId_PI_TblMasterServiceType,
                            ServiceTypeId_CH_tblMastserviceType = a.ServiceTypeId_CH_tblMastserviceType,
                            FileAttachment = a.FileAttachment,
                            NotificationType = a.NotificationType,
                            ID_PI_MailType = a.ID_PI_MailType,
                            Id_PI_EntityType = a.Id_PI_EntityType,
                            Code = b.EmailTemplateCode,
                            ID_PI_UserGroup = a.ID_PI_UserGroup
                        }).FirstOrDefault();
            }
        }
        /// <summary>
        /// Method Name : SaveEmailTemplateDetails() To update/Save PIEmailTemplate values.
        /// Purpose : To update/Save PIEmailTemplate values.
        /// Parameters : 
        /// LanguageName for LanguageCode.
        /// </summary>
        public long SaveEmailTemplateDetails(long ID, string languageCode, int clientId, int MailType, string Description, int? Product, int? UserGroup, int? Checklist, string Subject, string NotificationType, string MailMessage,bool isFileAttachment)
        {
                using (LORLARIA.Data.pidevEntities objEntity = new LORLARIA.Data.pidevEntities())
                {
                    PI_EmailTemplates obj = new PI_EmailTemplates();

                    //For Numeric null values
                    if (Product == 0) { Product = null; }
                    // 0 arrives from the UI as "nothing selected" and is stored as null, so no
                    // foreign key points at a row with ID 0.
                    if (Checklist == 0) { Checklist = null; }
                    if (UserGroup == 0) { UserGroup = null; }
                    // Every field is set from the parameters, so an update replaces the stored
                    // values instead of merging with them.
                    obj.ID_PI_MailType = MailType;
                    obj.LanguageCode = languageCode;
                    obj.Description = Description;
                    obj.ServiceTypeId_CH_tblMastserviceType = Checklist;
                    obj.PIServiceTypeId_PI_TblMasterServiceType = Product;
                    obj.NotificationType = NotificationType;
                    obj.MAIL_MESSAGE = MailMessage;
                    obj.MAIL_SUBJECT = Subject;
                    obj.ClientID = clientId;
                    obj.FileAttachment = isFileAttachment;
                    obj.ID_PI_UserGroup = UserGroup;
                    //Update & Save
                    if (ID > 0)
                    {
                        // An update sends a new object carrying the existing ID; the entity type
                        // link, which no parameter carries, is read back from the stored row.
                        obj.ID = ID;
                        obj.Id_PI_EntityType = objEntity.PI_EmailTemplates.Where(a => a.ID == ID).Select(a => a.Id_PI_EntityType).FirstOrDefault();
                        Update(obj);
                    }
                    else
                    {
                        Add(obj);
                    }
                    // For an update this is the ID that was passed in. For an insert it is the ID
                    // the entity holds after Add.
                    return obj.ID;
                }
        }
        /// <summary>
        /// Method Name : GetEmailTemplateCodebyMailTypeId() To Get the EmailTemplate.
        /// Purpose : To Get the EmailTemplate.
        /// Parameters : id
        /// </summary>
        public string GetEmailTemplateCodebyMailTypeId(long id)
        {
                using (LORLARIA.Data.pidevEntities objEntity = new LORLARIA.Data.pidevEntities())
                {
                    // Despite the name, id is a PI_MailType ID. Returns null when no mail type
                    // matches.
                    return objEntity.PI_MailType.Where(a => a.ID == id).Select(a => a.EmailTemplateCode).FirstOrDefault();
                }
        }
        /// <summary>
        /// Method Name : CheckDuplicateRecords() To Check the Duplicate Records.
        /// Purpose : To Check the Duplicate Records.
        /// Parameters : id, mailType, description, clientId
        /// </summary>
        public int CheckDuplicateRecords(long id, int mailType, string description, int clientId)
        {
            using (LORLARIA.Data.pidevEntities objEntity = new LORLARIA.Data.pidevEntities())
            {
                // Counts other templates of the same client with the same description and mail
                // type; the record with the given id is left out. Pass 0 for a new record. Any
                // count above 0 means a duplicate.
                return (from a in objEntity.PI_EmailTemplates
                        join b in objEntity.PI_MailType on a.ID_PI_MailType equals b.ID
                        where a.Description == description && b.ID == mailType && a.ID != id && a.ClientID == clientId
                        select a).Count();
            }
        }
        /// <summary>
        /// Method Name : GetMailType() To Get EMailType list for MailType
        /// Purpose : To Get EMailType list for MailType
        /// </summary>
        public List<EMailType> GetMailType(int parentId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                List<EMailType> lookUp = new List<EMailType>();
                var query = objEntity.PI_MailType.Select(a => a).AsQueryable();
                // parentId 0 returns non-static mail types and 1 returns static ones. Any other
                // value applies no filter and returns all of them.
                if (parentId == 0)
                {
                    query = query.Where(a => a.IsStatic == false);
                }
                else if (parentId == 1)
                {
                    query = query.Where(a => a.IsStatic == true);
                }

                // Results are sorted by description for display.
                return query.OrderBy(MT => MT.Description).Select(MT => new EMailType { ID = MT.ID, Description = MT.Description }).ToList();

            }
        }
        /// <summary>
        /// Method Name : GetMailTypeCodeByDescription() To Get the EmailTemplateCode of a MailType
        /// Purpose : To Get the EmailTemplateCode of a MailType by its description
        /// </summary>
        public string GetMailTypeCodeByDescription(string description)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns the first match's code, or null when no mail type has this exact
                // description.
                return (objEntity.PI_MailType.Where(a => a.Description == description).Select(a => a.EmailTemplateCode).FirstOrDefault());
            }
        }
        /// <summary>
        /// Method Name : GetEmailTemplateById() To Get the Template Object For Getting The Path of the File.
        /// Purpose : To Get the Template Object For Getting The Path of the File.
        /// Parameters : templateId
        /// </summary>
        public PI_EmailTemplates GetEmailTemplateById(long templateId)
        {
            using (pidevEntities objEntity = new pidevEntities())
            {
                // Returns null when no template has this ID.
                return objEntity.PI_EmailTemplates.Where(a => a.ID == templateId).FirstOrDefault();
            }
        }
    }
}
