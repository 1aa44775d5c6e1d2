/*
 * Data access for service communication templates: each method opens its own pidevEntities context
 * for one query and disposes it before returning. Uniqueness checks decide whether a template may
 * be saved. A dependency count reports how many completed jobs refer to a template. Lookups return
 * either the entity or a ServiceCommunicationTemplate projection. The paging method loads all
 * joined rows, filters them by search text in memory, records the total and then slices out one
 * page. Deletion reads the entity in one context and then passes it to the inherited Remove.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public class DLServiceCommunicationTemplate : Repository<PI_ServiceCommunicationTemplate>, IDLServiceCommunicationTemplate
    {
        /// <summary>
        /// Returns true when no existing row clashes and false on a clash; any type other than the
        /// two recognised strings also yields false.
        /// </summary>
        public bool CheckServiceCommunication(ServiceCommunicationTemplate svt, string type)
        {
            using (pidevEntities db = new pidevEntities())
            {
                if (type == "notificationname")
                {
                    if (db.PI_ServiceCommunicationTemplate.Where(q => q.TemplateDescription == svt.TemplateDescription).Count() > 0)
                    {
                        return false;
                    }
                    return true;
                }
                else if (type == "notificationcriteria")
                {
                    // A clash needs all five fields to be equal at once, so a row with the same
                    // condition field and 30 interval days but a different email template counts
                    // as distinct.
                    if (db.PI_ServiceCommunicationTemplate.Where(q => q.ConditionField == svt.ConditionField && q.IntervalDays == svt.IntervalDays &&
                   q.ID_PI_EmailTemplates == svt.ID_PI_EmailTemplates && q.RelatorioTemplateId_CH_tblRelatorioTemplate == svt.RelatorioTemplateId_CH_tblRelatorioTemplate && q.ID_PI_EntityType == svt.ID_PI_EntityType).Count() > 0)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Counts the PI_Jobs_Completed rows that point at the template; zero means no job has
        /// referenced it.
        /// </summary>
        public int CheckServiceTemplateDependencyRecord(long ID)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    return db.PI_Jobs_Completed.Where(a => a.ID_PI_ServiceCommunicationTemplate == ID).Count();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public void DeleteCommunicationTemplate(long ID)
        {
            var l = new PI_ServiceCommunicationTemplate();
            using (pidevEntities db = new pidevEntities())
            {
                // FirstOrDefault yields null when no row has this ID; Remove receives an object
                // read in a context that has already been disposed.
                l = db.PI_ServiceCommunicationTemplate.Where(q => q.ID == ID).FirstOrDefault();
            }
            Remove(l);
        }

        public List<ServiceCommunicationTemplate> GetAllNotificationListPaging(string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            try
            {
                using (pidevEntities db = new pidevEntities())
                {
                    var list = new List<ServiceCommunicationTemplate>();
                    // Inner joins keep only templates whose report template and email template
                    // both exist, and the whole result is materialised before searching.
                    list = db.PI_ServiceCommunicationTemplate
                        .Join(db.CH_tblRelatorioTemplate, SCT => SCT.RelatorioTemplateId_CH_tblRelatorioTemplate, RT => RT.RelatorioTemplateId, (SCT, RT) => new { SCT, RT })
                        .Join(db.PI_EmailTemplates, EMT => EMT.SCT.ID_PI_EmailTemplates, EMT => EMT.ID, (a, EMT) => new ServiceCommunicationTemplate
                        {
                            ID = a.SCT.ID,
                            TemplateDescription = a.SCT.TemplateDescription,
                            EmailTemplates = EMT.Description,
                            RelatorioTemplate = a.RT.Description
                        })
                        .ToList();
                    if (!string.IsNullOrEmpty(Search))
                    {
                        // Case-insensitive substring match on any of the three display columns, so
                        // "Welcome" matches the description "welcome mail".
                        list = list.Where(EB => EB.TemplateDescription.ToLower().Contains(Search.ToLower()) || EB.EmailTemplates.ToLower().Contains(Search.ToLower()) || EB.RelatorioTemplate.ToLower().Contains(Search.ToLower())).ToList();
                    }
                    // RecordCount holds the filtered total before paging so a caller can work out
                    // the page count; with start 20 and size 10 the result holds items 21 to 30.
                    RecordCount = list.Count();
                    return list.Skip(jtStartIndex).Take(jtPageSize).ToList();

                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public PI_ServiceCommunicationTemplate GetCommunicationById(long ID)
        {
            var l = new PI_ServiceCommunicationTemplate();
            using (pidevEntities db = new pidevEntities())
            {
                // Becomes null when no row has the ID, replacing the new instance created above.
                l = db.PI_ServiceCommunicationTemplate.Where(a => a.ID == ID).FirstOrDefault();
            }
            return l;
        }

        public ServiceCommunicationTemplate GetServiceCommunication(long id)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // MailSentCount counts the template's completed jobs within the same query.
                var item = db.PI_ServiceCommunicationTemplate.Where(SCT => SCT.ID == id)
                            .Select(SCT => new ServiceCommunicationTemplate()
                            {
                                ID = SCT.ID,
                                ID_BUSINESSVERTICALS = SCT.ID_BUSINESSVERTICALS,
                                TemplateDescription = SCT.TemplateDescription,
                                ConditionField = SCT.ConditionField,
                                IntervalDays = SCT.IntervalDays,
                                ID_PI_EmailTemplates = SCT.ID_PI_EmailTemplates,
                                RelatorioTemplateId_CH_tblRelatorioTemplate = SCT.RelatorioTemplateId_CH_tblRelatorioTemplate,
                                Active = SCT.Active,
                                CreatedUserId = SCT.CreatedUserId,
                                CreatedDate = SCT.CreatedDate,
                                ModifieidUserId = SCT.ModifieidUserId,
                                ModifiedDate = SCT.ModifiedDate,
                                IsResend = SCT.IsResend,
                                MailSentCount = SCT.PI_Jobs_Completed.Count(),
                            }).FirstOrDefault();
                // A missing ID yields an empty ServiceCommunicationTemplate rather than null, so
                // callers always get an object.
                if (item == null) item = new ServiceCommunicationTemplate();
                return item;
            }
        }
    }
}
