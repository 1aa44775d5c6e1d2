/*
 * Provides data access for a client's report configurations, which pair a report format with an
 * optional product and an optional checklist. The paged list is read from the database for one
 * client, then searched, sorted and paged in memory. Single reads, deletes, duplicate checks and
 * the format list each open their own context and dispose it before returning. Insert, update and
 * delete go through the base repository's Add, Update and Remove. The two duplicate checks return
 * counts, so a caller can treat any value above zero as a clash before saving.
 */
using CH.Business.BusinessComponent;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace LORLARIA.Data
{
    public class DLReportConfiguration : Repository<PI_ClientReportsConfig>, IDLReportConfiguration
    {
        /// <summary>
        /// The client's report configurations with their format, product and checklist names;
        /// Search matches any of the three names, ignoring case. RecordCount is the total after the
        /// search, before paging.
        /// </summary>
        public List<ReportConfiguration> GetAllClientReportConfig(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Product and checklist are left joins through DefaultIfEmpty, so a configuration
                // with no product or checklist still appears, with a null Product or Checklist
                // name. The report format is an inner join, so a configuration whose format row is
                // missing is left out. The casts to int? let the joins compare against the
                // nullable foreign key columns.
                var reportConfigs = (from RC in context.PI_ClientReportsConfig
                                     join RF in context.ReportFormats on RC.ID_ReportFormats equals RF.ID
                                     join P in context.PI_TblMasterServiceType on RC.PIServiceTypeId_PI_TblMasterServiceType equals (int?)P.PIServiceTypeId into PJ
                                     from P in PJ.DefaultIfEmpty()
                                     join C in context.CH_tblMastserviceType on RC.ServiceTypeId_CH_tblMastserviceType equals (int?)C.ServiceTypeId into CJ
                                     from C in CJ.DefaultIfEmpty()
                                     where RC.ClientID == clientId
                                     select new ReportConfiguration
                                     {
                                         ID = RC.ID,
                                         ClientID = RC.ClientID,
                                         ID_ReportFormats = RC.ID_ReportFormats,
                                         IsDefault = RC.IsDefault,
                                         PIServiceTypeId_PI_TblMasterServiceType = RC.PIServiceTypeId_PI_TblMasterServiceType,
                                         ServiceTypeId_CH_tblMastserviceType = RC.ServiceTypeId_CH_tblMastserviceType,
                                         ReportFormat = RF.Description,
                                         Product = P.Description,
                                         Checklist = C.ServiceType
                                     }).ToList();

                // The Trim test also skips a term made only of spaces, which would otherwise match
                // every row.
                if (!string.IsNullOrEmpty(Search) && Search.Trim() != string.Empty)
                {
                    // Null names are read as empty strings, so a row without a product can still
                    // match on its format or checklist and does not throw. The term is trimmed
                    // first, so " pdf " finds a format named "PDF Report".
                    reportConfigs = reportConfigs.Where(a => (a.ReportFormat ?? string.Empty).ToLower().Contains(Search.Trim().ToLower())
                        || (a.Product ?? string.Empty).ToLower().Contains(Search.Trim().ToLower())
                        || (a.Checklist ?? string.Empty).ToLower().Contains(Search.Trim().ToLower())).ToList();
                }

                // The sort key is upper-cased before matching, so "product asc" and "Product ASC"
                // pick the same case. A null key becomes empty and falls to the default. There is
                // no "REPORTFORMAT ASC" case, but the default gives that order anyway.
                switch ((jtSorting ?? string.Empty).ToUpper())
                {
                    case "REPORTFORMAT DESC":
                        reportConfigs = reportConfigs.OrderByDescending(a => a.ReportFormat).ToList();
                        break;
                    case "PRODUCT ASC":
                        reportConfigs = reportConfigs.OrderBy(a => a.Product).ToList();
                        break;
                    case "PRODUCT DESC":
                        reportConfigs = reportConfigs.OrderByDescending(a => a.Product).ToList();
                        break;
                    case "CHECKLIST ASC":
                        reportConfigs = reportConfigs.OrderBy(a => a.Checklist).ToList();
                        break;
                    case "CHECKLIST DESC":
                        reportConfigs = reportConfigs.OrderByDescending(a => a.Checklist).ToList();
                        break;
                    default:
                        reportConfigs = reportConfigs.OrderBy(a => a.ReportFormat).ToList();
                        break;
                }

                RecordCount = reportConfigs.Count();
                // For example, 14 matches with start 10 and size 10 return 4 rows, with
                // RecordCount set to 14.
                return reportConfigs.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        public PI_ClientReportsConfig GetClientReportConfigByID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                // Returns null when no row has this ID.
                return context.PI_ClientReportsConfig.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        public long InsertData(PI_ClientReportsConfig objReportConfig)
        {
            Add(objReportConfig);
            return objReportConfig.ID;
        }
        public long UpdateData(PI_ClientReportsConfig objReportConfig)
        {
            Update(objReportConfig);
            return objReportConfig.ID;
        }

        /// <summary>
        /// Loaded in a separate context disposed before Remove; a missing ID passes null on.
        /// </summary>
        public void DeleteClientReportConfig(long ID)
        {
            var obj = new PI_ClientReportsConfig();
            using (pidevEntities context = new pidevEntities())
            {
                obj = context.PI_ClientReportsConfig.Where(l => l.ID == ID).FirstOrDefault();
            }
            Remove(obj);     
        }

        /// <summary>
        /// A product or checklist id of 0 is read as none, so it matches rows where that column is
        /// null. Only rows of the same client are compared.
        /// </summary>
        public int CheckDuplicateRecords(long ID, long reportFormatId, long? productId, long? checklistId, int clientId)
        {
            // Both 0 and null therefore mean no product here. Saving with 0 and with null checks
            // against the same rows.
            if (productId == 0)
            {
                productId = null;
            }
            if (checklistId == 0)
            {
                checklistId = null;
            }

            using (var context = new pidevEntities())
            { 
                // A duplicate is another row of the same client with the same report format, product and checklist.
                return context.PI_ClientReportsConfig.Where(a => a.ID_ReportFormats == reportFormatId && a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ServiceTypeId_CH_tblMastserviceType == checklistId  && a.ID != ID && a.ClientID == clientId ).OrderBy(a => a.ID).Count();               
            }
        }

        /// <summary>
        /// Counts other default configurations for this client with the same product and checklist,
        /// with 0 treated as none; the report format is not compared.
        /// </summary>
        public int CheckDuplicateRecordsForDefault(long ID, long? productId, long? checklistId, int clientId)
        {
            if (productId == 0)
            {
                productId = null;
            }
            if (checklistId == 0)
            {
                checklistId = null;
            }

            using (var context = new pidevEntities())
            {
                // Only rows flagged as default are counted. For example, saving configuration 5 as
                // a default for client 7 with product 3 and checklist 0 counts every other default
                // row of client 7 that has product 3 and no checklist. Such a row counts whatever
                // its report format is.
                return context.PI_ClientReportsConfig.Where(a =>  a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ServiceTypeId_CH_tblMastserviceType == checklistId &&  a.ID != ID && a.IsDefault == true && a.ClientID == clientId).OrderBy(a => a.ID).Count();
            }
        }

        /// <summary>
        /// Only visible report formats, ordered by ID.
        /// </summary>
        public List<ReportFormat> GetReportFormats()
        {

            using (var context = new pidevEntities())
            {
                var result = new List<ReportFormat>();                
                // The query runs in ToList while the context is still open, so the caller gets a
                // fully loaded list.
                result = context.ReportFormats.Where(a => a.Visible == true).OrderBy(a => a.ID).ToList();
                return result;

            }
        }
    }
}
