/*
 * Checks whether a report template contains the DETAILREPORT bookmark by converting the template
 * into a .docx copy under the project and object report folder and searching that copy with Open
 * XML. It also maps a heading level number to a Word heading style. The two public methods share
 * no state and can be called in either order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MSWord = Microsoft.Office.Interop.Word;
using LORLARIA.TranslationLayer;
using System.Data.SqlClient;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM:AutoTableGeneration
    {
        private List<ReportHeadingNumber> ReportHeading;
        /// <summary>
        /// Static, so the value is shared by every instance of the class and across all reports
        /// generated in the process.
        /// </summary>
        public static long tblcount = 0;
        public static long Chunkid = 0;


        //This will check CM2 docx file for DETAILS REPORT Bookmark exist or not.
        public bool DetailBookmarkExistChecking(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pProjectObjectId)
        {
            string filePath, fpath;
            string[] pathStr = pTemplateName.Split('.');
            fpath = Utilities.GetFileType(Utilities.FileType.MainReport) + pProjectId.ToString() + "\\" + pProjectObjectId.ToString() + "\\";


            filePath = Utilities.GetFileType(Utilities.FileType.Template) + pTemplateId.ToString() + "_@" + pTemplateName;
            fpath = Utilities.GetFileType(fpath) + pTemplateId.ToString() + "_@" + pathStr[0] + ".docx";
            // The conversion must finish before the Open call below, because Open reads the
            // converted copy at fpath rather than the template itself.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(filePath, fpath);

            using (var doc = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(fpath, true))
            {
                var docPart = doc.MainDocumentPart;
                var document = docPart.Document;             
                // The result is null when no bookmark named DETAILREPORT is found, and that alone
                // decides whether the method returns true or false.
                DocumentFormat.OpenXml.OpenXmlElement elemBookmarkTemp = Utilities.GetBookmarkPlace(doc, "DETAILREPORT");
                doc.Close();
                
                if (elemBookmarkTemp == null)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        //CM2 MS Office Heading Assignment.
        public WELMERIA.MSWord.StyleSource.StyleType AssignHeading(int levelCount)
        {
            // Normal is the fallback for any level outside 1 to 9, including zero and negative
            // values, because no case matches them.
            WELMERIA.MSWord.StyleSource.StyleType styleType = WELMERIA.MSWord.StyleSource.StyleType.Normal;
            switch (levelCount)
            {
                case 1:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading1;
                    break;
                case 2:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading2;
                    break;
                case 3:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading3;
                    break;
                case 4:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading4;
                    break;
                case 5:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading5;
                    break;
                case 6:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading6;
                    break;
                case 7:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading7;
                    break;
                case 8:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading8;
                    break;
                case 9:
                    styleType = WELMERIA.MSWord.StyleSource.StyleType.Heading9;
                    break;
            }
            return styleType;
        }
    }
}
