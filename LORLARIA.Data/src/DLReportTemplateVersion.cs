/*
 * Data access for the version rows of report templates in CH_tblRelatorioTemplateVersion. Inserts
 * and updates go through the inherited Repository methods and return the row's version id. The
 * remaining methods each open their own pidevEntities context to delete or look up versions by
 * RelatorioTemplateId.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Web;

namespace LORLARIA.Data
{
    public class DLReportTemplateVersion : Repository<CH_tblRelatorioTemplateVersion>, IDLReportTemplateVersion
    {

        #region CRUD Operation Section Start

        #region READ Begins

        #endregion

        #endregion CRUD Operation Section End

        #region Save Data Version

        public long InsertData(CH_tblRelatorioTemplateVersion objTemplateVersion)
        {
            Add(objTemplateVersion);
            return objTemplateVersion.RelatorioTemplateVersionId;

        }
        /// <summary>
        /// Update Data in Version Table
        /// </summary>
        /// <param name="objTemplateVersion"></param>
        /// <returns>long</returns>
        public long UpdateData(CH_tblRelatorioTemplateVersion objTemplateVersion)
        {
            Update(objTemplateVersion);
                return objTemplateVersion.RelatorioTemplateVersionId;
           
        }
        /// <summary>
        /// Delete Report Template Version
        /// </summary>
        /// <param name="reportTemplateID"></param>
        /// <returns>bool</returns>
        public bool DeleteReportTemplateVersion(int reportTemplateID)
        {
            List<CH_tblRelatorioTemplateVersion> objList = new List<CH_tblRelatorioTemplateVersion>();
            using (var context = new pidevEntities())
            {
                // All versions of the template are loaded and removed with one SaveChanges, and
                // the method returns true on every path that does not throw.
                objList = context.CH_tblRelatorioTemplateVersion.Where(l => l.RelatorioTemplateId == reportTemplateID).ToList();
                if (objList != null)
                {
                    context.CH_tblRelatorioTemplateVersion.RemoveRange(objList);
                    context.SaveChanges();
                }
            }
            return true;
        }
        #endregion

        #region Other Modules Interdependency Check

        #endregion

        #region Delete File from File System

        #endregion

        #region Template Version 
        /// <summary>
        /// ID is matched against RelatorioTemplateId, so the result is the first version row found
        /// for that template, with no ordering applied, or null.
        /// </summary>
        public CH_tblRelatorioTemplateVersion GetClientReportTemplateVersionByID(int ID)
        {
            using (var context = new pidevEntities())
            {
                return context.CH_tblRelatorioTemplateVersion.Where(a => a.RelatorioTemplateId == ID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Finds the highest VersionId among the template's versions in one query, then returns the
        /// first row of that template carrying that VersionId in a second; with versions 1, 2 and
        /// 3, the row for version 3 comes back.
        /// </summary>
        public CH_tblRelatorioTemplateVersion GetVersionIdByReportTemplateId(int reportTemplateId)
        {
            using (var context = new pidevEntities())
            {
              
                var resultData = context.CH_tblRelatorioTemplateVersion.Where(a => a.RelatorioTemplateId == reportTemplateId).Select(a => a.VersionId).Max();
           
                return context.CH_tblRelatorioTemplateVersion.Where(a => a.RelatorioTemplateId == reportTemplateId && a.VersionId == resultData).FirstOrDefault();
            }
        }
        #endregion

    }
}
