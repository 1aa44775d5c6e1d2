/*
 * Builds a Word report for one checklist execution. It copies a template into a report file, fills
 * header bookmarks and content controls from the shared ReportDataSources, and then walks the
 * visible checklist entries in order, writing headings, answer grids, observations, images and
 * calculated sections into the body. Body content is inserted before the paragraph holding the
 * DETAILREPORT bookmark, or CONTEUDOPRINCIPAL when that is absent, so the document order follows
 * the order of generation. Method-level flags keep the company history, coverings, calculation and
 * CAE sections to one printing each. Corrective actions, signature images and charts are written
 * after the loop, and the method returns the saved file's path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using P = DocumentFormat.OpenXml.Presentation;
using LORLARIA.WordReport.DataSource;
using TemplateConverter;
using WELMERIA.Utilities;


using WELMERIA.MSWord;
using static WELMERIA.MSWord.Formatting;
using DocumentFormat.OpenXml;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Reads all checklist data from ReportDataSources. ReportGenration_CheckListExecutionData
        /// and ReportGenration_CheckListExecutionCompanyHistory_AutoReport are read without a null
        /// check, so both must be set before the call. The project, execution, template and version
        /// arguments choose the template and output paths. Filename, when not empty, replaces the
        /// template name in the output name. p_strReportNumber fills REPORTNO, p_strReportType
        /// ("G1", "G2", "G3") chooses the calculation sections, and p_ReportCreationyear goes to
        /// the corrective-action printer.
        /// </summary>
        public string GenerateDocumentFileForTemplateCheckListExecution(int pProjectId, int pTemplateId, string pTemplateName,bool MainReport,int pChecklistExecutionId, string pVersion,
            string pVerificoName,string strCheckListName,string p_strReportType,string p_strReportNumber,string  p_ReportCreationyear, string Filename = "",string DocVersion = "")
        {
            // The shared ReportHeading list is replaced on each call, so entries from a previous
            // report built on this instance are not reused.
            ReportHeading = new List<ReportHeadingNumber>();

            // All number formatting on this thread follows en-US from here on, with "." as the
            // currency decimal separator. This covers every printing helper called below, and the
            // setting stays on the thread after the method returns.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";

            string sfilename;

            // Set per entry. It is true only for level L entries and for other heading entries,
            // and that is what lets their heading row be appended to Table at the end of the loop
            // body.
            bool Format_Diagram = false;
            // Becomes true when the template has a DETAILREPORT bookmark. In this detail mode only
            // executed answers are kept, no checkbox cells are built, each answer is written as
            // its own table, and entries that are neither A nor L add no heading.
            bool bIsBookMarkDetailReport = false;
            // Raised when an answer names the company-history bookmark. Together with
            // bIsCompanyHistoryPrinted it makes the history table print only once.
            bool bIsCompanyHistory = false;
            bool bIsCompanyHistoryPrinted = false;
            // Raised by the coverings answer name. Together with bIsCoveringsPrinted it lets
            // CapitalAndCoverings run only for the first answer that carries coverings.
            bool bIsdegreeofrisk = false;
            bool bIsCoveringsPrinted = false;

            // CAE is raised by an answer that names the CAE bookmark. Isads then records that the
            // dbCAEprinciple table was written, so later CAE answers do not print it again.
            bool Isads = false;
            bool CAE = false;
            // bCoverings is raised by the calculation-results answer and is cleared only when a
            // calculation or result-view section prints, so it can stay raised across entries.
            // bCoveringsAnswerPrint is per answer and tells whether a text cell was built that
            // must go into the row.
            bool bCoverings = false;
            bool bCoveringsAnswerPrint = false;
            // Counter becomes 2 once a calculation section has printed, and that closes both the
            // non-G3 gate and the G3 gate.
            int Counter = 0;
            // i counts the answers in the row being built, and a normal row closes at three.
            // MaxLevel is the depth of the current entry.
            int i = 0;
            int MaxLevel = 0;

            List<BLProjectRelatorio> lstBLProjectRelatorios = new List<BLProjectRelatorio>();

            // Holds the level-A entries. Its first entry supplies the corrective actions, and all
            // its entries supply lstBLAnswerSet.
            List<BLCheckListExecution> lstBLLevelA = new List<BLCheckListExecution>();

            List<BLReportFormFields> lstReportFormFields = new List<BLReportFormFields>();
            List<BLCheckListExecution> lstBLCheckResult = new List<BLCheckListExecution>();
            List<BLCheckListExecution> lstBLCalculationResultFirstLevel = new List<BLCheckListExecution>();
            List<BlCompanyExecution> lstBlCompanyExecution = new List<BlCompanyExecution>();
            List<BLCheckListExecution> lstBLScalePyramidExecution = new List<BLCheckListExecution>();
            List<BLExecutionResultView> lstExecutionResultView = new List<BLExecutionResultView>();
            List<BLExecutionResultView> lstExecutionResultViewObservartions = new List<BLExecutionResultView>();
            List<BLCorrectiveActions> lstBLCorrectiveActions = new List<BLCorrectiveActions>();
            // Answers from every level-A entry, flattened, for the corrective-action printer.
            List<BLAnswerSet> lstBLAnswerSet = new List<BLAnswerSet>();
            

            WELMERIA.MSWord.TableCellProperties tableCellProperties = new WELMERIA.MSWord.TableCellProperties();

            // Reused as the wrapper paragraph for each chart that is inserted after the body loop.
            WELMERIA.MSWord.Paragraph para = new WELMERIA.MSWord.Paragraph();
            List<BLBoookMark> lstbookmark = new List<BLBoookMark>();

            // Used in detail mode only. It is true after an L entry adds a heading row and is
            // cleared once that table is written out, so a later non-L entry can tell whether
            // headings are still pending.
            bool Flag = false;
            bool Autofillenabled = false;
            // Holds the joined answers for an autofilled question. It is declared at method level,
            // so it keeps its last value between entries.
            string TotalAnswertext = string.Empty;

            // tblcount numbers the table captions. Resetting it here makes the first captioned
            // table of each document read "Tabela 1 – …". tblGraffcount is reset alongside it.
            tblcount = 0;
            tblGraffcount = 0;
            try
            {
                lstBLCheckResult = ReportDataSources.ReportGenration_CheckListExecutionData.ToList();
                // Hidden entries are collected first so that their direct children can be dropped
                // as well.
                List<BLCheckListExecution> lstRemoveAnswers = lstBLCheckResult.Where(a => a.dbHideinReport).ToList();

                // The join yields the entries whose dbParentId equals the
                // dbID_PI_ChecklistConfiguration of a hidden entry, meaning direct children only.
                // It is deferred and runs over the unfiltered list as it stands here.
                var lstRemoveAnswers1 = lstBLCheckResult.Join(lstRemoveAnswers,
                    a => a.dbParentId,
                    b => b.dbID_PI_ChecklistConfiguration,
                    (a, b) => a);

                // Hidden entries are removed. The children found by the join are removed next.
                lstBLCheckResult = lstBLCheckResult.Where(a => !a.dbHideinReport).ToList();

                // RemoveAll enumerates the deferred join again for each remaining entry and
                // removes any entry the join contains, compared with the element type's default
                // equality. Example: entry 10 is hidden, so entry 11 with dbParentId 10 is
                // removed, but entry 12 under 11 stays.
                lstBLCheckResult.RemoveAll(input => lstRemoveAnswers1.Contains(input));


                // Optional sources are copied only when present. Otherwise their lists stay empty,
                // and the Count checks further down skip the matching sections.
                if (ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel != null)
                {
                    lstBLCalculationResultFirstLevel = (ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel).ToList();
                }


                if (ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise != null)
                {
                    // Only scale rows with dbScale of zero or above feed the scale pyramid.
                    lstBLScalePyramidExecution = (from a in ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise.ToList()
                                                  where a.dbScale >= 0
                                                  select a).ToList();
                }

                lstBlCompanyExecution = ReportDataSources.ReportGenration_CheckListExecutionCompanyHistory_AutoReport.ToList();


                if (ReportDataSources.ReportGenration_CheckListResultView != null)
                {
                    lstExecutionResultView = (ReportDataSources.ReportGenration_CheckListResultView).ToList();
                }

                if (ReportDataSources.ReportGenration_CheckListResultViewObservations != null)
                {
                    lstExecutionResultViewObservartions = (ReportDataSources.ReportGenration_CheckListResultViewObservations).ToList();
                }

                if (ReportDataSources.ReportGeneration_CommonFormfields != null)
                {
                    lstReportFormFields = (ReportDataSources.ReportGeneration_CommonFormfields).ToList();
                }

                if (ReportDataSources.ReportGeneration_Mappingfields != null)
                {
                    lstBLProjectRelatorios = (ReportDataSources.ReportGeneration_Mappingfields).ToList();
                }

                if (ReportDataSources.ReportGeneration_BookMark != null)
                {
                    lstbookmark = ReportDataSources.ReportGeneration_BookMark.ToList();
                }


                // The template path is resolved from its id, version and name. The output name is
                // Filename when one is given, else the template name. GetReport turns it into the
                // output path that is edited, saved and returned.
                string sSourceFile = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
                string fileName2Save = pTemplateName;
                if (!string.IsNullOrEmpty(Filename))
                {
                    fileName2Save = Filename;
                }

                sfilename = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, fileName2Save,
                                                  pVersion, DocVersion);


                // ConvertDOTXtoDOCX.Convert writes the output file from the template. The document
                // opened below for editing is that output file, never the template.
                ConvertDOTXtoDOCX.Convert(sSourceFile, sfilename);

                using (WordprocessingDocument myDoc = WordprocessingDocument.Open(sfilename, true))
                {
                    MainDocumentPart part = myDoc.MainDocumentPart;
                    Document document = part.Document;



                    // Initialize StyleSource for Report
                    WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(part.StyleDefinitionsPart);


                    OpenXmlElement Placeholders;
                    // Holds the Normal style id applied to the REPORTNO paragraph.
                    string rpt_style = String.Empty;
                    //set report header data
                    DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties pPrep = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
                    // A blank or whitespace-only report number leaves REPORTNO untouched.
                    // Otherwise the text "EAPS " followed by the number is written at that
                    // bookmark.
                    if (p_strReportNumber.ToString().Trim().Length > 0)
                    {
                        Placeholders = Utilities.GetBookmarkPlace(myDoc, "REPORTNO");
                        if (Placeholders != null)
                        {
                            DocumentFormat.OpenXml.Wordprocessing.Run run2 = new DocumentFormat.OpenXml.Wordprocessing.Run();
                            rpt_style = StyleDataSource.Normal.StyleId;

                           
                            DocumentFormat.OpenXml.Wordprocessing.Text txt2 = new DocumentFormat.OpenXml.Wordprocessing.Text("EAPS " + p_strReportNumber);
                            DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId paraStyle2 = new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() {Val = rpt_style};
                            pPrep.Append(paraStyle2);
                            run2.Append(txt2);
                            if (Placeholders.Parent.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties>() == null) Placeholders.Parent.PrependChild(pPrep);
                            // The run is placed right after the bookmark. The bookmark's paragraph
                            // gets the Normal style when it has no paragraph properties yet.
                            Placeholders.InsertAfterSelf(run2);
                        }
                    }
                    // Each configured bookmark that exists in the document and has non-blank
                    // content gets its HTML rendered into the bookmark's paragraph. The heading is
                    // rendered first when one is set. Bookmarks missing from the template are
                    // skipped.
                    if (lstbookmark.Count > 0)
                    {
                        foreach (BLBoookMark itmBook in lstbookmark)
                        {
                            Placeholders = Utilities.GetBookmarkPlace(myDoc, itmBook.BookMark);
                            if (Placeholders != null && itmBook.BookMarkContent.ToString().Trim().Length > 0)
                            {
                                if (itmBook.BookMarkHeading.ToString().Trim().Length > 0)
                                {
                                    populate_run_controlHtml(myDoc, "Heading", itmBook.BookMarkHeading, Placeholders.Parent);
                                }
                                populate_run_controlHtml(myDoc, "Content", itmBook.BookMarkContent, Placeholders.Parent);
                            }
                        }
                    }
                    

                    // Body content goes to DETAILREPORT when it exists, which also turns on detail
                    // mode. Otherwise CONTEUDOPRINCIPAL is used in normal mode.
                    Placeholders = Utilities.GetBookmarkPlace(myDoc, "DETAILREPORT");
                    if (Placeholders == null)
                        Placeholders = Utilities.GetBookmarkPlace(myDoc, "CONTEUDOPRINCIPAL");
                    else
                    {
                        bIsBookMarkDetailReport = true;
                    }

                    // Without a body bookmark, or with no visible entries, this whole block is
                    // skipped. That includes content controls, corrective actions, signature
                    // images and charts. The file is still saved with only the header and bookmark
                    // changes.
                    if (Placeholders != null && lstBLCheckResult.Count > 0)
                    {
                        // Initialize Variables
                        WELMERIA.MSWord.Table Table = new WELMERIA.MSWord.Table("9500");
                        DocumentFormat.OpenXml.Wordprocessing.TableRow TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                        DocumentFormat.OpenXml.Wordprocessing.TableCell TableCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell();                      
                        WELMERIA.MSWord.TableCell Heading = new WELMERIA.MSWord.TableCell();
                        WELMERIA.MSWord.TableCell Indent = new WELMERIA.MSWord.TableCell();
                        // startTable marks that Table holds heading rows, which must be written
                        // out before the next answers or at the end.
                        bool startTable = false;
                        // Holds the description of the latest entry that is neither A nor L, seen
                        // in normal mode. It is passed as the header for multiple observations.
                        String strHeaderDesc = String.Empty;

                       
                        List<ElevatorChartResult> lstElevatorChartResult = new List<ElevatorChartResult>();
                        List<PieChartData> lstPieChartResult = new List<PieChartData>();

                        // Chart data is computed only when the matching bookmark exists. The
                        // charts themselves are inserted after the body loop.
                        OpenXmlElement graphBookmark = Utilities.GetBookmarkPlace(myDoc, "GRAPH");
                        OpenXmlElement PieChartPlace = Utilities.GetBookmarkPlace(myDoc, "PIECHART");

                        if (graphBookmark != null)
                        {
                             lstElevatorChartResult = ChartCalculation(lstBLCheckResult);
                        }


                        
                        if (PieChartPlace != null)
                        {
                            lstPieChartResult = PieChartCalculation(lstBLCheckResult);
                        }

                        List<ContentControlDataSource> ListCCDS = new List<ContentControlDataSource>();

                        // Each mapping row with a real field name (not null, not empty, not one of
                        // the placeholder choices and not "0") and a control type other than
                        // "PLAECEHOLDER" becomes a control value. The value is read, by
                        // reflection, from the property named by dbFieldName on the first
                        // form-field record. A missing property or a null value gives "". When
                        // there are no form-field records, no values are produced.
                        ListCCDS = lstBLProjectRelatorios.Where(a => a.dbFieldName != null && a.dbFieldName != string.Empty &&
                            a.dbFieldName != "---Selecionar---" && a.dbFieldName != "--Select--" && a.dbFieldName != "0" && a.dbControlType != "PLAECEHOLDER" && lstReportFormFields.Count > 0
                                                  ).Select(a => new ContentControlDataSource()
                                                  {
                                                      Name = a.dbControlName,
                                                      Value = (lstReportFormFields[0].GetType().GetProperty(a.dbFieldName) == null ||
                                                      lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null) == null) ? "" :
                                                       lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null).ToString()
                                                  }).ToList();

                        // DocVersion is added as an extra control value only when one was passed.
                        if (!String.IsNullOrEmpty(DocVersion))
                        {
                            ListCCDS.Add(new ContentControlDataSource { Name = "DocVersion", Value = DocVersion });
                        }

                        ContentControls CCs = new ContentControls();
                        // Content controls in the document are matched by Name against the values
                        // built above.
                        CCs.FindAndUpdateContentControlValue(myDoc, ListCCDS);

                        // Corrective actions are read only from the first answer of the first
                        // level-A entry. Nothing is read when that entry has no answers.
                        lstBLLevelA = lstBLCheckResult.Where(a => a.dbLevelType == "A").ToList();

                        if (lstBLLevelA.Count > 0)
                        {
                            if (lstBLLevelA[0].LstAnswerSet.Count > 0 && lstBLLevelA[0].LstAnswerSet[0].LstCorrectiveActions != null)
                            {
                                // The actions are ordered descending by group description before
                                // they are printed.
                                lstBLCorrectiveActions = lstBLLevelA[0].LstAnswerSet[0].LstCorrectiveActions.OrderByDescending(a => a.dbCorrectiveActionsGroupDescription).ToList();
                            }
                        }
                        

                        #region "Check List Execution Detail Report Printing"
                        
                        // Every level-A entry's answers are flattened into one list, which the
                        // corrective-action printer receives after the loop.
                        lstBLAnswerSet = lstBLLevelA.Where(a => a.LstAnswerSet.Count > 0).ToList()
                            .Where(a => a.LstAnswerSet.Count() > 0).SelectMany(a => a.LstAnswerSet).ToList();

                        // Entries are handled in source order. Each insert goes just before the
                        // body bookmark's paragraph, so the document order follows this loop.
                        foreach (BLCheckListExecution data in lstBLCheckResult)
                        {
                            if (!string.IsNullOrEmpty(data.dbParentIDs))
                            {
                                // Depth is the number of colon-separated parts, so "5:9:14" gives
                                // 3 and an empty value gives 0. AssignHeading maps the depth to a
                                // heading style type.
                                MaxLevel = data.dbParentIDs.Split(':').Count();
                            }
                            else
                            {
                                MaxLevel = 0;
                            }


                            StyleSource.StyleType parenttype = AssignHeading(MaxLevel);

                            if (data.dbDescription.ToString().Trim() == "Descrição Geral do Processo - Diagrama de Fabrico")
                            {
                                Format_Diagram = false;
                            }
                            
                            // Cleared for every entry, so that only L entries and other heading
                            // entries append their row at the end of this iteration.
                            Format_Diagram = false;
                            if (data.dbLevelType == "A")
                            {
                                List<BLAnswerSet> lstBLAnswerSObservations = new List<BLAnswerSet>();
                                List<BLAnswerSet> lstBLAnswerSTemp = new List<BLAnswerSet>();
                                List<string> lstObservations = new List<string>();

                                List<BlExeImages> Images = new List<BlExeImages>();

                                // An answer belongs to this entry when its dbParentID equals the
                                // entry's dbParentId and its description is non-blank. When none
                                // qualify, the answers with a non-blank alternate description are
                                // used instead.
                                lstBLAnswerSTemp = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && a.dbDescription.Trim().Length>0).ToList();

                                if (lstBLAnswerSTemp.Count() == 0)
                                {
                                    lstBLAnswerSTemp = data.LstAnswerSet.Where(a => a.dbParentID == data.dbParentId && a.dbAlternateDescription != null && a.dbAlternateDescription.Trim().Length > 0).ToList();
                                }

                                if (bIsBookMarkDetailReport)
                                {
                                    // Detail mode keeps only executed answers, so every answer
                                    // printed there is a selected one.
                                    lstBLAnswerSTemp = lstBLAnswerSTemp.Where(a => a.dbIsexecuted == true).ToList();

                                }

                                // Heading rows pending from earlier L entries or other entries are
                                // written out before this entry's answers, so they appear above
                                // them.
                                if (startTable == true)
                                {
                        
                                    WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();
                                    parasec.AppendWithoutRun(Table);

                                    Placeholders.Parent.InsertBeforeSelf(parasec);

                                    // Clearing Flag in detail mode tells later non-L entries that
                                    // no heading is pending.
                                    if (bIsBookMarkDetailReport == true)
                                        Flag = false;

                                }



                                bool paradd = false;
                                DocumentFormat.OpenXml.Wordprocessing.TableCell tb = new DocumentFormat.OpenXml.Wordprocessing.TableCell();

                                int Cnt = 0;



                                // Checking previous level is Question - To print the Other Text of selected answer
                                BLCheckListExecution bLQuestion = lstBLCheckResult.Where(a => a.dbID_PI_ChecklistConfiguration == data.dbParentId).FirstOrDefault();
                                // When the parent entry is a question with an alternate
                                // description, its executed answers are joined in dbAnswerID
                                // order. For example, executed "Yes" (id 1) and "Partial" (id 3),
                                // with id 2 not executed, give "Yes, Partial". Detail mode later
                                // prints this once, after the question's alternate description.
                                if (bLQuestion != null)
                                {
                                    if (bLQuestion.dbLevelType == "Q" && !string.IsNullOrEmpty(bLQuestion.dbAltDescription))
                                    {
                                        Autofillenabled = true;
                                        foreach (BLAnswerSet BLAnswerSetdata in lstBLAnswerSTemp.OrderBy(a => a.dbAnswerID))
                                        {
                                            if (BLAnswerSetdata.dbIsexecuted == true)
                                            {
                                                if (Cnt == 0)
                                                {
                                                    TotalAnswertext = BLAnswerSetdata.dbDescription;
                                                }
                                                else
                                                {
                                                    TotalAnswertext = TotalAnswertext + ", " + BLAnswerSetdata.dbDescription;
                                                }
                                            }

                                            Cnt++;
                                        }
                                    }
                                    else
                                    {
                                        Autofillenabled = false;
                                    }
                                }
                                else
                                {
                                    Autofillenabled = false;
                                }
                                // Cnt is reset so that the main answer loop can recognise its
                                // first answer.
                                Cnt = 0;
                                // Checking previous level is Question

                                foreach (BLAnswerSet BLAnswerSetdata in lstBLAnswerSTemp.OrderBy(a => a.dbAnswerID))
                                {
                                    // When an answer's dbBookMarkName matches one of four fixed
                                    // names, it raises the flag for a special section. The flags
                                    // outlast this entry until their section prints.
                                    if (BLAnswerSetdata.dbBookMarkName != null && BLAnswerSetdata.dbBookMarkName == "Cálculo de Resultados")
                                    {
                                        bCoverings = true;
                                    }
                                    else if (BLAnswerSetdata.dbBookMarkName != null && BLAnswerSetdata.dbBookMarkName == "Histórico da Companhia")
                                    {
                                        bIsCompanyHistory = true;
                                    }
                                    else if (BLAnswerSetdata.dbBookMarkName != null && BLAnswerSetdata.dbBookMarkName == "CAE Principal")
                                    {
                                        CAE = true;
                                    }
                                    else if (BLAnswerSetdata.dbBookMarkName != null && BLAnswerSetdata.dbBookMarkName == "Coberturas e capitais")
                                    {
                                        bIsdegreeofrisk = true;
                                    }
                                    
                                    // Answers that carry an observation set are copied into a new
                                    // BLAnswerSet that holds only the set, its headers and the
                                    // question caption. These go to the multiple-observation
                                    // printer after the loop.
                                    if (BLAnswerSetdata.LstObservationSet.Count>0)
                                    {
                                        BLAnswerSet Obser = new BLAnswerSet();

                                        Obser.LstObservationSet = BLAnswerSetdata.LstObservationSet;
                                        Obser.LstObservationHeader = BLAnswerSetdata.LstObservationHeader;
                                        Obser.dbQuestionCaption = BLAnswerSetdata.dbQuestionCaption;
                                        
                                        lstBLAnswerSObservations.Add(Obser);

                                    }

                                    // A single observation is the answer description when it is
                                    // non-blank. Otherwise, in detail mode, a free-text answer
                                    // with no answer description contributes its alternate
                                    // description. Each observation becomes its own one-cell table
                                    // after the loop.
                                    if (BLAnswerSetdata.dbAnswerDescription != null && BLAnswerSetdata.dbAnswerDescription.Trim().Length>0)
                                    {
                                        lstObservations.Add(BLAnswerSetdata.dbAnswerDescription);
                                    }
                                    else if (bIsBookMarkDetailReport && string.IsNullOrEmpty(BLAnswerSetdata.dbAnswerDescription) == true && BLAnswerSetdata.dbIsfreeText == true)
                                    {
                                        lstObservations.Add(BLAnswerSetdata.dbAlternateDescription);
                                    }

                                    // A fresh row and table start at the first answer of a row,
                                    // for every answer in detail mode, and for an executed
                                    // free-text answer. A row that still holds answers is first
                                    // appended and written out, so no cells are lost.
                                    if ((i == 0) || bIsBookMarkDetailReport || (BLAnswerSetdata.dbIsexecuted == true && BLAnswerSetdata.dbIsfreeText == true))
                                    {
                                        if (i > 0)
                                        {
                                            if (paradd == true)
                                            {
                                                Table.Append(TableRow);

                                                WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();
                                                parasec.AppendWithoutRun(Table);

                                                Placeholders.Parent.InsertBeforeSelf(parasec);
                                            }

                                        }
                                        i = 0;

                                        Table = new WELMERIA.MSWord.Table("0");
                                        paradd = false;
                                        TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                    }


                                    bCoveringsAnswerPrint = false;
                                    // The indent cell, width "500", is built once per row. It is
                                    // placed only before the first answer's checkbox, and only in
                                    // normal mode.
                                    if (i == 0)
                                    {
                                        tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                        tableCellProperties.Width = "500";

                                        tableCellProperties.TableCellAlignment = Alignment.Center;

                                        if (tableCellProperties.ParagraphProperties == null)
                                        {

                                            tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                        }
                                        string strParaId = string.Empty;

                                        strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);

                                        if (!string.IsNullOrEmpty(strParaId))
                                        {
                                            tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                            tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;
                                        }
                                        Indent = new WELMERIA.MSWord.TableCell(" ", tableCellProperties);
                                    }

                                    // For an executed, non-free-text answer, normal mode builds a
                                    // checked checkbox cell (width "10") and a text cell (width
                                    // "2300"). Detail mode builds a single text cell of width
                                    // "9500" instead.
                                    if (BLAnswerSetdata.dbIsexecuted == true && BLAnswerSetdata.dbIsfreeText==false)
                                    {


                                        paradd = true;
                               

                                        bCoveringsAnswerPrint = true;
                                        string strParaId = string.Empty;

                                        strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);

                                        if (bIsBookMarkDetailReport == false)
                                        {
                                            tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                            tableCellProperties.Width = "10";


                                            tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                            tableCellProperties.ParagraphProperties.CheckBoxControl = true;
                                            tableCellProperties.ParagraphProperties.CheckBoxState = true;
                                            tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;

                                            tableCellProperties.TableCellAlignment = Alignment.Center;
                                            Heading = new WELMERIA.MSWord.TableCell(" ", tableCellProperties);

                                            tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                            tableCellProperties.Width = "2300";


                                            tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                            tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;

                                            tableCellProperties.TableCellAlignment = Alignment.Center;
                                            // Text longer than 500 characters after trimming is
                                            // cut to its first 500 characters. PadLeft(1) only
                                            // changes an empty description, turning it into one
                                            // space so the cell is never empty.
                                            tb = new WELMERIA.MSWord.TableCell((BLAnswerSetdata.dbDescription.ToString().Trim().Length > 500) ? BLAnswerSetdata.dbDescription.Substring(0, 500).PadLeft(1): BLAnswerSetdata.dbDescription.PadLeft(1), tableCellProperties, StyleSource.StyleType.Answers);
                                        }
                                        else
                                        {
                                            strParaId = string.Empty;

                                            strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);


                                            // With autofill, only the first answer in order (Cnt
                                            // 0) prints. Its cell is the question's alternate
                                            // description, a space, and the joined answers, and
                                            // later answers build no cell. Without autofill, the
                                            // answer's own alternate description is printed, and
                                            // nothing is printed when that is empty.
                                            if (Autofillenabled == true)
                                            {
                                                if (Cnt == 0)
                                                {
                                                    string strAnswerText = bLQuestion.dbAltDescription + " " + TotalAnswertext;
                                                    tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                                    tableCellProperties.Width = "9500";
                                                    if (tableCellProperties.ParagraphProperties == null)
                                                    {

                                                        tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                                    }
                                                    tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;

                                                    tableCellProperties.TableCellAlignment = Alignment.Center;
                                                    // PadLeft(10) left-pads text shorter than ten
                                                    // characters, so "OK" becomes eight spaces followed
                                                    // by "OK". Longer text is unchanged.
                                                    tb = new WELMERIA.MSWord.TableCell(strAnswerText.PadLeft(10), tableCellProperties);

                                                }
                                                else
                                                {
                                                    bCoveringsAnswerPrint = false;
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(BLAnswerSetdata.dbAlternateDescription))
                                            {
                                                tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                                tableCellProperties.Width = "9500";

                                                if (tableCellProperties.ParagraphProperties == null)
                                                {

                                                    tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                                }
                                                tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;


                                                tableCellProperties.TableCellAlignment = Alignment.Center;
                                                tb = new WELMERIA.MSWord.TableCell(BLAnswerSetdata.dbAlternateDescription.PadLeft(10), tableCellProperties);
                                            }
                                            else
                                            {
                                                bCoveringsAnswerPrint = false;
                                            }
                                        }



                                    }
                                    else if (bIsBookMarkDetailReport == false && BLAnswerSetdata.dbIsfreeText == false)
                                    {

                                        // An unexecuted, non-free-text answer in normal mode gets
                                        // the same two cells with the checkbox left unchecked, so
                                        // every option is listed with its state. Executed
                                        // free-text answers build no cell in either branch.
                                        paradd = true;
                                        
                                        bCoveringsAnswerPrint = true;

                                        string strParaId = string.Empty;

                                        strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);

                                        tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                        tableCellProperties.Width = "10";

                                        tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                        tableCellProperties.ParagraphProperties.CheckBoxControl = true;
                                        tableCellProperties.ParagraphProperties.CheckBoxState = false;
                                        tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;
                                        tableCellProperties.TableCellAlignment = Alignment.Center;
                                        Heading = new WELMERIA.MSWord.TableCell(" ", tableCellProperties);

                                        tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                        tableCellProperties.Width = "2300";

                                        if (!string.IsNullOrEmpty(strParaId))
                                        {
                                            tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                            tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;
                                        }

                                        tableCellProperties.TableCellAlignment = Alignment.Center;
                                        tb = new WELMERIA.MSWord.TableCell((BLAnswerSetdata.dbDescription.ToString().Trim().Length > 500) ? BLAnswerSetdata.dbDescription.Substring(0, 500).PadLeft(1) : BLAnswerSetdata.dbDescription.PadLeft(1), tableCellProperties, StyleSource.StyleType.Answers);
                                    }


                                    // A normal row reads indent, then checkbox and text for each
                                    // answer. With three answers that is indent, box, text, box,
                                    // text, box, text.
                                    if (bIsBookMarkDetailReport == false && BLAnswerSetdata.dbIsfreeText == false)
                                    {
                                        if (bCoveringsAnswerPrint == true)
                                        {
                                            if (i == 0)
                                            {
                                                TableRow.Append(Indent);
                                            }
                                            TableRow.Append(Heading);
                                        }
                                    }
                                    if (bCoveringsAnswerPrint == true)
                                    {
                                        TableRow.Append(tb);
                                        // i counts answers placed in the row, not cells.
                                        i = i + 1;
                                    }
                                    // Operator precedence makes the first test (i == 3 && paradd).
                                    // The row is closed when it is full, always in detail mode,
                                    // when the CAE table is due, when coverings are about to
                                    // print, or after an executed free-text answer. Closing first
                                    // keeps the current answers above those sections. Example:
                                    // seven normal answers give rows of 3, 3 and 1, and the last
                                    // row is written after the loop.
                                    if (i == 3 && paradd != false || bIsBookMarkDetailReport || (CAE == true && Isads == false)
                                        || (bIsdegreeofrisk == true && bIsCoveringsPrinted == false && BLAnswerSetdata.dbLstCoverings != null && BLAnswerSetdata.dbLstCoverings.Count > 0)
                                        || (BLAnswerSetdata.dbIsexecuted ==true && BLAnswerSetdata.dbIsfreeText==true))
                                    {
                                        // Only a row that has answers is written. Its wrapping
                                        // paragraph takes the Answers style when GetStyleId
                                        // returns an id.
                                        if (i > 0)
                                        {
                                            i = 0;

                                            paradd = false;
                                            Table.Append(TableRow);
                                            WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();

                                            string strParaId = string.Empty;
                                            strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                            if (!string.IsNullOrEmpty(strParaId))
                                            {
                                                parasec.ParagraphProperties = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
                                                parasec.ParagraphProperties.ParagraphStyleId = new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() { Val = strParaId };
                                            }
                               
                                            parasec.AppendWithoutRun(Table);
                                            Placeholders.Parent.InsertBeforeSelf(parasec);
                                        }
                                        // The table is replaced here but TableRow is not. The next
                                        // answer starts a new row through the i == 0 reset above.
                                        Table = new WELMERIA.MSWord.Table("0");
                                        paradd = false;
                                    }
                                    // Printed once per document. It is a one-cell table spanning
                                    // three grid columns that holds dbCAEprinciple, left-padded to
                                    // ten characters.
                                    if (CAE == true && Isads == false)
                                    {
                                        Isads = true;
                                        CAE = false;
                                        Table = new WELMERIA.MSWord.Table("9500");
                                        paradd = false;
                                        TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                        tableCellProperties.Width = "9500";

                                        tableCellProperties.GridSpanValue = 3;
                                        tableCellProperties.TableCellAlignment = Alignment.Center;
                                        TableCell = new WELMERIA.MSWord.TableCell(BLAnswerSetdata.dbCAEprinciple.ToString().PadLeft(10), tableCellProperties);
                                        TableRow.Append(TableCell);
                                        Table.Append(TableRow);

                                        WELMERIA.MSWord.Paragraph parasec1 = new WELMERIA.MSWord.Paragraph();
                                        parasec1.AppendWithoutRun(Table);
                                        Placeholders.Parent.InsertBeforeSelf(parasec1);
                                        Table = new WELMERIA.MSWord.Table("9500");
                                    }

                                    // Each image is looked up again by dbID in the same list and
                                    // the first match is added. An entry's images from all its
                                    // answers are gathered into one block after the loop.
                                    if (BLAnswerSetdata.LstImages.Count > 0)
                                    {
                                        foreach (BlExeImages Lstimg in BLAnswerSetdata.LstImages)
                                        {
                                            Images.Add(BLAnswerSetdata.LstImages.Where(a => a.dbID == Lstimg.dbID).FirstOrDefault());
                                        }
                                    }

                                    // Coverings print only for the first answer with a non-empty
                                    // dbLstCoverings after the coverings flag is raised.
                                    // bIsCoveringsPrinted stops any repeat.
                                    if (bIsdegreeofrisk == true && bIsCoveringsPrinted == false && BLAnswerSetdata.dbLstCoverings != null && BLAnswerSetdata.dbLstCoverings.Count>0)
                                    {
                                        bIsCoveringsPrinted = true;

                                        CapitalAndCoverings(Placeholders, BLAnswerSetdata.dbLstCoverings);
                                    }
                                    // Cnt counts every answer, printed or not. The autofill branch
                                    // compares this count with zero to find the first answer.
                                    Cnt = Cnt + 1;
                              

                                } // End of answers foreach
                            
                                // Complete the last row and print the table
                                if (paradd == true)
                                {
                                    if (i >0)
                                    {
                                        if (i > 0)
                                        {
                                            Table.Append(TableRow);
                                            i = 0;
                                        }

                                        WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();
                                        parasec.AppendWithoutRun(Table);

                                        string strParaId = string.Empty;
                                        strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                        if (!string.IsNullOrEmpty(strParaId))
                                        {
                                            parasec.ParagraphProperties = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
                                            parasec.ParagraphProperties.ParagraphStyleId = new DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId() { Val = strParaId };
                                        }
                                        Placeholders.Parent.InsertBeforeSelf(parasec);

                                        // Table is cleared here. Each later use assigns a new
                                        // table before appending to it.
                                        Table = null;
                                        i = 0;
                                        paradd = false;
                                    }
                                }

                                // Print all the Images to the Table
                                if (Images.Count > 0)
                                {
                                    // Images gathered across this entry's answers print after its
                                    // answer tables and before its observations.
                                    CheckListExecutionImagesPrinting(myDoc,Placeholders, Images);
                                    Table = new WELMERIA.MSWord.Table("9500");
                                }

                                // Each non-empty observation becomes its own single-cell table of
                                // width "9500". In detail mode the cell also takes the Answers
                                // style.
                                if (lstObservations.Count > 0)
                                {
                                    foreach (string strObservation in lstObservations)
                                    {
                                        Table = new WELMERIA.MSWord.Table("9500");
                                        paradd = false;
                                        TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                        tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                        tableCellProperties.Width = "9500";
                                        tableCellProperties.GridSpanValue = 0;
                                        tableCellProperties.TableCellAlignment = Alignment.Center;

                                        if (bIsBookMarkDetailReport)
                                        {
                                            string strParaId = string.Empty;
                                            strParaId = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                            if (tableCellProperties.ParagraphProperties == null)
                                            {
                                                tableCellProperties.ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                                            }
                                            tableCellProperties.ParagraphProperties.ParagraphStyleId = strParaId;
                                        }

                                        if (!string.IsNullOrEmpty(strObservation))
                                        {
                                            TableCell = new WELMERIA.MSWord.TableCell(strObservation.ToString().PadLeft(10), tableCellProperties);
                                            TableRow.Append(TableCell);
                                            Table.Append(TableRow);

                                            WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();
                                            parasec.ParagraphProperties = new DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties();
                                            parasec.AppendWithoutRun(Table);
                                            Placeholders.Parent.InsertBeforeSelf(parasec);
                                            Table = new WELMERIA.MSWord.Table("0");
                                        }
                                    }
                                }

                                if (lstBLAnswerSObservations.Count > 0)
                                {
                                    // The header passed in is the latest heading entry's
                                    // description, which stays empty in detail mode.
                                    CheckListExecutionMultipleObservationPrinting(Placeholders, lstBLAnswerSObservations, strHeaderDesc);
                                
                                }

                                // The company-history table prints once, at the end of the first
                                // level-A entry reached after an answer raised the flag, and only
                                // when history rows exist. lstBlCompanyExecution is passed to the
                                // shared table printer together with nine fixed column
                                // definitions.
                                if (lstBlCompanyExecution.Count > 0 && bIsCompanyHistoryPrinted == false)
                                {
                                    if (bIsCompanyHistory == true)
                                    {
                                        bIsCompanyHistoryPrinted = true;
                                        bIsCompanyHistory = false;

                                        List<AutoTableGenerationProperties> lstTableColoumnsForFirstLevel = new List<AutoTableGenerationProperties>();
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Anuidade", TableColoumnsWidth = "600", TableDetailsBold = true, TableColoumnsAlign = "Center" ,TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Montante de retribuições anuais (€)", TableColoumnsWidth = "700", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Nº de Trabalhadores", TableColoumnsWidth = "700", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Nº de horas trabalhadas", TableColoumnsWidth = "600", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Nº Total de Sinistros (excluindo acidentes de trajecto)", TableColoumnsWidth = "600", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Nº Acidentes de Trajecto", TableColoumnsWidth = "600", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Nº Acidentes com ITA (excluindo acidentes de trajecto)", TableColoumnsWidth = "600", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Mortes (excluindo acidentes de trajecto)", TableColoumnsWidth = "500", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        lstTableColoumnsForFirstLevel.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = "Dias de ITA", TableColoumnsWidth = "700", TableColoumnsAlign = "Center" , TableDetailsAlign = "Center" });
                                        List<AutoTableGenerationProperties> lstTableColoumnsForFirstLevelTableProperties = new List<AutoTableGenerationProperties>();

                                        // The caption number comes from the shared counter, so a
                                        // first captioned table reads "Tabela 1 – Histórico de
                                        // Acidentes de Trabalho".
                                        tblcount = tblcount + 1;
                                        lstTableColoumnsForFirstLevelTableProperties.Add(new AutoTableGenerationProperties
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
                                        });

                                        AutoTableGeneration.AutoTablePrintingListToWordReport<BlCompanyExecution>(Placeholders, lstTableColoumnsForFirstLevelTableProperties,
                                            lstTableColoumnsForFirstLevel, lstBlCompanyExecution);
                                        Table = new WELMERIA.MSWord.Table("9500");
                                    }
                                }

                                // For report types other than G3, the calculation sections print
                                // once (Counter becomes 2), at the end of the level-A entry in
                                // which bCoverings was raised. G1 adds the calculation table when
                                // company history exists, a wide header description and the scale
                                // pyramid. Formula and value blocks follow for any of these types
                                // when present, and G2 ends with a narrower header description.
                                if (lstBLCalculationResultFirstLevel.Count > 0 && Counter !=2 && p_strReportType.ToString() != "G3")
                                {
                                    if (bCoverings == true)
                                    {
                                        Counter = 2;
                                        bCoverings = false;


                                        if (lstBLCalculationResultFirstLevel.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            if (lstBlCompanyExecution.Count > 0)
                                            {
                                                CheckListExecutionCalculationPrinting(Placeholders, lstBLCalculationResultFirstLevel, p_strReportType,data.dbDescription);
                                            }
                                            CalculationHeaderDescriptionForResultView(Placeholders, lstBLCalculationResultFirstLevel[0].dbLstResultHeader,false,"9500","800","3000","5400");
                                        
                                        }
                                        if (lstBLScalePyramidExecution.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            CheckListExecutionScalePyramidPrinting(Placeholders, lstBLScalePyramidExecution);
                                        }

                                        if (lstBLCalculationResultFirstLevel[0].dbLstResultFormula != null)
                                        {
                                            CalculationHeaderDescriptionFormula(Placeholders, lstBLCalculationResultFirstLevel[0].dbLstResultFormula);
                                        }
                                        if (lstBLCalculationResultFirstLevel[0].dbLstResultValue != null)
                                        {
                                            CalculationHeaderDescriptionValue(Placeholders, lstBLCalculationResultFirstLevel[0].dbLstResultValue);
                                        }
                                    
                                   
                                        if (lstBLCalculationResultFirstLevel[0].dbLstResultHeader != null && p_strReportType.ToString()=="G2")
                                        {
                                            CalculationHeaderDescriptionForResultView(Placeholders, lstBLCalculationResultFirstLevel[0].dbLstResultHeader, true, "7300", "800", "2000", "4000");

                                        }
                                    }
                                }
                           
                            
                                // For G3 the result view replaces the calculation sections, again
                                // once per document. Observation rows are kept only when
                                // dbObserDescription or dbObservation is non-blank, and they print
                                // after the result view.
                                if (lstExecutionResultView.Count > 0 && Counter != 2 && p_strReportType.ToString() == "G3")
                                {
                                
                                    if (bCoverings == true)
                                    {
                                        Counter = 2;
                                        bCoverings = false;
                                        if (lstExecutionResultView.Count > 0)
                                        {
                                            CheckListExecutionCheckListResultView(myDoc,Placeholders, lstExecutionResultView);

                                            lstExecutionResultViewObservartions = lstExecutionResultViewObservartions.Where(a => a.dbObserDescription.Trim().Length > 0 || a.dbObservation.Trim().Length > 0).ToList();

                                        }
                                        if (lstExecutionResultViewObservartions.Count > 0)
                                        {
                                            CheckListExecutionCheckListResultViewObs(Placeholders, lstExecutionResultViewObservartions);
                                        }
                                    }
                                }
                            
                            
                                // Each level-A entry ends with a new empty table, which later
                                // heading rows are appended to.
                                Table = new WELMERIA.MSWord.Table("9500");
                            }

                            else if (data.dbLevelType == "L")
                            {

                                // An L entry starts a heading row and marks the table as pending.
                                // In detail mode these are the only non-A entries that print, and
                                // Flag records the pending heading.
                                TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                Format_Diagram = true;

                                TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                startTable = true;

                                Heading = new WELMERIA.MSWord.TableCell(data.dbDescription, false, false, true, parenttype);
                                Flag = true;
                            }
                            else if (bIsBookMarkDetailReport == false && data.dbHideinReport == false)
                            {
                                // Other entries in normal mode also add a heading row. Their
                                // description is kept for the observation header.
                                TableRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                                Format_Diagram = true;
                                
                                startTable = true;

                                tableCellProperties = new WELMERIA.MSWord.TableCellProperties();
                                tableCellProperties.Width = "9500";
                                tableCellProperties.GridSpanValue = 2;

                                Heading = new WELMERIA.MSWord.TableCell(data.dbDescription, true, false, true, parenttype);
                                strHeaderDesc = data.dbDescription;
                            }
                            else if (bIsBookMarkDetailReport == true)
                            {
                                // In detail mode, a non-L entry with no pending L heading clears
                                // startTable, so the table is not written out at the next level-A
                                // entry.
                                if (Flag == false)
                                {
                                    startTable = false;
                                }
                            }

                            // Appends the heading row built above. Format_Diagram is false for
                            // level-A entries, so they add nothing here.
                            if (bIsBookMarkDetailReport == false || data.dbLevelType == "L")
                            {
                                if (Format_Diagram == true)
                                {
                                    TableRow.Append(Heading);

                                    Table.Append(TableRow);
                                }

                            }

                        } //END of For each For BLCheckListExecution Data

                        

                        // Corrective actions print at the RECOMMENDATION bookmark after the body
                        // loop, together with the flattened level-A answers, the creation year and
                        // the report type. Nothing prints when that bookmark is missing.
                        if (lstBLCorrectiveActions.Count > 0)
                        {
                            OpenXmlElement Placeholders1;
                            Placeholders1 = Utilities.GetBookmarkPlace(myDoc, "RECOMMENDATION");
                            if (Placeholders1 != null)
                            {
                                CheckListExecutionCorrectiveList(myDoc,Placeholders1, lstBLCorrectiveActions, lstBLAnswerSet, p_ReportCreationyear, p_strReportType.ToString());                               

                            }
                        }
                        
                        // Heading rows left after the last entry are written out at the end of the
                        // body.
                        if (startTable == true)
                        {
                            WELMERIA.MSWord.Paragraph parasec = new WELMERIA.MSWord.Paragraph();
                            parasec.AppendWithoutRun(Table);

                            Placeholders.Parent.InsertBeforeSelf(parasec);

                            Table = null;

                            startTable = false;
                        }

                        #endregion


                        WELMERIA.MSWord.Placeholders Replacers = new WELMERIA.MSWord.Placeholders();

                        string imageResource = string.Empty;
                        string imageCUSResource = string.Empty;
                        // Signature image paths are built from the signatures folder and the
                        // execution id. For id 42, TECIMAGE gets "…42.png" and CUSIMAGE gets
                        // "…CUS_42.png".
                        imageResource = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        imageResource = imageResource + pChecklistExecutionId.ToString() + ".png";

                        imageCUSResource = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        imageCUSResource = imageCUSResource + "CUS_" + pChecklistExecutionId.ToString() + ".png";

                        Replacers.Items.Add(new WELMERIA.MSWord.PlaceholdersParam { Name = "TECIMAGE", Text = imageResource, IsImage = true });
                        Replacers.Items.Add(new WELMERIA.MSWord.PlaceholdersParam { Name = "CUSIMAGE", Text = imageCUSResource, IsImage = true });

                        // Both image placeholders are replaced in a single UpdateValues call.
                        Replacers.UpdateValues(myDoc, "");

                        #region "Generate Chart "

                        // The elevator chart paragraph is wrapped and inserted before the GRAPH
                        // bookmark's paragraph. With no chart rows, nothing is inserted.
                        if (lstElevatorChartResult != null && lstElevatorChartResult.Count != 0)
                        {
                            if (graphBookmark != null)
                            {
                                Logger.TraceLog("Call  CreateChart- GenerateDocumentFileForTemplateCheckListExecution in Elevator ", "");
                                ElevatorChart Chart = new ElevatorChart();
                                DocumentFormat.OpenXml.Wordprocessing.Paragraph para1 = Chart.CreateChart(myDoc, lstElevatorChartResult, 0, 25, "0");
                                Logger.TraceLog("Call  CreateChart- Completed", "");
                                para = new WELMERIA.MSWord.Paragraph();
                                para.AppendWithoutRun(para1);
                                graphBookmark.Parent.InsertBeforeSelf(para);
                                Logger.TraceLog("End  CreateChart- GenerateDocumentFileForTemplateCheckListExecution in Elevator ", "");
                            }
                        }
                        #endregion

                        #region "Generate Pie Chart "

                        // The pie chart goes before the PIECHART bookmark's paragraph in the same
                        // way, and is skipped when there are no pie rows.
                        if (lstPieChartResult != null && lstPieChartResult.Count != 0)
                        {
                            if (PieChartPlace != null)
                            {
                                Logger.TraceLog("Call  Create Pie Chart- GenerateDocumentFileForTemplateCheckListExecution in Elevator ", "");
                                PieChart Chart = new PieChart();
                                DocumentFormat.OpenXml.Wordprocessing.Paragraph paraPie = Chart.CreateChart(myDoc, lstPieChartResult, 0, 100, "%");
                                Logger.TraceLog("Call  Create Pie Chart- Completed", "");
                                para = new WELMERIA.MSWord.Paragraph();
                                para.AppendWithoutRun(paraPie);
                                PieChartPlace.Parent.InsertBeforeSelf(para);
                                Logger.TraceLog("End  Create Pie Chart- GenerateDocumentFileForTemplateCheckListExecution in Elevator ", "");
                            }
                        }

                        #endregion
                    }

                    // Saving the main part writes every edit above into the output file before the
                    // package is closed and disposed.
                    part.Document.Save();
                    myDoc.Close();

                }

                // The caller receives the same output path that GetReport built.
                return sfilename;
                
            }
            catch (Exception ex)
            {
                // No exception is handled here. Each one is thrown on to the caller.
                throw ex;
            }


        }

    }
}
