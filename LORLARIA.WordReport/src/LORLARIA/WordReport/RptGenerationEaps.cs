/*
 * Builds a report document from a template and reports whether it has a DETAILREPORT bookmark, and
 * maps a numeric heading level to a Word heading style. The bookmark check resolves both file
 * paths, converts the template into the report file, then opens that file to look up the bookmark.
 * The heading mapper is a pure lookup with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PI.TranslationLayer;
using WELMERIA.MSWord;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.Utilities;
using System.Data.SqlClient;
using OpenXmlPowerTools;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        private List<ReportHeadingNumber> ReportHeading;
        /// <summary>
        /// These counters are static, so every instance of the class in the process shares them.
        /// </summary>
        public static long tblcount = 0;
        public static long tblGraffcount = 0;
        public static long Chunkid = 0;

        /// <summary>
        /// The check leaves the converted report file on disk, so calling it creates the report
        /// file as a side effect.
        /// </summary>
        public bool DetailBookmarkExistChecking(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pChecklistExecutionId, string pVersionId, string Filename = "")
        {
            string[] extension = pTemplateName.Split('.');

            string filename = pTemplateName;
            // A non-empty Filename replaces the template name when naming the report file. Null or
            // an empty string keeps the template name.
            if (!string.IsNullOrEmpty(Filename))
            {
                filename = Filename;
            }
            string docFileName = LORLARIA.WordReport.Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, filename, pVersionId);
            string templateFile = LORLARIA.WordReport.Utilities.GetTemplate(pTemplateId, pVersionId,pTemplateName);
            // The template is converted into a .docx at docFileName, so the file must exist
            // before WordprocessingDocument.Open below.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(templateFile, docFileName);

            using (WordprocessingDocument wDOCX = WordprocessingDocument.Open(docFileName, true))
            {
                MainDocumentPart mainPart = wDOCX.MainDocumentPart;
                var body = mainPart.Document;

                OpenXmlElement Detailreport;

                Detailreport = Utilities.GetBookmarkPlace(wDOCX, "DETAILREPORT");

                // The bookmark element is only compared with null after Close, so nothing in the
                // closed document is read again.
                wDOCX.Close();
                if (Detailreport == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Levels 1 to 9 map to Heading1 through Heading9. Any other level, such as 0 or 10,
        /// matches no case and returns Normal.
        /// </summary>
        public StyleSource.StyleType AssignHeading(int levelCount)
        {
            StyleSource.StyleType stylevalue = StyleSource.StyleType.Normal;

            switch (levelCount)
            {
                case 1:
                    stylevalue = StyleSource.StyleType.Heading1;
                    break;
                case 2:
                    stylevalue = StyleSource.StyleType.Heading2;
                    break;

                case 3:
                    stylevalue = StyleSource.StyleType.Heading3;
                    break;

                case 4:
                    stylevalue = StyleSource.StyleType.Heading4;
                    break;

                case 5:
                    stylevalue = StyleSource.StyleType.Heading5;
                    break;

                case 6:
                    stylevalue = StyleSource.StyleType.Heading6;
                    break;

                case 7:
                    stylevalue = StyleSource.StyleType.Heading7;
                    break;

                case 8:
                    stylevalue = StyleSource.StyleType.Heading8;
                    break;

                case 9:
                    stylevalue = StyleSource.StyleType.Heading9;
                    break;
            }
            return stylevalue;
        }
    }
}
