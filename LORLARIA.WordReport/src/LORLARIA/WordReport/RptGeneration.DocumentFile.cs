/*
 * Fills a copy of a Word template with one checklist execution's data and returns the path of the
 * saved copy. All data comes from the static ReportDataSources lists. The template is converted to
 * a per-report file and opened for editing, and most parts are written by finding a bookmark and
 * inserting before that bookmark's parent, so repeated inserts at one bookmark stay in document
 * order. The checklist body is built in a single pass over the exported rows: rows gather in an
 * in-memory table that is flushed at "L" sections, before the history table and at the end, while
 * flags raised by answer bookmarks trigger one-off sections. The class-level counter tblcount is
 * reset here and also used by the corrective-actions builder, so "Tabela N" captions run through
 * the whole report, and in this file the unqualified Table, TableCell, TableCellProperties and
 * Paragraph names resolve to WELMERIA.MSWord types through the using aliases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORLARIA.WordReport.DataSource;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Wordprocessing = DocumentFormat.OpenXml.Wordprocessing;
using System.Globalization;
using LORLARIA.WordReport;
using System.Xml;
using WELMERIA.MSWord;
using MSWord = WELMERIA.MSWord;
using Table = WELMERIA.MSWord.Table;
using TableCell = WELMERIA.MSWord.TableCell;
using TableCellProperties = WELMERIA.MSWord.TableCellProperties;
using Paragraph = WELMERIA.MSWord.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;



namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Fills a copy of the report template for one checklist execution and returns the path of
        /// the saved .docx. All data is read from the static ReportDataSources lists, which must
        /// already be loaded for this execution and project. The report number, appendix bookmarks,
        /// content controls, checklist body, special sections, corrective actions and signature
        /// images are written in that order.
        /// </summary>
        public string GenerateDocumentFileForTemplateCheckListExecution(
                             int pProjectId, int pTemplateId, string pTemplateName,
                             bool MainReport, int pChecklistExecutionId, string pVersion, string pVerificoName,
                             string strCheckListName, string p_strReportType, string p_strReportNumber, string p_ReportCreationyear, string Filename="",string DocVersion="")
        {
            // headerenable stays false unless the template holds the DETAILREPORT bookmark. Once
            // set, it holds for the whole call, and many branches of the body loop test it to
            // choose between the compact layout and the layout with spacer cells and three answer
            // cells per row.
            bool headerenable = false;

            // ReportHeading gets a new empty list on every call, so entries left by an earlier
            // report are not seen by this one.
            ReportHeading = new List<ReportHeadingNumber>();
            // The report text and numbers are formatted under en-US so that decimal values always
            // use "." whatever culture the host thread runs with.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            // The en-US CultureInfo created just above is a new, writable instance, which is why
            // its NumberFormat can be changed here. The culture is not restored afterwards, so it
            // stays set on the calling thread after this method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            // TemplatePath is assigned from Utilities.GetReport inside the try block and is the
            // value returned at the end. If anything fails before that assignment, the catch
            // rethrows, so an unassigned path is never returned.
            string TemplatePath;
            // Raised when an answer's bookmark name is "Histórico da Companhia" and lowered again
            // once the history table has been written.
            bool blncompanyhistory = false;
            // Guards the accident history table, so once it is written, later items that raise
            // blncompanyhistory again add no second copy.
            bool blncompanyhistoryprinted = false;
            // Set when an appendix bookmark whose name starts with "ANEX" received content. It is
            // checked only at the end, where it sends the corrective actions away from the body.
            bool blnanexo = false;
            // Raised by an answer bookmarked "Cálculo de Resultados". It is cleared only when one
            // of the calculation sections is written, so it can stay raised across later items
            // until the data and the report type allow printing.
            bool blnexposureanalysispip = false;
            // Guards the calculation section so that only one of the G1/G2 or G3 variants is
            // written, and only once.
            bool blnexposureanalysisprinted = false;
            // Raised by an answer bookmarked "CAE Principal" and never cleared in this method.
            // Because blndiagramsankey stays false here, every later answer then passes the
            // row-flush test.
            bool blnsankeydiagram = false;
            // Raised by an answer bookmarked "Coberturas e capitais" and never cleared.
            // Afterwards, any answer with a non-empty dbLstCoverings list passes the row-flush
            // test.
            bool blncoverage = false;
            bool blndiagramsankey = false;
            bool blncoveragesankey = false;

            // Holds the rows of the whole execution. Below it is narrowed to rows that are
            // exported and are not siblings of the selected execution.
            List<BLCheckListExecution> LstCheckListExecution = new List<BLCheckListExecution>();
            List<BLProjectRelatorio> LstMappingFormFields = new List<BLProjectRelatorio>();
            List<BLCheckListExecution> LstAnwsers = new List<BLCheckListExecution>();
            List<BLReportFormFields> lstReportFormFields = new List<BLReportFormFields>();
            // Like its neighbours, this list starts empty and is replaced only when the matching
            // ReportDataSources list is not null, so the Count tests further down need no null
            // checks.
            List<BLCheckListExecution> LstCheckListExecutionCalculationToDisplay = new List<BLCheckListExecution>();
            List<BlCompanyExecution> LstCheckListExecutionCompanyHistory = new List<BlCompanyExecution>();
            List<BLCheckListExecution> LstCheckListExecutionCalculationChart = new List<BLCheckListExecution>();
            List<BLExecutionResultView> LstCheckListExecutionCheckListToDisplay = new List<BLExecutionResultView>();
            List<BLExecutionResultView> LstCheckListResultViewObservations = new List<BLExecutionResultView>();
            List<BLCorrectiveActions> LstCheckListExecutionCorrectiveActions = new List<BLCorrectiveActions>();
            List<BLAnswerSet> lstAnswerSet = new List<BLAnswerSet>();
            // Through the using alias this is the WELMERIA.MSWord TableCellProperties, set through
            // its Width string and TableCellAlignment. The OpenXml type of the same name is always
            // written with its full namespace in this file.
            TableCellProperties stylecell = new TableCellProperties();
            var par = new Paragraph();
            // Holds the appendix bookmarks with their headings, contents and checklist property
            // names. They are written early and read again at the end to find the
            // "AcoesCorretivas" target.
            List<BLBoookMark> LstAppendices = new List<BLBoookMark>();
            // howto collects the descriptions of executed answers of a "Q" row that has an
            // alternate description. It is later joined to that alternate description to form the
            // single "Q" line.
            string howto = string.Empty;
            // True only while the current answer item is a "Q" row with an alternate description.
            // It is recomputed for every answer item before that item's answers are visited.
            bool headerswithnumbering = false;
            // tc holds the nesting depth of the current row and is passed to AssignHeading to pick
            // a heading style.
            int tc = 0;

            // counter is declared outside the item loop, so its value persists from one item to
            // the next. Every row flush resets it to 0, and outside DETAILREPORT mode a row is
            // closed once it reaches three answer cells.
            int counter = 0;
            // flag is reset for each item and raised by "L" rows and by shown headers, but the
            // flush test below reacts to it only together with level type "L".
            bool flag = false;
            // Resetting the shared counter makes the first caption of this report read "Tabela 1",
            // because each caption increments tblcount before using it.
            tblcount = 0;
            // The using block inside the try disposes the document when an exception escapes, and
            // the catch then passes the exception on to the caller.
            try
            {
                // ToList builds a new list, so the RemoveAll below leaves the static source
                // untouched. The row objects are shared, though, so later changes to dbDescription
                // and to answer descriptions alter them in place.
                LstCheckListExecution = ReportDataSources.ReportGenration_CheckListExecutionData.ToList();
                // These are the rows of the execution being reported. They are used only to find
                // their parent execution id.
                var CheckListExecutionhierarchylevel = LstCheckListExecution.Where(x => x.dbCheckListExecutionid == pChecklistExecutionId).Select(x => x).ToList();
                // This joins on dbParentExecutionId on both sides. Every row that shares a parent
                // with the selected execution is matched, including the selected row itself.
                var lstRemoveAnswers = LstCheckListExecution.Join(CheckListExecutionhierarchylevel, x => x.dbParentExecutionId, y => y.dbParentExecutionId, (x, y) => x);
                // Only rows flagged IsExportToReport survive. The join above still reads the
                // earlier, unfiltered list, because it was built from that list instance and is
                // evaluated lazily by Contains. For example, if the selected row A and row B both
                // have parent 5 and row C has parent 9, A and B are removed, and C remains if it
                // is exported.
                LstCheckListExecution = LstCheckListExecution.Where(x => x.IsExportToReport == true).ToList();
                // Those sibling rows are dropped from the exported list. The remaining rows must
                // also have IsExportToReport set.
                LstCheckListExecution.RemoveAll(x => lstRemoveAnswers.Contains(x));

                // First-level calculation results feed the G1 and G2 calculation section. A null
                // source leaves the list empty, which keeps that section from printing.
                if (ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel != null) { LstCheckListExecutionCalculationToDisplay = ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel.ToList(); }
                // Only scale-wise results that carry at least one header are kept, because the
                // pyramid chart needs headers to draw.
                if (ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise != null) { LstCheckListExecutionCalculationChart = (from v in ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise where v.dbLstResultHeader.Count > 0 select v).ToList(); }
                // This source is read without a null check, as are the execution rows and the
                // bookmarks, so all three must be loaded before the call.
                LstCheckListExecutionCompanyHistory = ReportDataSources.ReportGenration_CheckListExecutionCompanyHistory_AutoReport.ToList();
                // Result view rows, used only by the G3 branch of the calculation section.
                if (ReportDataSources.ReportGenration_CheckListResultView != null) { LstCheckListExecutionCheckListToDisplay = ReportDataSources.ReportGenration_CheckListResultView.ToList(); }
                // Observation rows for the G3 result view. They are narrowed to exportable entries
                // just before printing.
                if (ReportDataSources.ReportGenration_CheckListResultViewObservations != null) { LstCheckListResultViewObservations = ReportDataSources.ReportGenration_CheckListResultViewObservations.ToList(); }
                // Common form fields supply the form id, looked up by source field name, when a
                // content control has no default value.
                if (ReportDataSources.ReportGeneration_CommonFormfields != null) { lstReportFormFields = ReportDataSources.ReportGeneration_CommonFormfields.ToList(); }
                // Mapping fields name the content controls to fill. Each carries either a default
                // value or the source form field to read.
                if (ReportDataSources.ReportGeneration_Mappingfields != null) { LstMappingFormFields = ReportDataSources.ReportGeneration_Mappingfields.ToList(); }

                // Read without a null check. An empty list simply skips the appendix step.
                LstAppendices = ReportDataSources.ReportGeneration_BookMark.ToList();
                
                // RootTemplatePath is the shared template. TemplatePath is the per-report file
                // that gets written and returned.
                var RootTemplatePath = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
                // The template name is the default saved name.
                var saveFileName = pTemplateName;
                // An explicit Filename overrides the template name as the saved report name.
                if (!string.IsNullOrEmpty(Filename)) { saveFileName = Filename; }
                // The per-report path is built from the project, execution and template ids, the
                // saved name and both version strings.
                TemplatePath = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, saveFileName, pVersion,DocVersion);
                // The template is converted into the report path first. The document opened below
                // is therefore always the copy, never the template.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(RootTemplatePath, TemplatePath);
                // Opened with editing enabled, so the changes made below can be saved back into
                // the same copy.
                using (var document = WordprocessingDocument.Open(TemplatePath, true))
                {
                    MainDocumentPart mainPart = document.MainDocumentPart;
                    // docRoot is the main document element. Its Save at the end writes the edited
                    // body into the open package.
                    var docRoot = document.MainDocumentPart.Document;
                    // Styles are read from this document's own style part, so any style lookup
                    // later in this method reflects the current template.
                    StyleSource.GetStylesFromTemplate(mainPart.StyleDefinitionsPart);
                    // Holds the style id of the Normal style once the report number is written. It
                    // stays empty when no number is given.
                    var WordStylePara = string.Empty;
                    // Used only when the report number paragraph has no properties of its own. If
                    // it already has some, only their style id is replaced and the rest is kept.
                    var Tempproperties = new ParagraphProperties();


                    // The report number bookmark is filled only when a non-blank number is given.
                    // It is written as "ORGX " followed by the number, e.g. "ORGX 2031".
                    if (p_strReportNumber.ToString().Trim().Length > 0)
                    {
                        // A null result means the template has no REPORTNO bookmark, and the
                        // number is then skipped without any error.
                        var RptNo = Utilities.GetBookmarkPlace(document, "REPORTNO");
                        if (RptNo != null)
                        {
                            var runrptno = new DocumentFormat.OpenXml.Wordprocessing.Run();
                            // StyleDataSource.Normal must be set by this point, because its
                            // StyleId is read without a null check.
                            WordStylePara = StyleDataSource.Normal.StyleId.ToString();
                            Wordprocessing.Text txt = new Wordprocessing.Text("ORGX " + p_strReportNumber.ToString());
                            ParagraphStyleId RptnoParaStyleId1 = new ParagraphStyleId() { Val = WordStylePara.ToString() };
                            Tempproperties.Append(RptnoParaStyleId1);
                            runrptno.Append(txt);
                            // The run goes into the first child of the bookmark's parent
                            // paragraph, next to the bookmark, not at the bookmark position
                            // itself.
                            RptNo.Parent.FirstChild.Append(runrptno);
                            // The paragraph is found by walking up from the newly appended run, so
                            // the style lands on the nearest paragraph that encloses that run.
                            var rptNoPara = runrptno.Ancestors<Wordprocessing.Paragraph>().FirstOrDefault();
                            if (rptNoPara != null)
                            {
                                if (rptNoPara.ParagraphProperties == null)
                                {
                                    rptNoPara.ParagraphProperties = Tempproperties;
                                }
                                else
                                {
                                    // An existing ParagraphProperties keeps its other settings,
                                    // such as spacing or alignment; only its ParagraphStyleId is
                                    // replaced with the Normal style.
                                    rptNoPara.ParagraphProperties.ParagraphStyleId = new ParagraphStyleId() { Val = WordStylePara.ToString() };
                                }
                            }
                        }
                    }
                    // An empty appendix list skips straight to locating the body bookmark.
                    if (LstAppendices.Count > 0)
                    {
                        // An appendix bookmark is filled only when it exists in the template and
                        // its content is non-blank. The heading is optional and is written before
                        // the content.
                        foreach (var rptAppdx in LstAppendices)
                        {
                            var AppendicePlace = Utilities.GetBookmarkPlace(document, rptAppdx.BookMark);
                            // BookMarkContent goes through ToString before Trim, so null content
                            // throws here instead of being skipped. The same holds for
                            // BookMarkHeading just below.
                            if (AppendicePlace != null && rptAppdx.BookMarkContent.ToString().Trim().Length > 0)
                            {
                                if (rptAppdx.BookMarkHeading.ToString().Trim().Length>0)
                                {
                                    // Heading and content both target the bookmark's parent
                                    // element and differ only in the label passed as the second
                                    // argument.
                                    populate_run_controlHtml(document, "Heading", rptAppdx.BookMarkHeading, AppendicePlace.Parent);
                                }
                                populate_run_controlHtml(document, "Content", rptAppdx.BookMarkContent, AppendicePlace.Parent);
                                // Any bookmark whose name starts with "ANEX" and has content marks
                                // the report as having an annex. Later, that sends the corrective
                                // actions to their appendix bookmark instead of the main body.
                                if (((rptAppdx.BookMark.ToString().ToUpper().StartsWith("ANEX")) && (rptAppdx.BookMarkContent.ToString().Trim().Length > 0)))
                                {
                                    blnanexo = true;
                                }
                            }
                        }

                    }


                    // DETAILREPORT is preferred over CONTEUDOPRINCIPAL. Only a DETAILREPORT
                    // template turns on headerenable. That mode skips the spacer and heading rows
                    // and the per-answer cells built below, and ends every answer row after one
                    // cell.
                    var DetailStartparagraph1 = Utilities.GetBookmarkPlace(document, "DETAILREPORT");
                    if (DetailStartparagraph1 == null)
                    {

                        DetailStartparagraph1 = Utilities.GetBookmarkPlace(document, "CONTEUDOPRINCIPAL");

                    }
                    else
                    {
                        headerenable = true;
                    }
                    // With neither bookmark present, no body, content controls or signatures are
                    // written. The document is still saved.
                    if (DetailStartparagraph1 != null)
                    {

                        // With no exported rows, the content controls, the checklist body and the
                        // corrective actions are all skipped, but the signature images below are
                        // still filled.
                        if (LstCheckListExecution.Count > 0)
                        {

                            // Rows are collected into this 9500-twip table. It is inserted before
                            // the body bookmark only when flushed: at an "L" level or at the end.
                            MSWord.Table tablestyle = new MSWord.Table("9500");

                            // The row under construction. Most flushes append it to tablestyle and
                            // then replace it with a new empty row.
                            DocumentFormat.OpenXml.Wordprocessing.TableRow TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                            // TableStyleTableCell1 is reused for the header line, the answer text
                            // rows and the cell that wraps each nested observation table.
                            DocumentFormat.OpenXml.Wordprocessing.TableCell TableStyleTableCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
                            // Holds either the heading cell of an "L" row or header, or a blank
                            // spacer cell, depending on which branch last assigned it. It is
                            // appended in the spacer row, in the "L" flush and in the
                            // choice-answer path.
                            TableCell dbLevelTypeA = new TableCell();
                            // The blank, centred, 9500-wide cell that opens each new answer row
                            // outside DETAILREPORT mode. It is rebuilt whenever counter is 0.
                            TableCell dbLevelTypeL = new TableCell();
                            // flag1 records that a heading was just written. In DETAILREPORT mode,
                            // the next answer item seen with flag1 set clears
                            // isProcurmentAppndxLogic.
                            bool flag1 = false;
                            // flag2 applies to one answer and is true only when a cell was built
                            // for it. While it is false, no cell is appended and counter does not
                            // advance.
                            bool flag2 = false;
                            // check1 is the current header's prefix text, placed in front of each
                            // answer's text. It is emptied for hidden headers.
                            var check1 = string.Empty;
                            // check2 keeps the header-plus-option text of a dynamic answer until
                            // the values row is written after the answers loop.
                            var check2 = string.Empty;
                            // Copied from the current header's IsDynamic_Answers, with null read
                            // as false. When true, answer values are joined into one row instead
                            // of one row per answer.
                            bool? IsAnswerDynamic = false;

                            ContentControls objContentControl = new ContentControls();
                            // Each entry's Value is the mapping's default value when one is set.
                            // Otherwise GetValueFromFormBased receives three arguments: the form
                            // id of the first common form field with the same source name (0 when
                            // none matches), the source field name, and the execution id.
                            List<ContentControlDataSource> srclist = new List<ContentControlDataSource>();
                            // REPORTNO and CUS are excluded because they are filled elsewhere as a
                            // bookmark and a signature image.
                            srclist = LstMappingFormFields.Where(x => x.dbBookMark.ToUpper() != "REPORTNO" && x.dbBookMark.ToUpper() != "CUS").Select(x => new ContentControlDataSource()
                            {
                                Name = x.dbBookMark.ToString(),
                                Value = (string.IsNullOrEmpty(x.dbDefaultValue) ? GetValueFromFormBased(Convert.ToInt32((lstReportFormFields.Where(p => p.dbSourceFormField == (string)x.dbSourceFormField).Select(p => p.dbForm_ID).FirstOrDefault()))
                                                                                        , (string)x.dbSourceFormField, pChecklistExecutionId) : x.dbDefaultValue.ToString())
                            }).ToList();
                            // DocVersion is pushed as its own content control only when it was
                            // supplied.
                            if (!string.IsNullOrEmpty(DocVersion))
                                srclist.Add(new ContentControlDataSource { Name = "DocVersion", Value = DocVersion });
                            // The list is passed only after the optional DocVersion entry is
                            // added, so the version control is filled in the same call.
                            objContentControl.FindAndUpdateContentControlValue(document, srclist);

                            // This matches the exact description text. Both the corrective actions
                            // and lstAnswerSet come only from this checklist row.
                            LstAnwsers = (LstCheckListExecution).Where(x => x.dbDescription == "Descrição Geral do Processo - Diagrama de Fabrico").ToList();
                            // Corrective actions are taken from the first answer set of the first
                            // matching row, highest dbLevelNumber first. A row with no answer set
                            // gives none.
                            if (LstAnwsers.Count > 0 && LstAnwsers[0].LstAnswerSet.Count > 0 && LstAnwsers[0].LstAnswerSet[0].LstCorrectiveActions != null)
                            {
                                LstCheckListExecutionCorrectiveActions = LstAnwsers[0].LstAnswerSet[0].LstCorrectiveActions.OrderByDescending(x => x.dbLevelNumber).ToList();
                            }
                            // lstAnswerSet flattens the answer sets of every matching row,
                            // skipping rows whose list is null or empty. It is passed along with
                            // the corrective actions at the end.
                            lstAnswerSet = LstAnwsers.Where(x => x.LstAnswerSet != null).Where(x => x.LstAnswerSet.Count > 0).SelectMany(x => x.LstAnswerSet).ToList();
                            // Starts false and is raised by each "L" row. In DETAILREPORT mode it
                            // stops headers that come before the section's first answer from
                            // clearing flag1.
                            bool isProcurmentAppndxLogic = false;

                            // Rows are visited in list order, and each block inserted with
                            // InsertBeforeSelf before the body bookmark's parent lands after the
                            // blocks inserted there earlier. The report therefore follows the
                            // order of this list.
                            foreach (var item in LstCheckListExecution)
                            {
                                if (!string.IsNullOrEmpty(item.dbParentIDs))
                                {
                                    // The depth is the count of ':'-separated parent ids. For
                                    // example, "12:40:7" gives 3, and that picks the heading
                                    // style. Without parents the depth is 0.
                                    tc = (item.dbParentIDs.Split(':')).Count();
                                }
                                else
                                {
                                    tc = 0;
                                }
                                // The heading style is computed for every row but is used only by
                                // "L" rows and by headers with more than one child.
                                var headingStyle = AssignHeading(tc);

                                if (item.dbDescription.ToString().Trim() == "Descrição Geral do Processo - Diagrama de Fabrico")
                                {
                                    flag = false;

                                }

                                // Every description is made to end with ':'. For example, "Tipo"
                                // becomes "Tipo :". Cells built from check1 and the description
                                // below rely on this suffix.
                                if (!item.dbDescription.EndsWith(":"))
                                {
                                    item.dbDescription = item.dbDescription + " :";
                                }

                                flag = false;
                                // Level type "A" rows hold answers. "L" rows start a new section
                                // table. Every other type is treated as a question or group header
                                // for the "A" rows that follow.
                                if (item.dbLevelType != "A")
                                {
                                    if (item.dbLevelType == "L")
                                    {
                                        TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

                                        flag = true;
                                        TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow() { };
                                        flag1 = true;

                                        // The "L" heading cell is only created here. It is placed
                                        // into its own table further down, in the block that
                                        // flushes the current table.
                                        dbLevelTypeA = new TableCell(item.dbDescription, false, false, true, headingStyle);
                                        // This stays set until the first answer row in
                                        // DETAILREPORT mode. Until then, a following header does
                                        // not reset flag1.
                                        isProcurmentAppndxLogic = true;
                                    }
                                    else
                                    if (!headerenable && !item.dbHideinReport)
                                    {
                                        // Children other than type "B" are counted. A header with
                                        // at most one such child is written as indented plain text
                                        // after a spacer row. With more children it gets a
                                        // heading-styled cell.
                                        var LevelTypeCRecords = LstCheckListExecution.Where(x => x.dbParentExecutionId == item.dbCheckListExecutionid && x.dbLevelType != "B").Count();
                                        if (LevelTypeCRecords <= 1)
                                        {
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            stylecell = new TableCellProperties();
                                            stylecell.Width = "9500";
                                            dbLevelTypeA = new TableCell((" ").PadRight(1), stylecell);
                                            TableStyleTableRow1.Append(dbLevelTypeA);
                                            // Rows whose text is only whitespace are never
                                            // appended. This check is repeated before every append
                                            // in this method.
                                            if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                        }
                                        TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        flag = true;
                                        flag1 = true;
                                        stylecell = new TableCellProperties();
                                        stylecell.Width = "9500";
                                        if (LevelTypeCRecords <= 1)
                                        {
                                            dbLevelTypeA = new TableCell(" " + "     " + item.dbDescription, stylecell);
                                        }
                                        else
                                        {
                                            dbLevelTypeA = new TableCell(item.dbDescription, true, false, true, headingStyle);
                                        }
                                        // check1 holds the current header text. Answer cells below
                                        // prefix it to their own text.
                                        check1 = item.dbDescription;
                                        // A null IsDynamic_Answers counts as not dynamic, so a
                                        // header without the setting never routes its answers
                                        // through check2.
                                        if (item.IsDynamic_Answers != null)
                                        {
                                            IsAnswerDynamic = item.IsDynamic_Answers;
                                        }
                                        else
                                        {
                                            IsAnswerDynamic = false;
                                        }
                                    }
                                    else
                                    {
                                        // In DETAILREPORT mode a header clears flag1, unless an
                                        // "L" section is still waiting for its first answer item.
                                        if (headerenable && !isProcurmentAppndxLogic)
                                        {
                                            flag1 = false;

                                        }
                                        if (item.IsDynamic_Answers != null)
                                        {
                                            IsAnswerDynamic = item.IsDynamic_Answers;
                                        }
                                        else
                                        {
                                            IsAnswerDynamic = false;
                                        }
                                        // The header text becomes the prefix here as well. For a
                                        // hidden header it is cleared again just below.
                                        check1 = item.dbDescription;
                                    }


                                    // An "L" row closes the table built so far before the section
                                    // heading. This keeps sections in document order ahead of the
                                    // body bookmark.
                                    if ((!headerenable || item.dbLevelType == "L"))
                                    {
                                        if (flag == true && item.dbLevelType == "L")
                                        {
                                            // The gathered rows are written only when they hold
                                            // text, so an "L" row at the start of the body adds no
                                            // empty table.
                                            if (!string.IsNullOrEmpty(tablestyle.InnerText))
                                            {
                                                par = new MSWord.Paragraph();
                                                par.AppendWithoutRun(tablestyle);
                                                DetailStartparagraph1.Parent.InsertBeforeSelf(par);
                                            }
                                            // The "L" heading cell gets its own single-row
                                            // 9500-twip table, wrapped in a paragraph and placed
                                            // after the rows just flushed.
                                            TableStyleTableRow1.Append(dbLevelTypeA);
                                            Table tabsty = new Table("9500");
                                            tabsty.Append(TableStyleTableRow1);
                                            par = new MSWord.Paragraph();
                                            par.AppendWithoutRun(tabsty);
                                            DetailStartparagraph1.Parent.InsertBeforeSelf(par);
                                            tablestyle = new MSWord.Table("9500");
                                            // The restarted table carries the "TableDemo" table
                                            // style, which the first table of the body does not
                                            // get.
                                            DocumentFormat.OpenXml.Wordprocessing.TableStyle docsplittblstyle = new DocumentFormat.OpenXml.Wordprocessing.TableStyle { Val = "TableDemo" };
                                            TableProperties docsplittblprop = new TableProperties();
                                            docsplittblprop.Append(docsplittblstyle);
                                            // GetFirstChild expects the new MSWord.Table to
                                            // already carry a TableProperties element, and the
                                            // style is cloned onto that element.
                                            tablestyle.GetFirstChild<TableProperties>().TableStyle = (DocumentFormat.OpenXml.Wordprocessing.TableStyle)docsplittblstyle.CloneNode(true);

                                            // A fresh row is started so that the next cells do not
                                            // go into the row now held by the heading table.
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        }
                                    }
                                    // A header hidden in the report still opens its group, but
                                    // contributes no prefix text to the answers.
                                    if (item.dbHideinReport)
                                    {
                                        check1 = "";
                                    }
                                }
                                else
                                {
                                    // Only this list's count is read later. The observation tables
                                    // themselves are built from dblstAnswer1.
                                    List<BLAnswerSet> lstObservationAnswers = new List<BLAnswerSet>();
                                    // dblstAnswer gathers the answers that are printed as text
                                    // rows after the item's option cells.
                                    List<BLAnswerSet> dblstAnswer = new List<BLAnswerSet>();
                                    List<BLAnswerSet> dblstAnswer1 = new List<BLAnswerSet>();
                                    // Images from every answer of the item are gathered here for
                                    // one printing call after the answers loop.
                                    List<BlExeImages> lstBlExeImages = new List<BlExeImages>();

                                    // Non-free-text answers take priority. Free-text answers are
                                    // used only when there are none. Descriptions starting with
                                    // "//" are always excluded.
                                    dblstAnswer1 = item.LstAnswerSet.Where(x => x.dbIsfreeText == false).ToList();
                                    if (dblstAnswer1.Count() == 0)
                                    {
                                        dblstAnswer1 = item.LstAnswerSet.Where(x => x.dbIsfreeText == true).ToList();
                                    }
                                    dblstAnswer1 = dblstAnswer1.Where(x => !x.dbDescription.StartsWith("//")).ToList();
                                    if (flag1 && headerenable)
                                    {
                                        isProcurmentAppndxLogic = false;
                                    }
                                    // j counts answers in dbAnswerID order, executed or not, so in
                                    // both loops below j == 0 means the first answer of the item.
                                    int j = 0;
                                    // flag3 marks that the current row holds a choice cell from
                                    // this item. Both the forced-start flush and the end-of-item
                                    // flush test it.
                                    bool flag3 = false;
                                    // The cell for the current answer. It keeps its previous value
                                    // when no branch replaces it, and it is appended only when
                                    // flag2 is set.
                                    DocumentFormat.OpenXml.Wordprocessing.TableCell dbLevelTypeQQQ = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
                                    // Looked up by id in the exported list, so it is this item or
                                    // an earlier row with the same id.
                                    var LevelTypeQ = (LstCheckListExecution.Where(x => (x.dbCheckListExecutionid == item.dbCheckListExecutionid))).FirstOrDefault();
                                    if (LevelTypeQ != null)
                                    {
                                        // A "Q" row with an alternate description is printed as a
                                        // single line. That line is the alternate description
                                        // followed by the executed answers, comma-separated, e.g.
                                        // "Método: A, C".
                                        if (LevelTypeQ.dbLevelType == "Q" && !string.IsNullOrEmpty(LevelTypeQ.dbAltDescription))
                                        {
                                            // The "Q" line is read only in DETAILREPORT mode,
                                            // where executed choice answers reach the
                                            // headerswithnumbering branch.
                                            headerswithnumbering = true;
                                            foreach (var ans in dblstAnswer1.OrderBy(x => x.dbAnswerID))
                                            {
                                                if (ans.dbIsexecuted)
                                                {
                                                    if (j == 0)
                                                    {
                                                        howto = ans.dbDescription;
                                                    }
                                                    else
                                                    {
                                                        howto = howto + ", " + ans.dbDescription;
                                                    }
                                                }
                                                // j advances on every answer, so howto is restarted
                                                // only when the answer in first position is
                                                // executed.
                                                j = j + 1;
                                            }
                                        }
                                        else
                                        {
                                            headerswithnumbering = false;
                                        }
                                    }
                                    else
                                    {
                                        headerswithnumbering = false;
                                    }
                                    // j is reset so the main loop sees 0 at its first answer,
                                    // which the "Q" line branch depends on.
                                    j = 0;
                                    // Answers are processed in dbId order. Both the joined
                                    // description text and the row cell counting depend on that
                                    // order.
                                    foreach (var ans in dblstAnswer1.OrderBy(x => x.dbAnswerID))
                                    {
                                        // A single leading '/' is stripped before printing. For
                                        // example, "/Sim" becomes "Sim".
                                        if (ans.dbDescription.StartsWith("/"))
                                        {
                                            ans.dbDescription = ans.dbDescription.Substring(1, ans.dbDescription.Length - 1);
                                        }
                                        // These bookmark names only raise flags. The matching
                                        // special sections are inserted after this item's answers
                                        // are processed.
                                        if (ans.dbBookMarkName != null && ans.dbBookMarkName == "Cálculo de Resultados")
                                        {
                                            blnexposureanalysispip = true;
                                        }
                                        else if (ans.dbBookMarkName != null && ans.dbBookMarkName == "Histórico da Companhia")
                                        {
                                            blncompanyhistory = true;
                                        }
                                        else if (ans.dbBookMarkName != null && ans.dbBookMarkName == "CAE Principal")
                                        {
                                            blnsankeydiagram = true;
                                        }
                                        else if (ans.dbBookMarkName != null && ans.dbBookMarkName == "Coberturas e capitais")
                                        {
                                            blncoverage = true;
                                        }

                                        // Observation tables are gathered here and built after all
                                        // answer cells of the item.
                                        if (ans.LstObservationSet.Count > 0)
                                        {
                                            var objObservation = new BLAnswerSet();
                                            objObservation.LstObservationSet = ans.LstObservationSet;
                                            objObservation.LstObservationHeader = ans.LstObservationHeader;
                                            objObservation.dbQuestionCaption = ans.dbQuestionCaption;
                                            lstObservationAnswers.Add(objObservation);
                                        }
                                        // Answers with non-blank text are listed under the item.
                                        // In DETAILREPORT mode an empty free-text answer falls
                                        // back to its alternate description.
                                        if ((string.IsNullOrEmpty(ans.dbAnswerDescription) ? 0 : ans.dbAnswerDescription.Trim().Length) > 0)
                                        {
                                            dblstAnswer.Add(ans);
                                        }
                                        else if (headerenable && ((string.IsNullOrEmpty(ans.dbAnswerDescription)) && (ans.dbIsfreeText)))
                                        {
                                            // The alternate description is written into the answer
                                            // object itself, so the "description: answer" row
                                            // below prints it.
                                            ans.dbAnswerDescription = ans.dbAlternateDescription;
                                            dblstAnswer.Add(ans);
                                        }
                                        if (((string.IsNullOrEmpty(ans.dbAnswerDescription)) && (ans.dbIsfreeText)) && (ans.dbIsexecuted))
                                        {
                                            dblstAnswer.Add(ans);
                                        }
                                        // counter is the number of answer cells in the current
                                        // row. In DETAILREPORT mode, or for an executed free-text
                                        // answer, a new row always starts.
                                        if ((counter == 0 || (headerenable)) || (ans.dbIsexecuted && ans.dbIsfreeText))
                                        {
                                            // A row that already holds a choice cell from an
                                            // earlier answer is written out first, so a forced new
                                            // row does not mix with the cells before it.
                                            if (counter > 0 && flag3 && (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim())))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                                TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            }
                                            counter = 0;
                                            flag3 = false;
                                        }
                                        flag2 = false;
                                        // Each new row begins with a blank centred cell. It is
                                        // appended only in the non-DETAILREPORT path below.
                                        if (counter == 0)
                                        {
                                            TableCellProperties blankcellprop = new TableCellProperties();

                                            blankcellprop.Width = (9500).ToString();
                                            blankcellprop.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                            dbLevelTypeL = new TableCell((" "), blankcellprop);

                                        }
                                        // An executed choice answer becomes the answer cell. Its
                                        // text depends on the mode: joined descriptions, the "Q"
                                        // line or the alternate description.
                                        if (ans.dbIsexecuted && !ans.dbIsfreeText)
                                        {
                                            // Both flags are raised: flag3 because the row now
                                            // holds a choice cell, and flag2 because this answer
                                            // adds one.
                                            flag3 = true;

                                            flag2 = true;
                                            // Outside DETAILREPORT mode the answer cell text is
                                            // the header prefix plus the option text, cut to 500
                                            // characters or joined with "/" as shown below.
                                            if (!headerenable)
                                            {
                                                stylecell = new TableCellProperties();
                                                stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                                dbLevelTypeA = new TableCell((" "), stylecell);

                                                stylecell = new TableCellProperties();
                                                stylecell.Width = (9500).ToString();
                                                stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                                // Descriptions are cut to their first 500
                                                // characters.
                                                string str1 = (ans.dbDescription.ToString().Trim().Length <= 500) ? ans.dbDescription.PadLeft(1).ToString() : ans.dbDescription.Substring(0, 500).PadLeft(1).ToString();
                                                // With more than one visible option, the cell lists
                                                // all visible option descriptions joined by "/". For
                                                // example, "Sim/Não/N.A.". No separator is added
                                                // after the last visible option.
                                                if (dblstAnswer1.Where(x => (((x.IsdbDescriptionHide == false) || (x.IsdbDescriptionHide == null)))).Count() > 1)
                                                {
                                                    str1 = "";
                                                    string spilty = "/";
                                                    int listcount = 0;
                                                    foreach (var ans1 in dblstAnswer1.Where
                                                        (s => ((s.IsdbDescriptionHide == false) || (s.IsdbDescriptionHide == null))).OrderBy(x => x.dbAnswerID))
                                                    {
                                                        if ((dblstAnswer1.Count(s => ((s.IsdbDescriptionHide == false) || (s.IsdbDescriptionHide == null))) - 1) == listcount)
                                                        {
                                                            spilty = "";
                                                        }
                                                        str1 = str1 + ((ans1.dbDescription.ToString().Trim().Length <= 500) ? ans1.dbDescription.PadLeft(1).ToString() : ans1.dbDescription.Substring(0, 500).PadLeft(1).ToString()) + spilty.ToString();
                                                        listcount = listcount + 1;
                                                    }
                                                }
                                                // Without a header text, the cell is built directly
                                                // with five leading spaces and preserved whitespace,
                                                // so the indent survives in Word.
                                                if (string.IsNullOrEmpty(check1) && IsAnswerDynamic == false)
                                                {
                                                    // Once check1 holds the five spaces it is no longer
                                                    // empty, so later answers of the same item take the
                                                    // else branch below.
                                                    check1 = ("     ");
                                                    var cellproperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties() { TableCellWidth = new TableCellWidth { Width = "9500", Type = TableWidthUnitValues.Dxa } };
                                                    Wordprocessing.Paragraph par2 = new Wordprocessing.Paragraph() { RsidParagraphAddition = "00110DAD", RsidRunAdditionDefault = "00110DAD" };
                                                    Wordprocessing.Run run = new Wordprocessing.Run();
                                                    Wordprocessing.Text txt = new Wordprocessing.Text() { Space = SpaceProcessingModeValues.Preserve };
                                                    txt.Text = check1 + str1;
                                                    run.Append(txt);
                                                    par2.Append(run);

                                                    dbLevelTypeQQQ.Append(cellproperties);
                                                    dbLevelTypeQQQ.Append(par2);
                                                }
                                                else
                                                {
                                                    if (IsAnswerDynamic == false)
                                                    {
                                                        // A non-dynamic answer gets a finished cell here,
                                                        // made of the header prefix and the option text.
                                                        dbLevelTypeQQQ = new TableCell((check1 + str1), stylecell);
                                                    }
                                                    // For dynamic answers the text is held in check2
                                                    // rather than a cell. It is written later, together
                                                    // with the answer values, as one row.
                                                    if (IsAnswerDynamic == true)
                                                    {
                                                        check2 = check1 + str1;
                                                    }
                                                }
                                            }

                                            else if (headerswithnumbering)
                                            {
                                                // Only the first answer produces the "Q" line. Later
                                                // answers add no cell.
                                                if (j == 0)
                                                {
                                                    // LevelTypeQ is known to be non-null here, because
                                                    // headerswithnumbering is set true only after it was
                                                    // found for this item.
                                                    string howtotext = LevelTypeQ.dbAltDescription + " " + howto;
                                                    stylecell = new TableCellProperties();
                                                    stylecell.Width = (9500).ToString();
                                                    stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                                    // With alternate description "Método:" and howto "A,
                                                    // C", the text is "Método: A, C". That is already
                                                    // longer than ten characters, so PadLeft adds
                                                    // nothing.
                                                    dbLevelTypeQQQ = new TableCell((howtotext).PadLeft(10), stylecell);
                                                }
                                                else
                                                {
                                                    flag2 = false;
                                                }
                                            }

                                            else if (!string.IsNullOrEmpty(ans.dbAlternateDescription))
                                            {
                                                stylecell = new TableCellProperties();
                                                stylecell.Width = (9500).ToString();
                                                stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                                // PadLeft(10) pads to a total width of ten, so "Sim"
                                                // gains seven leading spaces, and a text of ten or
                                                // more characters is left unchanged.
                                                dbLevelTypeQQQ = new TableCell((ans.dbAlternateDescription).PadLeft(10), stylecell);
                                            }
                                            else
                                            {
                                                // Without an alternate description, no cell is added
                                                // for this executed answer in DETAILREPORT mode.
                                                flag2 = false;
                                            }
                                        }


                                        else if ((!headerenable && !ans.dbIsfreeText))
                                        {
                                            // An unexecuted choice answer outside DETAILREPORT
                                            // mode is still shown, as the header prefix plus its
                                            // own description, so the full option list appears.
                                            flag3 = true;

                                            flag2 = true;
                                            // The paragraph properties of this blank cell set
                                            // CheckBoxControl and CheckBoxState to false, unlike
                                            // the blank cell made for executed answers.
                                            stylecell = new TableCellProperties() { Width = "9500", ParagraphProperties = new MSWord.ParagraphProperties { CheckBoxControl = false, CheckBoxState = false } };
                                            stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                            dbLevelTypeA = new TableCell(" ", stylecell);


                                            stylecell = new TableCellProperties() { Width = "9500" };
                                            stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                            // The same 500-character cut applies, with check1
                                            // placed in front. For check1 "Tipo :" and option
                                            // "Fixo", the cell reads "Tipo :Fixo".
                                            string custr = (ans.dbDescription.ToString().Trim().Length <= 500) ? check1 + ans.dbDescription.PadLeft(1).ToString() : check1 + ans.dbDescription.Substring(0, 500).PadLeft(1).ToString();
                                            dbLevelTypeQQQ = new TableCell(custr, stylecell);
                                        }
                                        // Outside DETAILREPORT mode, a choice answer first closes
                                        // the current row with its spacer cells. The answer cell
                                        // then starts the next row.
                                        if ((!headerenable && !ans.dbIsfreeText) && flag2)
                                        {
                                            if (counter == 0)
                                            {
                                                // The leading blank cell is added only when the row
                                                // is fresh, so it opens a row at most once.
                                                TableStyleTableRow1.Append(dbLevelTypeL);
                                            }
                                            TableStyleTableRow1.Append(dbLevelTypeA);
                                            if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        }
                                        // counter grows only when a cell was actually appended, so
                                        // the three-cell limit counts cells that are really in the
                                        // row.
                                        if (flag2)
                                        {
                                            TableStyleTableRow1.Append(dbLevelTypeQQQ);
                                            counter = counter + 1;
                                        }

                                        // A row is flushed after three answer cells. It is also
                                        // flushed at once in DETAILREPORT mode, for executed free
                                        // text, and when a Sankey or coverage flag is set.
                                        if ((counter == 3 && flag3) || headerenable ||
                                            (blnsankeydiagram && !blndiagramsankey) ||
                                            (blncoverage && !blncoveragesankey && (ans.dbLstCoverings != null) && (ans.dbLstCoverings.Count > 0)) ||
                                            (ans.dbIsexecuted && ans.dbIsfreeText))
                                        {
                                            if ((counter > 0))
                                            {
                                                counter = 0;
                                                flag3 = false;
                                                if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                                {
                                                    tablestyle.Append(TableStyleTableRow1);
                                                }
                                                TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            }
                                            flag3 = false;
                                        }
                                        // LstImages is read without a null check, so every answer
                                        // must carry a list, even an empty one.
                                        if (ans.LstImages.Count > 0)
                                        {
                                            foreach (var Lstimg in ans.LstImages)
                                            {
                                                lstBlExeImages.Add(ans.LstImages.Where(x => x == Lstimg && x.dbdelindicator == false).FirstOrDefault());
                                            }
                                        }
                                        j = j + 1;
                                    }
                                    // Any partly filled row left after the last answer is flushed
                                    // so it is not carried into the next item.
                                    if ((flag3 && (counter > 0)))
                                    {
                                        if ((counter > 0))
                                        {
                                            if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            counter = 0;
                                        }
                                        counter = 0;
                                        flag3 = false;
                                    }
                                    // Images are inserted straight before the body bookmark. They
                                    // therefore appear ahead of the table content still being
                                    // collected.
                                    if (lstBlExeImages.Count > 0)
                                    {
                                        CheckListExecutionImagesPrinting(document, DetailStartparagraph1, lstBlExeImages);
                                    }

                                    // These text rows come after the option cells already gathered
                                    // for this item, so the answer texts appear below the options.
                                    if (dblstAnswer.Count > 0)
                                    {
                                        string custr = string.Empty;
                                        // The header line is repeated above the answer texts only
                                        // when the item is shown and no option hides its
                                        // description.
                                        if (!item.dbHideinReport && (dblstAnswer1.Where(x => x.IsdbDescriptionHide == true).Count() == 0))
                                        {
                                            // stylecell still holds the properties last assigned
                                            // in the answers loop, so this header line takes that
                                            // cell's width and alignment.
                                            TableStyleTableCell1 = new TableCell(check1, stylecell);
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();


                                            TableStyleTableRow1.Append(TableStyleTableCell1);
                                            if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        }

                                        foreach (var dbLst in dblstAnswer)
                                        {
                                            flag3 = false;
                                            // Each answer row starts from fresh 9500-wide
                                            // properties, which are centred only in the dynamic
                                            // case.
                                            stylecell = new TableCellProperties() { Width = "9500" };
                                            if (IsAnswerDynamic == true)
                                            {
                                                stylecell.TableCellAlignment = MSWord.Formatting.Alignment.Center;
                                                // Dynamic answer values are collected with trailing
                                                // '0' characters trimmed. They end up in one row
                                                // after check2.
                                                custr = custr + dbLst.dbAnswerDescription.TrimEnd('0').ToString() + ",";
                                            }
                                            else
                                            {
                                                // Normally each answer is one "description: answer"
                                                // row. For a hidden item the description and the
                                                // answer text take separate rows.
                                                if ((!item.dbHideinReport))
                                                {
                                                    TableStyleTableCell1 = new TableCell(dbLst.dbDescription.ToString() + ": " + dbLst.dbAnswerDescription.ToString(), stylecell);
                                                }
                                                else
                                                {
                                                    TableStyleTableCell1 = new TableCell(dbLst.dbDescription.ToString() + ": ", stylecell);
                                                    TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                                    TableStyleTableRow1.Append(TableStyleTableCell1);
                                                    if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                                    {
                                                        tablestyle.Append(TableStyleTableRow1);
                                                    }
                                                    TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                                    TableStyleTableCell1 = new TableCell(dbLst.dbAnswerDescription.ToString(), stylecell);
                                                }
                                                TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                                TableStyleTableRow1.Append(TableStyleTableCell1);
                                                if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                                {
                                                    tablestyle.Append(TableStyleTableRow1);
                                                }
                                                TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            }
                                        }
                                        if (IsAnswerDynamic == true)
                                        {
                                            // For values "2.50" and "3", custr grows to "2.5,3,"
                                            // and loses its last comma here, so the row reads
                                            // check2 + "," + "2.5,3". An empty custr, or one
                                            // holding only ",", is left as it is.
                                            if (custr.Length > 1)
                                            {
                                                custr = custr.Remove(custr.Length - 1);
                                            }
                                            TableStyleTableCell1 = new TableCell(check2 + "," + custr, stylecell);
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                            TableStyleTableRow1.Append(TableStyleTableCell1);
                                            if (!string.IsNullOrEmpty(TableStyleTableRow1.InnerText.Trim()))
                                            {
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                            TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        }
                                    }
                                    // This block runs when at least one answer carried
                                    // observations. It then builds one table for each answer in
                                    // dblstAnswer1 whose observation list is not empty.
                                    if (lstObservationAnswers.Count > 0)
                                    {
                                        var objObservations = new List<BlExeObservation>();
                                        var objObservationsHeader = new List<BlExeObservation>();
                                        foreach (var ans in dblstAnswer1)
                                        {
                                            // LstObservationSet is read without a null check for
                                            // every answer, and LstObservationHeader for any
                                            // answer that has observations, so both must be
                                            // present.
                                            objObservations = ans.LstObservationSet;
                                            objObservationsHeader = ans.LstObservationHeader;
                                            int u = 0;
                                            // Each answer with observations gets its own
                                            // fixed-layout 9500-twip bordered table.
                                            if (objObservations.Count > 0)
                                            {
                                                // The table properties repeat those of the
                                                // corrective-actions table: 9500 dxa width, single
                                                // outer and inset inner borders of size 2, fixed
                                                // layout and the same TableLook value.
                                                Table tble = new Table(new OpenXmlElement[0]);
                                                tble.Append(new TableProperties(new OpenXmlElement[]
                                                {
                                                    new TableWidth
                                                    {
                                                        Width = "9500",
                                                        Type = TableWidthUnitValues.Dxa
                                                    },
                                                    new TableBorders(new OpenXmlElement[]
                                                    {
                                                        new TopBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                            Size = 2U,
                                                            Space = 0U
                                                        },
                                                        new LeftBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                            Size = 2U,
                                                            Space = 0U
                                                        },
                                                        new BottomBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                            Size = 2U,
                                                            Space = 0U
                                                        },
                                                        new RightBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                            Size = 2U,
                                                            Space = 0U
                                                        },
                                                        new InsideHorizontalBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                                            Size = 2U,
                                                            Space = 0U
                                                        },
                                                        new InsideVerticalBorder
                                                        {
                                                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                                            Size = 2U,
                                                            Space = 0U
                                                        }
                                                    }),
                                                    new TableLayout
                                                    {
                                                        Type = TableLayoutValues.Fixed
                                                    },
                                                    new TableLook
                                                    {
                                                        Val = "04A0"
                                                    }
                                                }));
                                                // u is 0 here. It is set to the header count for the
                                                // caption's span, then reset below before the
                                                // columns are counted.
                                                u = 0;
                                                Wordprocessing.TableRow headerRow = new Wordprocessing.TableRow();
                                                // A caption row "Tabela N - ..." is added only when
                                                // there is more than one observation cell. It spans
                                                // all observation columns, and tblcount advances for
                                                // it.
                                                if (objObservations.Count > 1)
                                                {
                                                    tblcount = tblcount + 1;
                                                    headerRow = new Wordprocessing.TableRow();
                                                    DocumentFormat.OpenXml.Wordprocessing.TableCell headerCell;
                                                    // dbQuestionCaption is trimmed without a null check,
                                                    // so it must be set whenever an answer has more than
                                                    // one observation cell.
                                                    if (ans.dbQuestionCaption.Trim().Length > 0)
                                                    {
                                                        // With tblcount at 3, caption "Riscos" and answer
                                                        // description "Ruído", the cell reads "Tabela 3 -
                                                        // Riscos :Ruído".
                                                        headerCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - " + ans.dbQuestionCaption + " :" + ans.dbDescription, false, false));
                                                    }
                                                    else
                                                    {
                                                        headerCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString(), false, false));
                                                    }
                                                    u = objObservationsHeader.Count;
                                                    GridSpan gridSpan = new GridSpan { Val = u };
                                                    NoWrap noWrap = new NoWrap();
                                                    DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                                                    tableCellProperties2 = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
                                                    TableCellVerticalAlignment tableCellVerticalAlignment2 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                                                    tableCellProperties2.Append(gridSpan);
                                                    tableCellProperties2.Append(noWrap);
                                                    tableCellProperties2.Append(tableCellVerticalAlignment2);
                                                    // PrependChild puts the properties first in the
                                                    // cell, which is where the WordprocessingML schema
                                                    // expects tcPr.
                                                    headerCell.PrependChild(tableCellProperties2);
                                                    headerRow.Append(headerCell);
                                                    tble.Append(headerRow);
                                                }
                                                DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tprop = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                                                u = 0;
                                                // The header cell count u is the number of columns.
                                                // Observation cells are packed into rows of u cells.
                                                if (objObservationsHeader.Count > 0)
                                                {
                                                    headerRow = new Wordprocessing.TableRow();
                                                    foreach (var headerObj in objObservationsHeader)
                                                    {
                                                        // dbObservationHead goes through ToString, so a null
                                                        // heading throws instead of producing an empty
                                                        // header cell.
                                                        var headerCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeader(headerObj.dbObservationHead.ToString()));

                                                        // A header cell gets properties only when the
                                                        // template's TableHeader style has paragraph
                                                        // shading. Its fill colour is then copied into the
                                                        // cell's own shading.
                                                        if ((StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null) && (StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null))
                                                        {
                                                            tprop = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                                                            tprop = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
                                                            tprop.Shading = new DocumentFormat.OpenXml.Wordprocessing.Shading()
                                                            {
                                                                Val = ShadingPatternValues.Clear,
                                                                Color = "auto",
                                                                Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                                            };
                                                            headerCell.PrependChild(tprop);
                                                        }
                                                        headerRow.Append(headerCell);
                                                        u = u + 1;
                                                    }
                                                    tble.Append(headerRow);
                                                }
                                                Wordprocessing.TableRow tablerow1 = new Wordprocessing.TableRow();
                                                // o counts the cells placed in the current row and
                                                // is compared with u to close full rows.
                                                int o = 0;
                                                // h walks from o up to u - 1 while a row is padded
                                                // with empty cells.
                                                int h = 0;
                                                // rownumber is the dbRowNumber of the row being
                                                // filled. A cell with a different number ends that
                                                // row.
                                                int rownumber = 0;
                                                // Observations arrive as a flat list of cells tagged
                                                // with dbRowNumber. A change of row number pads the
                                                // current row with empty cells up to u and starts a
                                                // new row. For example, with u = 3, two cells of row
                                                // 1 followed by row 2 give row 1 as two cells plus
                                                // one blank.
                                                foreach (var objObser in objObservations)
                                                {
                                                    if (o == 0)
                                                    {
                                                        tablerow1 = new Wordprocessing.TableRow();
                                                        // The first cell of each row fixes the row number
                                                        // that later cells are compared with.
                                                        rownumber = objObser.dbRowNumber;
                                                    }
                                                    // Without column headers a change of row number
                                                    // closes the current row.
                                                    if (u == 0 && rownumber != objObser.dbRowNumber)
                                                    {
                                                        tble.Append(tablerow1);
                                                        o = 0;
                                                        tablerow1 = new Wordprocessing.TableRow();
                                                        rownumber = objObser.dbRowNumber;
                                                    }
                                                    // Header and content cells are shaded independently:
                                                    // content cells get properties only when the
                                                    // TableContent style has paragraph shading.
                                                    if (rownumber == objObser.dbRowNumber)
                                                    {
                                                        var template = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(objObser.dbObservationText.ToString(), false, false, false, ""));

                                                        if ((StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null) && (StyleDataSource.TableContent.StyleParagraphProperties.Shading != null))
                                                        {
                                                            tprop = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                                                            tprop = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableContent);
                                                            tprop.Shading = new DocumentFormat.OpenXml.Wordprocessing.Shading()
                                                            {
                                                                Val = ShadingPatternValues.Clear,
                                                                Color = "auto",
                                                                Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                                            };
                                                            template.PrependChild(tprop);
                                                        }
                                                        tablerow1.Append(template);
                                                    }
                                                    else
                                                    {
                                                        // Padding starts from the number of cells already in
                                                        // the row, so only the missing columns are added.
                                                        h = o;
                                                        // When a row is padded to full width it is appended
                                                        // at once, and the cell that caused the break
                                                        // becomes the first cell of the new row.
                                                        for (; h <= u - 1; h = h + 1)
                                                        {
                                                            var xx = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(string.Empty, false, false, false, ""));
                                                            tablerow1.Append(xx);
                                                            o = o + 1;
                                                            if (o == u)
                                                            {
                                                                tble.Append(tablerow1);
                                                                o = 0;
                                                                tablerow1 = new Wordprocessing.TableRow();
                                                                rownumber = objObser.dbRowNumber;
                                                                var hi = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(objObser.dbObservationText.ToString(), false, false, false, ""));

                                                                if ((StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null) && (StyleDataSource.TableContent.StyleParagraphProperties.Shading != null))
                                                                {
                                                                    tprop = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                                                                    tprop = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableContent);
                                                                    tprop.Shading = new DocumentFormat.OpenXml.Wordprocessing.Shading()
                                                                    {
                                                                        Val = ShadingPatternValues.Clear,
                                                                        Color = "auto",
                                                                        Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                                                    };
                                                                    hi.PrependChild(tprop);
                                                                }
                                                                tablerow1.Append(hi);
                                                            }
                                                        }
                                                    }
                                                    // o also counts the cell placed by the padding
                                                    // branch, so after a break the new row starts at 1
                                                    // and holds the cell that caused the break.
                                                    o = o + 1;
                                                    // A row is closed as soon as it reaches u cells.
                                                    if (o == Convert.ToInt32(u))
                                                    {
                                                        tble.Append(tablerow1);
                                                        o = 0;
                                                    }

                                                }
                                                // The last row is padded to u cells so that every
                                                // row has the same column count.
                                                if (o > 0)
                                                {
                                                    h = o;
                                                    // With u at 0 the loop adds no padding, and the last
                                                    // row is appended as it is.
                                                    for (; h <= u - 1; h = h + 1)
                                                    {
                                                        var yy = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(string.Empty, false, false, false, ""));
                                                        tablerow1.Append(yy);
                                                        o = o + 1;
                                                    }
                                                    // The last row is appended here because inside the
                                                    // loop only full rows, or rows ended by a row number
                                                    // change, are appended.
                                                    tble.Append(tablerow1);
                                                }
                                                // The observation table is nested inside a single
                                                // cell of the collecting table, so it stays in
                                                // sequence with the answer rows.
                                                par = new MSWord.Paragraph();
                                                par.AppendWithoutRun(tble);
                                                TableStyleTableCell1 = new TableCell();
                                                TableStyleTableCell1.Append(par);
                                                TableStyleTableRow1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                                TableStyleTableRow1.Append(TableStyleTableCell1);
                                                // This row is appended without the InnerText check
                                                // used for other rows, so the nested table is kept
                                                // even when its cells are empty.
                                                tablestyle.Append(TableStyleTableRow1);
                                            }
                                        }
                                    }
                                    // The accident history table is inserted at most once per
                                    // report, at the first item whose answers carry the "Histórico
                                    // da Companhia" bookmark.
                                    if (LstCheckListExecutionCompanyHistory.Count > 0 && !blncompanyhistoryprinted && blncompanyhistory)
                                    {
                                        blncompanyhistoryprinted = true;
                                        blncompanyhistory = false;
                                        // Each column entry sets a caption, a width and the
                                        // alignment of its header and detail cells. Only the
                                        // Anuidade column sets TableDetailsBold.
                                        var objAnuidade = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Anuidade",
                                            TableColoumnsWidth = "600",
                                            TableDetailsBold = true,
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objMonatande = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Montante de retribuições anuais (€)",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objNrTrabalhadores = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº de Trabalhadores",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objNrHoras = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº de horas trabalhadas",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objTotSinistros = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Total de Sinistros",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objAccIntinere = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Acidentes in itinere",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objAccIpp = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Acidentes com IPP",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objMortes = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Mortes",
                                            TableColoumnsWidth = "500",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };
                                        var objDiasITA = new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Dias de ITA",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        };

                                        // The order of this list is the column order of the
                                        // history table.
                                        var objAutoProperties = new List<AutoTableGenerationProperties>();
                                        objAutoProperties.Add(objAnuidade);
                                        objAutoProperties.Add(objMonatande);
                                        objAutoProperties.Add(objNrTrabalhadores);
                                        objAutoProperties.Add(objNrHoras);
                                        objAutoProperties.Add(objTotSinistros);
                                        objAutoProperties.Add(objAccIntinere);
                                        objAutoProperties.Add(objAccIpp);
                                        objAutoProperties.Add(objMortes);
                                        objAutoProperties.Add(objDiasITA);



                                        // The table-level settings go in a list of their own,
                                        // separate from the column list.
                                        var objTableProperties = new List<AutoTableGenerationProperties>();
                                        // tblcount is shared with the observation captions, so
                                        // "Tabela N" numbering runs through the whole report.
                                        tblcount = tblcount + 1;
                                        // The caption uses an en dash, whereas the observation and
                                        // corrective-actions captions use a hyphen. With two
                                        // tables already captioned, it reads "Tabela 3 – Histórico
                                        // de Acidentes de Trabalho".
                                        var objTable = new AutoTableGenerationProperties()
                                        {
                                            TableCaption = "Tabela " + tblcount.ToString() + " – Histórico de Acidentes de Trabalho",
                                            TableCaptionBold = false,
                                            TableWidth = "9600",
                                            TableBorderWidth = "2",
                                            TableColoumnsDetailsDataAlign = "Right",
                                            TableHeaderBackColor = ColorSet.DarkGray,
                                            TableHeaderForeColor = "",
                                            TableDetailsBackColor = ColorSet.white,
                                            TableDetailsForeColor = ColorSet.Black,
                                        };
                                        objTableProperties.Add(objTable);
                                        // The history table is inserted directly before the body
                                        // bookmark.
                                        if (!string.IsNullOrEmpty(tablestyle.InnerText))
                                        {
                                            par = new MSWord.Paragraph();
                                            par.AppendWithoutRun(tablestyle);
                                            DetailStartparagraph1.Parent.InsertBeforeSelf(par);
                                        }
                                        AutoTableGeneration.AutoTablePrintingListToWordReport(DetailStartparagraph1, objTableProperties, objAutoProperties, LstCheckListExecutionCompanyHistory);
                                        // The collecting table is replaced after the history
                                        // table; rows collected earlier were written above it.
                                        tablestyle = new MSWord.Table("9500");
                                    }
                                    // Calculation results are printed once. Reports of type G3
                                    // show the checklist result view instead. G1 adds the result
                                    // table, headers and pyramid chart; G2 adds the narrower
                                    // header view.
                                    if (LstCheckListExecutionCalculationToDisplay.Count > 0 && (!blnexposureanalysisprinted) && (p_strReportType.ToString() != "G3") && blnexposureanalysispip)
                                    {
                                        blnexposureanalysisprinted = true;
                                        blnexposureanalysispip = false;
                                        if (LstCheckListExecutionCalculationToDisplay.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            // item.dbDescription is the current item's text, which
                                            // already ends in ":" from the suffix step above.
                                            CheckListExecutionCalculationPrinting(DetailStartparagraph1, LstCheckListExecutionCalculationToDisplay, p_strReportType, item.dbDescription);
                                            // The G1 result view is passed false and the 9500,
                                            // 800, 3000 and 5400 widths, while the G2 call further
                                            // down passes true and narrower widths.
                                            CalculationHeaderDescriptionForResultView(DetailStartparagraph1, LstCheckListExecutionCalculationToDisplay[0].dbLstResultHeader, false, "9500", "800", "3000", "5400");
                                        }
                                        if (LstCheckListExecutionCalculationChart.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            // The pyramid chart gets only the scale-wise results
                                            // that kept at least one header when the lists were
                                            // loaded.
                                            CheckListExecutionScalePyramidPrinting(DetailStartparagraph1, LstCheckListExecutionCalculationChart);
                                        }
                                        // The formula and value descriptions come from the first
                                        // calculation result only.
                                        if (LstCheckListExecutionCalculationToDisplay[0].dbLstResultFormula != null)
                                        {
                                            CalculationHeaderDescriptionFormula(DetailStartparagraph1, LstCheckListExecutionCalculationToDisplay[0].dbLstResultFormula);
                                        }
                                        // For every report type other than G3, the formula and
                                        // value descriptions are printed whenever the first result
                                        // carries them. The G1-only and G2-only parts around them
                                        // depend on the type.
                                        if (LstCheckListExecutionCalculationToDisplay[0].dbLstResultValue != null)
                                        {
                                            CalculationHeaderDescriptionValue(DetailStartparagraph1, LstCheckListExecutionCalculationToDisplay[0].dbLstResultValue);
                                        }
                                        if ((LstCheckListExecutionCalculationToDisplay[0].dbLstResultHeader != null) && (p_strReportType.ToString() == "G2"))
                                        {
                                            CalculationHeaderDescriptionForResultView(DetailStartparagraph1, LstCheckListExecutionCalculationToDisplay[0].dbLstResultHeader, true, "7300", "800", "2000", "4000");
                                        }
                                    }
                                    else if (LstCheckListExecutionCheckListToDisplay.Count > 0 && (!blnexposureanalysisprinted) && (p_strReportType.ToString() == "G3") && blnexposureanalysispip)
                                    {
                                        // The printed guard is shared with the G1/G2 branch, so a
                                        // report gets at most one calculation section, whatever
                                        // its type.
                                        blnexposureanalysisprinted = true;
                                        blnexposureanalysispip = false;
                                        CheckListExecutionCheckListResultView(document, DetailStartparagraph1, LstCheckListExecutionCheckListToDisplay);
                                        // Observations are kept only when they export an image, or
                                        // when they export an observation with both a caption and
                                        // a result.
                                        LstCheckListResultViewObservations = LstCheckListResultViewObservations.Where
                                            (x => (x.dbIsExportImage == true || (x.dbIsObservationExport == true
                                                && (!string.IsNullOrEmpty(x.dbResultCaption) && !string.IsNullOrEmpty(x.dbResult))))).ToList();

                                        if (LstCheckListResultViewObservations.Count > 0)
                                        {
                                            // The observation view is added only when the filter
                                            // leaves at least one entry.
                                            CheckListExecutionCheckListResultViewObs(DetailStartparagraph1, LstCheckListResultViewObservations);
                                        }
                                    }
                                }
                            }

                            // This final flush writes the rows collected since the last "L"
                            // section or history table.
                            par = new MSWord.Paragraph();
                            // Unlike the "L" flush, this final write does not check InnerText, so
                            // the collecting table is inserted even when it holds no rows.
                            par.AppendWithoutRun(tablestyle);
                            DetailStartparagraph1.Parent.InsertBeforeSelf(par);
                            // Corrective actions go into the body unless an annex was filled. With
                            // an annex they go to the bookmark of the appendix whose property is
                            // "AcoesCorretivas", and only if that bookmark exists.
                            if ((LstCheckListExecutionCorrectiveActions.Count > 0) && !(blnanexo))
                            {
                                // lstAnswerSet comes from the same "Descrição Geral do Processo -
                                // Diagrama de Fabrico" rows as the actions, so both are passed
                                // together.
                                CheckListExecutionCorrectiveList(document, DetailStartparagraph1, LstCheckListExecutionCorrectiveActions, lstAnswerSet, p_ReportCreationyear);
                            }
                            else
                            {
                                // FirstOrDefault picks the first such appendix in list order. This
                                // else branch is also reached when there are no actions, and the
                                // Count check below then prints nothing.
                                var objActionAppendice = LstAppendices.Where(x => x.dbChecklistPropertyName == "AcoesCorretivas").Select(x => x.BookMark).FirstOrDefault();
                                if (!string.IsNullOrEmpty(objActionAppendice))
                                {
                                    var ActionsAppendice = Utilities.GetBookmarkPlace(document, objActionAppendice);
                                    if ((ActionsAppendice != null) && (LstCheckListExecutionCorrectiveActions.Count > 0))
                                    {
                                        // In the annex case the actions are written at the
                                        // appendix bookmark. The arguments match the body call
                                        // except for the target.
                                        CheckListExecutionCorrectiveList(document, ActionsAppendice, LstCheckListExecutionCorrectiveActions, lstAnswerSet, p_ReportCreationyear);
                                    }
                                }
                            }

                        }

                        // Placeholders collects named entries that are passed together to
                        // UpdateValues.
                        Placeholders objPlaceholders = new Placeholders();
                        // Signature images are read from the signatures folder as "<execution
                        // id>.png" for the technician and "CUS_<execution id>.png" for the
                        // customer, e.g. "812.png" and "CUS_812.png".
                        var srcFile1 = Utilities.GetFileType(Utilities.FileType.Signatures) + pChecklistExecutionId.ToString() + ".png";
                        var srcFile2 = Utilities.GetFileType(Utilities.FileType.Signatures) + "CUS_" + pChecklistExecutionId.ToString() + ".png";
                        // Both entries are marked IsImage and carry a file path in Text. They are
                        // added without checking here whether the files exist.
                        objPlaceholders.Items.Add(new PlaceholdersParam() { Name = "TECIMAGE", Text = srcFile1, IsImage = true });
                        objPlaceholders.Items.Add(new PlaceholdersParam() { Name = "CUSIMAGE", Text = srcFile2, IsImage = true });
                        objPlaceholders.UpdateValues(document);

                    }
                    // The document is saved explicitly before closing, so all changes made above
                    // are written to TemplatePath.
                    docRoot.Save();
                    // Close follows the explicit Save, and the using block still disposes the
                    // document after it.
                    document.Close();

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The returned path is the filled copy, never the template. When any step throws, the
            // catch rethrows and no path is returned.
            return TemplatePath;
        }


    }

}
