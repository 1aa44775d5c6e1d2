/*
 * Reads a Word .docx file read-only with the Open XML SDK and gathers its content controls into
 * one list. Textbox-type controls come from the main body, every footer part and every header
 * part, and checkbox controls come from the body only. The results are appended in the order body,
 * footers, headers, checkboxes, and the document is closed before the list is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Microsoft.Office.Interop.Word;

using WELMERIA;
using WELMERIA.MSWord;
using WELMERIA.Utilities;

using PI.TranslationLayer;
namespace LORLARIA.WordReport
{
    public class ReportTemplate
    {
        /// <summary>
        /// The returned order is body textboxes, then footers, then headers, then body checkboxes.
        /// For example, 3 body textboxes, 1 footer, 2 header and 1 checkbox give 7 items, with the
        /// footer control at index 3.
        /// </summary>
        public static List<ContentControlsInfo> OpenWordXMLFileEaps(string strFilePath)
        {
            WELMERIA.Utilities.Logger.TraceLog("PI.WordReport.dll -" + strFilePath,"");
            // A missing path yields an empty list rather than an exception, so the caller sees the
            // same result as for a template with no controls.
            if (!System.IO.File.Exists(strFilePath))
            {
                return new List<ContentControlsInfo>();
            }
            // The second argument false opens the package read-only, and this one handle serves
            // every part read below until it is closed.
            WordprocessingDocument wordDocument = WordprocessingDocument.Open(strFilePath, false);
            WELMERIA.MSWord.ContentControls objContentControls = new WELMERIA.MSWord.ContentControls();

            // Descendants of the main document covers only the body; headers and footers live in
            // separate parts and are scanned in the loops below.
            List<ContentControlsInfo> lstContentControlsInfo = objContentControls.GetContentControls(wordDocument.MainDocumentPart.Document.Descendants<SdtElement>(), WELMERIA.MSWord.ContentControls.ControlType.Textbox).ToList();
            
            // This count is logged before the footer, header and checkbox results are merged in,
            // so it covers body textboxes only.
            WELMERIA.Utilities.Logger.TraceLog("Content Control Count:" + lstContentControlsInfo.Count().ToString(), "");
            //------------------------------------------------------------------------------------------------------
            //To Get Footer in Doc
            List<ContentControlsInfo> lstFooterContentControlsInfo = new List<ContentControlsInfo>();
            // A document can hold several footer parts, for example one per section, and each one
            // is scanned.
            foreach (FooterPart part in wordDocument.MainDocumentPart.FooterParts)
            {
                List<ContentControlsInfo> lstFooterContentControlsInfoTemp = objContentControls.GetContentControls(part.Footer.Descendants<SdtElement>(), WELMERIA.MSWord.ContentControls.ControlType.Textbox).ToList();
                if (lstFooterContentControlsInfoTemp != null)
                {
                    lstFooterContentControlsInfo.AddRange(lstFooterContentControlsInfoTemp);
                }
            }
            //------------------------------------------------------------------------------------------------------
            //To Get Header in Doc
            List<ContentControlsInfo> lstHeaderContentControlsInfo = new List<ContentControlsInfo>();
            foreach (HeaderPart part in wordDocument.MainDocumentPart.HeaderParts)
            {
                List<ContentControlsInfo> lstHeaderContentControlsInfoTemp = objContentControls.GetContentControls(part.Header.Descendants<SdtElement>(), WELMERIA.MSWord.ContentControls.ControlType.Textbox).ToList();
                if (lstHeaderContentControlsInfoTemp.Count() > 0)
                {
                    lstHeaderContentControlsInfo.AddRange(lstHeaderContentControlsInfoTemp);
                }
            }
            //------------------------------------------------------------------------------------------------------
            //To Get CheckBox in Doc
            List<ContentControlsInfo> lstCheckContentControlsInfo = objContentControls.GetContentControls(wordDocument.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Wordprocessing.CheckBox>(), WELMERIA.MSWord.ContentControls.ControlType.Checkbox).ToList();
            //------------------------------------------------------------------------------------------------------

            if (lstFooterContentControlsInfo != null)
            {
                lstContentControlsInfo.AddRange(lstFooterContentControlsInfo);
            }
            if (lstHeaderContentControlsInfo != null)
            {
                lstContentControlsInfo.AddRange(lstHeaderContentControlsInfo);
            }
            // Checkboxes are searched in the body alone, so checkboxes placed in headers or
            // footers are not returned.
            lstContentControlsInfo.AddRange(lstCheckContentControlsInfo);

            // Each query was forced with ToList, so no lazy enumeration over the document runs
            // after it is closed.
            wordDocument.Close();
            return lstContentControlsInfo;
        }
        
    }
}
