/*
 * Builds a Word .docx report from a template. It writes the template to an output path, opens that
 * file with the Open XML SDK, fills tagged content controls from mapping rows and report data, and
 * places generated tables and images after named bookmarks. GenerateDocumentFileForTemplate drives
 * the whole run: for a main report it merges earlier sub-report files, adds plan and miscellaneous
 * images and builds the equipment table, while for a sub-report it builds the element table, a
 * two-column photo grid and attachment images. All data comes from static ReportDataSources
 * members rather than from queries here. The lstNeededServicesIds field holds the service ids
 * parsed from the comma-separated argument, so SetValuesToWordObject and GetEquipementsTable
 * depend on that parsing having run first on the same instance. The remaining members build
 * paragraphs, tables, cell properties and drawings for their callers to place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using System.Configuration;
using PI.TranslationLayer;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using WELMERIA.MSWord;
using C = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using Font = System.Drawing.Font;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// Keeps service-id state in an instance field between the steps of one report run, so the
    /// order of calls on an instance matters.
    /// </summary>
    public class ReportGeneration
    {
        /// <summary>
        /// Service type ids parsed from the pServiceids argument of
        /// GenerateDocumentFileForTemplate, read by SetValuesToWordObject and GetEquipementsTable
        /// as a filter. Nothing in this class clears it, so each call on the same instance adds its
        /// ids to those already held. An empty list means no filter in SetValuesToWordObject, while
        /// GetEquipementsTable decides whether to filter from pServiceids itself.
        /// </summary>
        List<int> lstNeededServicesIds = new List<int>();

        /// <summary>
        /// Generates one report file and returns the path it was saved to. MainReport chooses the
        /// template folder, data sources and post-processing: pRelatorioId names a main report file
        /// and pRelatorioSubReportId a sub-report file. The steps run in a fixed order: write the
        /// output file from the template, open it, parse the service ids, fill the content
        /// controls, insert merged and generated content, then save. Any exception is rethrown to
        /// the caller, and the output file written in the first step stays on disk if a later step
        /// fails.
        /// </summary>
        public string GenerateDocumentFileForTemplate(int pProjectId, int pRelatorioId, int pRelatorioSubReportId,
            int pTemplateId, string pTemplateName, bool MainReport, int pProjectObjectId, string pVersion, string pVerificoName, string pServiceids,string strReportName)
        {
            string strTemplateFilePath;
            string strSavePath;
            List<BLProjectRelatorio> gBLProjectRelatorio = new List<BLProjectRelatorio>();
            List<BLServiceTypes> gBLServiceTypes = new List<BLServiceTypes>();
            List<BLGetElementsForMappping> gBLGetElementsForMappping = new List<BLGetElementsForMappping>();
            List<BLRelatorioInfo> gBLRelatorioInfo = new List<BLRelatorioInfo>();
            List<BLProjectServiceExecution> gBLProjectServiceExecution = new List<BLProjectServiceExecution>();
            List<BLProjectDocuments> gBLProjectPlano_Imagem = new List<BLProjectDocuments>();
            List<BLProjectDocuments> RFPlanoDataSource = new List<BLProjectDocuments>();
            List<BLProjectSubReport> gBLProjectSubReport = new List<BLProjectSubReport>();
            // Both folders hang off the LiteImages app setting, with photos under ImageFiles and
            // attachments under Attachment. A missing setting reads as null, which concatenates as
            // empty text, so the paths would then start at "\ImageFiles\".
            string strimageFilePath = ConfigurationManager.AppSettings["LiteImages"] + "\\ImageFiles\\";
            string strServiceExecPath = ConfigurationManager.AppSettings["LiteImages"] + "\\Attachment\\";
            try
            {
                // These lists come from static ReportDataSources members, so they hold whatever
                // those members hold when this method runs.
                gBLGetElementsForMappping = ReportDataSources.ElementTableGeneration_AllElements;
                gBLRelatorioInfo = ReportDataSources.ReportGeneration_RelatorioInfo;
                string[] strArr;
                // The base file name comes from the report name for a main report and from the
                // template name for a sub-report.
                if (MainReport)
                {
                    // Without this step, a slash in the report name would act as a folder
                    // separator once the name becomes part of the save path.
                    strReportName = strReportName.Replace('/', '-');

                    // Only strArr[0] is used below, which is the text before the first dot:
                    // "Relatorio 2.1.docx" gives "Relatorio 2".
                    strArr = strReportName.Split('.');
                }
                else
                {
                    strArr = pTemplateName.Split('.');
                }
                // Holds the nature id of the first project object, or 0 when the list is empty or
                // the value is null. Only the sub-report element table uses it.
                int NaturezaId = ReportDataSources.ReportGenration_ProjectObject.Select(a => a.dbNaturezaId.GetValueOrDefault(0)).FirstOrDefault();
                // Attachments without a path, or whose path contains ".xls" or ".xlsx" (matched
                // case-sensitively), are dropped, so only other attachment files reach
                // InsertServiceExcelImage.
                gBLProjectServiceExecution = ReportDataSources.ReportGenration_ProjectServiceExecution.Where(a => a.dbAttachmentPath != null && !a.dbAttachmentPath.ToString().Contains(".xls") && !a.dbAttachmentPath.ToString().Contains(".xlsx")).ToList();
                if (MainReport)
                {
                    strSavePath = Utilities.GetFileType(Utilities.FileType.MainReport, false);
                    strTemplateFilePath = Utilities.GetFileType(Utilities.FileType.Template, false) + pTemplateId.ToString() + "_@" + pTemplateName;
                    gBLProjectRelatorio = ReportDataSources.ReportGeneration_TemplateMappingItemforRelatorio;
                    gBLServiceTypes = ReportDataSources.ReportGeneration_ProjectServices;
                    // Only sub-reports that have a generated file are kept, because each one is
                    // merged from that file further down.
                    gBLProjectSubReport = ReportDataSources.ReportGeneration_ProjectSubReport.Where(a => a.dbGeneratedReportPath != null).ToList();
                    gBLProjectPlano_Imagem = ReportDataSources.ReportGeneration_ProjectObjectDocumentsForReport;
                    strSavePath = Utilities.GetFileType(strSavePath) + pRelatorioId.ToString() + "_@" + strArr[0] + ".docx";
                }
                else
                {
                    // Sub-reports go into a folder per project and object: project 3 and object 9
                    // give "<sub-report folder>\3\9\".
                    strSavePath = Utilities.GetFileType(Utilities.FileType.SubReport, false) + "\\" + pProjectId.ToString() + "\\" +
                                    pProjectObjectId.ToString() + "\\";
                    strTemplateFilePath = Utilities.GetFileType(Utilities.FileType.SubTemplate, false) + pTemplateId.ToString() + "_@" + pTemplateName;
                    gBLProjectRelatorio = ReportDataSources.ReportGeneration_SubTemplateMappingItem;
                    // The sub-report file name "<subReportId>_@<name>.docx" follows the same
                    // pattern the main report rebuilds when it merges sub-reports.
                    strSavePath = Utilities.GetFileType(strSavePath) + pRelatorioSubReportId.ToString() + "_@" + strArr[0] + ".docx";
                }
              
                // TemplateConverter writes the output file from the template path. Every later
                // edit opens strSavePath and never strTemplateFilePath.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(strTemplateFilePath, strSavePath);

                using (WordprocessingDocument WordDoc = WordprocessingDocument.Open(strSavePath, true))
                {
                    Document document = WordDoc.MainDocumentPart.Document;
                    string[] strServices = null;
                    // A null or empty pServiceids means no service filter: all sub-reports are
                    // kept and ordered by service type, descending.
                    if (pServiceids != null &&  pServiceids.Length > 0)
                    {
                        strServices = pServiceids.Split(',');
                        // When the first comma-separated item is empty, as with ",5", no ids are
                        // parsed and the sub-report list is left neither filtered nor sorted.
                        if (strServices[0] != "")
                        {
                            if (strServices.Length > 0)
                            {
                                foreach (string item in strServices)
                                {

                                    // Each item must be an integer string, or Convert.ToInt32
                                    // throws FormatException. With "5,,7" it throws on the empty
                                    // middle item.
                                    lstNeededServicesIds.Add(Convert.ToInt32(item));

                                }
                            }
                            // Keeps sub-reports only for the parsed service ids, ordered by
                            // service type descending. For "5,7", only sub-reports with service
                            // type id 5 or 7 remain.
                            gBLProjectSubReport = gBLProjectSubReport.Where(a => lstNeededServicesIds.Contains(Convert.ToInt32(a.dbServiceTypeId))).OrderByDescending(a => a.dbServiceType).ToList();
                        }

                    }
                    else
                    {
                        gBLProjectSubReport = gBLProjectSubReport.OrderByDescending(a => a.dbServiceType).ToList();
                    }
                    // Controls are filled before sub-reports are merged and tables inserted, so
                    // only content controls that are in the template itself get processed; content
                    // brought in below is not scanned.
                    SetValuesToWordObject(WordDoc, gBLProjectRelatorio, gBLRelatorioInfo,
                        gBLServiceTypes, gBLGetElementsForMappping, pVersion, pVerificoName, pServiceids);

                    if (MainReport) // Main Report Template
                    {
                        // Sub-reports are merged only when the document has a SUBREPORTS bookmark;
                        // without it they are skipped with no error.
                        OpenXmlElement subplaceholder = Utilities.GetBookmarkPlace(WordDoc, "SUBREPORTS");
                        if (subplaceholder != null && gBLProjectSubReport != null)
                        {
                            foreach (BLProjectSubReport item in gBLProjectSubReport)
                            {
                                string[] strArr1 = item.dbGeneratedReportPath.Split('@');
                                string subTemplateName = Utilities.GetFileType(Utilities.FileType.SubReport, false) + "\\" + pProjectId.ToString() +
                                                                 "\\" + pProjectObjectId.ToString() + "\\" + item.dbProjectSubReportId.ToString() + "_@" + strArr1[strArr1.Length - 1].ToString();

                                // Sub-reports are merged in the descending service-type order set
                                // above, each at the same placeholder and tagged with its own id.
                                Word.MergeDocument(WordDoc, subTemplateName, subplaceholder, item.dbProjectSubReportId.ToString());
                            }
                        }

                        // Items flagged for the report go after the PLANOIMAGE bookmark (mode 0)
                        // and items flagged as diversos go after DIVERSOSIMAGE (mode 1). An item
                        // with both flags appears in both places.
                        RFPlanoDataSource = gBLProjectPlano_Imagem.Where(a => a.dbUsedforReport == true).ToList();
                        InsertPlanoImage(WordDoc, RFPlanoDataSource, 0);
                        RFPlanoDataSource = gBLProjectPlano_Imagem.Where(a => a.dbDiversos == true).ToList();
                        InsertPlanoImage(WordDoc, RFPlanoDataSource, 1);

                        // The equipment table is built last in the main branch and reads the
                        // lstNeededServicesIds values filled above.
                        GetEquipementsTable(WordDoc, subplaceholder, pServiceids);
                    }
                    else // Sub Report Template
                    {
                        // The photo and attachment steps each look up their own bookmark and add
                        // nothing when that bookmark is absent.
                        ElementTableGeneration.GenerateELEMENTTable(pProjectId, pProjectObjectId, NaturezaId, pTemplateId, WordDoc);
                        AddPhotoImageParts(WordDoc, strimageFilePath, pProjectId, pProjectObjectId, pRelatorioId, pTemplateId);
                        InsertServiceExcelImage(WordDoc, gBLProjectServiceExecution, strServiceExecPath);
                    }

                    if (MainReport)
                    {
                        // The version text is added as a new run at the end of the element that
                        // holds the VERSION bookmark, not at the bookmark position itself.
                        OpenXmlElement VersionPlaceHolder = Utilities.GetBookmarkPlace(WordDoc, "VERSION");
                        if (VersionPlaceHolder != null)
                        {
                            VersionPlaceHolder.Parent.Append(
                                new Run(
                                    new Text(pVersion)
                                    ));
                        }
                    }

                    // Saving the main part writes the edited XML back before the package is
                    // closed.
                    document.Save();


                    WordDoc.Close();
                }
                return strSavePath;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Fills every tagged content control in the main document part and returns the same
        /// document. The tag, compared ignoring case, picks one of five branches in a fixed order:
        /// exactly SERVICES, then a tag containing VERIFI, NOOFEQUIPMENT or EQUIPSERVICEDATE, and
        /// finally a lookup in the mapping rows. The first match wins, so a tag such as
        /// "VERIFI_NOOFEQUIPMENT" takes the VERIFI branch. Apart from the populate_run_control
        /// path, content is appended and any existing control content stays.
        /// </summary>
        public WordprocessingDocument SetValuesToWordObject(WordprocessingDocument oDocument, List<BLProjectRelatorio> plControlsInfo,
            List<BLRelatorioInfo> plControlValuesInfo, List<BLServiceTypes> plObjectServices, List<BLGetElementsForMappping> plElementValues, string pVersion, string pVerificoName, string pServiceids)
        {

            // SdtElement covers both block and inline content controls; only those with a Tag are
            // kept. The tag text is read from its w:val attribute in the WordprocessingML
            // namespace.
            var taggedContentControl = from sdt in oDocument.MainDocumentPart.Document.Descendants<SdtElement>()
                                       let sdtProperties = sdt.GetFirstChild<SdtProperties>()
                                       let tag = sdtProperties == null ? null : sdtProperties.GetFirstChild<Tag>()
                                       where tag != null
                                       select new { SdtProps = (OpenXmlElement)sdt.GetFirstChild<SdtContentBlock>() ?? sdtProperties, TagName = tag.GetAttribute("val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Value };

            foreach (var sdtr in taggedContentControl)
            {

                if (sdtr.TagName.ToUpper() == "SERVICES")
                {
                    // With parsed ids the list is filtered to those service types, and in both
                    // cases it is sorted by service type name, ascending. The parameter itself is
                    // reassigned.
                    if (lstNeededServicesIds.Count > 0)
                    {
                        plObjectServices = plObjectServices.Where(a => lstNeededServicesIds.Contains(Convert.ToInt32(a.dbServiceTypeId))).OrderBy(b => b.dbServiceType).ToList();
                    }
                    else
                    {
                        plObjectServices = plObjectServices.OrderBy(a => a.dbServiceType).ToList();
                    }
                    foreach (BLServiceTypes service in plObjectServices)
                    {
                        // Each service becomes its own paragraph: a fixed leading character (code
                        // 186), a space, a tab and the service type name.
                        sdtr.SdtProps.Append(getText(Convert.ToChar(186).ToString() + " \t" + service.dbServiceType.ToString()));
                    }
                }

                else if (sdtr.TagName.ToUpper().Contains("VERIFI"))
                {
                    // Content is appended to the control's block content element when it has
                    // one.
                    sdtr.SdtProps.Append(getFormatText(pVerificoName));
                }
                else if (sdtr.TagName.ToUpper().Contains("NOOFEQUIPMENT"))
                {
                    // Counts plObjectServices as it stands at this point. The count is filtered
                    // only if a SERVICES control came earlier in document order.
                    sdtr.SdtProps.Append(getText(plObjectServices.Count.ToString()));

                }
                else if (sdtr.TagName.ToUpper().Contains("EQUIPSERVICEDATE"))
                {
                    {
                        // Fills the inline control whose alias, not tag, is exactly
                        // "EQUIPSERVICEDATE"; the tagged control found here only triggers the
                        // call. The returned count is not checked, so nothing is added when no
                        // control has that alias.
                        this.populate_run_control(oDocument, "EQUIPSERVICEDATE", ReportDataSources.ReportGeneration_LastServiceCompletedDate);
                    }
                }

                else
                {

                    // Mapping rows are matched by comparing the control name with the tag,
                    // ignoring case. With duplicates the first row wins, and with no match the
                    // control is left unchanged.
                    BLProjectRelatorio loReltario = plControlsInfo.Where(a => a.dbControlName.ToString().ToUpper() == sdtr.TagName.ToUpper()).FirstOrDefault();

                    int ifexits = 0;
                    if (loReltario != null)
                    {
                        // A value is looked up only when the row has a real field name (not empty
                        // and not "---SELECT---"), the control name does not start with
                        // ANG_SERVICE, and at least one info row exists.
                        if (loReltario.dbFieldName != null && loReltario.dbFieldName.ToString() != "" && loReltario.dbFieldName.ToUpper() != "---SELECT---" && !loReltario.dbControlName.ToUpper().StartsWith("ANG_SERVICE") && plControlValuesInfo.Count > 0)
                        {
                            // The mapped field name is read by reflection from the first info row
                            // only; a field name that matches no property throws here, and a null
                            // value reads as empty.
                            string fieldValue = Convert.ToString(plControlValuesInfo[0].GetType().GetProperty(loReltario.dbFieldName).GetValue(plControlValuesInfo[0], null));
                            if (!string.IsNullOrEmpty(fieldValue))
                            {
                                // First tries an inline control whose alias equals the tag text
                                // exactly. A count above zero means that control was filled.
                                ifexits = populate_run_control(oDocument, sdtr.TagName, fieldValue.ToString());

                            }
                            // Fallback when no alias matched: the value is appended as a paragraph
                            // inside the tagged control itself, in placeholder style.
                            if (ifexits == 0 && !string.IsNullOrEmpty(fieldValue))
                            {
                                sdtr.SdtProps.Append(getFormatText(fieldValue));
                            }
                        }
                        else if (sdtr.TagName.ToUpper().StartsWith("ANG_SERVICE"))
                        {
                            List<BLGetElementsForMappping> elements = new List<BLGetElementsForMappping>();
                            // ANG_SERVICE controls take their element rows from plElementValues by
                            // comparing the element id, as text, with the mapping's field name:
                            // field name "12" selects rows whose dbElementID is 12.
                            elements = plElementValues.Where(a => a.dbElementID.ToString() == loReltario.dbFieldName.ToString()).ToList();
                            // Zones are built only from rows that have a diagnostic description,
                            // keyed by zone name and id together. Groups keep the order in which
                            // each zone first appears in the list.
                            foreach (var zoneGroup in elements.Where(a => a.dbDiagonisticDescription != "" && a.dbDiagonisticDescription != null).GroupBy(a => new { a.dbZona, a.dbZonaId }).Select(zoneElements => new { Key = zoneElements.Key, ZoneElements = zoneElements }).ToList())
                            {
                                // Rows are read again for the zone id alone from the full element
                                // list. The second OrderBy sets the final order by parameter row
                                // number, and because LINQ ordering is stable, rows with equal
                                // parameter numbers keep their dbRowNo order.
                                List<BLGetElementsForMappping> elemintsoflist = elements.Where(a => a.dbZonaId == zoneGroup.Key.dbZonaId).OrderBy(b => b.dbRowNo).OrderBy(c => c.dbParameterRowNo).ToList();

                                // Each zone gets a heading, built with the Heading7 style type,
                                // before its rows.
                                sdtr.SdtProps.Append(GetHeaderText(zoneGroup.Key.dbZona.ToString(), WELMERIA.MSWord.StyleSource.StyleType.Heading7));

                                foreach (BLGetElementsForMappping elemnts in elemintsoflist)
                                {
                                    // Rows without a description are skipped here. They can be
                                    // present because the zone's rows were read again without the
                                    // description filter.
                                    if (!string.IsNullOrEmpty(elemnts.dbDiagonisticDescription.ToString()))
                                    {
                                        Paragraph p = new Paragraph();
                                        string s1 =elemnts.dbIsParametersRequired? elemnts.dbParameterDescription.ToString() + "-":"";
                                        p = getZonaText(s1.ToString() + elemnts.dbDiagonisticDescription.ToString());
                                        sdtr.SdtProps.Append(p);
                                    }
                                }
                            }



                        }


                    }
                }
            }
            return oDocument;
        }

        /// <summary>
        /// Finds inline content controls whose alias equals alias exactly (case-sensitive) and
        /// replaces all content of the first one with a single run holding value. Returns the
        /// number of matching controls, where 0 means nothing changed; SetValuesToWordObject uses
        /// this count to decide on a fallback. The run is Arial Narrow at size 20 half-points (10
        /// pt) in the PlaceholderText character style.
        /// </summary>
        private int populate_run_control(WordprocessingDocument wordDoc, string alias, string value)
        {
            // Select all w:sdt elements with a matching w:alias property.
            var sdts = from s in wordDoc.MainDocumentPart.Document.Descendants<SdtRun>()
                       let aliases = s.SdtProperties.GetFirstChild<SdtAlias>()
                       where aliases != null && aliases.Val.Value == alias
                       select s;

            if (sdts.Count() != 0)
            {
                Run contentRun1 = new Run(
new RunProperties(
new RunFonts()
{
    Ascii = "Arial Narrow"
},
new FontSize()
{
    Val = "20"
},
new RunStyle()
{
    Val = "PlaceholderText"
}),
new Text(value));
                // Only the first match is rewritten, even when more controls match. The deferred
                // query runs again on each call to Count or First.
                sdts.First().SdtContentRun.RemoveAllChildren();
                sdts.First().SdtContentRun.InsertAt(contentRun1, 0);
            }
            return sdts.Count();
        }

        #region "Image Generation"

        /// <summary>
        /// Derives a numeric sort key from a file name: the text after the last underscore and
        /// before the next dot, with every non-digit removed. "IMG_ab12c.png" gives "ab12c" and
        /// then 12. A name with no underscore uses the whole name, and a segment with no digits
        /// leaves an empty string, on which Convert.ToInt32 throws FormatException.
        /// </summary>
        private int SplitImageName(string ImageName)
        {
            string sImageId = ImageName.Substring(ImageName.LastIndexOf('_') + 1).Split('.')[0];
            // Splitting on each non-digit leaves runs of digits and empty strings, and joining
            // them with no separator puts the digits back together in order, so "a1b23" gives
            // "123".
            sImageId = String.Join(null, System.Text.RegularExpressions.Regex.Split(sImageId, "[^\\d]"));
            return Convert.ToInt32(sImageId);
        }

        /// <summary>
        /// Builds the sub-report photo grid after the PHOTOS bookmark. Photos that have a path are
        /// sorted by the number from SplitImageName. Each image is stored in a new image part, and
        /// the captioned table from GetPhotoImage is placed in a cell, two cells to a row. Returns
        /// the same document.
        /// </summary>
        private WordprocessingDocument AddPhotoImageParts(WordprocessingDocument parent, string imageFileFolder, int pProjectId, int pProjectObjectId, int pRelatorioId, int pTemplateId)
        {
            // Starting sizes passed by reference; GenerateImagePart overwrites them with each
            // image's size in EMU.
            long imageWidthEMU = 100;
            long imageHeightEMU = 100;
            List<BLPhotoManagement> gBLPhotos = new List<BLPhotoManagement>();
            try
            {

                // For Photograph belongs to Ife Entry

                gBLPhotos = ReportDataSources.ReportGeneration_PhotosForRelatorioService.Where(b => b.dbPhotoAttachmentPath != null).OrderBy(a => SplitImageName(a.dbPhotoAttachmentPath)).ToList();

                // Without a PHOTOS bookmark no image parts are added and the document comes back
                // unchanged.
                OpenXmlElement PhotosPlaceholder = Utilities.GetBookmarkPlace(parent, "PHOTOS");

                if (PhotosPlaceholder != null)
                {
                    Table RFTableElement = new Table();
                    // counteach counts the photos handled so far; topsertchk counts the cells in
                    // the row being built and is 0 or 1 between iterations.
                    int counteach = 0, topsertchk = 0;
                    TableRow RFtContentRow = new TableRow();

                    // Table properties and the grid go in as the table's first children, before
                    // any row.
                    RFTableElement.Append(new TableProperties());
                    RFTableElement.Append(new TableGrid());




                    foreach (BLPhotoManagement ife in gBLPhotos)
                    {
                        // The photo number in the caption is the file name text after the last
                        // underscore and before the next dot: "P12_0034.jpg" gives "0034".
                        string ifepath = ife.dbPhotoAttachmentPath.Substring(ife.dbPhotoAttachmentPath.LastIndexOf('_') + 1).Split('.')[0];
                        // A new image part and its relationship id are created for every photo
                        // before the file check, so a missing file still gets its own part holding
                        // the fallback image.
                        ImagePart imagePart = parent.MainDocumentPart.AddImagePart("image/png");
                        string rID = parent.MainDocumentPart.GetIdOfPart(imagePart);

                        // A missing file is replaced by notFound.jpg from the same folder. If that
                        // file is also absent, File.OpenRead throws and the exception is rethrown.
                        if (!File.Exists(imageFileFolder + ife.dbPhotoAttachmentPath))
                        {
                            GenerateImagePart(imagePart, imageFileFolder + "notFound.jpg", ref imageWidthEMU, ref imageHeightEMU);
                        }
                        else
                        {
                            GenerateImagePart(imagePart, imageFileFolder + ife.dbPhotoAttachmentPath, ref imageWidthEMU, ref imageHeightEMU);
                        }

                        // GetPhotoImage wraps the table in a paragraph, so the table is taken out
                        // and detached with Remove; an Open XML element that already has a parent
                        // cannot be appended elsewhere.
                        Table photoTable = GetPhotoImage(rID, ife.dbPhotos, ife.dbZonaName, ife.dbElementName, ife.dbParameterName, ifepath, ife.dbPhotoComment).Descendants<Table>().First();
                        photoTable.Remove();
                        // The empty paragraph comes after the table because Word expects a table
                        // cell to end with a paragraph.
                        TableCell RFTableCell = new TableCell(photoTable, new Paragraph());
                        RFtContentRow.Append(RFTableCell);
                        topsertchk += 1;

                        if (topsertchk == 2)//for to print table side by side
                        {
                            RFTableElement.Append(RFtContentRow);
                            topsertchk = 0;
                            RFtContentRow = new TableRow();

                        }
                        counteach += 1;
                        if (counteach == gBLPhotos.Count && topsertchk == 1)//when there is no even pics
                            RFTableElement.Append(RFtContentRow);

                        // A one-cell empty row is appended after every photo, including a photo
                        // whose cell is still waiting for a partner. For three photos the table
                        // reads: spacer, row(1,2), spacer, row(3), spacer.
                        TableRow RFtableRowString = new TableRow(new TableCell(getText("")));
                        RFTableElement.Append(RFtableRowString);
                    }

                    // The table goes right after the paragraph that holds the bookmark, only when
                    // there are photos, since a table needs at least one row.
                    if (gBLPhotos.Count > 0)
                        PhotosPlaceholder.Parent.InsertAfterSelf<Table>(RFTableElement);
                }
                return parent;

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        /// <summary>
        /// Cell properties for the equipment table's header cells: shaded fill, fixed layout,
        /// vertically centred content and a centre justification element. Callers prepend a width,
        /// and for one cell a border, before use. Each call returns a new object, so every cell
        /// gets its own copy, since an element can have only one parent.
        /// </summary>
        public static TableCellProperties GetTableProperty()
        {
            return new TableCellProperties(
                new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "C0C0C0" },
                new TableLayout() { Type = TableLayoutValues.Fixed },
                  new TableCellVerticalAlignment()
                  {
                      Val = TableVerticalAlignmentValues.Center
                  },
                  new Justification()
                  {
                      Val = JustificationValues.Center
                  }
                );
        }

        /// <summary>
        /// Cell properties that merge cells vertically in the first column of the equipment table.
        /// 1 gives Restart, which opens a merged block with this cell, and any other value gives
        /// Continue, which joins the cell to the one above. Rows for service types A, A, B pass 1,
        /// 0, 1, so the first column shows A once across two rows and then B. Both branches centre
        /// the content vertically and use fixed layout.
        /// </summary>
        public static TableCellProperties GetCellMerge(int CountChk)
        {
            TableCellProperties oTableCellProperties = new TableCellProperties(
                new TableCellWidth()
                {
                    Width = "1093",
                    Type = TableWidthUnitValues.Dxa
                }
              );
            if (CountChk == 1)
            {
                oTableCellProperties = new TableCellProperties(
                  new TableCellVerticalAlignment()
                  {
                      Val = TableVerticalAlignmentValues.Center
                  },
                  new VerticalMerge()
                  {
                      Val = MergedCellValues.Restart
                  },
                  new TableLayout() { Type = TableLayoutValues.Fixed }
                );
            }
            else
            {
                oTableCellProperties = new TableCellProperties(
                  new TableCellVerticalAlignment()
                  {
                      Val = TableVerticalAlignmentValues.Center
                  },
                  new VerticalMerge()
                  {
                      Val = MergedCellValues.Continue
                  },
                  new TableLayout() { Type = TableLayoutValues.Fixed }
                );
            }
            return oTableCellProperties;
        }

        /// <summary>
        /// Builds the equipment table for the main report: a header row (Domínio, Designação,
        /// Código) and one row per equipment type, with the service type column merged over
        /// consecutive rows of the same service type. The table is placed after an empty paragraph
        /// that goes right after the paragraph holding the EQUIPEMENTSTABLE bookmark, and the main
        /// part is saved before the method returns.
        /// </summary>
        private WordprocessingDocument GetEquipementsTable(WordprocessingDocument oDocument, OpenXmlElement oInsertPartt, string pServiceids)
        {
            try
            {
                List<BLEquipmentType> gBLEquipmentType = new List<BLEquipmentType>();
                MainDocumentPart mainpart = oDocument.MainDocumentPart;

                Paragraph para = new Paragraph();
                Table EquipementTable = new Table();

                int Sno = 0;
                int ChangeChk = 0;
                int Sno1 = 0;
                int ChangeChk1 = 0;

                // The width is 9500 twentieths of a point (475 pt). Outer borders are single lines
                // and inner borders are inset lines, all of size 4 in eighths of a point (half a
                // point).
                EquipementTable.Append(
                    new TableProperties(
                        new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                        new TableBorders(
                        new TopBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size =4,
                            Space = 0,
                            Color = "000000"
                        },
                        new LeftBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 4,
                            Space = 0,
                            Color = "000000"
                        },
                        new BottomBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 4,
                            Space = 0,
                            Color = "000000"
                        },
                        new RightBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 4,
                            Space = 0,
                            Color = "000000"
                        },
                        new InsideHorizontalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 4,
                            Space = 0,
                            Color = "000000"
                        },
                        new InsideVerticalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 4,
                            Space = 0,
                            Color = "000000"
                        }),
                        new TableLayout() { Type = TableLayoutValues.Fixed },
                        new TableLook() { Val = "04A0" }

                    )
                );


                EquipementTable.Append(new TableGrid());

                
                TableRow RFtContentRow2 = new TableRow();
                TableCell RFTableCell11 = new TableCell(GetElementHeaderText("Domínio"));
                TableCell RFTableCell12 = new TableCell(GetElementHeaderText("Designação"));
                TableCell RFTableCell13 = new TableCell(GetElementHeaderText("Código"));

                TableCellProperties RFTableCellProps11 = GetTableProperty();
                TableCellProperties RFTableCellProps12 = GetTableProperty();
                TableCellProperties RFTableCellProps13 = GetTableProperty();
                // Only the first header cell gets a cell-level border, a dashed inside horizontal
                // border. The widths 220, 420 and 280 are prepended so they come before the
                // shading in each cell's properties.
                RFTableCellProps11.PrependChild(new TableCellBorders(new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Dashed), Size = 5 }));
                RFTableCellProps11.PrependChild(new TableCellWidth() { Width = "220" });
                RFTableCellProps12.PrependChild(new TableCellWidth() { Width = "420" });
                RFTableCellProps13.PrependChild(new TableCellWidth() { Width = "280" });
                RFTableCell11.PrependChild(RFTableCellProps11);
                RFTableCell12.PrependChild(RFTableCellProps12);
                RFTableCell13.PrependChild(RFTableCellProps13);

                RFtContentRow2.Append(RFTableCell11);
                RFtContentRow2.Append(RFTableCell12);
                RFtContentRow2.Append(RFTableCell13);
                // The header row is 550 twips high (27.5 pt).
                RFtContentRow2.Append(new TableRowProperties(
                                               new TableRowHeight() { Val = (UInt32)550 }), new TableCellVerticalAlignment()
                                               {
                                                   Val = TableVerticalAlignmentValues.Center
                                               }
                                               );
                EquipementTable.Append(RFtContentRow2);


                // The bookmark is matched by name ignoring case, directly on the BookmarkStart
                // elements in the body rather than through Utilities.GetBookmarkPlace.
                OpenXmlElement placeholder = mainpart.Document.Body.Descendants<BookmarkStart>().Where(bm => (bm.Name).ToString().ToUpper() == "EQUIPEMENTSTABLE").FirstOrDefault();

                if (placeholder != null)
                {
                    // The paragraph is inserted now and the table is placed after it later; this
                    // works because the same object stays in the document.
                    placeholder.Parent.InsertAfterSelf<Paragraph>(para);
                }


                // Whether to filter depends on pServiceids being non-empty, not on the list. For
                // ",5" on a fresh instance no ids were parsed, so every equipment type is filtered
                // out and only the header row remains.
                if (pServiceids != null && pServiceids.Length > 0)
                {
                    
                    gBLEquipmentType = ReportDataSources.ReportGeneration_EquipmentTypes.Where(a => lstNeededServicesIds.Contains(Convert.ToInt32(a.dbServiceTypeId))).OrderBy(b => b.dbServiceType).ToList();
                }
                else
                {
                    // Sorting by service type name keeps equal service types next to each other,
                    // which the merge tracking below needs.
                    gBLEquipmentType = ReportDataSources.ReportGeneration_EquipmentTypes.OrderBy(a => a.dbServiceType).ToList();
                }
               
                foreach (BLEquipmentType service in gBLEquipmentType)
                {
                    TableRow tableRow = new TableRow();
                    // Sno holds the last service type id, with 0 meaning none seen yet. Sno1 is 1
                    // when this row starts a new service type and 0 when it repeats the previous
                    // one. A service type id of 0 leaves Sno at 0, so every such row starts a new
                    // block.
                    if (Sno == 0)
                    {
                        Sno = Convert.ToInt32(service.dbServiceTypeId);
                        Sno1 = 1;
                    }
                    else
                    {
                        if (Sno == service.dbServiceTypeId)
                        {
                            Sno1 = 0;
                        }
                        else
                        {
                            Sno = Convert.ToInt32(service.dbServiceTypeId);
                            Sno1 = 1;
                        }
                    }
                    // The same tracking runs for equipment type ids in ChangeChk and ChangeChk1;
                    // the description cell below is written the same way for both values.
                    if (ChangeChk == 0)
                    {
                        ChangeChk = Convert.ToInt32(service.dbEquipmentTypeId);
                        ChangeChk1 = 1;
                    }
                    else
                    {
                        if (ChangeChk == service.dbEquipmentTypeId)
                        {
                            ChangeChk1 = 0;
                        }
                        else
                        {
                            ChangeChk = Convert.ToInt32(service.dbEquipmentTypeId);
                            ChangeChk1 = 1;
                        }
                    }

                    TableCell RFTableCell1 = new TableCell();
                    TableCell RFTableCell2 = new TableCell();
                    // The first row of a service type carries its name and a Restart merge, and
                    // later rows of that type carry empty text with a Continue merge, so Word
                    // shows one merged cell.
                    if (Sno1 == 1)
                    {
                        RFTableCell1 = new TableCell(getText(service.dbServiceType));
                       
                        RFTableCell1.PrependChild(GetCellMerge(Sno1));
                    }
                    else
                    {
                        RFTableCell1 = new TableCell(getText(""));
                        RFTableCell1.PrependChild(GetCellMerge(Sno1));
                    }
                    if (ChangeChk1 == 1)
                    {
                        RFTableCell2 = new TableCell(getText(service.dbEquipmentDescription));
                      
                    }
                    else
                    {
                        RFTableCell2 = new TableCell(getText(service.dbEquipmentDescription));

                    }
                    TableCell RFTableCell3 = new TableCell(getText(service.dbCode));

                    RFTableCell2.PrependChild(new TableCellProperties(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center }));
                    RFTableCell3.PrependChild(new TableCellProperties(new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center }));

                    tableRow.Append(RFTableCell1);
                    tableRow.Append(RFTableCell2);
                    tableRow.Append(RFTableCell3);
                  
                    // Data rows are 400 twips (20 pt) high.
                    tableRow.Append(new TableRowProperties(
                                                   new TableRowHeight() { Val = (UInt32)400 }
                                                   ));

                    EquipementTable.Append(tableRow);
                }


                // The table is placed right after the paragraph inserted at the bookmark.
                if (para.Parent != null)
                {
                    // With no bookmark, para was never inserted and has no parent, so the table is
                    // built but not placed.
                    para.InsertAfterSelf<Table>(EquipementTable);
                }


                // The main part is saved here as well as by the caller.
                mainpart.Document.Save();
                return oDocument;

            }
            catch (Exception exp)
            {

                throw exp;
            }

        }

        /// <summary>
        /// Builds a bordered table 4000 twentieths of a point wide for one photo and returns it
        /// wrapped in a paragraph; AddPhotoImageParts lifts the table out. Rows are appended in
        /// this order: zone, element, parameters, photo number, picture, comments, which differs
        /// from the numbering of the row variables. The picture is drawn as a fixed 2313000 EMU
        /// square (about 2.53 inches), whatever the image's own size.
        /// </summary>
        private Paragraph GetPhotoImage(string pImageid, string pImgDesc, string pZona, string pElement, string pParamentr, string pPhotoname, string pPhotoComment)
        {
            try
            {

                Paragraph p = new Paragraph();
                Run run = new Run();

                Table table3 = new Table();

                table3.Append(
                            new TableProperties(
                            new TableWidth { Width = "4000", Type = TableWidthUnitValues.Dxa },
                            new TableBorders(
                             new TopBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Single),
                                 Size = 4,
                                 Space = 0,
                                 Color = "000000"
                             },
                                new LeftBorder()
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.Single),
                                    Size = 4,
                                    Space = 0,
                                    Color = "000000"
                                },
                                new BottomBorder()
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.Single),
                                    Size = 4,
                                    Space = 0,
                                    Color = "000000"
                                },
                                new RightBorder()
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.Single),
                                    Size = 4,
                                    Space = 0,
                                    Color = "000000"
                                },
                                new InsideHorizontalBorder()
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                    Size = 4,
                                    Space = 0,
                                    Color = "000000"
                                },
                                new InsideVerticalBorder()
                                {
                                    Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                    Size = 4,
                                    Space = 0,
                                    Color = "000000"
                                }
                            )));
                table3.Append(new TableGrid());

                // pImageid is the relationship id of the image part, which the drawing's blip uses
                // to embed the picture.
                TableRow tr1 = new TableRow(new TableCell(GenerateMainDocumentPart(pImageid, pImgDesc, 2313000, 2313000)));
                TableRow tr2 = new TableRow(new TableCell(getText("Zona : " + pZona)));
                TableRow tr3 = new TableRow(new TableCell(getText("Elemento : " + pElement)));
                TableRow tr4 = new TableRow(new TableCell(getText("Parâmetros : " + pParamentr)));
                TableRow tr6 = new TableRow(new TableCell(getText("Nº Foto : " + pPhotoname)));
                TableRow tr5 = new TableRow(new TableCell(getText("Comentários : " + pPhotoComment)));
                // Row heights are in twips: 1050 for the picture row, 465 for parameters and 200
                // for comments. The other rows have no height set.
                tr1.Append(
                  new TableRowProperties(
                        new TableRowHeight() { Val = (UInt32)1050 }
                    )
                );
                tr4.Append(
                  new TableRowProperties(
                        new TableRowHeight() { Val = (UInt32)465 }
                    )
                );
                tr5.Append(
                  new TableRowProperties(
                        new TableRowHeight() { Val = (UInt32)200 }
                    )
                );
                table3.Append(tr2);
                table3.Append(tr3);
                table3.Append(tr4);
                table3.Append(tr6);
                table3.Append(tr1);
                table3.Append(tr5);

                run.Append(table3);
                p.Append(run);
                return p;

            }
            catch (Exception exp)
            {

                throw exp;

            }
        }

        /// <summary>
        /// Copies an image file's bytes unchanged into part's stream and reports the image's
        /// physical size in EMU through the ref parameters. Throws if the file cannot be opened or
        /// is not an image that System.Drawing can read.
        /// </summary>
        private void GenerateImagePart(OpenXmlPart part, string imageFilePath, ref long imageWidthEMU, ref long imageHeightEMU)
        {
            byte[] imageBytes;
            System.Drawing.Bitmap bmp;

            using (FileStream stream = File.OpenRead(imageFilePath))
            {
                imageBytes = new byte[stream.Length];

                stream.Read(imageBytes, 0, imageBytes.Length);

                // The Bitmap reads the same stream again from the start, and is used only for
                // size.
                stream.Position = 0;
                bmp = new System.Drawing.Bitmap(stream);
            }

            // EMU = pixels ÷ dots per inch × 914400 EMU per inch, computed in floating point
            // because the resolution is a float. A 1200-pixel-wide image at 96 dpi is 12.5 inches,
            // or 11430000 EMU.
            imageWidthEMU = (long)((bmp.Width / bmp.HorizontalResolution) * 914400);
            imageHeightEMU = (long)((bmp.Height / bmp.VerticalResolution) * 914400);

            using (BinaryWriter imageWriter = new BinaryWriter(part.GetStream()))
            {
                imageWriter.Write(imageBytes);
                imageWriter.Flush();
            }
        }

        /// <summary>
        /// Builds a paragraph holding one inline picture that embeds the image part with
        /// relationship id pImgId. The first size argument becomes the horizontal extent Cx and the
        /// second the vertical extent Cy, both in EMU. The same values are used for the inline
        /// extent and for the shape transform, so the two agree. pDesc becomes the picture's
        /// description and name, and the stretch fill scales the image to exactly that box.
        /// </summary>
        private Paragraph GenerateMainDocumentPart(string pImgId, string pDesc, long CxHeight, long CyWidth)
        {

            Paragraph para = new Paragraph(new Run(
                new RunProperties(new NoProof()),
                     new Drawing(
                              new DW.Inline(
                                            new DW.Extent() { Cx = CxHeight, Cy = CyWidth },
                                            new DW.EffectExtent()
                                            {
                                                LeftEdge = 19050L,
                                                TopEdge = 0L,
                                                RightEdge = 0L,
                                                BottomEdge = 0L
                                            },
                                            new DW.DocProperties()
                                            {
                                                Id = (UInt32Value)1U,
                                                Name = "Picture 0",
                                                Description = pDesc
                                            },
                                            new DW.NonVisualGraphicFrameDrawingProperties(
                                                new C.GraphicFrameLocks() { NoChangeAspect = true }),
                                                new C.Graphic(
                                                    new C.GraphicData(
                                                        new PIC.Picture(
                                                            new PIC.NonVisualPictureProperties(
                                                                new PIC.NonVisualDrawingProperties()
                                                                {
                                                                    Id = (UInt32Value)0U,
                                                                    Name = pDesc
                                                                },
                                                                new PIC.NonVisualPictureDrawingProperties()
                                                            ),
                                                            new PIC.BlipFill(
                                                                new C.Blip()
                                                                {
                                                                    Embed = pImgId,
                                                                    CompressionState =
                                                                    C.BlipCompressionValues.Print
                                                                },
                                                                new C.Stretch(
                                                                    new C.FillRectangle())
                                                            ),
                                                            new PIC.ShapeProperties(
                                                                new C.Transform2D(
                                                                    new C.Offset() { X = 0L, Y = 0L },
                                                                    new C.Extents() { Cx = CxHeight, Cy = CyWidth }),
                                                                    new C.PresetGeometry(
                                                                        new C.AdjustValueList()
                                                                    )
                                                                    { Preset = C.ShapeTypeValues.Rectangle }))
                                                    )
                                                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                                    )
                              {
                                  // Zero distances keep no extra space between the picture and the
                                  // surrounding text.
                                  DistanceFromTop = (UInt32Value)0U,
                                  DistanceFromBottom = (UInt32Value)0U,
                                  DistanceFromLeft = (UInt32Value)0U,
                                  DistanceFromRight = (UInt32Value)0U
                              }
                    )
                    ));

            return para;

        }

        /// <summary>
        /// Adds each pre-filtered attachment image after the EXCELIMAGE bookmark, one picture per
        /// table row, at a fixed 9753600 × 6526000 EMU (about 10.67 × 7.14 inches). Nothing is
        /// inserted without the bookmark, with a null or empty list, or when none of the files
        /// exist. A missing file is skipped, but its image part has already been added. Returns the
        /// same document.
        /// </summary>
        private WordprocessingDocument InsertServiceExcelImage(WordprocessingDocument oDocument, List<BLProjectServiceExecution> pServiceExecutionDataSource, string pExcelImagePath)
        {


            OpenXmlElement RFImagePlaceholder = Utilities.GetBookmarkPlace(oDocument, "EXCELIMAGE");
            Table RFTableElement = new Table();
            TableRow RFtContentRow;
            if (RFImagePlaceholder != null && pServiceExecutionDataSource != null && pServiceExecutionDataSource.Count > 0)
            {


                foreach (BLProjectServiceExecution item in pServiceExecutionDataSource)
                {


                    long imageWidthEMU = 100;
                    long imageHeightEMU = 100;


                    string imagepath;
                    ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                    string rID = oDocument.MainDocumentPart.GetIdOfPart(imagePart);

                    // The path is the attachment folder joined directly to the stored attachment
                    // path.
                    imagepath = pExcelImagePath + item.dbAttachmentPath;
                    if (File.Exists(imagepath))
                    {
                        GenerateImagePart(imagePart, imagepath, ref imageWidthEMU, ref imageHeightEMU);
                        RFtContentRow = new TableRow();
                        TableCell RFTableCell = new TableCell(GenerateMainDocumentPart(rID, item.dbAttachmentPath, 9753600, 6526000));


                        RFtContentRow.Append(RFTableCell);
                        RFTableElement.Append(RFtContentRow);
                    }

                }

                // The table is inserted only when at least one row was added.
                if (RFTableElement.Elements<TableRow>().Any())
                {
                    RFImagePlaceholder.Parent.InsertAfterSelf<Table>(RFTableElement);
                }
            }


            return oDocument;

        }

        /// <summary>
        /// Places project document images after the PLANOIMAGE bookmark when bookmarkImage is 0, or
        /// after DIVERSOSIMAGE for any other value. Each item whose extension
        /// Utilities.GetExtension accepts and whose file exists becomes one table row holding a
        /// picture of 9753600 × 4826000 EMU (about 10.67 × 5.28 inches). Without the bookmark
        /// nothing is added; the same document is returned either way.
        /// </summary>
        private WordprocessingDocument InsertPlanoImage(WordprocessingDocument oDocument, List<BLProjectDocuments> lstPlanoandImagesDataSource, int bookmarkImage)
        {
            string pImagesPath;
            long imageWidthEMU = 100;
            long imageHeightEMU = 100;
            Table RFTableElement = new Table();
            TableRow RFtContentRow;
            int loDotIndex = 0;
            string fileExtension;
            OpenXmlElement RFPlanoImagePlaceholder;
            // Documents are read from the ProjectDocuments folder under the LiteImages setting.
            pImagesPath = ConfigurationManager.AppSettings["LiteImages"] + "ProjectDocuments\\";
            if (bookmarkImage == 0)
            {
                RFPlanoImagePlaceholder = Utilities.GetBookmarkPlace(oDocument, "PLANOIMAGE");
            }
            else
            {
                RFPlanoImagePlaceholder = Utilities.GetBookmarkPlace(oDocument, "DIVERSOSIMAGE");

            }
            if (RFPlanoImagePlaceholder != null)
            {


                foreach (BLProjectDocuments item in lstPlanoandImagesDataSource)
                {
                    string imagepath;
                    // An image part is added for every item, including items later skipped for
                    // their extension or a missing file.
                    ImagePart imagePart = oDocument.MainDocumentPart.AddImagePart("image/jpeg");
                    string rID = oDocument.MainDocumentPart.GetIdOfPart(imagePart);
                    // The extension is taken from the last dot, so "planta.v2.JPG" gives ".JPG",
                    // compared in lower case as ".jpg". A path with no dot gives -1 here, and
                    // Remove then throws ArgumentOutOfRangeException.
                    loDotIndex = item.dbDocumentPath.LastIndexOf(".");
                    fileExtension = item.dbDocumentPath.Remove(0, loDotIndex);

                    if (Utilities.GetExtension().Contains(fileExtension.ToLower().ToString()))
                    {
                        imagepath = pImagesPath + item.dbDocumentPath;
                        if (File.Exists(imagepath))
                        {
                            GenerateImagePart(imagePart, imagepath, ref imageWidthEMU, ref imageHeightEMU);
                            RFtContentRow = new TableRow();
                            TableCell RFTableCell = new TableCell(GenerateMainDocumentPart(rID, item.dbDocumentPath, 9753600, 4826000));


                            RFtContentRow.Append(RFTableCell);
                            RFTableElement.Append(RFtContentRow);
                        }
                    }
                }


                if (RFTableElement.Elements<TableRow>().Any())
                {
                    RFPlanoImagePlaceholder.Parent.InsertAfterSelf<Table>(RFTableElement);
                }
            }

            return oDocument;
        }

        /// <summary>
        /// Builds a 12-point (size 24 in half-points) Arial Narrow line for one element diagnosis.
        /// The line starts with the same leading character as the service list, then two spaces and
        /// two tabs for indentation.
        /// </summary>
        private Paragraph getZonaText(string pText)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            RunProperties run1 = new RunProperties();
            FontSize fontSize = new FontSize { Val = "24" };
            RunFonts font1 = new RunFonts();
            Text text = new Text(Convert.ToChar(186).ToString() + "  \t\t" + pText);
            font1.Ascii = "Arial Narrow";
            run1.Append(font1);
            run1.Append(fontSize);
            run.Append(run1);
            run.Append(text);
            para.Append(run);
            return para;
        }

        /// <summary>
        /// Builds a plain 12-point Arial Narrow paragraph for one piece of text, used for table
        /// cells and the service list. It is static and reads no instance state.
        /// </summary>
        public static Paragraph getText(string pText)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            RunProperties run1 = new RunProperties();


            FontSize fontSize = new FontSize { Val = "24" };
            RunFonts font1 = new RunFonts();
            font1.Ascii = "Arial Narrow";
            font1.HighAnsi = "Arial Narrow";
            Text text = new Text(pText);

            run1.Append(font1);
            run1.Append(fontSize);
            run.Append(run1);
            run.Append(text);
            para.Append(run);
            return para;
        }

        /// <summary>
        /// Works like getText but at 10 point and in the PlaceholderText character style, matching
        /// the run that populate_run_control writes.
        /// </summary>
        public static Paragraph getFormatText(string pText)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            RunProperties run1 = new RunProperties();

            FontSize fontSize = new FontSize { Val = "20" };
            RunFonts font1 = new RunFonts()
                {
                    Ascii = "Arial Narrow"
                };
            RunStyle tw = new RunStyle
            {
                Val = "PlaceholderText"
            };
            // HighAnsi is set alongside Ascii so that characters beyond the ASCII range also use
            // Arial Narrow.
            font1.Ascii = "Arial Narrow";
            font1.HighAnsi = "Arial Narrow";
            Text text = new Text(pText);
            run1.Append(font1);
            run1.Append(fontSize);
            run1.Append(tw);
            run.Append(run1);
            run.Append(text);
            para.Append(run);
            return para;
        }

        /// <summary>
        /// Returns a one-run paragraph with a paragraph style id taken from StyleDataSource. The
        /// Normal style id is the default. It is kept when the requested style is null and for any
        /// style type other than Heading1 to Heading6, TableHeader and TableContent.
        /// </summary>
        public Paragraph GetHeaderText(string pText, StyleSource.StyleType pStyletype)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            string strid = string.Empty;

            ParagraphProperties paragraphProp = new ParagraphProperties();
            // Reading the Normal id first throws if StyleDataSource.Normal is null, whatever style
            // type is requested.
            strid = StyleDataSource.Normal.StyleId;
            if (pStyletype == StyleSource.StyleType.Heading1)
            {
                if (StyleDataSource.Heading1 != null)
                {
                    strid = StyleDataSource.Heading1.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.Heading2)
            {
                if (StyleDataSource.Heading2 != null)
                {
                    strid = StyleDataSource.Heading2.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.Heading3)
            {
                if (StyleDataSource.Heading3 != null)
                {
                    strid = StyleDataSource.Heading3.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.Heading4)
            {
                if (StyleDataSource.Heading4 != null)
                {
                    strid = StyleDataSource.Heading4.StyleId;
                }
            }

            else if (pStyletype == StyleSource.StyleType.Heading5)
            {
                if (StyleDataSource.Heading5 != null)
                {
                    strid = StyleDataSource.Heading5.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.Heading6)
            {
                if (StyleDataSource.Heading6 != null)
                {
                    strid = StyleDataSource.Heading6.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.TableHeader)
            {
                if (StyleDataSource.TableHeader != null)
                {
                    strid = StyleDataSource.TableHeader.StyleId;
                }
            }
            else if (pStyletype == StyleSource.StyleType.TableContent)
            {
                if (StyleDataSource.TableContent != null)
                {
                    strid = StyleDataSource.TableContent.StyleId;
                }
            }
            Text text = new Text(pText);

            ParagraphStyleId paragraphStyle = new ParagraphStyleId() { Val = strid };

            paragraphProp.Append(paragraphStyle);
            run.Append(text);
            // The paragraph properties are put at the start of the paragraph, before the run.
            para.Append(paragraphProp);
            para.Append(run);
            return para;
        }

        /// <summary>
        /// Builds the bold, 11-point (size 22) Arial Narrow text for the three header cells that
        /// GetEquipementsTable creates.
        /// </summary>
        private Paragraph GetElementHeaderText(string pText)
        {
            Paragraph para = new Paragraph();
            Run run = new Run();
            RunProperties run1 = new RunProperties();
            Bold RFbold = new Bold();

            FontSize fontSize = new FontSize { Val = "22" };
            RunFonts font1 = new RunFonts();
            Justification RFjustification = new Justification();
            font1.Ascii = "Arial Narrow";
            font1.HighAnsi = "Arial Narrow";
            RFjustification.Val = JustificationValues.Center;
            Text text = new Text(pText);

            run1.Append(RFbold);
            run1.Append(font1);
            run1.Append(fontSize);
            run.Append(RFjustification);
            run.Append(run1);
            run.Append(text);
            para.Append(run);
            return para;
        }
        #endregion
    }
}
