/*
 * Supports Word report generation with three independent helpers. DetailBookmarkExistChecking
 * converts a template into a .docx under the project's report folder and reports whether that file
 * holds a DETAILREPORT bookmark. AssignHeading turns an outline level into a Word heading style,
 * and GetValueFromFormBased looks up a form field's value in the shared report data source. None
 * of the three methods here reads or writes the class's fields.
 */
using DocumentFormat.OpenXml.Packaging;
using PI.TranslationLayer;
using WELMERIA.MSWord;
using static WELMERIA.MSWord.StyleSource;
using WELMERIA.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.WordReport.DataSource;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration: AutoTableGeneration
    {
        private List<ReportHeadingNumber> ReportHeading;
        /// <summary>
        /// Static, so this counter and Chunkid are shared by every instance and every report built
        /// in the process rather than reset per object.
        /// </summary>
        public static long tblcount = 0;
        public static long Chunkid = 0;

        /// <summary>
        /// Returns true when the template, once converted to a .docx, contains a bookmark named
        /// DETAILREPORT; the converted file is left in place on disk.
        /// </summary>
        public bool DetailBookmarkExistChecking(int pProjectId,int pTemplateId , string pTemplateName , bool MainReport,int pProjectObjectId)
        {
                string  sourceFile, destFile;
                bool hasDetailBookmark;
                string[] stemplateName = pTemplateName.Split('.');

                // The target folder is the main report location followed by the project id and the
                // project object id, each ending in a backslash.
                destFile = Utilities.GetFileType(Utilities.FileType.MainReport) + pProjectId.ToString() + "\\" + pProjectObjectId.ToString() + "\\";
                
                sourceFile = Utilities.GetFileType(Utilities.FileType.Template) + pTemplateId + "_@" + pTemplateName;
                destFile = Utilities.GetFileType(destFile) + pTemplateId + "_@" + stemplateName[0] + ".docx";

                // The conversion must run before Open, because Open reads the file written at
                // destFile.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(sourceFile, destFile);
                using (WordprocessingDocument wordDocument = WordprocessingDocument.Open(destFile, true))
                {
                    var body = wordDocument.MainDocumentPart.Document;
                    DocumentFormat.OpenXml.OpenXmlElement detailBookmark = Utilities.GetBookmarkPlace(wordDocument, "DETAILREPORT");
                    wordDocument.Close();

                    if (detailBookmark == null)
                    {
                        hasDetailBookmark = false;
                    }
                    else
                    {
                        hasDetailBookmark = true;
                    }
                }
                return hasDetailBookmark;

        }

        /// <summary>
        /// Levels 1 to 9 map to Heading1 through Heading9; any other value, such as 0, a negative
        /// number or 10, falls through and keeps Normal.
        /// </summary>
        public StyleType AssignHeading(int levelCount)
        {
            StyleType cStyle = StyleType.Normal;
            switch (levelCount)
            {

                case 1: cStyle = StyleType.Heading1;
                    break;
                case 2: cStyle = StyleType.Heading2;
                    break;
                case 3: cStyle = StyleType.Heading3;
                    break;
                case 4: cStyle = StyleType.Heading4;
                    break;
                case 5: cStyle = StyleType.Heading5;
                    break;
                case 6: cStyle = StyleType.Heading6;
                    break;
                case 7: cStyle = StyleType.Heading7;
                    break;
                case 8: cStyle = StyleType.Heading8;
                    break;
                case 9: cStyle = StyleType.Heading9;
                    break;
            }

            return cStyle;
        }

        /// <summary>
        /// The value that the common form fields of the report (ReportDataSources.ReportGeneration_CommonFormfields)
        /// hold for the field pSourceFormField of the form pFormId, or an empty string when they hold none;
        /// the data source is filled for the execution pChecklistExecutionId before the report is built.
        /// </summary>
        private string GetValueFromFormBased(int pFormId, string pSourceFormField, int pChecklistExecutionId)
        {
            if (ReportDataSources.ReportGeneration_CommonFormfields == null)
                return string.Empty;
            // When several entries match, the first one wins; no match, or a match whose Value is
            // null, yields an empty string.
            return ReportDataSources.ReportGeneration_CommonFormfields.Where(f => f.dbForm_ID == pFormId && f.dbSourceFormField == pSourceFormField)
                .Select(f => f.Value).FirstOrDefault() ?? string.Empty;
        }
    }
}
