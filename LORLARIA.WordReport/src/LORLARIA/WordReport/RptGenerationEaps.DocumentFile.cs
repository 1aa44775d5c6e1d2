/*
 * Builds a Word report for one checklist execution. It reads prepared collections from the static
 * DataSource.ReportDataSources, works out a report path from the template, writes the template to
 * that path and edits that file in place with the Open XML SDK. The edits run in a fixed order:
 * report number, HTML bookmark content, content controls filled by reflection, the checklist body,
 * corrective actions, then the signature image placeholders. The checklist body is a single pass
 * over the execution rows in list order, and each finished table is inserted before the paragraph
 * that holds the DETAILREPORT or CONTEUDOPRINCIPAL bookmark, so the output follows row order.
 * Flags raised by answer bookmark names make the company history, calculation, CAE and coverage
 * sections appear once each, and the method also sets the thread culture and resets the shared
 * tblcount, tblGraffcount and ReportHeading fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using static WELMERIA.MSWord.Formatting;
using LORLARIA.TranslationLayer;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Table = WELMERIA.MSWord.Table;
using TableCell = WELMERIA.MSWord.TableCell;
using TableCellProperties = WELMERIA.MSWord.TableCellProperties;
using Paragraph = WELMERIA.MSWord.Paragraph;
using ParagraphProperties = WELMERIA.MSWord.ParagraphProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;
using CantSplit = DocumentFormat.OpenXml.Wordprocessing.CantSplit;
using Run = DocumentFormat.OpenXml.Wordprocessing.Run;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using ParagraphStyleId = DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId;
using Alignment = WELMERIA.MSWord.Formatting.Alignment;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// Returns the path of the generated report file. pTemplateName, or Filename when it is
        /// non-empty, names the output. pChecklistExecutionId names the signature images.
        /// p_strReportType picks which calculation sections appear, and pVersionDetails and
        /// DocVersion fill the Version and DocVersion content controls. p_strReportNumber and
        /// p_strReportType are dereferenced with ToString without a null check, so both must be
        /// non-null strings.
        /// </summary>
        public string GenerateDocumentFileForTemplateCheckListExecution(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pChecklistExecutionId, string pVersion,
         string pVerificoName, string strCheckListName, string p_strReportType, string p_strReportNumber, string p_ReportCreationyear, string pVersionDetails, string Filename = "",   
         string DocVersion = "")
        {
            //Defining Heading List level
            ReportHeading = new List<ReportHeadingNumber>();
            // Forçar cultura en-US
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // en-US already uses "." as its currency decimal separator, so this line sets the same
            // value again on the newly created, writable culture object.
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            //** Variavéis Global**//
            string[,] strProgessValue = new string[10, 10];
            string strReportName;
            // True only when the template has a DETAILREPORT bookmark. In that mode only executed
            // answers are kept and they are written as full-width text cells. Otherwise answers
            // are laid out as checkbox-and-description pairs, up to three per row, inside part
            // tables headed by the group description.
            bool blTempIsMainReport = false;
            // Recomputed for every answer row: true when the row's parent is a "Q" row with an
            // alternate description. In main-report mode the first answer cell of such a row then
            // shows that alternate description followed by the joined executed answers.
            bool blTableHasContent = false;
            // Limits the company history table to one occurrence per report, even when several
            // answers carry the trigger bookmark name.
            bool blHistoryCheckUsed = false;
            // Shared by the calculation branch and the result-view branch, so only one of the two
            // prints, and only once.
            bool blPercentCheckUsed = false;
            // Raised when an answer's dbBookMarkName equals "Cálculo de Resultados". It stays
            // raised across rows until the calculation or result-view branch consumes it at the
            // end of an answer row.
            bool blWeatherConditionsInsertionRequired = false;
            // Raised by the bookmark name "Histórico da Companhia" and cleared when the history
            // table is printed.
            bool blInsuranceCoverageRecommendation = false;
            // Raised by "CAE Principal". Together with blMatrixSubCAE it makes the CAE cell table
            // appear only for the first such answer, because blMatrixSubCAE is never set back to
            // false.
            bool blSectorActivityMatrix = false;
            bool blMatrixSubCAE = false;
            // Raised by "Coberturas e capitais". The coverage matrix prints for the first
            // triggered answer that also has coverings, and blMatrixCoberturasDone then blocks any
            // repeat.
            bool blMatrixCoberturas = false;
            bool blMatrixCoberturasDone = false;
            string strDocumentType;
            //Block of List which holds the data from Stored Proc
            List<DataSource.BLCheckListExecution> lstCheckListExecutionData = new List<DataSource.BLCheckListExecution>();
            List<DataSource.BLProjectRelatorio> lstProjectRelatorio = new List<DataSource.BLProjectRelatorio>();
            DataSource.BLProjectRelatorio objProjectRelatorio = new DataSource.BLProjectRelatorio();
            List<DataSource.BLCheckListExecution> lstCheckListExecutionData_A = new List<DataSource.BLCheckListExecution>();
            List<DataSource.BLReportFormFields> lstReportFormFields = new List<DataSource.BLReportFormFields>();
            List<DataSource.BLCheckListExecution> lstCheckListExecutionCalculationFirstLevel = new List<DataSource.BLCheckListExecution>();
            // Feeds the history table and also decides whether the "G1" calculation table is
            // printed.
            List<DataSource.BlCompanyExecution> lstCompanyHistory = new List<DataSource.BlCompanyExecution>();
            List<DataSource.BLCheckListExecution> lstCheckListExecutionCalculateRiskFactorScale = new List<DataSource.BLCheckListExecution>();
            List<DataSource.BLExecutionResultView> lstCheckListExecutionResultView = new List<DataSource.BLExecutionResultView>();
            List<DataSource.BLExecutionResultView> lstCheckListExecutionResultViewObs = new List<DataSource.BLExecutionResultView>();
            var lstCheckListCalculationResultGenerc = new List<DataSource.BLCheckListExecution>();
            List<DataSource.BLCorrectiveActions> lstCorrectiveActions = new List<DataSource.BLCorrectiveActions>();
            List<DataSource.BLCheckListExecution> lstCheckListExecutionCorrectiveActions = new List<DataSource.BLCheckListExecution>();
            List<DataSource.BLAnswerSet> lstCorrAnswerSet = new List<DataSource.BLAnswerSet>();
            // Local variable named after its type. It is reassigned to a new instance before each
            // cell is built.
            TableCellProperties TableCellProperties = new TableCellProperties();
            string strTempVariable2 = string.Empty;
            // Reused wrapper variable. A new Paragraph is assigned before each insertion, because
            // an Open XML element can belong to only one parent.
            Paragraph tableParagraph = new Paragraph();
            List<DataSource.BLBoookMark> lstBookMark = new List<DataSource.BLBoookMark>();
            //** Variavéis Global End **//
            int TabLevel = 0;
            // Number of answer description cells in the row being built. It is declared outside
            // the row loop, so it returns to zero only where the code resets it. In the checkbox
            // layout a row is closed when this count reaches three.
            int iColumnCount = 0;
            // Whether the current answer produced a description cell. It is set to false for every
            // answer before the layout branches run.
            bool tableAppended = false;
            string stranswerDesc = string.Empty;
            // tblcount numbers the table captions. Resetting both counters here makes each report
            // start numbering at 1, even though the fields belong to the class instance.
            tblcount = 0;
            tblGraffcount = 0;
            try
            {
                //'******************************************************************
                //'* Read all the checklist execution  data and claculation values 
                //'******************************************************************  
                string[] split = pTemplateName.Split(new Char[] { '.' });
                // This source, the company history source and the bookmark source are read without
                // a null check, so they must be filled before the call. The other sources are
                // optional and leave an empty list when null.
                lstCheckListExecutionData = DataSource.ReportDataSources.ReportGenration_CheckListExecutionData.ToList();
                #region LOAD COLLECTIONS
                //CheckListExecutionResultCalculation
                if (DataSource.ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel != null)
                {
                    lstCheckListExecutionCalculationFirstLevel = DataSource.ReportDataSources.ReportGenration_CheckListExecutionCalculationResultFirstLevel.ToList();
                }
                //CheckListExecutionRiskFactoryResult
                if (DataSource.ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise != null)
                {
                    // Rows with a negative dbScale are dropped, so only scale values of zero and
                    // above reach the pyramid printer.
                    lstCheckListExecutionCalculateRiskFactorScale = DataSource.ReportDataSources.ReportGenration_CheckListExecutionCalculateRiskFactor_ScaleWise.Where(a => a.dbScale >= 0).ToList();
                }
                //CheckListExecutionMultipleObservation 
                lstCompanyHistory = DataSource.ReportDataSources.ReportGenration_CheckListExecutionCompanyHistory_AutoReport.ToList();
                //CheckListExecutionResultView
                if (DataSource.ReportDataSources.ReportGenration_CheckListResultView != null)
                {
                    lstCheckListExecutionResultView = DataSource.ReportDataSources.ReportGenration_CheckListResultView.ToList();
                }
                //CheckListExecutionResultViewObs
                if (DataSource.ReportDataSources.ReportGenration_CheckListResultViewObservations != null)
                {
                    lstCheckListExecutionResultViewObs = DataSource.ReportDataSources.ReportGenration_CheckListResultViewObservations.ToList();
                }
                //CommonReportFields
                if (DataSource.ReportDataSources.ReportGeneration_CommonFormfields != null)
                {
                    lstReportFormFields = DataSource.ReportDataSources.ReportGeneration_CommonFormfields.ToList();
                }
                //BLProjectRelatorio
                if (DataSource.ReportDataSources.ReportGeneration_Mappingfields != null)
                {
                    lstProjectRelatorio = DataSource.ReportDataSources.ReportGeneration_Mappingfields.ToList();
                }
                //List BookmarkReplacement
                lstBookMark = DataSource.ReportDataSources.ReportGeneration_BookMark.ToList();
                #endregion
                #region LOAD TEMPLATE PATH
                //Template Path Read
                string strTemplateFilePath = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
                //Document Name for the file which going to save
                strDocumentType = pTemplateName;
                if (!string.IsNullOrEmpty(Filename))
                {
                    strDocumentType = Filename;
                }
                // The report path depends on project, execution, template, document name and the
                // versions. The next call writes the template to that path, and the file found
                // there is the one opened for editing, so every later step changes the copy and
                // not the template.
                strReportName = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, strDocumentType, pVersion, DocVersion);
                //**Create Report in Server 
                TemplateConverter.ConvertDOTXtoDOCX.Convert(strTemplateFilePath, strReportName);
                #endregion

                // Opened for editing. The using block disposes the package even when an exception
                // escapes.
                using (WordprocessingDocument doc = WordprocessingDocument.Open(strReportName, true))
                {
                    MainDocumentPart mainPart = doc.MainDocumentPart;
                    DocumentFormat.OpenXml.Wordprocessing.Document docu = mainPart.Document;
                    // Style ids are loaded from this document's own style part before any cell or
                    // paragraph asks StyleSource for an id. Later lookups therefore resolve
                    // against the styles the template actually defines.
                    StyleSource.GetStylesFromTemplate(mainPart.StyleDefinitionsPart);
                    OpenXmlElement openXmlElement;
                    // Paragraph properties used only by the report-number block. The whole object
                    // is attached when the bookmark paragraph has no properties of its own.
                    W.ParagraphProperties pp = new W.ParagraphProperties();
                    string heading1Style = string.Empty;
                    #region REPORT NO
                    // A report number is written only when it is non-blank. The text is the
                    // literal prefix followed by the number, so "123" becomes "EAPS 123".
                    if (p_strReportNumber.ToString().Trim().Length > 0)
                    {
                        // The code treats the parent of the returned element as the paragraph that
                        // holds the bookmark. A null result means the template has no such
                        // bookmark, and the block is skipped.
                        openXmlElement = Utilities.GetBookmarkPlace(doc, "REPORTNO");
                        if (openXmlElement != null)
                        {
                            Run run = new Run();
                            Text text0 = new Text("EAPS " + p_strReportNumber);
                            heading1Style = StyleDataSource.Normal.StyleId;
                            ParagraphStyleId paragraphStyleId = new ParagraphStyleId() { Val = heading1Style };
                            pp.Append(paragraphStyleId);
                            run.Append(text0);
                            W.Paragraph reportNoParagraph = openXmlElement.Parent as W.Paragraph;
                            if (reportNoParagraph != null)
                            {
                                // The style id element has already been appended to pp, and the
                                // Open XML SDK refuses to insert an element that already has a
                                // parent. So when the paragraph keeps its own properties, only a
                                // deep clone of the style id is set on them.
                                if (reportNoParagraph.ParagraphProperties == null)
                                    reportNoParagraph.ParagraphProperties = pp;
                                else
                                    reportNoParagraph.ParagraphProperties.ParagraphStyleId = (ParagraphStyleId)paragraphStyleId.CloneNode(true);
                            }
                            // The run is appended to the bookmark's parent, so the text lands
                            // inside the paragraph that holds the bookmark.
                            openXmlElement.Parent.Append(run);
                        }
                    }
                    #endregion
                    #region BOOKMARK REPLACEMENT
                    // Every listed bookmark that exists in the document and has non-blank content
                    // gets its heading, when non-blank, and then its content passed as HTML into
                    // the bookmark's parent. Missing bookmarks are skipped without error.
                    if (lstBookMark.Count > 0)
                    {
                        foreach (DataSource.BLBoookMark bookmark in lstBookMark)
                        {
                            openXmlElement = Utilities.GetBookmarkPlace(doc, bookmark.BookMark);
                            // ToString is called on BookMarkContent and, below, on
                            // BookMarkHeading, so both must be non-null for every entry.
                            if (openXmlElement != null && bookmark.BookMarkContent.ToString().Trim().Length > 0)
                            {
                                if (bookmark.BookMarkHeading.ToString().Trim().Length > 0)
                                {
                                    populate_run_controlHtml(doc, "Heading", bookmark.BookMarkHeading, openXmlElement.Parent);
                                }
                                populate_run_controlHtml(doc, "Content", bookmark.BookMarkContent, openXmlElement.Parent);
                            }
                        }
                    }
                    #endregion
                    #region CHECKLIST EXE DETAILS
                    // DETAILREPORT turns on main-report mode, and CONTEUDOPRINCIPAL is the
                    // fallback anchor for the detailed layout. If neither bookmark exists, both
                    // the checklist body and the signature placeholders are skipped, but the file
                    // is still saved.
                    openXmlElement = Utilities.GetBookmarkPlace(doc, "DETAILREPORT");
                    if (openXmlElement == null)
                    {
                        openXmlElement = Utilities.GetBookmarkPlace(doc, "CONTEUDOPRINCIPAL");
                    }
                    else
                    {
                        blTempIsMainReport = true;
                    }
                    if (openXmlElement != null)
                    {
                        // With no execution rows the body is skipped, but the signature
                        // placeholders below are still filled.
                        if (lstCheckListExecutionData.Count > 0)
                        {
                            // table collects heading rows and answer rows. headingRow, headCell,
                            // cellHeading and tempTCell hold the row and cells currently being
                            // assembled and are replaced as the loop moves on.
                            Table table = new Table("9500");
                            TableRow headingRow = new TableRow();
                            W.TableCell headCell = new W.TableCell();
                            TableCell cellHeading = new TableCell();
                            TableCell tempTCell = new TableCell();
                            // blTableHasHeading tells the next answer row that a heading table may
                            // be waiting to be written out. blCheckListHeadingFound records
                            // whether an "L" heading has been seen since the last answer row.
                            bool blTableHasHeading = false;
                            bool blCheckListHeadingFound = false;
                            // Holds the description of the most recent part heading. It is passed
                            // to the observation printer for every answer row that has
                            // observations.
                            string strInterimHeadingBg = string.Empty;
                            //first table for generating part header reference
                            Table part = new Table("9500");
                            TableRow partRow = new TableRow();
                            W.TableCell partCell = new W.TableCell();
                            TableRowProperties trp = new TableRowProperties();
                            CantSplit cs = new CantSplit();
                            trp.Append(cs);
                            partRow.Append(trp);
                            //********************************
                            //'* Populate the main project report details using content control cci,cct 
                            // Assign major project / risk information into TempVal List 
                            #region  UPDATE CONTROL CONTENTS

                            List<WELMERIA.MSWord.ContentControlDataSource> tempVal = new List<WELMERIA.MSWord.ContentControlDataSource>();
                            // Builds the name/value pairs for the content controls. Mapping rows
                            // are left out when the field name is null, empty, "0" or one of the
                            // two selection prompts, or when the control type is "PLAECEHOLDER".
                            // Each value is the property named by dbFieldName, read by reflection
                            // from the first form-fields record: a missing property or a null
                            // value gives "", otherwise its ToString, so a property holding 42
                            // gives "42". The Count condition makes the result empty when there
                            // are no form fields, so element zero is never read from an empty
                            // list.
                            tempVal = (from a in lstProjectRelatorio
                                       where a.dbFieldName != null
                                                && a.dbFieldName != string.Empty
                                                 && a.dbFieldName != "---Selecionar---"
                                                  && a.dbFieldName != "--Select--"
                                                   && a.dbFieldName != "0"
                                                    && a.dbControlType != "PLAECEHOLDER"
                                                     && lstReportFormFields.Count > 0
                                       select new WELMERIA.MSWord.ContentControlDataSource
                                       {
                                           Name = a.dbControlName,
                                           Value = lstReportFormFields[0].GetType().GetProperty(a.dbFieldName) == null ? "" : lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null) == null ? "" : lstReportFormFields[0].GetType().GetProperty(a.dbFieldName).GetValue(lstReportFormFields[0], null).ToString()
                                       }).ToList();
                            // Version is always sent, even when pVersionDetails is empty.
                            // DocVersion is sent only when it is given.
                            tempVal.Add(new WELMERIA.MSWord.ContentControlDataSource() { Name = "Version", Value = pVersionDetails });
                            if (!string.IsNullOrEmpty(DocVersion))
                            {
                                tempVal.Add(new WELMERIA.MSWord.ContentControlDataSource() { Name = "DocVersion", Value = DocVersion });
                            }

                            //'* Load the main project / risk information to respective parent/child content control 
                            WELMERIA.MSWord.ContentControls contentControls = new WELMERIA.MSWord.ContentControls();
                            // Fills the document's content controls from the pairs built above,
                            // before any checklist table is inserted.
                            contentControls.FindAndUpdateContentControlValue(doc, tempVal);
                            #endregion

                            // '******************************************************************
                            //'* Parsing  the checklist execution Json data and build the complete project checklist dataset.
                            //'******************************************************************  
                            lstCheckListExecutionData_A = lstCheckListExecutionData.Where(a => a.dbLevelType == "A").ToList();
                            // Corrective actions are taken only from the first answer of the first
                            // "A" row. An "A" row with an empty answer list gives none.
                            if (lstCheckListExecutionData_A.Count > 0 && lstCheckListExecutionData_A[0].LstAnswerSet.Count > 0 && lstCheckListExecutionData_A[0].LstAnswerSet[0].LstCorrectiveActions != null)
                            {
                                // The actions are sorted by group description, descending, before
                                // they are handed to the corrective-actions printer.
                                lstCorrectiveActions = lstCheckListExecutionData_A[0].LstAnswerSet[0].LstCorrectiveActions.OrderByDescending(a => a.dbCorrectiveActionsGroupDescription).ToList();
                            }

                            // Flattens the answer sets of all "A" rows into one list. The
                            // corrective-actions printer receives this list together with the
                            // actions.
                            lstCorrAnswerSet = lstCheckListExecutionData_A.ToList().Where(a => a.LstAnswerSet.Count > 0)
                                                                       .Where(a => a.LstAnswerSet.Count() > 0)
                                                                       .SelectMany(a => a.LstAnswerSet).ToList();

                            bool blHeading = false;
                            // Single pass in list order. Each finished table is inserted just
                            // before the anchor paragraph, so earlier rows end up above later ones
                            // and the anchor paragraph stays after all generated content.
                            foreach (DataSource.BLCheckListExecution oDetailsDataSource in lstCheckListExecutionData)
                            {
                                if (!string.IsNullOrEmpty(oDetailsDataSource.dbParentIDs))
                                {
                                    TabLevel = oDetailsDataSource.dbParentIDs.Split(':').Count();
                                }
                                else
                                {
                                    TabLevel = 0;
                                }
                                // The heading style type for this row is chosen from its nesting
                                // depth.
                                StyleSource.StyleType indicatorHeadingSource = AssignHeading(TabLevel);
                                if (oDetailsDataSource.dbDescription.ToString().Trim() == "Descrição Geral do Processo - Diagrama de Fabrico")
                                {
                                    blHeading = false;
                                }
                                // blHeading is cleared for every row. Only an "L" row sets it
                                // again, and that is what allows the heading row to be appended
                                // below.
                                blHeading = false;
                                //*******************Heading************************
                                if (oDetailsDataSource.dbLevelType != "A")
                                {
                                    // An "L" row starts a new heading row with one cell holding
                                    // its description. The row is appended to table below and
                                    // written out when the next answer row arrives.
                                    if (oDetailsDataSource.dbLevelType == "L")
                                    {
                                        blHeading = true;
                                        headingRow = new TableRow();
                                        blTableHasHeading = true;
                                        Regex regexIPAddress = new Regex(@"(?<First>2[0-4]\d|25[0-5]|[01]?\d\d?)\.(?<Second>2[0-4]\d|25[0-5]|[01]?\d\d?)\.");
                                        int index = lstCheckListExecutionData.Where(a => a.dbParentId == oDetailsDataSource.dbParentId).Count();
                                        cellHeading = new TableCell(oDetailsDataSource.dbDescription, false, false, true, indicatorHeadingSource);
                                        blCheckListHeadingFound = true;
                                    }
                                    else
                                    {
                                        // Other non-answer rows. In the detailed layout a visible
                                        // row opens a new part whose single cell starts with the
                                        // row's description, while a row flagged dbHideinReport
                                        // opens nothing and leaves the previous part in place. In
                                        // main-report mode no part is opened.
                                        if (!blTempIsMainReport)
                                        {
                                            if (!oDetailsDataSource.dbHideinReport)
                                            {
                                                int index = lstCheckListExecutionData.Where(a => a.dbParentId == oDetailsDataSource.dbParentId).Count();
                                                // A fresh part table and row, again with CantSplit,
                                                // replace the previous ones, so each part heading
                                                // starts its own wrapper.
                                                part = new Table("9500");
                                                partCell = new W.TableCell();
                                                partRow = new TableRow();
                                                trp = new TableRowProperties();
                                                cs = new CantSplit();
                                                trp.Append(cs);
                                                partRow.Append(trp);
                                                blTableHasHeading = true;
                                                TableCellProperties = new TableCellProperties() { Width = "9500" };
                                                string strIsheading = lstCheckListExecutionData.Where(a => a.dbID_PI_ChecklistConfiguration == oDetailsDataSource.dbID_PI_ChecklistConfiguration).Select(a => a.dbLevelType).FirstOrDefault();
                                                // The heading text becomes the first content of the
                                                // part cell, and its description is kept for the
                                                // observation tables of the following answer rows.
                                                partCell = new TableCell(oDetailsDataSource.dbDescription, true, false, true, indicatorHeadingSource);
                                                strInterimHeadingBg = oDetailsDataSource.dbDescription;
                                            }
                                        }
                                        else
                                        {
                                            // In main-report mode the waiting-heading flag is
                                            // dropped unless an "L" heading has been seen since
                                            // the last answer row.
                                            if (!blCheckListHeadingFound)
                                            {
                                                blTableHasHeading = false;
                                            }
                                        }
                                    }
                                    //**** Generating Table Row for manual table creation.
                                    //**If the report is not a main report then part details also required.
                                    if (!blTempIsMainReport || oDetailsDataSource.dbLevelType == "L")
                                    {
                                        if (blHeading)
                                        {
                                            headingRow.Append(cellHeading);
                                            table.Append(headingRow);
                                        }
                                    }
                                }
                                //*******************Heading End************************ 
                                else
                                {
                                    // Per-row collections: copies of answers that have
                                    // observations, free-text lines, and images. All of them are
                                    // printed after the row's answer tables.
                                    List<DataSource.BLAnswerSet> lstLoAnswerSet = new List<DataSource.BLAnswerSet>();
                                    List<DataSource.BLAnswerSet> lstLoAnswerSet_AltDesc = new List<DataSource.BLAnswerSet>();
                                    List<string> lstAnswerList = new List<string>();
                                    List<DataSource.BlExeImages> lstLoImages = new List<DataSource.BlExeImages>();
                                    // Answers belonging to this row: same parent id and a
                                    // non-blank description, which means dbDescription must be
                                    // non-null. If none qualify, answers with a non-blank
                                    // alternate description are used instead. Main-report mode
                                    // then keeps only the executed answers.
                                    lstLoAnswerSet_AltDesc = oDetailsDataSource.LstAnswerSet.Where(a => a.dbParentID == oDetailsDataSource.dbParentId && a.dbDescription.Trim().Length > 0)
                                                                    .ToList<DataSource.BLAnswerSet>();
                                    if (lstLoAnswerSet_AltDesc.Count() == 0)
                                    {
                                        lstLoAnswerSet_AltDesc = oDetailsDataSource.LstAnswerSet.Where(a => a.dbParentID == oDetailsDataSource.dbParentId && a.dbAlternateDescription != null && a.dbAlternateDescription.Trim().Length > 0)
                                                                      .ToList<DataSource.BLAnswerSet>();
                                    }
                                    if (blTempIsMainReport)
                                    {
                                        lstLoAnswerSet_AltDesc = lstLoAnswerSet_AltDesc.Where(a => a.dbIsexecuted == true).ToList();
                                    }
                                    //*** Appending Each Table into Part Table
                                    if (blTableHasHeading)
                                    {
                                        // A heading table that contains text is written out before
                                        // this row's answers so that it sits above them. The table
                                        // object itself is not replaced here.
                                        if (table.InnerText != string.Empty)
                                        {
                                            tableParagraph = new Paragraph();
                                            tableParagraph.AppendWithoutRun(table);
                                            openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                        }
                                        if (blTempIsMainReport)
                                        {
                                            // With this cleared, a later non-"L" heading row in
                                            // main-report mode drops blTableHasHeading.
                                            blCheckListHeadingFound = false;
                                        }
                                    }
                                    //**2015-11-12***Heading end*
                                    bool toUseMultipleFields = false;
                                    // Checkbox cell for the current answer. It is used only in the
                                    // checkbox layout.
                                    W.TableCell cellTopic = new W.TableCell();
                                    // Counts the answers visited. It is used first while joining
                                    // texts and then, after a reset, to single out the first
                                    // answer.
                                    int iColumnVisibleByDefault = 0;
                                    // The parent row is found by matching its configuration id
                                    // with this row's dbParentId. The result is null when the
                                    // parent is not in the list.
                                    DataSource.BLCheckListExecution ParentCheckInfo = lstCheckListExecutionData.Where(a => a.dbID_PI_ChecklistConfiguration == oDetailsDataSource.dbParentId).FirstOrDefault();
                                    if (ParentCheckInfo != null)
                                    {
                                        // When the parent is a "Q" row with an alternate
                                        // description, executed answers are joined in dbAnswerID
                                        // order with "; " into strTempVariable2. For example,
                                        // executed answers "Wall" and "Roof", first and second,
                                        // give "Wall; Roof".
                                        if (ParentCheckInfo.dbLevelType == "Q" && !string.IsNullOrEmpty(ParentCheckInfo.dbAltDescription))
                                        {
                                            blTableHasContent = true;
                                            foreach (DataSource.BLAnswerSet oLoAnswers in lstLoAnswerSet_AltDesc.OrderBy(a => a.dbAnswerID))
                                            {
                                                if (oLoAnswers.dbIsexecuted)
                                                {
                                                    if (iColumnVisibleByDefault == 0)
                                                    {
                                                        strTempVariable2 = oLoAnswers.dbDescription;
                                                    }
                                                    else
                                                    {
                                                        strTempVariable2 = strTempVariable2 + "; " + oLoAnswers.dbDescription;
                                                    }
                                                }
                                                iColumnVisibleByDefault = iColumnVisibleByDefault + 1;
                                            }
                                        }
                                        else
                                        { blTableHasContent = false; }
                                    }
                                    else { blTableHasContent = false; }
                                    // Reset so the layout loop below can tell the first answer,
                                    // with count 0, from the rest.
                                    iColumnVisibleByDefault = 0;
                                    foreach (DataSource.BLAnswerSet oLoAnswers in lstLoAnswerSet_AltDesc.OrderBy(a => a.dbAnswerID))
                                    {
                                        // Only the first matching name in this chain raises its
                                        // flag. The flags outlive the answer and are consumed
                                        // later in this row or in a later row.
                                        if (oLoAnswers.dbBookMarkName != null && oLoAnswers.dbBookMarkName == "Cálculo de Resultados")
                                        {
                                            blWeatherConditionsInsertionRequired = true;
                                        }
                                        else if (oLoAnswers.dbBookMarkName != null && oLoAnswers.dbBookMarkName == "Histórico da Companhia")
                                        {
                                            blInsuranceCoverageRecommendation = true;
                                        }
                                        else if (oLoAnswers.dbBookMarkName != null && oLoAnswers.dbBookMarkName == "CAE Principal")
                                        {
                                            blSectorActivityMatrix = true;
                                        }
                                        else if (oLoAnswers.dbBookMarkName != null && oLoAnswers.dbBookMarkName == "Coberturas e capitais")
                                        {
                                            blMatrixCoberturas = true;
                                        }
                                        //************Generate Matrix Tables Start Here*******************************************
                                        if (oLoAnswers.LstObservationSet.Count > 0)
                                        {
                                            DataSource.BLAnswerSet obj = new DataSource.BLAnswerSet();
                                            obj.LstObservationSet = oLoAnswers.LstObservationSet;
                                            obj.LstObservationHeader = oLoAnswers.LstObservationHeader;
                                            obj.dbQuestionCaption = oLoAnswers.dbQuestionCaption;
                                            lstLoAnswerSet.Add(obj);
                                        }
                                        // Non-blank answer texts are collected and later printed
                                        // as one full-width table each. In main-report mode a
                                        // free-text answer with no answer text adds its alternate
                                        // description instead, and an empty entry is skipped at
                                        // print time.
                                        if ((string.IsNullOrEmpty(oLoAnswers.dbAnswerDescription) ? 0 : oLoAnswers.dbAnswerDescription.Trim().Length) > 0)
                                        {
                                            lstAnswerList.Add(oLoAnswers.dbAnswerDescription);
                                        }
                                        else if (blTempIsMainReport && string.IsNullOrEmpty(oLoAnswers.dbAnswerDescription) && oLoAnswers.dbIsfreeText)
                                        {
                                            lstAnswerList.Add(oLoAnswers.dbAlternateDescription);
                                        }
                                        // A new answer table starts when the row is empty, for
                                        // every answer in main-report mode, or for an executed
                                        // free-text answer. If checkbox cells are still pending,
                                        // that partial row is appended first and its table is
                                        // inserted straight before the anchor, not into the part
                                        // cell.
                                        if (iColumnCount == 0 || blTempIsMainReport || (oLoAnswers.dbIsexecuted && oLoAnswers.dbIsfreeText))
                                        {
                                            if (iColumnCount > 0)
                                            {
                                                if (toUseMultipleFields)
                                                {
                                                    table.Append(headingRow);
                                                    tableParagraph = new Paragraph();
                                                    tableParagraph.AppendWithoutRun(table);
                                                    openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                                }
                                            }
                                            iColumnCount = 0;
                                            table = new Table("0");
                                            toUseMultipleFields = false;
                                            headingRow = new TableRow();
                                        }
                                        tableAppended = false;
                                        // The first answer of a row gets a blank lead cell 500
                                        // wide. The lead cell is placed into the row only in the
                                        // checkbox layout, in front of the first checkbox.
                                        if (iColumnCount == 0)
                                        {
                                            TableCellProperties = new TableCellProperties() { Width = "500", TableCellAlignment = Alignment.Center };

                                            if (TableCellProperties.ParagraphProperties == null)
                                                TableCellProperties.ParagraphProperties = new ParagraphProperties();

                                            string styleID = string.Empty;
                                            //Generate the table according to designated styles
                                            styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                            // When the Answers style exists, new paragraph
                                            // properties carrying that style replace the empty
                                            // ones created just above.
                                            if (!string.IsNullOrEmpty(styleID))
                                            {
                                                TableCellProperties.ParagraphProperties = new ParagraphProperties();
                                                TableCellProperties.ParagraphProperties.ParagraphStyleId = styleID;
                                            }

                                            headCell = new TableCell(" ", TableCellProperties);
                                        }
                                        // Executed answer that is not free text. The checkbox
                                        // layout adds a checked checkbox cell 10 wide and a
                                        // description cell 2300 wide.
                                        if (oLoAnswers.dbIsexecuted && !oLoAnswers.dbIsfreeText)
                                        {
                                            toUseMultipleFields = true;
                                            tableAppended = true;
                                            string styleID = string.Empty;
                                            styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);

                                            if (!blTempIsMainReport)
                                            {
                                                TableCellProperties = new TableCellProperties() { Width = "10", ParagraphProperties = new ParagraphProperties() { CheckBoxControl = true, CheckBoxState = true, ParagraphStyleId = styleID } };
                                                TableCellProperties.TableCellAlignment = Alignment.Center;
                                                cellTopic = new TableCell(" ", TableCellProperties);
                                                TableCellProperties = new TableCellProperties() { Width = "2300", ParagraphProperties = new ParagraphProperties() { ParagraphStyleId = styleID } };
                                                TableCellProperties.TableCellAlignment = Alignment.Center;
                                                // The description is cut to its first 500 characters
                                                // when its trimmed length exceeds 500, so a
                                                // 620-character text keeps characters 0 to 499.
                                                // PadLeft(1) only turns an empty string into a
                                                // single space, so the cell always has text.
                                                tempTCell = new TableCell((oLoAnswers.dbDescription.ToString().Trim().Length > 500 ? oLoAnswers.dbDescription.Substring(0, 500) : oLoAnswers.dbDescription).PadLeft(1), TableCellProperties, StyleSource.StyleType.Answers);
                                            }
                                            else
                                            {
                                                styleID = string.Empty;
                                                //Generate the table according to designated styles
                                                styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                                // When the combined text applies, only the first
                                                // answer, with count 0, gets a cell. The other
                                                // answers add nothing, because their text is already
                                                // part of strTempVariable2.
                                                if (blTableHasContent)
                                                {
                                                    if (iColumnVisibleByDefault == 0)
                                                    {
                                                        string strAnswerDesc = string.Empty;
                                                        // Example: alternate description "Materials:" and
                                                        // joined answers "Wall; Roof" give "Materials: Wall;
                                                        // Roof". PadLeft(10) adds leading spaces only when
                                                        // the text is shorter than ten characters, so "OK"
                                                        // would get eight.
                                                        string strObs = ParentCheckInfo.dbAltDescription + " " + strTempVariable2;
                                                        TableCellProperties = new TableCellProperties() { Width = "9500" };

                                                        if (TableCellProperties.ParagraphProperties == null)
                                                            TableCellProperties.ParagraphProperties = new ParagraphProperties();

                                                        TableCellProperties.ParagraphProperties.ParagraphStyleId = styleID;
                                                        TableCellProperties.TableCellAlignment = Alignment.Center;
                                                        tempTCell = new TableCell(strObs.PadLeft(10), TableCellProperties);
                                                    }
                                                    else
                                                    {
                                                        tableAppended = false;
                                                    }
                                                }
                                                else if (!string.IsNullOrEmpty(oLoAnswers.dbAlternateDescription))
                                                {
                                                    TableCellProperties = new TableCellProperties() { Width = "9500" };

                                                    if (TableCellProperties.ParagraphProperties == null)
                                                        TableCellProperties.ParagraphProperties = new ParagraphProperties();

                                                    TableCellProperties.ParagraphProperties.ParagraphStyleId = styleID;
                                                    TableCellProperties.TableCellAlignment = Alignment.Center;
                                                    tempTCell = new TableCell(oLoAnswers.dbAlternateDescription.PadLeft(10), TableCellProperties);
                                                }
                                                else
                                                {
                                                    tableAppended = false;
                                                }
                                            }

                                        }
                                        else if (!blTempIsMainReport && !oLoAnswers.dbIsfreeText)
                                        {
                                            toUseMultipleFields = true;
                                            tableAppended = true;
                                            string styleID = string.Empty;
                                            styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                            TableCellProperties = new TableCellProperties() { Width = "10", ParagraphProperties = new ParagraphProperties() { CheckBoxControl = true, CheckBoxState = false, ParagraphStyleId = styleID } };
                                            TableCellProperties.TableCellAlignment = Alignment.Center;
                                            cellTopic = new TableCell(" ", TableCellProperties);
                                            TableCellProperties = new TableCellProperties() { Width = "2300" };
                                            if (!string.IsNullOrEmpty(styleID))
                                            {
                                                TableCellProperties.ParagraphProperties = new ParagraphProperties();
                                                TableCellProperties.ParagraphProperties.ParagraphStyleId = styleID;
                                            }
                                            TableCellProperties.TableCellAlignment = Alignment.Center;
                                            tempTCell = new TableCell((oLoAnswers.dbDescription.ToString().Trim().Length > 500 ? oLoAnswers.dbDescription.Substring(0, 500) : oLoAnswers.dbDescription).PadLeft(1), TableCellProperties, StyleSource.StyleType.Answers);
                                        }

                                        //** checkbox or check empty will be checked and dbdescription in field **//
                                        if ((!blTempIsMainReport && !oLoAnswers.dbIsfreeText) && tableAppended)
                                        {
                                            if (iColumnCount == 0)
                                            {
                                                headingRow.Append(headCell);
                                            }
                                            headingRow.Append(cellTopic);
                                        }
                                        // Only answers that produced a description cell count
                                        // toward the limit of three per row.
                                        if (tableAppended)
                                        {
                                            headingRow.Append(tempTCell);
                                            iColumnCount = iColumnCount + 1;
                                        }
                                        // A row is closed after three checkbox answers, after
                                        // every answer in main-report mode, just before the CAE or
                                        // coverage section is inserted, or after an executed
                                        // free-text answer. If the row has cells, its table goes
                                        // into partCell followed by an empty paragraph, because
                                        // Word expects a cell to end with a paragraph after a
                                        // nested table.
                                        if (((iColumnCount == 3) && toUseMultipleFields != false) || blTempIsMainReport
                                            || (blSectorActivityMatrix && !blMatrixSubCAE) || (blMatrixCoberturas && !blMatrixCoberturasDone && oLoAnswers.dbLstCoverings != null && oLoAnswers.dbLstCoverings.Count > 0) || (oLoAnswers.dbIsexecuted && oLoAnswers.dbIsfreeText))
                                        {
                                            if (iColumnCount > 0)
                                            {
                                                iColumnCount = 0;
                                                toUseMultipleFields = false;
                                                table.Append(headingRow);
                                                tableParagraph = new Paragraph();
                                                string styleID = string.Empty;
                                                styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                                if (!string.IsNullOrEmpty(styleID))
                                                {
                                                    tableParagraph.ParagraphProperties = new W.ParagraphProperties();
                                                    tableParagraph.ParagraphProperties.ParagraphStyleId = new ParagraphStyleId() { Val = styleID };
                                                }
                                                partCell.Append(table);
                                                //String repeat the paragraph for defining header to spread to upper few pages..
                                                partCell.Append(new W.Paragraph());
                                            }
                                            // headingRow is not replaced here. The next answer
                                            // sees iColumnCount at 0 and starts a fresh row and
                                            // table in the block above.
                                            table = new Table("0");
                                            toUseMultipleFields = false;
                                        }
                                        // First CAE trigger only. It writes a one-row table whose
                                        // single cell spans three grid columns and holds
                                        // dbCAEprinciple, with a null value turned into "". The
                                        // table is inserted directly before the anchor.
                                        if (blSectorActivityMatrix && !blMatrixSubCAE)
                                        {
                                            blMatrixSubCAE = true;
                                            blSectorActivityMatrix = false;
                                            table = new Table("9500");
                                            toUseMultipleFields = false;
                                            headingRow = new TableRow();
                                            TableCellProperties = new TableCellProperties() { Width = "9500", GridSpanValue = 3 };
                                            TableCellProperties.TableCellAlignment = Alignment.Center;
                                            if (oLoAnswers.dbCAEprinciple == null)
                                            {
                                                oLoAnswers.dbCAEprinciple = string.Empty;
                                            }
                                            headCell = new TableCell((oLoAnswers.dbCAEprinciple.ToString()).PadLeft(10), TableCellProperties);
                                            headingRow.Append(headCell);
                                            table.Append(headingRow);
                                            tableParagraph = new Paragraph();
                                            tableParagraph.AppendWithoutRun(table);
                                            openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                            table = new Table("9500");
                                        }
                                        // The images of each answer are gathered here and printed
                                        // after the row's answer tables.
                                        if (oLoAnswers.LstImages.Count > 0)
                                        {
                                            foreach (DataSource.BlExeImages Lstimg in oLoAnswers.LstImages)
                                            {
                                                lstLoImages.Add(oLoAnswers.LstImages.Where(a => a.dbID == Lstimg.dbID).FirstOrDefault());
                                            }
                                        }

                                        //** 2015-15-12 Capital Insured and Coverages 
                                        if (blMatrixCoberturas && !blMatrixCoberturasDone && (oLoAnswers.dbLstCoverings != null && oLoAnswers.dbLstCoverings.Count > 0))
                                        {
                                            blMatrixCoberturasDone = true;
                                            CapitalAndCoverings(openXmlElement, oLoAnswers.dbLstCoverings);
                                        }
                                        iColumnVisibleByDefault = iColumnVisibleByDefault + 1;
                                    }
                                    //*** Finalling Table 
                                    if (toUseMultipleFields && iColumnCount > 0)
                                    {
                                        if (iColumnCount > 0)
                                        {
                                            table.Append(headingRow);
                                            iColumnCount = 0;
                                        }
                                        tableParagraph = new Paragraph();
                                        string styleID = string.Empty;
                                        styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                        if (!string.IsNullOrEmpty(styleID))
                                        {
                                            tableParagraph.ParagraphProperties = new W.ParagraphProperties();
                                            tableParagraph.ParagraphProperties.ParagraphStyleId = new ParagraphStyleId() { Val = styleID };
                                        }
                                        partCell.Append(table);
                                        partCell.Append(new W.Paragraph());
                                        partRow.Append(partCell);
                                        part.Append(partRow);
                                        tableParagraph.AppendWithoutRun(part);
                                        openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                        partCell = new W.TableCell();
                                        partRow = new TableRow();
                                        part = new Table();
                                        // table stays null only until a block below or the end of
                                        // the row assigns a new one.
                                        table = null;
                                        iColumnCount = 0;
                                        toUseMultipleFields = false;
                                    }

                                    // Anything still left in partCell, such as rows closed earlier
                                    // or a part heading with no checkbox row after it, is written
                                    // out as its own part.
                                    if (partCell.InnerText != string.Empty)
                                    {
                                        partRow.Append(partCell);
                                        part.Append(partRow);
                                        tableParagraph = new Paragraph();
                                        tableParagraph.AppendWithoutRun(part);
                                        openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                        partRow = new TableRow();
                                        partCell = new W.TableCell();
                                        part = new Table();
                                    }
                                    //*** Checklist Answers description appending for comments each checklist / Image Generation 

                                    //This Method Appends Image to The checklist Question Level and Answer Level
                                    if (lstLoImages.Count > 0)
                                    {
                                        // Images come after the answer tables and before the
                                        // free-text answer tables.
                                        CheckListExecutionImagesPrinting(doc, openXmlElement, lstLoImages);
                                        table = new Table("9500");
                                    }

                                    if (lstAnswerList.Count > 0)
                                    {
                                        // Each non-empty answer text becomes its own single-cell
                                        // table 9500 wide. In main-report mode the cell uses the
                                        // Answers paragraph style.
                                        foreach (string s in lstAnswerList)
                                        {
                                            table = new Table("9500");
                                            toUseMultipleFields = false;
                                            headingRow = new TableRow();
                                            TableCellProperties = new TableCellProperties() { Width = "9500", GridSpanValue = 0 };
                                            TableCellProperties.TableCellAlignment = Alignment.Center;
                                            if (blTempIsMainReport)
                                            {
                                                string styleID = string.Empty;
                                                styleID = StyleSource.GetStyleId(StyleSource.StyleType.Answers);
                                                if (TableCellProperties.ParagraphProperties == null)
                                                    TableCellProperties.ParagraphProperties = new ParagraphProperties();

                                                TableCellProperties.ParagraphProperties.ParagraphStyleId = styleID;
                                            }
                                            if (!string.IsNullOrEmpty(s))
                                            {
                                                headCell = new TableCell((s.ToString()).PadLeft(10), TableCellProperties);
                                                headingRow.Append(headCell);
                                                table.Append(headingRow);
                                                tableParagraph = new Paragraph();
                                                tableParagraph.ParagraphProperties = new W.ParagraphProperties();
                                                tableParagraph.AppendWithoutRun(table);
                                                openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                                table = new Table("0");
                                            }
                                        }
                                    }
                                    //*** Checklist Observations Appending 
                                    if (lstLoAnswerSet.Count > 0)
                                    {
                                        // Observation tables for this row, labelled with the most
                                        // recent part heading.
                                        CheckListExecutionMultipleObservationPrinting(openXmlElement, lstLoAnswerSet, strInterimHeadingBg);
                                    }
                                    //** 2015-12-23 Company History **//
                                    if (lstCompanyHistory.Count > 0 && !blHistoryCheckUsed)
                                    {
                                        if (blInsuranceCoverageRecommendation)
                                        {
                                            blHistoryCheckUsed = true;
                                            blInsuranceCoverageRecommendation = false;
                                            List<AutoTableGenerationProperties> lstAutoTableProperties = new List<AutoTableGenerationProperties>();
                                            // Column captions come from the translation layer by
                                            // key, with a Portuguese text passed alongside each
                                            // key.
                                            string anuity = Translation.GetString("lblEaps_Annuity", "Anuidade");
                                            string amountAnnualFees = Translation.GetString("lblEaps_AmountAnnaualFees", "Montante de retribuições anuais (€)");
                                            string numberOfWorkers = Translation.GetString("lblEaps_NumberofWorkers", "Nº de Trabalhadores");
                                            string numberOfHoursWorked = Translation.GetString("lblEaps_NumberofHoursWorked", "Nº de horas trabalhadas");
                                            string numberOfClaims = Translation.GetString("lblEaps_NumberofClaims", "Nº Total de Sinistros (excluindo acidentes de trajecto)"); 
                                            string numberOfAccidentRoute = Translation.GetString("lblEaps_NumberofAccidentRoute", "Nº Acidentes de Trajecto"); 
                                            string numberOfNoAccidentITA  = Translation.GetString("lblEaps_NumberofNoAccidentITA", "Nº Acidentes com ITA (excluindo acidentes de trajecto)");
                                            string deathsExcludingAccident = Translation.GetString("lblEaps_DeathsExcludingAccident", "Mortes (excluindo acidentes de trajecto)");
                                            string daysOfITA = Translation.GetString("lblEaps_DaysofITA", "Dias de ITA");


                                            // Nine column definitions, all centred. Only the first
                                            // column's details are bold.
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = anuity, TableColoumnsWidth = "600", TableDetailsBold = true, TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = amountAnnualFees, TableColoumnsWidth = "700", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = numberOfWorkers, TableColoumnsWidth = "700", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = numberOfHoursWorked, TableColoumnsWidth = "600", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = numberOfClaims, TableColoumnsWidth = "600", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = numberOfAccidentRoute, TableColoumnsWidth = "600", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = numberOfNoAccidentITA, TableColoumnsWidth = "600", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = deathsExcludingAccident, TableColoumnsWidth = "500", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });
                                            lstAutoTableProperties.Add(new AutoTableGenerationProperties() { TableColoumnsCaption = daysOfITA, TableColoumnsWidth = "700", TableColoumnsAlign = "Center", TableDetailsAlign = "Center" });

                                            List<AutoTableGenerationProperties> lstTableProperties = new List<AutoTableGenerationProperties>();
                                            // The caption number is the next tblcount value. If
                                            // the translated strings equal the texts passed in,
                                            // the first such table in a report reads "Tabela 1 –
                                            // Histórico de Acidentes de Trabalho".
                                            tblcount = tblcount + 1;
                                            string tableLabel = Translation.GetString("lblEaps_Table", "Tabela");
                                            string HistoryOfAccidents = Translation.GetString("lblEaps_HistoryodAccidents", " – Histórico de Acidentes de Trabalho");
                                            lstTableProperties.Add(new AutoTableGenerationProperties() { TableCaption = tableLabel + " " + tblcount.ToString() + HistoryOfAccidents, TableCaptionBold = false, TableWidth = "9600", TableBorderWidth = "2", TableColoumnsDetailsDataAlign = "Right", TableHeaderBackColor = ColorSet.DarkGray, TableHeaderForeColor = "", TableDetailsBackColor = ColorSet.white, TableDetailsForeColor = ColorSet.Black });
                                            // The generic printer writes the history records at
                                            // the anchor using these table and column settings.
                                            AutoTableGeneration.AutoTablePrintingListToWordReport<DataSource.BlCompanyExecution>(openXmlElement, lstTableProperties, lstAutoTableProperties, lstCompanyHistory);
                                            table = new Table("9500");
                                        }
                                    }
                                    //Weather Conditions Calculation
                                    if (lstCheckListExecutionCalculationFirstLevel.Count > 0 && !blPercentCheckUsed && p_strReportType.ToString() != "G3" && blWeatherConditionsInsertionRequired)
                                    {
                                        blPercentCheckUsed = true;
                                        blWeatherConditionsInsertionRequired = false;

                                        // For "G1", the calculation table also needs company
                                        // history records, while the result header table is
                                        // printed regardless, using the width strings shown.
                                        if (lstCheckListExecutionCalculationFirstLevel.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            if (lstCompanyHistory.Count > 0)
                                            {
                                                CheckListExecutionCalculationPrinting(openXmlElement, lstCheckListExecutionCalculationFirstLevel, p_strReportType, oDetailsDataSource.dbDescription);
                                            }
                                            CalculationHeaderDescriptionForResultView(openXmlElement, lstCheckListExecutionCalculationFirstLevel[0].dbLstResultHeader, false, "9500", "800", "3000", "5400");
                                        }
                                        if (lstCheckListExecutionCalculateRiskFactorScale.Count > 0 && p_strReportType.ToString() == "G1")
                                        {
                                            // The scale pyramid appears only for "G1" and only
                                            // when at least one non-negative scale row exists.
                                            CheckListExecutionScalePyramidPrinting(openXmlElement, lstCheckListExecutionCalculateRiskFactorScale);
                                        }
                                        // Formula and value tables print for any non-"G3" type
                                        // whenever the first calculation row has them.
                                        if (lstCheckListExecutionCalculationFirstLevel[0].dbLstResultFormula != null)
                                        {
                                            CalculationHeaderDescriptionFormula(openXmlElement, lstCheckListExecutionCalculationFirstLevel[0].dbLstResultFormula);
                                        }
                                        if (lstCheckListExecutionCalculationFirstLevel[0].dbLstResultValue != null)
                                        {
                                            CalculationHeaderDescriptionValue(openXmlElement, lstCheckListExecutionCalculationFirstLevel[0].dbLstResultValue);
                                        }
                                        // For "G2" the result header is printed with its flag set
                                        // to true and narrower width strings.
                                        if (lstCheckListExecutionCalculationFirstLevel[0].dbLstResultHeader != null && p_strReportType.ToString() == "G2")
                                        {
                                            CalculationHeaderDescriptionForResultView(openXmlElement, lstCheckListExecutionCalculationFirstLevel[0].dbLstResultHeader, true, "7300", "800", "2000", "4000");
                                        }
                                    }
                                    else if (lstCheckListExecutionResultView.Count > 0 && !blPercentCheckUsed && p_strReportType.ToString() == "G3")
                                    {
                                        if (blWeatherConditionsInsertionRequired)
                                        {
                                            blPercentCheckUsed = true;
                                            blWeatherConditionsInsertionRequired = false;
                                            CheckListExecutionCheckListResultView(doc, openXmlElement, lstCheckListExecutionResultView);
                                            // An observation is kept when either of its two texts
                                            // is non-blank. Both fields must be non-null for Trim
                                            // to run.
                                            lstCheckListExecutionResultViewObs = lstCheckListExecutionResultViewObs.Where(a => a.dbObserDescription.Trim().Length > 0 || a.dbObservation.Trim().Length > 0).ToList();
                                            if (lstCheckListExecutionResultViewObs.Count > 0)
                                            {
                                                CheckListExecutionCheckListResultViewObs(openXmlElement, lstCheckListExecutionResultViewObs);
                                            }
                                        }
                                    }
                                    // Every answer row ends with a fresh table, so the next
                                    // heading or row starts empty.
                                    table = new Table("9500");
                                }
                            }
                            //********************Corrective Actions 
                            if (lstCorrectiveActions.Count > 0)
                            {
                                OpenXmlElement recommendationLocation = Utilities.GetBookmarkPlace(doc, "RECOMMENDATION");
                                if (recommendationLocation != null)
                                {
                                    CheckListExecutionCorrectiveList(doc, recommendationLocation, lstCorrectiveActions, lstCorrAnswerSet, p_ReportCreationyear, p_strReportType.ToString());
                                }
                            }
                            //*******
                            //** Last Table Inserting 
                            if (blTableHasHeading)
                            {
                                if (table.InnerText != string.Empty)
                                {
                                    tableParagraph = new Paragraph();
                                    tableParagraph.AppendWithoutRun(table);
                                    openXmlElement.Parent.InsertBeforeSelf(tableParagraph);
                                }
                                table = null;
                                blTableHasHeading = false;
                            }
                        }
                        //****placeholder implementation
                        WELMERIA.MSWord.Placeholders placeholder = new WELMERIA.MSWord.Placeholders();
                        //Getting the image file to be assigned for respetive images Technician and Customer
                        string TecImage = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        TecImage = TecImage + pChecklistExecutionId.ToString() + ".png";

                        string CusImage = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                        CusImage = CusImage + "CUS_" + pChecklistExecutionId.ToString() + ".png";
                        placeholder.Items.Add(new WELMERIA.MSWord.PlaceholdersParam() { Name = "TECIMAGE", Text = TecImage, IsImage = true });
                        placeholder.Items.Add(new WELMERIA.MSWord.PlaceholdersParam() { Name = "CUSIMAGE", Text = CusImage, IsImage = true });
                        // Both entries are flagged IsImage and applied to the document in a single
                        // call.
                        placeholder.UpdateValues(doc, "");
                    }

                    ////************************************************************************************
                    docu.Save();
                    doc.Close();
                    #endregion

                }
                return strReportName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
