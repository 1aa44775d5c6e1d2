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
        public PI_ClientReportsConfig GetClientReportConfigByID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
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
        /// null. clientId does not take part in this check.
        /// </summary>
        public int CheckDuplicateRecords(long ID, long reportFormatId, long? productId, long? checklistId, int clientId)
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
                // A duplicate is another row with the same report format, product and checklist.
                return context.PI_ClientReportsConfig.Where(a => a.ID_ReportFormats == reportFormatId && a.PIServiceTypeId_PI_TblMasterServiceType == productId && a.ServiceTypeId_CH_tblMastserviceType == checklistId  && a.ID != ID ).OrderBy(a => a.ID).Count();               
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
                result = context.ReportFormats.Where(a => a.Visible == true).OrderBy(a => a.ID).ToList();
                return result;

            }
        }
    }
}
