/*
 * Data access for client report templates stored in CH_tblRelatorioTemplate. The paged listing
 * left-joins each template to its product in PI_TblMasterServiceType and its checklist in
 * CH_tblMastserviceType, and filters by client and template type in the database. It then
 * searches, sorts and pages the loaded rows in memory. Inserts, updates and deletes go through the
 * inherited Repository methods. Two helpers support saving: a case-insensitive description
 * duplicate count, and a step that clears the IsDefault flag of another default template with the
 * same type, product and checklist.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using LORLARIA.Entity;
using System;
using System.ServiceModel;
using System.Web;

namespace LORLARIA.Data
{
    public class DLReportTemplate : Repository<CH_tblRelatorioTemplate>, IDLReportTemplate
    {
        #region CONSTRUCTOR And LOCAL VARIABLES

       
        #endregion

        #region CRUD Operation Section Start

        #region READ Begins

        /// <summary>
        /// The client's report templates with their product and checklist names; a non-empty
        /// searchReportType keeps only that template type, and Search matches the description,
        /// template, product or checklist, ignoring case. RecordCount is the total before paging.
        /// </summary>
        public List<ReportTemplate> GetAllClientReportTemplate(int clientId, string searchReportType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                // Both joins are left joins through DefaultIfEmpty, so a template without a
                // product or checklist is still listed, with Product or Checklist null; the
                // nullable casts let the int keys be compared with the templates' nullable foreign
                // keys.
                var templates = (from RT in context.CH_tblRelatorioTemplate
                                 join P in context.PI_TblMasterServiceType on RT.PIServiceTypeId equals (int?)P.PIServiceTypeId into PJ
                                 from P in PJ.DefaultIfEmpty()
                                 join C in context.CH_tblMastserviceType on RT.ID_CH_tblMastserviceType equals (int?)C.ServiceTypeId into CJ
                                 from C in CJ.DefaultIfEmpty()
                                 where RT.ClientID_CH_tblClientBasic == clientId
                                 select new ReportTemplate
                                 {
                                     RelatorioTemplateId = RT.RelatorioTemplateId,
                                     RelatorioTemplate = RT.RelatorioTemplate,
                                     Observation = RT.Observation,
                                     Description = RT.Description,
                                     PIServiceTypeId = RT.PIServiceTypeId,
                                     ID_CH_tblMastserviceType = RT.ID_CH_tblMastserviceType,
                                     ClientID_CH_tblClientBasic = RT.ClientID_CH_tblClientBasic,
                                     TemplateType = RT.TemplateType,
                                     IsDefault = RT.IsDefault,
                                     IsServiceTemplate = RT.IsServiceTemplate,
                                     IsReportVersion = RT.IsReportVersion,
                                     Product = P.Description,
                                     Checklist = C.ServiceType
                                 });

                // The type filter is added before ToList, so it runs in the database; everything
                // after ToList works on the loaded list.
                if (!string.IsNullOrEmpty(searchReportType))
                {
                    templates = templates.Where(a => a.TemplateType == searchReportType);
                }
                var list = templates.ToList();
                // A search made only of spaces is skipped. Otherwise the trimmed, lower-cased text
                // is looked for in four fields, with null fields read as empty, so searching "
                // Pump " matches a template whose product is "Water PUMP".
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    string search = Search.Trim().ToLower();
                    list = list.Where(a => (a.Description ?? string.Empty).ToLower().Contains(search)
                        || (a.RelatorioTemplate ?? string.Empty).ToLower().Contains(search)
                        || (a.Product ?? string.Empty).ToLower().Contains(search)
                        || (a.Checklist ?? string.Empty).ToLower().Contains(search)).ToList();
                }

                // The sort key is upper-cased, so "product desc" and "PRODUCT DESC" both sort by
                // product; a null key, an unknown key or "Description ASC" falls to the default
                // ascending sort by description.
                switch ((jtSorting ?? string.Empty).ToUpper())
                {
                    case "DESCRIPTION DESC":
                        list = list.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "RELATORIOTEMPLATE ASC":
                        list = list.OrderBy(a => a.RelatorioTemplate).ToList();
                        break;
                    case "RELATORIOTEMPLATE DESC":
                        list = list.OrderByDescending(a => a.RelatorioTemplate).ToList();
                        break;
                    case "PRODUCT ASC":
                        list = list.OrderBy(a => a.Product).ToList();
                        break;
                    case "PRODUCT DESC":
                        list = list.OrderByDescending(a => a.Product).ToList();
                        break;
                    case "CHECKLIST ASC":
                        list = list.OrderBy(a => a.Checklist).ToList();
                        break;
                    case "CHECKLIST DESC":
                        list = list.OrderByDescending(a => a.Checklist).ToList();
                        break;
                    case "TEMPLATETYPE ASC":
                        list = list.OrderBy(a => a.TemplateType).ToList();
                        break;
                    case "TEMPLATETYPE DESC":
                        list = list.OrderByDescending(a => a.TemplateType).ToList();
                        break;
                    default:
                        list = list.OrderBy(a => a.Description).ToList();
                        break;
                }

                // The count is taken after the search and before Skip and Take: with 45 matches,
                // start index 40 and page size 10, RecordCount is 45 and the last 5 rows are
                // returned.
                RecordCount = list.Count();
                return list.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        /// <summary>
        /// Returns the template with the given id, or null when none exists.
        /// </summary>
        public CH_tblRelatorioTemplate GetClientReportTemplateByID(long ID)
        {
            using (var context = new pidevEntities())
            {
                return context.CH_tblRelatorioTemplate.Where(a => a.RelatorioTemplateId == ID).FirstOrDefault();
            }
        }
        #endregion

        #region Create Begins

        /// <summary>
        /// To Insert New Report Template
        /// </summary>
        /// <param name="objReportTemplate"></param>
        /// <returns>RelatorioTemplateId</returns>
        public long InsertData(CH_tblRelatorioTemplate objReportTemplate)
        {
            
            Add(objReportTemplate);
            
            return objReportTemplate.RelatorioTemplateId;
        }
        #endregion

        #region Update Begins

        /// <summary>
        /// To update Report Template Data
        /// </summary>
        /// <param name="objReportTemplate"></param>
        /// <returns>RelatorioTemplateId</returns>
        public long UpdateData(CH_tblRelatorioTemplate objReportTemplate)
        {
            Update(objReportTemplate);
            return objReportTemplate.RelatorioTemplateId;
        }

        #endregion

        #region Delete Begins

        /// <summary>
        /// To delete Report Template Data
        /// </summary>
        /// <param name="ID"></param>
        public void DeleteClientReportTemplate(long ID)
        {
            // The template is looked up in a short-lived context that is disposed before the
            // entity is handed to the inherited Remove.
            CH_tblRelatorioTemplate objData = new CH_tblRelatorioTemplate();
            using (var context = new pidevEntities())
            {
                objData = context.CH_tblRelatorioTemplate.Where(l => l.RelatorioTemplateId == ID).FirstOrDefault();
            }
            Remove(objData);

        }

        #endregion

        #endregion CRUD Operation Section End
         
        #region Other Modules Interdependency Check
        /// <summary>
        /// Counts templates of any client whose description equals Desc ignoring case, leaving out
        /// the template with id ID so that an edited template does not count against itself; a
        /// non-zero result means another template already uses the description.
        /// </summary>
        public int CheckReportTemplateDuplicate(string Desc, long ID)
        {
            using (var context = new pidevEntities())
            {
                return context.CH_tblRelatorioTemplate.Where(a => a.Description.ToLower() == Desc.ToLower() && a.RelatorioTemplateId != ID).Count();
            }
          
        }
        /// <summary>
        /// Looks for another template marked default with the same type, product and checklist,
        /// excluding id, and if one is found sets its IsDefault to false and saves. Because
        /// FirstOrDefault is used, at most one such template changes per call, and the method
        /// returns true whether or not one was found.
        /// </summary>
        public bool GetReportTemplateTypeDefault(string templateType, int id, int productId, int? checklistId)
        {
            // A checklist id of 0 is turned into null before the query, so it is compared as no
            // checklist rather than as id 0.
            if (checklistId == 0)
            {
                checklistId = null;
            }
            CH_tblRelatorioTemplate objTemplate = new CH_tblRelatorioTemplate();
            using (var context = new pidevEntities())
            {
                objTemplate = context.CH_tblRelatorioTemplate.Where(l => l.TemplateType == templateType && l.IsDefault == true && l.PIServiceTypeId == productId && l.ID_CH_tblMastserviceType == checklistId && l.RelatorioTemplateId != id).FirstOrDefault();
                if (objTemplate != null)
                {
                    objTemplate.IsDefault = false;
                    context.SaveChanges();
                    return true;
                }            
            }
            return true;
        }

        #endregion

        #region Version Increament

       
        #endregion
    }
}
