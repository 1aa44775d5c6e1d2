/*
 * Supplies the ACT report choices and turns a chosen report key into a URL. The list method
 * returns five key/label pairs, each label coming from GetTranslationString with a Portuguese
 * default. GenerateReport sends ACT_Report_01 through template generation in
 * CH.Business.BLReportGeneration, using the schedule linked to the execution. Every other key is
 * mapped to a fixed PDF under the DocumentFileLocation setting, re-rooted onto the SiteURL
 * setting.
 */
using LORLARIA.Business.CommonModule;
using CH.Business;
using LORLARIA.Entity;
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    public class BLACTReport : BaseBusiness
    {
        #region Report

        #region GetACTReportsList
        /// <summary>
        /// The keys come back in a fixed order (01, 02, 05, 06, 07). Each key matches a case in
        /// GenerateReport or falls through to its default static-file branch.
        /// </summary>
        public List<CustomDictionary> GetACTReportsList(int clientId, int languageId, int verticalId)
        {

            CustomDictionary _lstDictionaty = new CustomDictionary();
            List<CustomDictionary> Reportlst = new List<CustomDictionary>();

            // ---------------------------------------------------------------
            //  1 • ACT_Report_01 - Apresentação de documentos
            // ---------------------------------------------------------------
            _lstDictionaty.Key = "ACT_Report_01";
            _lstDictionaty.Value = GetTranslationString(clientId, verticalId, languageId, "lbl_ACT_Report_01", "Apresentação de documentos");
            Reportlst.Add(_lstDictionaty);


            #region ACT_Report_02 - Tomada de medidas
            // A new CustomDictionary is created for each entry because the list keeps references,
            // and reusing one object would leave every entry showing the last key and label.
            _lstDictionaty = new CustomDictionary();
            _lstDictionaty.Key = "ACT_Report_02";
            _lstDictionaty.Value = GetTranslationString(clientId, verticalId, languageId, "lbl_ACT_Report_02", "Tomada de medidas");
            Reportlst.Add(_lstDictionaty);
            #endregion

            #region ACT_Report_05 - Advertência
            _lstDictionaty = new CustomDictionary();
            _lstDictionaty.Key = "ACT_Report_05";
            _lstDictionaty.Value = GetTranslationString(clientId, verticalId, languageId, "lbl_ACT_Report_05", "Advertência");
            Reportlst.Add(_lstDictionaty);
            #endregion

            #region ACT_Report_06 - Identificação Empresas Trabalhadores
            _lstDictionaty = new CustomDictionary();
            _lstDictionaty.Key = "ACT_Report_06";
            _lstDictionaty.Value = GetTranslationString(clientId, verticalId, languageId, "lbl_ACT_Report_06", "Identificação Empresas Trabalhadores");
            Reportlst.Add(_lstDictionaty);
            #endregion

            #region ACT_Report_07 - Questionário ao Prestador da Atividade
            _lstDictionaty = new CustomDictionary();
            _lstDictionaty.Key = "ACT_Report_07";
            _lstDictionaty.Value = GetTranslationString(clientId, verticalId, languageId, "lbl_ACT_Report_07", "Questionário ao Prestador da Atividade");
            Reportlst.Add(_lstDictionaty);
            #endregion


            return Reportlst;
        }
        #endregion

        #region GenerateReport
        /// <summary>
        /// executionId is used only for ACT_Report_01; other keys ignore it.
        /// </summary>
        public string GenerateReport(string reportKey, long executionId)
        {
            string outputReportURL;

            try
            {
                switch (reportKey)
                {
                    // 1 • ACT_Report_01 - Apresentação de documentos
                    case "ACT_Report_01":
                        outputReportURL = GenerateTemplateReport(executionId);
                        break;
                    default:

                        // Both the DocumentFileLocation and SiteURL settings are needed, and a
                        // missing one throws at ToLower and is wrapped by the catch below.
                        outputReportURL = ConfigurationManager.AppSettings["DocumentFileLocation"] + @"Documents\Reports\MainReport\Docx\ACT\";
                        outputReportURL += reportKey + ".pdf";
                        string replacedFilePath = string.Empty;
                        string dir = ConfigurationManager.AppSettings["DocumentFileLocation"].ToLower();
                        string siteURL = ConfigurationManager.AppSettings["SiteURL"].ToLower();
                        // Both sides are lowercased, so the location prefix is removed whatever
                        // its case. For ACT_Report_05 this leaves
                        // "documents\reports\mainreport\docx\act\act_report_05.pdf".
                        dir = outputReportURL.ToLower().Replace(dir.ToLower(), "");
                        // Each backslash becomes "//", giving
                        // "documents//reports//mainreport//docx//act//act_report_05.pdf", which is
                        // appended to the lowercased SiteURL. The whole URL, report key included,
                        // ends up lowercase.
                        replacedFilePath = dir.Replace("\\", "//");
                        outputReportURL = (siteURL + replacedFilePath).ToLower();
                        break;

                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // Faults that are already WebFaultException pass through without logging.
                throw ex;
            }
            catch (Exception ex)
            {
                // Other errors are logged and then wrapped under the name "GenerateACTReport".
                Logger.ErrorLog(ex);
                throw ExceptionContainer.PIException(ex, "GenerateACTReport");
            }
            return outputReportURL;
        }

        #region GenerateTemplateReport
        /// <summary>
        /// Generates the PDF template report
        /// for the schedule of the given execution
        /// </summary>
        /// <returns>Report URL </returns>
        private string GenerateTemplateReport(long executionId)
        {
            // Looks up the schedule for the execution and asks BLReportGeneration for a PDF. It
            // returns the resulting string as the report URL, and discards the ref outputs
            // downloadFileName and _reportId.
            try
            {
                CH.Business.BLReportGeneration blReportGeneration = new CH.Business.BLReportGeneration();

                string downloadFileName = string.Empty;
                long _reportId = 0;

                int scheduleId = 0;

                // The schedule id has to be resolved first because GenerateReport takes a schedule
                // id, not an execution id.
                scheduleId = blReportGeneration.GetScheduleIdByExecutionId(executionId);


                return blReportGeneration.GenerateReport(scheduleId, 0, 0, 0, ref downloadFileName, ref _reportId, "PDF", "", 0, 0, false);

            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Errors other than WebFaultException are logged before being wrapped under the
                // name "GenerateTemplateReport".
                Logger.ErrorLog(ex);
                throw ExceptionContainer.PIException(ex, "GenerateTemplateReport");
            }
        }
        #endregion GenerateTemplateReport
        #endregion
        #endregion
    }
}
