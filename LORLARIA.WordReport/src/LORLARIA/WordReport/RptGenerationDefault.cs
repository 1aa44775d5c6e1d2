/*
 * Builds a Word report for one checklist execution: it copies the preloaded lists from
 * ReportDataSources, drops hidden rows and their direct children, converts the template into the
 * output .docx and then edits that file in place through the Open XML SDK. The report number and
 * bookmark texts are filled first, then the content controls, then a walk over the checklist rows
 * that inserts section, answer and auxiliary tables before the main content bookmark. After that
 * walk come corrective actions, a yes/no verification section, a consolidation table, signature
 * images and two charts, each placed at its own bookmark. Local flags carried from row to row make
 * the company history, results, CAE and coverings blocks print at most once per report. The yes/no
 * rows must be read before the checklist list is replaced by the negative-answer result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Data;
using System.Threading;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using W = DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using LORLARIA.TranslationLayer;
using Table = WELMERIA.MSWord.Table;
using TableCell = WELMERIA.MSWord.TableCell;
using TableCellProperties = WELMERIA.MSWord.TableCellProperties;
using Paragraph = WELMERIA.MSWord.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableStyle = DocumentFormat.OpenXml.Wordprocessing.TableStyle;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using Alignment = WELMERIA.MSWord.Formatting.Alignment;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        /// <summary>
        /// Builds the report file for one checklist execution from its template and returns the
        /// path of the generated document. The report data must already be loaded in
        /// ReportDataSources.
        /// </summary>
        public  string GenerateDocumentFileForTemplateCheckListExecution(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pChecklistExecutionId, string pVersion, string pVerificoName, string strCheckListName, string p_strReportType,string p_strReportNumber,string p_ReportCreationyear,string pVersionDetails,string Filename ="",string DocVersion ="")
        {
            Logger.TraceLog("Start - GenerateDocumentFileForTemplateCheckListExecution in Qualiplus ", "");
            // ReportHeading is a member of this class, not a local; it is replaced with a new
            // empty list at the start of every call.
            ReportHeading = new List<ReportHeadingNumber>();
            // The en-US culture makes the numbers formatted into report text, such as the rounded
            // percentages, use "." as the decimal separator whatever culture the host uses.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            // gerado holds the path of the output document. It stays null until GetReport supplies
            // the path, and it is the value returned on success.
            string gerado = null;
            // blnheader turns on header mode when the template has a DETAILREPORT bookmark. It is
            // set once, before the row walk, and it changes how level, question and answer rows
            // are written.
            bool blnheader = false;
            // These two flags are set once the company history table or the results block has been
            // written, so neither is written a second time for a later row.
            bool blnCompanyHistPrinted = false;
            bool blnResultPrinted = false;
            // These four flags, on this line and the next three declarations of that kind, are
            // raised by the bookmark names of answers. The results, history and CAE flags are
            // cleared when their block is written. blncapital stays raised, and blncoveringstable
            // guards the coverings table instead.
            bool blnreultcalculation = false;
            bool blncompanyHist = false;
            bool blncapital = false;
            bool blncoveringstable = false;
            bool blnCAE = false;
            bool blnCAEN = false;
            // print tells whether the current non-answer row built cells that must be appended to
            // the pending section table.
            bool print = false;
            // Every list starts empty, so a data source that is null leaves its list empty and the
            // Count checks further down skip the matching section.
            List<BLCheckListExecution> CheckListExecutionData = new List<BLCheckListExecution>();
            List<BLCheckListExecution> CheckListExecutionYesorNoData = new List<BLCheckListExecution>();
            List<BLProjectRelatorio> PROJECTRELATORIOdata = new List<BLProjectRelatorio>();
            List<BLCheckListExecution> CheckListExecutionAnswerData = new List<BLCheckListExecution>();
            List<BLReportFormFields> lstReportFormFields = new List<BLReportFormFields>();
            List<BLCheckListExecution> ResultfirstlevelData = new List<BLCheckListExecution>();
            List<BlCompanyExecution> CompanyExecution_Result = new List<BlCompanyExecution>();
            List<BLCheckListExecution> RiskFactor_Result = new List<BLCheckListExecution>();
            List<BLExecutionResultView> CheckListResultView_Result = new List<BLExecutionResultView>();
            List<BLExecutionResultView> CheckListResultViewObs_Result = new List<BLExecutionResultView>();
            List<BLCorrectiveActions> Answerset_CorrectiveActions = new List<BLCorrectiveActions>();
            List<BLAnswerSet> CheckListExecutionAnswerSetData_List = new List<BLAnswerSet>();
            // cellpropertiescheklist is reassigned before most cells. The consolidation table near
            // the end reuses one instance for all of its cells.
            TableCellProperties cellpropertiescheklist = new TableCellProperties();
            Paragraph oPara = new Paragraph();
            List<BLBoookMark> BLBoookMark = new List<BLBoookMark>();
            // count_array is the number of answer cells in the grid row being built. It is
            // declared outside the row loop and is reset when a row is flushed or when a
            // question's answers end with a pending row.
            int count_array = 0;
            // count holds the depth of the current row. It is derived from the row's parent id
            // path and passed to the heading style choice.
            int count = 0;
            // blnAvailabilityColummn and strcolumnscaledescr carry two things from the first pass
            // over a question's answers into the second: whether to show one combined cell, and
            // the joined descriptions that cell shows.
            bool blnAvailabilityColummn = false;
            string strcolumnscaledescr = string.Empty;
            // tblcount is a class member rather than a local. The first table caption in this call
            // that increments it gets number 1.
            tblcount = 0;
            try
            {
                string[] templateHeading = pTemplateName.Split('.');
                // ToList makes a new list, so the filtering and RemoveAll below change this copy
                // and not the sequence held by ReportDataSources. This source is read without a
                // null check, so it must be set before the call; the optional sources below are
                // checked first.
                CheckListExecutionData = ReportDataSources.ReportGenration_CheckListExecutionData.ToList();
                // Rows flagged dbHideinReport are collected before the filtering below, because
                // their children are removed by parent id.
                var lstRemoveAnswers = CheckListExecutionData.Where(a => a.dbHideinReport == true).Select(a => a).ToList();
                // itemsToRemove holds the rows whose dbParentId equals the configuration id of a
                // row hidden in the report, so a hidden row also drops its direct children.
                // Grandchildren are not reached by this join. The query is deferred, and it runs
                // again for each row that RemoveAll tests.
                IEnumerable<BLCheckListExecution> itemsToRemove = CheckListExecutionData.Join(lstRemoveAnswers, a => a.dbParentId, b => b.dbID_PI_ChecklistConfiguration, (a, b) => a);
                // The hidden rows themselves are removed here. itemsToRemove joins against
                // lstRemoveAnswers, which was materialized before this line, so it still holds the
                // configuration ids that were hidden.
                CheckListExecutionData = CheckListExecutionData.Where(a => a.dbHideinReport == false).ToList();
                // Example: a hidden level with configuration id 10 has two questions whose
                // dbParentId is 10. The level is removed on the previous line and both questions
                // are removed here, even though their own dbHideinReport is false.
                CheckListExecutionData.RemoveAll(input => itemsToRemove.Contains(input));
                // Each optional source below is copied only when it is not null; otherwise its
                // list stays empty.
                if (ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel != null)
                {
                    ResultfirstlevelData = ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel.ToList();
                }

                if (ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise != null)
                {
                    // Only risk-factor rows with a scale of 0 or more are kept. A row with scale
                    // -1 is left out of the pyramid printed for G1 reports.
                    RiskFactor_Result = ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise.Where(a => a.dbScale >= 0).ToList();
                }
                if (ReportDataSources.ReportGenration_CheckListExecutionCompanyHistory_AutoReport != null)
                {
                    CompanyExecution_Result = ReportDataSources.ReportGenration_CheckListExecutionCompanyHistory_AutoReport.ToList();
                }
                if (ReportDataSources.ReportGenration_CheckListResultView != null)
                {
                    CheckListResultView_Result = ReportDataSources.ReportGenration_CheckListResultView.ToList();
                }
                if (ReportDataSources.ReportGenration_CheckListResultViewObservations != null)
                {
                    CheckListResultViewObs_Result = ReportDataSources.ReportGenration_CheckListResultViewObservations.ToList();
                }
                if (ReportDataSources.ReportGeneration_CommonFormfields != null)
                {
                    lstReportFormFields = ReportDataSources.ReportGeneration_CommonFormfields.ToList();
                }
                if (ReportDataSources.ReportGeneration_Mappingfields != null)
                {
                    PROJECTRELATORIOdata = ReportDataSources.ReportGeneration_Mappingfields.ToList();
                }
                if (ReportDataSources.ReportGeneration_BookMark != null)
                {
                    BLBoookMark = ReportDataSources.ReportGeneration_BookMark.ToList();
                }
                Logger.TraceLog("Got all static values - GenerateDocumentFileForTemplateCheckListExecution in Qualiplus ", "");

                // The template is converted to a .docx at the output path. A non-empty Filename
                // replaces the template name in that path.
                string TemplateFullPath = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
                // TemplateNeweFullPath is the name handed to GetReport, together with the project,
                // execution and template ids and both version strings, to obtain the output path.
                string TemplateNeweFullPath = pTemplateName;
                if(!string.IsNullOrEmpty(Filename))
                {
                    TemplateNeweFullPath = Filename;
                }
                gerado = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, TemplateNeweFullPath, pVersion, DocVersion);
                // The converter writes the output file from the template. It has to run before
                // Open, because the document opened for editing is gerado and not the template.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(TemplateFullPath, gerado);
                Logger.TraceLog("After TemplateConverter- GenerateDocumentFileForTemplateCheckListExecution in Qualiplus ", "");
                // The document is opened for editing. The using block disposes it even when an
                // exception leaves the block early.
                using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(gerado, true))
                {
                    MainDocumentPart mainPart = wordDoc.MainDocumentPart;
                    Document doc = mainPart.Document;
                    // The template's style definitions are read before any styled cell or
                    // paragraph is built in the rest of this block.
                    WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(mainPart.StyleDefinitionsPart);
                    // oBookmarkElement is reused for several bookmark lookups. After the
                    // DETAILREPORT or CONTEUDOPRINCIPAL lookup it stays the anchor before which
                    // all main content is inserted.
                    OpenXmlElement oBookmarkElement;

                    // A report number that is empty or only spaces skips this block. ToString on
                    // the string parameter still requires it to be non-null.
                    if (p_strReportNumber.ToString().Trim().Length > 0)
                    {
                        oBookmarkElement = Utilities.GetBookmarkPlace(wordDoc, "REPORTNO");
                        string strStyleValue = string.Empty;
                        ParagraphProperties oParProps = new ParagraphProperties();

                        // When the template has no REPORTNO bookmark, nothing is written for the
                        // report number.
                        if (oBookmarkElement != null)
                        {
                            Run runReportno = new Run();
                            // The paragraph holding the bookmark is given the Normal style id
                            // taken from StyleDataSource.
                            strStyleValue = StyleDataSource.Normal.StyleId;
                            Text textReportno = new Text("EAPS " + p_strReportNumber);
                            ParagraphStyleId paragraphStyleId = new ParagraphStyleId() { Val = strStyleValue };
                            oParProps.Append(paragraphStyleId);
                            runReportno.Append(textReportno);
                            // Paragraph here is the WELMERIA.MSWord alias from the usings. The
                            // style is therefore applied only when the bookmark's parent is of
                            // that type, while the run itself is appended in either case.
                            Paragraph reportNoParagraph = oBookmarkElement.Parent as Paragraph;
                            if (reportNoParagraph != null)
                            {
                                // A paragraph without properties takes the new properties as they
                                // are. One that already has properties keeps them and only gets
                                // its style id replaced. The clone is needed because
                                // paragraphStyleId already belongs to oParProps, and an Open XML
                                // element cannot be attached to two parents.
                                if (reportNoParagraph.ParagraphProperties == null)
                                    reportNoParagraph.ParagraphProperties = oParProps;
                                else
                                    reportNoParagraph.ParagraphProperties.ParagraphStyleId = (ParagraphStyleId)paragraphStyleId.CloneNode(true);
                            }
                            // The report number run is appended to the paragraph holding the
                            // REPORTNO bookmark, with "EAPS " in front of the number.
                            oBookmarkElement.Parent.Append(runReportno);
                        }
                    }
                    // Each bookmark record names a template bookmark together with the heading and
                    // content text to place at it. The records are processed in list order.
                    if (BLBoookMark.Count > 0)
                    {
                        foreach (var strbook in BLBoookMark)
                        {
                            // A bookmark is filled only if it exists and its content is non-blank.
                            // The heading, when given, is written before the content.
                            oBookmarkElement = Utilities.GetBookmarkPlace(wordDoc, strbook.BookMark);
                            // BookMarkContent, and BookMarkHeading when it is reached, are read
                            // through ToString, so both must be non-null on every record that gets
                            // this far.
                            if (oBookmarkElement != null && strbook.BookMarkContent.ToString().Trim().Length > 0)
                            {
                                if (strbook.BookMarkHeading.ToString().Trim().Length > 0)
                                {
                                    populate_run_controlHtml(wordDoc, "Heading", strbook.BookMarkHeading, oBookmarkElement.Parent);
                                }
                                populate_run_controlHtml(wordDoc, "Content", strbook.BookMarkContent, oBookmarkElement.Parent);
                            }
                        }
                    }
                    // When DETAILREPORT exists, header mode (blnheader) is on: only levels make
                    // table rows, and only executed answers are kept. Otherwise the content goes
                    // before CONTEUDOPRINCIPAL.
                    oBookmarkElement = Utilities.GetBookmarkPlace(wordDoc, "DETAILREPORT");
                    // Header mode depends only on which bookmark the template has, not on the
                    // data.
                    if (oBookmarkElement == null)
                    {
                        oBookmarkElement = Utilities.GetBookmarkPlace(wordDoc, "CONTEUDOPRINCIPAL");
                    }
                    else
                    {
                        blnheader = true;
                    }
                    // Everything from here to the end of this block needs an anchor bookmark and
                    // at least one row left after the hidden-row filtering. That includes the
                    // content controls, corrective actions, consolidation table, signatures and
                    // charts. Without both, the document is saved with only the report number and
                    // the bookmark texts.
                    if (oBookmarkElement != null && CheckListExecutionData.Count > 0)
                    {
                        // mytable is the pending section table. Level and question rows accumulate
                        // in it, and it is inserted before the anchor when the next answer row
                        // arrives or after the row walk.
                        Table mytable = new Table("9500");
                        TableRow myRow = new TableRow();
                        W.TableCell myCell = new W.TableCell();
                        TableCell tableCell = new TableCell();
                        TableCell tableObsCell = new TableCell();
                        TableCell tableHeadingCell = new TableCell();
                        // blnDataNeedtoPrint marks that a section table has been started and must
                        // be inserted before the answers. blnAtLeastOneRowHasValue tells, for each
                        // answer, whether that answer produced a cell.
                        bool blnDataNeedtoPrint = false;
                        bool blnAtLeastOneRowHasValue = false;
                        string ColoumnDescr = string.Empty;
                        GraphData graphSatisfyindex = new GraphData();
                        string rel_availability_ptge = string.Empty;
                        List<GraphData> ChartGraphData = new List<GraphData>();
                        // Both chart bookmarks are looked up before any content is inserted; the
                        // charts are placed at them near the end.
                        OpenXmlElement oGraphElement = Utilities.GetBookmarkPlace(wordDoc, "GRAPH");
                        OpenXmlElement oGraphNumberElement = Utilities.GetBookmarkPlace(wordDoc, "GRAPH2");
                        double qualitative_rel_availability_ptge =0;
                        // blnHeaderNeedtoColoured records that a level row is pending in the
                        // section table. In header mode it decides whether a question row keeps
                        // the pending table marked for insertion.
                        bool blnHeaderNeedtoColoured = false;
                        // ChartCalculation turns the filtered rows into the chart data. The totals
                        // below are sums over its entries.
                        ChartGraphData = ChartCalculation(CheckListExecutionData);
                        // The summary entry takes its label from the Qualitative percentage text.
                        // It is never added to ChartGraphData, so it is not drawn in the charts.
                        graphSatisfyindex.LevelName = RptGenerationDefault.Qualitative.percentage;
                        graphSatisfyindex.AnswersCount = ChartGraphData.Sum(a => a.AnswersCount);
                        graphSatisfyindex.MaxAnswersCount = ChartGraphData.Sum(a => a.MaxAnswersCount);

                        // The ratio is computed first and then forced to 0 when either sum is
                        // zero. An empty chart or a zero maximum therefore always gives a 0
                        // percentage, and the "unsatisfy" band below.
                        graphSatisfyindex.percentage = graphSatisfyindex.AnswersCount / graphSatisfyindex.MaxAnswersCount;
                        if (graphSatisfyindex.AnswersCount == 0 || graphSatisfyindex.MaxAnswersCount == 0)
                        {
                            graphSatisfyindex.percentage = 0;
                        }

                        if (graphSatisfyindex != null)
                        {
                            // The ratio is scaled to a percentage here. This value feeds the
                            // classification text, the availability control and the "%"
                            // consolidation line.
                            qualitative_rel_availability_ptge = (graphSatisfyindex.percentage) * 100;
                            if (graphSatisfyindex.percentage == 0)
                            {
                                qualitative_rel_availability_ptge = 0;
                            }
                            // Bands on the percentage: below 50, 50 up to under 75, 75 up to under
                            // 95, and 95 to 100 inclusive. A value above 100 matches no band and
                            // leaves only the " (x%)" suffix. Example: 30 points of a 40 maximum
                            // gives 0.75, then 75, then the "good" band, shown as "<good label>
                            // (75%)".
                            if (qualitative_rel_availability_ptge < 50)
                            {
                                rel_availability_ptge = RptGenerationDefault.Qualitative.unsatisfy;
                            }
                            else if (qualitative_rel_availability_ptge >= 50 && qualitative_rel_availability_ptge < 75)
                            {
                                rel_availability_ptge = RptGenerationDefault.Qualitative.satisfy;
                            }
                            else if (qualitative_rel_availability_ptge >= 75 && qualitative_rel_availability_ptge < 95)
                            {
                                rel_availability_ptge = RptGenerationDefault.Qualitative.good;
                            }
                            else if (qualitative_rel_availability_ptge >= 95 && qualitative_rel_availability_ptge <= 100)
                            {
                                rel_availability_ptge = RptGenerationDefault.Qualitative.excellednt;
                            }
                            // The band label is followed by the percentage rounded to two
                            // decimals. The en-US culture set at the start makes the decimal point
                            // a dot, so 66.666 becomes "66.67".
                            rel_availability_ptge = rel_availability_ptge + " (" + Math.Round(qualitative_rel_availability_ptge, 2) + "%)";
                        }

                        // Loading all fields for the template value - Content Controll fields // 
                        List<ContentControlDataSource> ContentControlData = new List<ContentControlDataSource>();
                        // Each mapping row names a property of the first form-field record, and
                        // that property is read by reflection. A missing property or a null value
                        // gives "". Placeholder selections such as "--Select--", "0" and
                        // PLAECEHOLDER controls are skipped. When there are no form-field records,
                        // no mapped controls are filled.
                        ContentControlData = PROJECTRELATORIOdata.Where(a => a.dbFieldName != null
                                                                   && a.dbFieldName != string.Empty
                                                                   && a.dbFieldName != "---Selecionar---"
                                                                   && a.dbFieldName != "--Select--"
                                                                   && a.dbFieldName != "0"
                                                                   && a.dbControlType != "PLAECEHOLDER"
                                                                   && lstReportFormFields.Count > 0).Select(a => new ContentControlDataSource
                                                                   {
                                                                       Name = a.dbControlName,
                                                                       Value = lstReportFormFields[0].GetType().GetProperty(a.dbFieldName) == null || lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null) == null ? "" : lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null).ToString()
                                                                   }).ToList();
                        // The version details, classification text and availability figures are
                        // added after the mapped fields, so all of them are written in the same
                        // single update call.
                        ContentControlData.Add(new ContentControlDataSource
                        {
                            Name = "Version",
                            Value = pVersionDetails
                        });
                        ContentControlData.Add(new ContentControlDataSource
                        {
                            Name = "Cb9:Classification",
                            Value = rel_availability_ptge
                        });
                        // DocVersion is written to its control only when one was passed. With the
                        // default empty value, the DocVersion control keeps its template content.
                        if (!string.IsNullOrEmpty(DocVersion))
                        {
                            ContentControlData.Add(new ContentControlDataSource
                            {
                                Name = "DocVersion",
                                Value = DocVersion
                            });
                        }
                        if (graphSatisfyindex != null)
                        {
                            // Availability shows the points over the maximum and the rounded
                            // percentage. For 30 points of 40 with a 75 percentage, the text is
                            // "30/40 - 75%".
                            ContentControlData.Add(new ContentControlDataSource
                            {
                                Name = "Cb9:Availability",
                                Value = graphSatisfyindex.AnswersCount.ToString() + "/" + graphSatisfyindex.MaxAnswersCount.ToString() + " - " + Math.Round(qualitative_rel_availability_ptge, 2) + "%"
                            });
                            // punctuation receives only the points total, without the maximum.
                            ContentControlData.Add(new ContentControlDataSource
                            {
                                Name = "Cb9:punctuation",
                                Value = graphSatisfyindex.AnswersCount.ToString()
                            });
                        }

                        ContentControls contentcontrols = new ContentControls();
                        // All collected values go to the content controls in one call, after the
                        // list is complete and before any table is inserted.
                        contentcontrols.FindAndUpdateContentControlValue(wordDoc, ContentControlData);

                        // The loop below treats rows of level type "A" as answers that hold the
                        // answer sets, "L" rows as levels, and every other row as a question.
                        CheckListExecutionAnswerData = CheckListExecutionData.Where(a => a.dbLevelType == "A").ToList();
                        // Corrective actions come from the first answer set of the first answer
                        // row only, sorted by group description in descending order. When that
                        // row has no answer set, none are taken.
                        if (CheckListExecutionAnswerData.Count > 0 && CheckListExecutionAnswerData[0].LstAnswerSet.Count > 0 && CheckListExecutionAnswerData[0].LstAnswerSet[0].LstCorrectiveActions != null)
                        {
                            Answerset_CorrectiveActions = CheckListExecutionAnswerData[0].LstAnswerSet[0].LstCorrectiveActions.OrderByDescending(a=> a.dbCorrectiveActionsGroupDescription).ToList();
                        }

                        // The answer sets of all answer rows are flattened, in row order, into one
                        // list. That list goes with the corrective actions to
                        // CheckListExecutionCorrectiveList.
                        CheckListExecutionAnswerSetData_List = CheckListExecutionAnswerData.Where(a => a.LstAnswerSet.Count > 0).ToList().Where(a => a.LstAnswerSet.Count() > 0).SelectMany(a => a.LstAnswerSet).ToList();
                        /*CreateChart - starts*/
                        List<ChartCalculation> CheckList_Count_NoCalCount = new List<ChartCalculation>();
                        // Answer rows are grouped by scale, skipping the int.MaxValue scale id.
                        // Each group gives one consolidation line: the group count, labelled with
                        // the first row's description. Reading .Value requires dbScaleID to be set
                        // on every answer row.
                        CheckList_Count_NoCalCount = CheckListExecutionData.Where(a => a.dbLevelType == "A" && a.dbScaleID.Value != int.MaxValue).GroupBy(a => a.dbScaleID).Select(b => new ChartCalculation
                        {
                            AnswerCount = b.Count().ToString(),
                            AnswerName = b.FirstOrDefault().dbDescription
                        }).ToList();
                        // The question count is taken before the negative-answer filtering, so it
                        // counts every "Q" row left after the hidden-row filtering.
                        int CheckList_Count_Question = CheckListExecutionData.Where(a => a.dbLevelType == "Q").Count();

                        List<ChartCalculation> CheckList_Consolidation = new List<ChartCalculation>();
                        // The consolidation rows are written at line 944 in the order they are
                        // added: questions, one line per scale, points, max, percentage.
                        CheckList_Consolidation.Add(new ChartCalculation
                        {
                            AnswerCount = CheckList_Count_Question.ToString(),
                            AnswerName = "Questões"
                        });
                        CheckList_Consolidation.AddRange(CheckList_Count_NoCalCount);
                        CheckList_Consolidation.Add(new ChartCalculation
                        {
                            AnswerCount = graphSatisfyindex.AnswersCount.ToString(),
                            AnswerName = "Pontos"
                        });
                        CheckList_Consolidation.Add(new ChartCalculation
                        {
                            AnswerCount = graphSatisfyindex.MaxAnswersCount.ToString(),
                            AnswerName = "Max"
                        });
                        CheckList_Consolidation.Add(new ChartCalculation
                        {
                            AnswerCount = Math.Round(qualitative_rel_availability_ptge, 2) + "%",
                            AnswerName = "%"
                        });

                        // The CALCULATION bookmark is looked up here but used only after the row
                        // walk. When it is missing, the consolidation table is built but never
                        // inserted.
                        OpenXmlElement oCalculation = Utilities.GetBookmarkPlace(wordDoc, "CALCULATION");
                        /*CreateChart - Ends*/
                        /*To get  YesNo Levels having No "Sim" select rows, if yes no rows to diplay*/
                        CheckListExecutionYesorNoData = GetYesNoLevelExecution(CheckListExecutionData);
                        // The yes/no rows must be taken at line 320 before this call, because this
                        // call replaces CheckListExecutionData. From here on the list holds only
                        // what GetNegativeAnswerReportResult returns, while the yes/no pass
                        // further down still works on the earlier, unfiltered rows.
                        CheckListExecutionData = GetNegativeAnswerReportResult(CheckListExecutionData, CheckListExecutionAnswerData);

                        // Rows are handled in list order. Non-answer rows only add rows to the
                        // pending section table. Each answer row first inserts that table and then
                        // writes its answers and any blocks its answers requested, all before the
                        // anchor bookmark, so the document follows the list order.
                        foreach (BLCheckListExecution data in CheckListExecutionData)
                        {
                            if (!string.IsNullOrEmpty(data.dbParentIDs))
                            {
                                // Depth is the number of ':'-separated parent ids, and it selects
                                // the heading style. Example: "3:7:12" gives depth 3. No parent
                                // ids gives 0.
                                count = data.dbParentIDs.Split(':').Count();
                            }
                            else
                            {
                                count = 0;
                            }
                            // AssignHeading maps the depth to a heading style, which is used for
                            // the description cell of level and question rows.
                            StyleSource.StyleType Par_StyleId = AssignHeading(count);

                            if (data.dbDescription.ToString().Trim() == "Descrição Geral do Processo - Diagrama de Fabrico")
                            {
                                print = false;
                            }
                            // print is cleared for every row, so only rows built in this pass are
                            // appended.
                            print = false;
                            if (data.dbLevelType != "A")
                            {
                                // A level row has two grey (#bfbfbf) cells: the description in the
                                // heading style for its depth, and an empty cell.
                                if (data.dbLevelType == "L")
                                {
                                    myRow = new TableRow();
                                    print = true;
                                    /*Serial Number Starts with "1" for Headings*/
                                    myRow = new TableRow();
                                    blnDataNeedtoPrint = true;

                                    cellpropertiescheklist = new TableCellProperties();
                                    cellpropertiescheklist.FillColor = "#bfbfbf";
                                    tableCell = new TableCell(data.dbDescription, cellpropertiescheklist, Par_StyleId);

                                    cellpropertiescheklist = new TableCellProperties();
                                    cellpropertiescheklist.FillColor = "#bfbfbf";
                                    tableObsCell = new TableCell("", cellpropertiescheklist);

                                    blnHeaderNeedtoColoured = true;
                                }
                                else if (blnheader == false && data.dbHideinReport == false)
                                {
                                    myRow = new TableRow();
                                    print = true;
                                    blnDataNeedtoPrint = true;
                                    cellpropertiescheklist = new TableCellProperties();
                                    cellpropertiescheklist.Width = "6000";
                                    string fillcolor = "#ff0000";
                                    fillcolor = data.dbScaleColor;
                                    cellpropertiescheklist.FillColor = fillcolor;
                                    tableCell = new TableCell(data.dbDescription, cellpropertiescheklist, Par_StyleId);

                                    cellpropertiescheklist = new TableCellProperties();
                                    cellpropertiescheklist.Width = "3500";
                                    cellpropertiescheklist.FillColor = fillcolor;
                                    cellpropertiescheklist.ParagraphProperties.TextJustification.Val = JustificationValues.Right;
                                    cellpropertiescheklist.ParagraphProperties.ParagraphFontProperties.FontColor = "#ffffff";
                                    cellpropertiescheklist.ParagraphProperties.ParagraphFontProperties.FontSize = "10";
                                    tableObsCell = new TableCell(data.dbAnswerObservation + " - " + data.dbScale.ToString(), cellpropertiescheklist);
                                    // The last question description seen here is kept in
                                    // ColoumnDescr and passed to the multiple observation table of
                                    // later answer rows.
                                    ColoumnDescr = data.dbDescription;
                                }
                                else if (blnheader == true && blnHeaderNeedtoColoured == false)
                                {
                                    blnDataNeedtoPrint = false;
                                }

                                // In header mode only level rows are added to the table. Question
                                // rows are not written in this pass.
                                if (blnheader == false || data.dbLevelType == "L")
                                {
                                    if (print == true)
                                    {
                                        myRow.Append(tableCell);
                                        myRow.Append(tableObsCell);
                                        mytable.Append(myRow);
                                    }
                                }
                            }
                            else
                            {
                                // For each answer row, Answerset_Corrective gathers answers with
                                // observations, AnswerDescriptions gathers the texts printed under
                                // the answers, and ELementImages gathers the images. All three are
                                // written after the answer loop.
                                List<BLAnswerSet> Answerset_Corrective = new List<BLAnswerSet>();
                                List<BLAnswerSet> AnswerSetData = new List<BLAnswerSet>();
                                List<string> AnswerDescriptions = new List<string>();
                                List<BlExeImages> ELementImages = new List<BlExeImages>();
                                // The row's answer sets with a non-blank description are used.
                                // When there are none, those with a non-blank alternate
                                // description are used instead.
                                AnswerSetData = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && a.dbDescription.Trim().Length > 0).ToList();
                                if (AnswerSetData.Count() == 0)
                                {
                                    AnswerSetData = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && (a.dbAlternateDescription != null && a.dbAlternateDescription.Trim().Length > 0)).ToList();
                                }
                                if (blnheader)
                                {
                                    // In header mode only executed answers are written.
                                    AnswerSetData = AnswerSetData.Where(a => a.dbIsexecuted).ToList();
                                }
                                // The pending section table is inserted before the answers, so the
                                // level and question rows appear above their answers.
                                if (blnDataNeedtoPrint)
                                {
                                    oPara = new Paragraph();
                                    oPara.AppendWithoutRun(mytable);
                                    oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                    if (blnheader)
                                    {
                                        blnHeaderNeedtoColoured = false;
                                    }
                                }
                                // blnRowExecuted marks that the grid row being built holds at
                                // least one answer cell. answerIndex counts answers in dbAnswerID
                                // order.
                                bool blnRowExecuted = false;
                                int answerIndex = 0;
                                // result is the parent row of this answer row. It is looked up in
                                // the filtered list, so it is null when the parent was removed
                                // there.
                                var result = CheckListExecutionData.Where(a => a.dbID_PI_ChecklistConfiguration == data.dbParentId).Select(a => a).FirstOrDefault();

                                // When the parent is a question with an alternate description, the
                                // descriptions of the executed answers, in dbAnswerID order, are
                                // joined into strcolumnscaledescr. Example: executed answers "A"
                                // and "C" give "A, C", which is later shown after the question's
                                // alternate description.
                                if (result != null && result.dbLevelType == "Q" && !string.IsNullOrEmpty(result.dbAltDescription))
                                {
                                    blnAvailabilityColummn = true;
                                    strcolumnscaledescr = string.Empty;
                                    foreach (BLAnswerSet _data in AnswerSetData.OrderBy(a => a.dbAnswerID))
                                    {
                                        if (_data.dbIsexecuted == true)
                                        {
                                            if (answerIndex == 0)
                                            {
                                                strcolumnscaledescr = _data.dbDescription;
                                            }
                                            else
                                            {
                                                strcolumnscaledescr = strcolumnscaledescr + ", " + _data.dbDescription;
                                            }
                                            answerIndex = answerIndex + 1;
                                        }
                                    }
                                }
                                else
                                {
                                    blnAvailabilityColummn = false;
                                }
                                // answerIndex restarts for the second pass, where it counts every
                                // answer in the set, whether or not the answer writes a cell.
                                answerIndex = 0;
                                // The second pass writes the answers in dbAnswerID order into grid
                                // rows of up to three answers.
                                foreach (BLAnswerSet _data in AnswerSetData.OrderBy(a => a.dbAnswerID))
                                {
                                    // These bookmark names only raise flags. The matching blocks
                                    // (results, company history, CAE, coverings) are written after
                                    // this answer loop for the same row, so they appear after that
                                    // row's answers.
                                    if (_data.dbBookMarkName != null && _data.dbBookMarkName == "Cálculo de Resultados")
                                    {
                                        blnreultcalculation = true;
                                    }
                                    else if (_data.dbBookMarkName != null && _data.dbBookMarkName == "Histórico da Companhia")
                                    {
                                        blncompanyHist = true;
                                    }
                                    else if (_data.dbBookMarkName != null && _data.dbBookMarkName == "CAE Principal")
                                    {
                                        blnCAE = true;
                                    }
                                    else if (_data.dbBookMarkName != null && _data.dbBookMarkName == "Coberturas e capitais")
                                    {
                                        blncapital = true;
                                    }
                                    // An answer with observations is copied into a new answer set
                                    // that carries only its observation set, observation header
                                    // and question caption. That copy is used for the observation
                                    // table written after the loop.
                                    if (_data.LstObservationSet.Count > 0)
                                    {
                                        BLAnswerSet BLAnswerSet = new BLAnswerSet();
                                        BLAnswerSet.LstObservationSet = _data.LstObservationSet;
                                        BLAnswerSet.LstObservationHeader = _data.LstObservationHeader;
                                        BLAnswerSet.dbQuestionCaption = _data.dbQuestionCaption;
                                        Answerset_Corrective.Add(BLAnswerSet);
                                    }
                                    // A non-blank answer description is queued for printing below
                                    // the answers. In header mode, a free-text answer without one
                                    // queues its alternate description instead; that text may be
                                    // empty, and an empty text is skipped when printed.
                                    if ((string.IsNullOrEmpty(_data.dbAnswerDescription) ? 0 : _data.dbAnswerDescription.Trim().Length) > 0)
                                    {
                                        AnswerDescriptions.Add(_data.dbAnswerDescription);
                                    }
                                    else if (blnheader && string.IsNullOrEmpty(_data.dbAnswerDescription) && _data.dbIsfreeText)
                                    {
                                        AnswerDescriptions.Add(_data.dbAlternateDescription);
                                    }
                                    // count_array counts the answers placed in the current grid
                                    // row. Header mode and executed free-text answers always start
                                    // a fresh table and row, so each of them stands alone; a row
                                    // that still holds answers is written first.
                                    if (count_array == 0 || blnheader || (_data.dbIsexecuted && _data.dbIsfreeText))
                                    {
                                        if (count_array > 0)
                                        {
                                            mytable.Append(myRow);
                                            oPara = new Paragraph();
                                            oPara.AppendWithoutRun(mytable);
                                            oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                        }
                                        count_array = 0;
                                        // The restarted grid uses a table built with width "0",
                                        // unlike the "9500" section tables.
                                        mytable = new Table("0");
                                        blnRowExecuted = false;
                                        myRow = new TableRow();
                                    }
                                    blnAtLeastOneRowHasValue = false;
                                    // The first answer of a grid row gets a blank leading cell,
                                    // which is appended only when that answer actually writes a
                                    // cell.
                                    if (count_array == 0)
                                    {
                                        cellpropertiescheklist = new TableCellProperties();
                                        tableHeadingCell = new TableCell(" ", cellpropertiescheklist);
                                    }
                                    // An executed choice answer outside header mode gets a plain
                                    // blank cell before its description. Only unexecuted answers,
                                    // in the branch further down, get the checkbox control cell.
                                    if (_data.dbIsexecuted == true && _data.dbIsfreeText == false)
                                    {
                                        blnRowExecuted = true;
                                        blnAtLeastOneRowHasValue = true;
                                        if(!blnheader)
                                        {
                                            cellpropertiescheklist = new TableCellProperties();
                                            cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                            tableCell = new TableCell(" ", cellpropertiescheklist);
                                            cellpropertiescheklist = new TableCellProperties();
                                            cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                            // Descriptions longer than 500 characters are cut to
                                            // their first 500 characters.
                                            tableObsCell = new TableCell(_data.dbDescription.ToString().Trim().Length > 500 ? _data.dbDescription.Substring(0, 500).PadLeft(1) : _data.dbDescription.PadLeft(1), cellpropertiescheklist, StyleSource.StyleType.Answers);
                                        }
                                        else if (blnAvailabilityColummn)
                                        {
                                            // This branch is reached only in header mode. The
                                            // combined cell shows the parent's alternate
                                            // description followed by the joined descriptions, for
                                            // example "Available: A, C". It is written only for
                                            // the answer at answerIndex 0, the first in dbAnswerID
                                            // order, and every later answer adds no cell.
                                            if (answerIndex == 0)
                                            {
                                                string strAvailability = result.dbAltDescription + " " + strcolumnscaledescr;
                                                cellpropertiescheklist = new TableCellProperties() { Width = "9500" };
                                                cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                                tableObsCell = new TableCell(strAvailability.PadLeft(10), cellpropertiescheklist);
                                            }
                                            else
                                            {
                                                blnAtLeastOneRowHasValue = false;
                                            }
                                        }
                                        else if (!string.IsNullOrEmpty(_data.dbAlternateDescription))
                                        {
                                            // A header-mode answer with an alternate description
                                            // shows it full width, padded on the left to at least
                                            // 10 characters, so "OK" becomes eight spaces followed
                                            // by "OK".
                                            cellpropertiescheklist = new TableCellProperties() { Width = "9500" };
                                            cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                            tableObsCell = new TableCell(_data.dbAlternateDescription.PadLeft(10), cellpropertiescheklist);
                                        }
                                        else
                                        {
                                            // With neither text available, the answer writes no
                                            // cell and takes no place in the grid row.
                                            blnAtLeastOneRowHasValue = false;
                                        }
                                    }
                                    else if (blnheader == false && _data.dbIsfreeText == false)
                                    {
                                        blnRowExecuted = true;
                                        blnAtLeastOneRowHasValue = true;
                                        cellpropertiescheklist = new TableCellProperties()
                                        {
                                            Width = "10",
                                            ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties() { CheckBoxControl = true, CheckBoxState = false }
                                        };
                                        cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                        tableCell = new TableCell(" ", cellpropertiescheklist);
                                        cellpropertiescheklist = new TableCellProperties() { Width = "9500" };
                                        cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                        // PadLeft(1) turns an empty description into a single
                                        // space, so the cell always has text. A longer description
                                        // is not changed by it.
                                        tableObsCell = new TableCell(_data.dbDescription.ToString().Trim().Length > 500 ? _data.dbDescription.Substring(0, 500).PadLeft(1) : _data.dbDescription.PadLeft(1), cellpropertiescheklist, StyleSource.StyleType.Answers);
                                    }

                                    // Outside header mode, each written answer adds its marker
                                    // cell, and the first one of a row also adds the leading blank
                                    // cell. A full row of three answers therefore has 1 + 3 × 2 =
                                    // 7 cells. In header mode only the text cell is added.
                                    if (blnheader == false && _data.dbIsfreeText == false)
                                    {
                                        if (blnAtLeastOneRowHasValue && count_array == 0)
                                        {
                                            myRow.Append(tableHeadingCell);
                                        }
                                        if (blnAtLeastOneRowHasValue)
                                        {
                                            myRow.Append(tableCell);
                                        }
                                    }
                                    // count_array counts only answers that wrote a cell, so
                                    // skipped answers take no place in the grid.
                                    if (blnAtLeastOneRowHasValue)
                                    {
                                        myRow.Append(tableObsCell);
                                        count_array++;
                                    }
                                    // A grid row holds three answers. Once count_array reaches 3
                                    // with an executed answer, the row is written and the
                                    // counters and table restart.
                                    // Header mode, a pending CAE block, a pending coverings table,
                                    // or an executed free-text answer also force a restart.
                                    // Example: five answers give one full row of three and a
                                    // partial row of two.
                                    if ((count_array == 3 && blnRowExecuted)
                                        || blnheader
                                        || (blnCAE && !blnCAEN)
                                        || (blncapital && !blncoveringstable && _data.dbLstCoverings != null && _data.dbLstCoverings.Count > 0)
                                        || (_data.dbIsexecuted && _data.dbIsfreeText))
                                    {
                                        // A restart with no cells in the row inserts nothing, but
                                        // the table is still replaced by an empty one.
                                        if (count_array > 0)
                                        {
                                            count_array = 0;
                                            blnRowExecuted = false;
                                            mytable.Append(myRow);
                                            oPara = new Paragraph();
                                            oPara.AppendWithoutRun(mytable);
                                            oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                        }
                                        mytable = new Table("0");
                                        blnRowExecuted = false;
                                    }
                                    /* To print CAE Principal */
                                    if (blnCAE == true && blnCAEN == false)
                                    {
                                        blnCAEN = true;
                                        blnCAE = false;
                                        mytable = new Table("9500");
                                        blnRowExecuted = false;
                                        myRow = new TableRow();
                                        cellpropertiescheklist = new TableCellProperties() { Width = "9500", GridSpanValue = 3 };
                                        cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                        myCell = new TableCell(_data.dbCAEprinciple.ToString().PadLeft(10), cellpropertiescheklist);
                                        myRow.Append(myCell);
                                        mytable.Append(myRow);
                                        oPara = new Paragraph();
                                        oPara.AppendWithoutRun(mytable);
                                        oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                        mytable = new Table("9500");
                                    }
                                    // Each image is added by looking up the first image with the
                                    // same dbID in the answer's list, so images that share an id
                                    // all add that first one.
                                    if (_data.LstImages.Count > 0)
                                    {
                                        foreach (BlExeImages Lstimg in _data.LstImages)
                                        {
                                            ELementImages.Add(_data.LstImages.Where(a => a.dbID == Lstimg.dbID).FirstOrDefault());
                                        }
                                    }
                                    /*Printing Capital and coverings when the question numer is "Coberturas e Capitais"*/
                                    if (blncapital == true && blncoveringstable == false && _data.dbLstCoverings != null && _data.dbLstCoverings.Count > 0)
                                    {
                                        // blncoveringstable is set before printing, so only the
                                        // first answer with coverings after the Coberturas e
                                        // capitais flag gets the table. The restart condition
                                        // already flushed that answer's row, so the table follows
                                        // it.
                                        blncoveringstable = true;
                                        CapitalAndCoverings(oBookmarkElement, _data.dbLstCoverings);
                                    }
                                    answerIndex++;
                                }
                                // An unfinished row is written here. The counters are reset so
                                // the next question starts a new grid.
                                if (blnRowExecuted && count_array > 0)
                                {
                                    mytable.Append(myRow);
                                    oPara = new Paragraph();
                                    oPara.AppendWithoutRun(mytable);
                                    oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                    mytable = null;
                                    count_array = 0;
                                    blnRowExecuted = false;
                                }
                                /* To print answer descriptions */
                                if (AnswerDescriptions.Count > 0 && ELementImages.Count == 0)
                                {
                                    // Descriptions are printed here only when the row has no
                                    // images; otherwise they go to the image printer together with
                                    // the images. Each non-empty description gets its own one-cell
                                    // table, and its text is preceded by spaces.
                                    foreach (string strAnswer in AnswerDescriptions)
                                    {
                                        mytable = new Table("9500", (UInt32Value)2U, "#bfbfbf");
                                        blnRowExecuted = false;
                                        myRow = new TableRow();
                                        cellpropertiescheklist = new TableCellProperties() { Width = "9500", GridSpanValue = 0 };
                                        cellpropertiescheklist.TableCellAlignment = Alignment.Center;
                                        if (!string.IsNullOrEmpty(strAnswer))
                                        {
                                            myCell = new TableCell("          " + strAnswer.ToString().PadLeft(10), cellpropertiescheklist);
                                            myRow.Append(myCell);
                                            mytable.Append(myRow);
                                            oPara = new Paragraph();
                                            oPara.ParagraphProperties = new ParagraphProperties();
                                            oPara.AppendWithoutRun(mytable);
                                            oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                            mytable = new Table("0");
                                        }
                                    }
                                }

                                /*To imges printing as table values*/
                                if (ELementImages.Count > 0)
                                {
                                    // The image printer also receives the answer descriptions,
                                    // because they were not printed above when images exist.
                                    CheckListExecutionImagesPrinting(wordDoc, oBookmarkElement, ELementImages, AnswerDescriptions);
                                    mytable = new Table("9500");
                                }
                                /* For Multiple Observation Section */
                                if (Answerset_Corrective.Count > 0)
                                {
                                    // In header mode ColoumnDescr is never set, so an empty
                                    // description is passed.
                                    CheckListExecutionMultipleObservationPrinting(oBookmarkElement, Answerset_Corrective, ColoumnDescr);
                                }

                                /* To print Company History */
                                if (CompanyExecution_Result.Count > 0 && blnCompanyHistPrinted == false)
                                {
                                    // The company history table is written for the first answer
                                    // row reached after the Histórico da Companhia flag is raised.
                                    // With no history rows the outer test fails, the flag stays
                                    // raised and nothing is printed.
                                    if (blncompanyHist)
                                    {
                                        blnCompanyHistPrinted = true;
                                        blncompanyHist = false;
                                        // Nine column definitions follow in display order. Only
                                        // the first column has bold details.
                                        List<AutoTableGenerationProperties> dynData = new List<AutoTableGenerationProperties>();
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Anuidade",
                                            TableColoumnsWidth = "600",
                                            TableDetailsBold = true,
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Montante de retribuições anuais (€)",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº de Trabalhadores",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº de horas trabalhadas",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº Total de Sinistros (excluindo acidentes de trajecto)",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº Acidentes de Trajecto",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Nº Acidentes com ITA (excluindo acidentes de trajecto)",
                                            TableColoumnsWidth = "600",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Mortes",
                                            TableColoumnsWidth = "500",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        dynData.Add(new AutoTableGenerationProperties()
                                        {
                                            TableColoumnsCaption = "Dias de ITA",
                                            TableColoumnsWidth = "700",
                                            TableColoumnsAlign = "Center",
                                            TableDetailsAlign = "Center",
                                        });
                                        List<AutoTableGenerationProperties> tableProperities = new List<AutoTableGenerationProperties>();
                                        // tblcount numbers the table captions across the report.
                                        // It is reset at the start of each call.
                                        tblcount = tblcount + 1;
                                        tableProperities.Add(new AutoTableGenerationProperties()
                                        {
                                            TableCaption = "Tabela "+ tblcount.ToString() + " – Histórico de Acidentes de Trabalho",
                                            TableCaptionBold = false,
                                            TableWidth = "9600",
                                            TableBorderWidth = "2",
                                            TableColoumnsDetailsDataAlign = "Right",
                                            TableHeaderBackColor = ColorSet.DarkGray,
                                            TableHeaderForeColor = "",
                                            TableDetailsBackColor = ColorSet.white,
                                            TableDetailsForeColor = ColorSet.Black,
                                        });
                                        // The generic table writer receives the anchor bookmark,
                                        // the caption settings, the column definitions and the
                                        // history rows.
                                        AutoTablePrintingListToWordReport<BlCompanyExecution>(oBookmarkElement, tableProperities, dynData, CompanyExecution_Result);
                                        mytable = new Table("9500");
                                    }
                                }

                                /*To print Calculation Summary Report - Starts*/
                                if (ResultfirstlevelData.Count > 0 && blnResultPrinted == false && p_strReportType.ToString() != "G3" && blnreultcalculation == true)
                                {
                                    // The results block runs once, for the first answer row after
                                    // the Cálculo de Resultados flag, and only for report types
                                    // other than G3. G1 adds the calculation table, a result
                                    // header view and the risk pyramid. The formula and value
                                    // lists follow for any such type when they are present, and G2
                                    // ends with a narrower header view.
                                    blnResultPrinted = true;
                                    blnreultcalculation = false;
                                    if (ResultfirstlevelData.Count > 0 && p_strReportType.ToString() == "G1")
                                    {
                                        CheckListExecutionCalculationPrinting(oBookmarkElement, ResultfirstlevelData, p_strReportType, data.dbDescription);
                                        CalculationHeaderDescriptionForResultView(oBookmarkElement, ResultfirstlevelData[0].dbLstResultHeader, false, "9500", "800", "3000", "5400");
                                    }
                                    /*List Risk Factor Binding table*/
                                    if (RiskFactor_Result.Count > 0 && p_strReportType.ToString() == "G1")
                                    {
                                        CheckListExecutionScalePyramidPrinting(oBookmarkElement, RiskFactor_Result);
                                    }
                                    if (ResultfirstlevelData[0].dbLstResultFormula != null)
                                    {
                                        CalculationHeaderDescriptionFormula(oBookmarkElement, ResultfirstlevelData[0].dbLstResultFormula);
                                    }
                                    if (ResultfirstlevelData[0].dbLstResultValue != null)
                                    {
                                        CalculationHeaderDescriptionValue(oBookmarkElement, ResultfirstlevelData[0].dbLstResultValue);
                                    }
                                    if (ResultfirstlevelData[0].dbLstResultHeader != null && p_strReportType.ToString() == "G2")
                                    {
                                        CalculationHeaderDescriptionForResultView(oBookmarkElement, ResultfirstlevelData[0].dbLstResultHeader, true, "7300", "800", "2000", "4000");
                                    }
                                }
                                else if (CheckListResultView_Result.Count > 0 && blnResultPrinted == false && p_strReportType.ToString() == "G3")
                                {
                                    // For G3 the flag is tested inside, so the block waits for the
                                    // first answer row after the flag. It then writes the result
                                    // view followed by the observations that are not blank.
                                    if (blnreultcalculation == true)
                                    {
                                        blnResultPrinted = true;
                                        blnreultcalculation = false;
                                        CheckListExecutionCheckListResultView(wordDoc, oBookmarkElement, CheckListResultView_Result);

                                        /*List Observation*/
                                        CheckListResultViewObs_Result = CheckListResultViewObs_Result.Where(a => a.dbObserDescription.Trim().Length > 0 || a.dbObservation.Trim().Length > 0).ToList();
                                        if (CheckListResultViewObs_Result.Count > 0)
                                        {
                                            CheckListExecutionCheckListResultViewObs(oBookmarkElement, CheckListResultViewObs_Result);
                                        }
                                    }
                                }

                                // Each answer row ends with a fresh section table, so later level
                                // and question rows start in an empty one.
                                mytable = new Table("9500");
                            }
                        }

                        /*Printing  Corrective Action*/
                        if (Answerset_CorrectiveActions.Count > 0)
                        {
                            // Corrective actions are written only when the template has a
                            // RECOMMENDATION bookmark, and they go there rather than before the
                            // main anchor.
                            OpenXmlElement oBookmarkCorrectiveElement = Utilities.GetBookmarkPlace(wordDoc, "RECOMMENDATION");
                            if (oBookmarkCorrectiveElement != null)
                            {
                                CheckListExecutionCorrectiveList(wordDoc, oBookmarkCorrectiveElement, Answerset_CorrectiveActions, CheckListExecutionAnswerSetData_List, p_ReportCreationyear, p_strReportType.ToString());
                            }
                        }
                        // Whatever section table is still pending after the main loop is written
                        // before the main bookmark.
                        if (blnDataNeedtoPrint == true)
                        {
                            oPara = new Paragraph();
                            oPara.AppendWithoutRun(mytable);
                            oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                            mytable = null;
                            blnDataNeedtoPrint = false;
                        }

                        /*End Corrective*/
                        if (CheckListExecutionYesorNoData.Count > 0)
                        {
                            foreach (BLCheckListExecution data in CheckListExecutionYesorNoData)
                            {
                                // For a question whose only answer set is free text,
                                // dbHideinReport is set to true here. In the loop below this flag
                                // then selects the two-row layout: the description on one row and
                                // the observation on the next. It does not hide the question in
                                // this section.
                                if(data.dbLevelType == "Q")
                                {
                                    // The first answer row under the question decides its layout.
                                    // A question without one keeps its dbHideinReport and
                                    // observation values unchanged.
                                    BLCheckListExecution checkListExecutionYesorNoData = CheckListExecutionYesorNoData.Where(a => a.dbParentId == data.dbID_PI_ChecklistConfiguration && a.dbLevelType == "A").FirstOrDefault();
                                    if (checkListExecutionYesorNoData != null && checkListExecutionYesorNoData.LstAnswerSet != null && checkListExecutionYesorNoData.LstAnswerSet.Count() == 1 &&
                                        checkListExecutionYesorNoData.LstAnswerSet.FirstOrDefault().dbIsfreeText == true)
                                    {
                                        data.dbHideinReport = true;
                                        data.dbAnswerObservation = checkListExecutionYesorNoData.dbAnswerObservation;
                                    }
                                    else if (checkListExecutionYesorNoData != null)
                                    {
                                        data.dbHideinReport = false;
                                        data.dbAnswerObservation = checkListExecutionYesorNoData.dbDescription;
                                    }
                                }
                            }
                            // Answer rows are split off. They are used only to test and fill
                            // questions, while levels and questions are walked below.
                            List<BLCheckListExecution> CheckListExecutionYesorNoAnswers = CheckListExecutionYesorNoData.Where(a => a.dbLevelType == "A").ToList();
                            CheckListExecutionYesorNoData = CheckListExecutionYesorNoData.Where(a => a.dbLevelType != "A").ToList();

                            // The first table is 9500 wide, and questions met before any written
                            // level go into it.
                            mytable = new Table("9500");
                            foreach (BLCheckListExecution data in CheckListExecutionYesorNoData)
                            {
                                // Each row gets a new table row, which is appended only if the row
                                // is written.
                                myRow = new TableRow();
                                if (!string.IsNullOrEmpty(data.dbParentIDs))
                                {
                                    count = data.dbParentIDs.Split(':').Count();
                                }
                                else
                                {
                                    count = 0;
                                }
                                // AssignVerificationHeading maps the depth to the styles used in
                                // this section, separately from the AssignHeading styles of the
                                // main walk.
                                StyleSource.StyleType Par_StyleId = AssignVerificationHeading(count);
                                // A level is written only when at least one of its direct question
                                // children has an answer with dbColorType set. Deeper descendants
                                // are not checked. A level with a null dbParentId is always
                                // written, even with no such answer.
                                if (data.dbLevelType == "L")
                                {
                                    // intcount ends as the count for the first question that has a
                                    // coloured answer, or as the last question's count when none
                                    // has one.
                                    int intcount = 0;
                                    foreach (BLCheckListExecution item in CheckListExecutionYesorNoData.Where(a => a.dbLevelType == "Q" && a.dbParentId == data.dbID_PI_ChecklistConfiguration).ToList())
                                    {
                                        intcount = CheckListExecutionYesorNoAnswers.Where(a => a.dbParentId == item.dbID_PI_ChecklistConfiguration && a.dbColorType == true).Count();

                                        if (intcount > 0)
                                        {
                                            break;
                                        }
                                    }
                                    if (intcount <= 0 && data.dbParentId != null)
                                    {
                                        // Skipping a level leaves the previous table open, and any
                                        // of the skipped level's questions that are still written
                                        // go into that table.
                                        continue;
                                    }
                                    // The previous section's table is flushed only when it has
                                    // text, so empty tables are not inserted between levels.
                                    if (!string.IsNullOrEmpty(mytable.InnerText))
                                    {
                                        oPara = new Paragraph();
                                        oPara.AppendWithoutRun(mytable);
                                        oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                                    }
                                    mytable = new Table("9500");

                                    // The level description goes into its own single-row table. It
                                    // is inserted at once, before the question table opened below.
                                    tableCell = new TableCell(data.dbDescription, false, false, true, Par_StyleId);
                                    blnHeaderNeedtoColoured = true;
                                    myRow.Append(tableCell);
                                    mytable.Append(myRow);
                                    oPara = new Paragraph();
                                    oPara.AppendWithoutRun(mytable);
                                    oBookmarkElement.Parent.InsertBeforeSelf(oPara);

                                    // Question rows of this level go into a 9350-wide table styled
                                    // "Verification". This table stays open until the next written
                                    // level or the end of the loop.
                                    mytable = new Table("9350");

                                    TableStyle tableStyle31 = new TableStyle() { Val = "Verification" };
                                    mytable.Append(new TableProperties(tableStyle31));
                                }
                                else if (data.dbLevelType == "Q")
                                {
                                    if (data.dbHideinReport == false)
                                    {
                                        // A question is written only when one of its answer rows
                                        // has dbColorType set. Its description cell is 8000 wide
                                        // and the answer cell 1350 wide, which together make the
                                        // 9350 width of the verification table.
                                        if (CheckListExecutionYesorNoAnswers.Where(a => a.dbLevelType == "A" && a.dbParentId == data.dbID_PI_ChecklistConfiguration).ToList().Where(a => a.dbColorType == true).Count() > 0)
                                        {
                                            cellpropertiescheklist = new TableCellProperties();
                                            cellpropertiescheklist.Width = "8000";
                                            tableCell = new TableCell(data.dbDescription, cellpropertiescheklist, Par_StyleId);
                                            myRow.Append(tableCell);

                                            // The answer cell is built directly from Open XML
                                            // elements. Its width is in dxa (twentieths of a
                                            // point), its vertical alignment is Both, and its text
                                            // is right-justified.
                                            W.TableCell answerCell = new W.TableCell();
                                            W.TableCellProperties answerCellProperties = new W.TableCellProperties();
                                            TableCellWidth answerCellWidth = new TableCellWidth() { Width = "1350", Type = TableWidthUnitValues.Dxa };
                                            TableCellVerticalAlignment answerCellAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Both };
                                            answerCellProperties.Append(answerCellWidth);
                                            answerCellProperties.Append(answerCellAlignment);
                                            W.Paragraph answerParagraph = new W.Paragraph();
                                            ParagraphProperties answerParagraphProperties = new ParagraphProperties();
                                            Justification answerJustification = new Justification() { Val = JustificationValues.Right };
                                            answerParagraphProperties.Append(answerJustification);
                                            Run answerRun = new Run();
                                            Text answerText = new Text();
                                            // The text is the answer row's description, copied
                                            // into dbAnswerObservation in the first pass over the
                                            // yes/no rows.
                                            answerText.Text = data.dbAnswerObservation;
                                            answerRun.Append(answerText);
                                            answerParagraph.Append(answerParagraphProperties);
                                            answerParagraph.Append(answerRun);
                                            answerCell.Append(answerCellProperties);
                                            answerCell.Append(answerParagraph);
                                            myRow.Append(answerCell);
                                            mytable.Append(myRow);
                                        }
                                    }
                                    else
                                    {
                                        // A free-text question is written without the colour test.
                                        // Its description fills a full 9350 row, and its answer
                                        // row's observation fills the next row.
                                        cellpropertiescheklist = new TableCellProperties();
                                        cellpropertiescheklist.Width = "9350";
                                        tableCell = new TableCell(data.dbDescription, cellpropertiescheklist, Par_StyleId);
                                        myRow.Append(tableCell);
                                        mytable.Append(myRow);
                                        // A second table row is started for the observation,
                                        // because the first row has already been appended.
                                        myRow = new TableRow();
                                        tableCell = new TableCell(data.dbAnswerObservation, false);
                                        myRow.Append(tableCell);
                                        mytable.Append(myRow);
                                    }
                                }
                            }
                            // The last verification table is written even when its final level
                            // added no rows.
                            oPara = new Paragraph();
                            oPara.AppendWithoutRun(mytable);
                            oBookmarkElement.Parent.InsertBeforeSelf(oPara);
                            // mytable is cleared here, and the consolidation table below starts a
                            // new one.
                            mytable = null;
                        }

                        /*Printing Calculation sumary result*/
                        mytable = new Table("5000", (UInt32Value)2U, "#bfbfbf");
                        cellpropertiescheklist = new TableCellProperties() { Width = "3500", GridSpanValue = 0 };
                        cellpropertiescheklist.TableCellAlignment = Alignment.Center;

                        TableStyle tblProp_Style = new TableStyle() { Val = "Calculation" };
                        TableProperties tblProp = new TableProperties(tblProp_Style);
                        // The style is cloned because tblProp_Style is already a child of tblProp,
                        // and an element can have only one parent. The table's own TableProperties
                        // then carries the "Calculation" style.
                        mytable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tblProp_Style.CloneNode(true);

                        // Each line has a label cell followed by a value cell, for example
                        // "Pontos" and "30". Both cells share one properties instance, whose width
                        // is changed between them.
                        foreach (ChartCalculation data in CheckList_Consolidation)
                        {
                            myRow = new TableRow();
                            cellpropertiescheklist.Width = "5000";
                            myCell = new TableCell(data.AnswerName, cellpropertiescheklist);
                            cellpropertiescheklist.Width = "2000";
                            TableCell newheadingCell = new TableCell(data.AnswerCount, cellpropertiescheklist);
                            myRow.Append(myCell);
                            myRow.Append(newheadingCell);
                            mytable.Append(myRow);
                        }
                        // The table goes before the CALCULATION paragraph, and mytable is then
                        // replaced by an empty table.
                        if (oCalculation != null)
                        {
                            oPara = new Paragraph();
                            oPara.ParagraphProperties = new ParagraphProperties();
                            oPara.AppendWithoutRun(mytable);
                            oCalculation.Parent.InsertBeforeSelf(oPara);
                            mytable = new Table("0");
                        }

                        /* Signatures */
                        Placeholders signaturePlaceholders = new Placeholders();
                        // Signature images are read from the signatures folder by execution id:
                        // "<id>.png" for the technician and "CUS_<id>.png" for the customer.
                        string strTechnicianSignature = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        // The folder string from GetFileType is concatenated with the file name
                        // without adding a separator, so it must end with one. Execution 42 gives
                        // "<folder>42.png" and "<folder>CUS_42.png".
                        strTechnicianSignature = strTechnicianSignature + pChecklistExecutionId.ToString() + ".png";
                        string strCustomerSignature = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        strCustomerSignature = strCustomerSignature + "CUS_" + pChecklistExecutionId.ToString() + ".png";
                        signaturePlaceholders.Items.Add(new PlaceholdersParam() { Name = "TECIMAGE", Text = strTechnicianSignature, IsImage = true });
                        signaturePlaceholders.Items.Add(new PlaceholdersParam() { Name = "CUSIMAGE", Text = strCustomerSignature, IsImage = true });
                        // Both signature image placeholders are filled in one update.
                        signaturePlaceholders.UpdateValues(wordDoc, "");

                        /* Charts */
                        if (ChartGraphData != null && ChartGraphData.Count != 0 && oGraphElement != null)
                        {
                            Logger.TraceLog("Call  CreateChart- GenerateDocumentFileForTemplateCheckListExecution in Qualiplus ", "");
                            DefaultChart defaultChart = new DefaultChart();
                            // Two charts are built from the same data. The first is a percent
                            // chart with a 0 to 1 axis in "0%" format, placed at GRAPH2. The
                            // second is a group chart with a 0 to 40 axis, placed at GRAPH.
                            W.Paragraph percentChart = defaultChart.CreateChart(wordDoc, ChartGraphData, 0d, 1d, "0%", 26, "Percent");
                            W.Paragraph percentGroupChart = defaultChart.CreateChart(wordDoc, ChartGraphData, 0d, 40d, "General", 28, "PercentGroup");
                            Logger.TraceLog("Call  CreateChart- Completed", "");
                            oPara = new Paragraph();
                            // The caption run is created first but added after the chart. Both are
                            // inserted before the same bookmark paragraph, so the order is chart,
                            // then caption, then bookmark.
                            Run captionRun = new Run();
                            Text captionText = new Text();
                            // PadLeft(20) leaves both captions unchanged, since each is already
                            // longer than 20 characters. The captions are centred by their
                            // paragraph justification.
                            captionText.Text = "Gráfico 2: Valores Relativos".PadLeft(20);
                            captionRun.Append(captionText);
                            oPara.AppendWithoutRun(percentChart);
                            oGraphNumberElement.Parent.InsertBeforeSelf(oPara);
                            oPara = new Paragraph();
                            Justification captionJustification = new Justification() { Val = JustificationValues.Center };
                            ParagraphProperties captionProperties = new ParagraphProperties();
                            captionProperties.Append(captionJustification);
                            oPara.Append(captionProperties);
                            oPara.Append(captionRun);
                            oGraphNumberElement.Parent.InsertBeforeSelf(oPara);
                            captionRun = new Run();
                            captionText = new Text();
                            captionText.Text = " Gráfico 1: Valores Absolutos".PadLeft(20);
                            captionRun.Append(captionText);
                            oPara = new Paragraph();
                            // The group chart goes before GRAPH, followed by its caption, in the
                            // same order as at GRAPH2.
                            oPara.AppendWithoutRun(percentGroupChart);
                            oGraphElement.Parent.InsertBeforeSelf(oPara);
                            oPara = new Paragraph();
                            captionJustification = new Justification() { Val = JustificationValues.Center };
                            captionProperties = new ParagraphProperties();
                            captionProperties.Append(captionJustification);
                            oPara.Append(captionProperties);
                            oPara.Append(captionRun);
                            oGraphElement.Parent.InsertBeforeSelf(oPara);
                            Logger.TraceLog("End  CreateChart- GenerateDocumentFileForTemplateCheckListExecution in Qualiplus ", "");
                        }
                    }

                    // The document is saved before it is closed, so the inserted content is
                    // written to the output file.
                    doc.Save();
                    wordDoc.Close();
                }
                // The returned path is the file that was just saved and closed.
                return gerado;
            }
            catch (Exception e)
            {
                // The error is logged and then thrown again to the caller, so no partial path is
                // returned.
                Utilities.writeErrorLog(e, "Qualiplus - GenerateDocumentFileForTemplateCheckListExecution");
                throw e;
            }
        }
    }
}
