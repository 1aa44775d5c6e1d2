/*
 * Extends the PI_EmailTemplates repository with paging, a save that takes every template field as
 * a separate argument, and lookups of mail types and template codes.
 */
using System.Collections.Generic;
using LORLARIA.Entity;
namespace LORLARIA.Data
{
    public interface IDLPIEmailTemplates : IRepository<PI_EmailTemplates>
    {
        /// <summary>
        /// This member, GetPIEmailTemplateDetails and GetMailType name their types through
        /// PI.Entity rather than the using directive, so they need not match the type that
        /// GetEmailTemplateById returns. RecordCount is out.
        /// </summary>
        List<PI.Entity.PI_EmailTemplates> GetAllEmailTemplatesPaging(int ClientID, bool isStatic, string Search, int jtStartIndex, int jtPageSize, string jtSorting, out long RecordCount);
        /// <summary>
        /// Product, UserGroup and Checklist are nullable, so callers may pass null for them.
        /// </summary>
        long SaveEmailTemplateDetails(long ID, string languageCode, int clientId, int MailType, string Description, int? Product, int? UserGroup, int? Checklist, string Subject, string NotificationType, string MailMessage, bool isFileAttachment);
        PI.Entity.PI_EmailTemplates GetPIEmailTemplateDetails(int clientID, long emailTemplateID);
        int CheckDuplicateRecords(long Id, int mailType, string description, int clientId);
        List<PI.Entity.EMailType> GetMailType(int parentId);
        string GetMailTypeCodeByDescription(string description);
        string GetEmailTemplateCodebyMailTypeId(long id);
        PI_EmailTemplates GetEmailTemplateById(long emailTemplateId);
    }
}
