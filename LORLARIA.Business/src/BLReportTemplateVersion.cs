/*
 * Keeps a version history for report templates. Saving a template with a new path inserts a
 * version row numbered x.y.z after the version the data layer returns for that template, and
 * deletion removes a template's versions. GetVersionIdByReportTemplateId on the data layer
 * supplies the existing version that both the lookup and the numbering start from.
 */
using System;
using System.Text;
using System.Web.Script.Serialization;
using LORLARIA.Data;
using PI.Utilities;
using CH.Business;
using PI.TranslationLayer;
using Translation = PI.TranslationLayer.Translation;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLReportTemplateVersion
    {
        private readonly IDLReportTemplateVersion _IDLReportTemplateVersion;
        
        public BLReportTemplateVersion()
        {
            _IDLReportTemplateVersion = new DLReportTemplateVersion();
        }

        /// <summary>
        /// Returns the version ID of the row the data layer returns for this template, or 0 when
        /// there is none.
        /// </summary>
        public long GetVersionIdByReportTemplateId(int reportTemplateID)
        {
            try
            {
                var objClientReport = _IDLReportTemplateVersion.GetVersionIdByReportTemplateId(reportTemplateID);
                if (objClientReport != null)
                {
                    return objClientReport.RelatorioTemplateVersionId;
                }

                 return 0;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveReportTemplateVersion");
            }
        }

        /// <summary>
        /// Returns an existing version ID when the path is unchanged, otherwise the value
        /// InsertData returns for a new row. The new row starts with version ID 0 and the given
        /// path, date and user.
        /// </summary>
        public long SaveReportTemplateVersion(int reportTemplateID, string documentTemplatePath, DateTime modifiedDate, int? modifierUserId)
        {
            try
            {
                CH_tblRelatorioTemplateVersion objRTV = new CH_tblRelatorioTemplateVersion();
                 objRTV.RelatorioTemplateVersionId = 0;
                 objRTV.RelatorioTemplateId = reportTemplateID;
                 objRTV.DocumentTemplatePath = documentTemplatePath;
                 objRTV.ModifiedDate = modifiedDate;
                 objRTV.ModifierUserId = modifierUserId;


                var objClientReport = _IDLReportTemplateVersion.GetVersionIdByReportTemplateId(reportTemplateID);
                if (objClientReport != null)
                {
                    // The same path, including both null, means nothing changed: no row is
                    // inserted and the current version ID is returned.
                    if (objRTV.DocumentTemplatePath == objClientReport.DocumentTemplatePath)
                        return objClientReport.RelatorioTemplateVersionId;
                }

                if (objClientReport != null && !string.IsNullOrEmpty(objClientReport.VersionId))
                {
                    // The version string needs at least three dot-separated integer parts; fewer
                    // parts or a non-number throws, and the general catch wraps it.
                    string[] arrVersionId = objClientReport.VersionId.Split('.');
                    int z = Convert.ToInt32(arrVersionId[2]);
                    int y = Convert.ToInt32(arrVersionId[1]);
                    int x = Convert.ToInt32(arrVersionId[0]);
                    // Each part rolls at 9: 1.2.3 becomes 1.2.4, 1.2.9 becomes 1.3.0, and 1.9.9
                    // becomes 2.0.0. A middle part already above 9, as in 1.12.9, still
                    // increments, giving 1.13.0.
                    if (z == 9)
                    {
                        if (y == 9 & z == 9)
                        {
                            x = x + 1;
                            y = 0;
                            z = 0;
                            objClientReport.VersionId = x + "." + y + "." + z;
                        }
                        else
                        {
                            z = 0;
                            y = y + 1;
                            objClientReport.VersionId = x + "." + y + "." + z;
                        }
                    }
                    else
                    {
                        z = z + 1;
                        objClientReport.VersionId = x + "." + y + "." + z;
                    }
                    // The new string is written to both the fetched row object and the new row,
                    // and only the new row is passed to InsertData.
                    objRTV.VersionId = objClientReport.VersionId;
                    
                }
                else
                {
                    // A template with no previous version, or with an empty version string, starts
                    // at 1.0.0.
                    objRTV.VersionId = "1.0.0";
                }
                return _IDLReportTemplateVersion.InsertData(objRTV);
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "SaveReportTemplateVersion");
            }
        }

        /// <summary>
        /// Returns true whether or not versions existed; the existence check and the delete both
        /// take the template ID.
        /// </summary>
        public bool DeleteReportTemplateVersion(int reportTemplateID)
        {
            try
            {
                CH_tblRelatorioTemplateVersion objRTV = new CH_tblRelatorioTemplateVersion();

                var objRTVExists = _IDLReportTemplateVersion.GetClientReportTemplateVersionByID(reportTemplateID);

                if (objRTVExists != null)
                {
                    _IDLReportTemplateVersion.DeleteReportTemplateVersion(reportTemplateID);
                    return true;
                }
                else
                {                    
                    return true;
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (System.Exception)
            {
                throw ExceptionContainer.PIException(Translation.GetString("Msg_DependencyRecords", "Dependency records found.. Unable to delete"), "DeleteReportTemplateVersion");
            }

        }
    }
}
