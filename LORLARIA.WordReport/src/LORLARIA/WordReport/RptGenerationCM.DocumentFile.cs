/*
 * Builds a Word report for one checklist execution by converting a DOTX template into the report
 * file and filling it from the collections in ReportDataSources. Answers whose bookmark name lacks
 * "correctiveactions" become small tables at their own placeholders: parent question headings, the
 * answer text and an observation grid. Those placeholders are removed in a second pass. Answers
 * whose bookmark name contains "correctiveactions" become heading and answer tables inserted
 * before the paragraph that holds the CONTEUDOPRINCIPAL bookmark. Text placeholders are then
 * filled from bookmark answers and mapped project form fields, and signature images are bound
 * before the document is saved and its path returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;

using WELMERIA.MSWord;
using System.Xml.XPath;
using System.Collections;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.IO;
using BL = LORLARIA.TranslationLayer;
using OpenXmlPowerTools;
using System.Data;
using WELMERIA.Utilities;
using Document = DocumentFormat.OpenXml.Wordprocessing.Document;
using Paragraph = WELMERIA.MSWord.Paragraph;
using TableCell = WELMERIA.MSWord.TableCell;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Generates the document file for check list execution.
        /// </summary>
        /// <param name="pProjectId">The p project id.</param>
        /// <param name="pTemplateId">The p template id.</param>
        /// <param name="pTemplateName">Name of the p template.</param>
        /// <param name="MainReport">if set to <c>true</c> [main report].</param>
        /// <param name="pChecklistExecutionId">The p checklist execution id.</param>
        /// <param name="pVersion">The p version.</param>
        /// <param name="pVerificoName">Name of the p verifico.</param>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public string GenerateDocumentFileForTemplateCheckListExecution(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport,
            int pChecklistExecutionId, string pVersion, string pVerificoName, string strCheckListName, string p_strReportType
            , string p_strReportNumber, string p_ReportCreationyear, string Filename = "", string DocVersion = "")
        {
            // Heading state is reset at the start of each generation, so numbering from an earlier
            // report on the same instance does not carry over.
            ReportHeading = new List<ReportHeadingNumber>();


            // The thread culture is replaced and never restored, so en-US stays in force on the
            // calling thread after return. It also sets the culture-sensitive string comparison
            // used when parent ids are sorted below.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator = ".";


            string[,] arrStr = new string[10, 10];
            WELMERIA.MSWord.TableCellProperties cellProperties = new WELMERIA.MSWord.TableCellProperties();
            string outFile;
            WELMERIA.MSWord.Paragraph paraph = new WELMERIA.MSWord.Paragraph();

            List<BL.Filter> filters = null;
            string htmlAnswersFormatted = string.Empty, htmlObservationFormatted = string.Empty;
            // The table counter is reset here alongside ReportHeading, for the same per-report
            // reason.
            tblcount = 0;
            try
            {
                char[] charSeparator = new char[] { '.' };
                // Get Template and Report Path for generation.
                string[] arrTemplateName = pTemplateName.Split(charSeparator);

                // The template is resolved from its id, version and name. The report file name
                // falls back to the template name when Filename is null or empty.
                string strTemplatePath = Utilities.GetTemplate(pTemplateId, pVersion, pTemplateName);
                string strFileName = pTemplateName;

                if (!string.IsNullOrEmpty(Filename))
                {
                    strFileName = Filename;
                }

                // outFile is both the conversion target and the path returned to the caller, so
                // everything below edits this copy and never the template.
                outFile = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, strFileName, pVersion, DocVersion);
                //Template is DOTX. Need to convert to DOCX for standard compatibility.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(strTemplatePath, outFile);

                // The second argument opens the package as editable, which the Save call near the
                // end depends on.
                WordprocessingDocument document = WordprocessingDocument.Open(outFile, true);
                try
                {
                    MainDocumentPart documentPart = document.MainDocumentPart;
                    Document wordDocument = documentPart.Document;
                    //Load style from new report
                    WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(documentPart.StyleDefinitionsPart);
                    string[] tmparray2 = null;


                    List<BLBoookMark> lstOfBookMark = new List<BLBoookMark>();

                    string BodyStyle = string.Empty;
                    // Fetch Answers for check list.
                    List<BlAnswers> lstCheckListAnswers = ReportDataSources.ReportGeneration_Answers.Where
                        (p => !(string.IsNullOrEmpty(p.dbBookMarkName)) && !(p.dbBookMarkName.ToLower().Contains("correctiveactions"))).ToList();
                    List<ReportTableParagraph> tableParagraph = new List<ReportTableParagraph>();

                    // Fetch CheckList for check list.
                    List<BlCheckListConfiguration> lstCheckListConfiguration = ReportDataSources.ReportGeneration_CheckList;
                    TableCell cell = new TableCell();

                    ParagraphProperties FontStyle = new ParagraphProperties();
                    WELMERIA.MSWord.StyleSource.StyleType HeadingNumberAssignment;

                    // The first pass handles ordinary answers. Each answer writes its parent
                    // headings, then its own text, then its observation table, all to the same
                    // bookmark tag, so they land in that order at one placeholder.
                    foreach (BlAnswers checkListAnswer in lstCheckListAnswers)
                    {
                        string strTableTag = checkListAnswer.dbBookMarkName;
                        string questionPs = checkListAnswer.dbParentIds;
                        string[] numbers = questionPs.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                        // Ids are sorted as strings, not numbers. For example, "3:12:7" splits
                        // into "3", "12", "7" and sorts to "12", "3", "7", so headings follow that
                        // text order rather than numeric order.
                        string[] Pnos = numbers.OrderBy(s => s).ToArray();
                        foreach (string number in Pnos)
                        {
                            // Every segment of dbParentIds must parse as an integer. Empty
                            // segments, such as an empty parent string or a trailing ":", are
                            // dropped by the split above.
                            int tempint = Convert.ToInt32(number);
                            // Only the first configuration entry with a matching tree question id
                            // is used. Ids with no configuration produce no heading.
                            List<BlCheckListConfiguration> question = lstCheckListConfiguration.Where(cnf => cnf.dbTreeQuestionId == tempint).ToList();
                            if (question.Count > 0)
                            {
                                Table tableOne = new WELMERIA.MSWord.Table("9500");
                                TableRow tblRowOne = new TableRow();
                                string qText = "";

                                // Type "L" entries are label headings: their text gets a trailing
                                // colon, is centred and uses the Caption style. Any other type is
                                // left-aligned in the Normal style.
                                if (question[0].dbChectlistType == "L")
                                {
                                    cell = new TableCell(question[0].dbDescription + ":", false, JustificationValues.Center);
                                    FontStyle = SetParagraphStyle("Caption");
                                }
                                else
                                {
                                    cell = new TableCell(question[0].dbDescription, false, JustificationValues.Left);
                                    FontStyle = SetParagraphStyle("Normal");
                                }
                                tblRowOne.Append(cell);
                                tableOne.Append(tblRowOne);
                                paraph.Append(FontStyle);
                                paraph = new Paragraph();
                                paraph.AppendWithoutRun(tableOne);
                                // The same tag is passed for every table of this answer. The tag's
                                // placeholder is only removed in the loop after all answers are
                                // processed.
                                ReplacePlaceHolderWithTable(strTableTag, document, paraph);
                            }
                        }

                        // The answer's own description goes into a single-cell table placed after
                        // its parent headings.
                        TableRow tableRowTwo = new TableRow();
                        string qText1 = checkListAnswer.dbDescription;
                        cell = new TableCell(qText1, false, JustificationValues.Left);

                        FontStyle = SetParagraphStyle("Normal");

                        tableRowTwo.Append(cell);
                        Table tableTwo = new WELMERIA.MSWord.Table("9500");
                        tableTwo.Append(tableRowTwo);
                        paraph.Append(FontStyle);
                        paraph = new Paragraph();
                        paraph.AppendWithoutRun(tableTwo);
                        ReplacePlaceHolderWithTable(strTableTag, document, paraph);

                        // The second OrderBy re-sorts the whole sequence, and because LINQ
                        // ordering is stable the final order is by row number, with ties kept in
                        // heading order. For example, (B,1),(A,2),(A,1) becomes (A,1),(B,1),(A,2).
                        IEnumerable<BLObservation> observations = ReportDataSources.ReportGeneration_ExecObservations.Where(p => p.dbAnswerId == checkListAnswer.dbAnswerId).OrderBy(p => p.dbTableHeading).OrderBy(p => p.dbRowNumber);
                        List<BLObservation> oObservationData = observations.ToList();
                        tableRowTwo = new TableRow();


                        Table tableThree = new WELMERIA.MSWord.Table("9500");

                        TableProperties tableProperties = new TableProperties();
                        TableStyle tablestyle = new TableStyle { Val = "TableCentralMed" };
                        // Widths in Dxa are twentieths of a point, so 9500 is about 6.6 inches.
                        TableWidth tablewidth = new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa };
                        tableProperties.Append(tablestyle, tablewidth);
                        tableThree.AppendChild(tableProperties);

                        tableRowTwo = new TableRow();
                        int NoOfColumns = 0;
                        // An answer with no observations gets no observation table at all.
                        if (oObservationData.Count > 0)
                        {
                            foreach (BLObservation dataRow in oObservationData)
                            {

                                HeadingNumberAssignment = AssignHeading(2);
                                // Headings are deduplicated by a substring test on the row's
                                // combined text. A heading that appears inside an earlier
                                // heading's text therefore gets no column, and each column that is
                                // added raises NoOfColumns.
                                if (!tableRowTwo.InnerText.Contains(dataRow.dbTableHeading))
                                {

                                    cell = new TableCell(dataRow.dbTableHeading, false, JustificationValues.Left);
                                    tableRowTwo.Append(cell);
                                    NoOfColumns++;
                                }
                            }
                            // The header row is added before any data rows so it becomes the
                            // table's first row, which is marked as a header further down.
                            tableThree.Append(tableRowTwo);
                            //Observation Data from Table.
                            for (int rowIndex = 1; rowIndex <= oObservationData.Count / NoOfColumns; rowIndex++)
                            {
                                // Data rows are numbered from 1 and the loop runs Count /
                                // NoOfColumns times with integer division. For example, 7
                                // observations under 3 headings give 2 rows, and observations with
                                // row number 3 are not written.
                                tableRowTwo = new TableRow();
                                HeadingNumberAssignment = AssignHeading(2);
                                foreach (BLObservation dataRow in oObservationData)
                                {
                                    // Each cell is taken from observations whose dbRowNumber
                                    // equals the current row. Cells appear in list order, which
                                    // the sort above makes heading order within a row.
                                    if (dataRow.dbRowNumber == Convert.ToInt32(rowIndex))
                                    {

                                        cell = new TableCell(dataRow.dbObservationText, false, JustificationValues.Left);
                                        tableRowTwo.Append(cell);

                                    }
                                }

                                tableThree.Append(tableRowTwo);
                            }
                            TableRow firstRow = tableThree.GetFirstChild<TableRow>();
                            if (firstRow.TableRowProperties == null)
                            { firstRow.TableRowProperties = new TableRowProperties(); }

                            // TableHeader marks the first row as a header row, which Word repeats
                            // at the top of each page the table spans.
                            firstRow.TableRowProperties.Append(new TableHeader());
                            paraph = new Paragraph();
                            paraph.AppendWithoutRun(tableThree);


                            ReplacePlaceHolderWithTable(strTableTag, document, paraph);



                        }

                    }

                    // Process Remaining table Placeholders and remove unused. 
                    foreach (BlAnswers ckListAns in lstCheckListAnswers)
                    {
                        // The second pass removes every ordinary answer's placeholder, and runs
                        // only after all their tables have been inserted at it.
                        RemovePlaceHolder(ckListAns.dbBookMarkName, document);
                    }

                    // Corrective-action content is anchored at the CONTEUDOPRINCIPAL bookmark. If
                    // that bookmark is not found, this whole section is skipped.
                    OpenXmlElement bmParent = Utilities.GetBookmarkPlace(document, "CONTEUDOPRINCIPAL");
                    var completeChecklistAnswer = ReportDataSources.ReportGeneration_Answers.Where
                        (p => !(string.IsNullOrEmpty(p.dbBookMarkName)) && (p.dbBookMarkName.ToLower().Contains("correctiveactions"))).ToList();


                    // Descriptions of "L" headings already written are accumulated here,
                    // space-separated, so a heading shared by several corrective-action answers is
                    // written once.
                    string description = string.Empty;

                    if (bmParent != null)
                    {
                        foreach (var ans in completeChecklistAnswer)
                        {
                            string questionPs = ans.dbParentIds;
                            string[] numbers = questionPs.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] Pnos = numbers.OrderBy(s => s).ToArray();
                            foreach (string number in Pnos)
                            {
                                int tempint = Convert.ToInt32(number);
                                List<BlCheckListConfiguration> question = lstCheckListConfiguration.Where(cnf => cnf.dbTreeQuestionId == tempint).ToList();
                                if (question.Count > 0)
                                {
                                    Table tableOne = new WELMERIA.MSWord.Table("9500");
                                    TableRow tblRowOne = new TableRow();
                                    // Heading level 1 is assigned for "L" headings and passed to
                                    // the cell constructor. Non-"L" entries reassign level 2
                                    // below.
                                    HeadingNumberAssignment = AssignHeading(1);
                                    string qText = "";

                                    if (question[0].dbChectlistType == "L")
                                    {
                                        // The repeat check is a substring test on the accumulated
                                        // text, so a description contained in an earlier one is
                                        // also treated as already written.
                                        if (!description.Contains(question[0].dbDescription))
                                        {
                                            cell = new TableCell(question[0].dbDescription + ":", false, false, true, HeadingNumberAssignment);
                                            cell.PrependChild(new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new Justification() { Val = JustificationValues.Center }));
                                            description = description + " " + question[0].dbDescription;
                                            FontStyle = new ParagraphProperties();
                                            ParagraphStyleId ParaStyleId = new ParagraphStyleId() { Val = "Caption" };
                                            FontStyle.Append(ParaStyleId);
                                        }

                                    }
                                    else
                                    {

                                        HeadingNumberAssignment = AssignHeading(2);
                                        // Non-"L" parents are shown as indented dash items by
                                        // leading spaces in the text itself, not by paragraph
                                        // indentation.
                                        cell = new TableCell("                  -   " + question[0].dbDescription, true);
                                        cell.PrependChild(new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(new Justification() { Val = JustificationValues.Left }));
                                        FontStyle = new ParagraphProperties();
                                        ParagraphStyleId ParaStyleId = new ParagraphStyleId() { Val = "Normal" };
                                        FontStyle.Append(ParaStyleId);
                                    }

                                    // When a repeated "L" heading is skipped, cell still holds the
                                    // empty cell set after the previous heading or answer was
                                    // inserted, so this check suppresses the row.
                                    if (cell.InnerText != string.Empty)
                                    {
                                        tblRowOne.Append(cell);
                                        tableOne.Append(tblRowOne);
                                        paraph.Append(FontStyle);
                                        paraph = new Paragraph();
                                        paraph.AppendWithoutRun(tableOne);
                                        // Each new paragraph is inserted immediately before the
                                        // same anchor element, so the content appears in the order
                                        // it is produced, just above the bookmark's paragraph.
                                        bmParent.Parent.InsertBeforeSelf(paraph);
                                        // Resetting cell to empty text is what lets the InnerText
                                        // check above skip a row when the next "L" heading is a
                                        // repeat.
                                        cell = new TableCell("", true);

                                    }
                                }

                            }

                            // FontSize is measured in half-points, so "16" is 8 points.
                            FontSize font = new FontSize() { Val = "16" };
                            TableRow tableRowTwo = new TableRow();
                            cell = new TableCell(ans.dbDescription + " :", true);
                            tableRowTwo.Append(cell);
                            Table ct = new WELMERIA.MSWord.Table("9500");
                            TableProperties ctable = new TableProperties();
                            TableStyle tablestyle = new TableStyle { Val = "TableCMNC" };
                            // The table is 8700 Dxa wide, centred, and indented 392 Dxa, which
                            // narrows it relative to the 9500-wide heading tables.
                            TableWidth tablewidth = new TableWidth { Width = "8700", Type = TableWidthUnitValues.Dxa };
                            TableJustification tableJus = new TableJustification { Val = TableRowAlignmentValues.Center };
                            TableIndentation tableInd = new TableIndentation { Width = 392, Type = TableWidthUnitValues.Dxa };
                            ctable.Append(font);
                            ctable.Append(tablestyle);
                            ctable.Append(tablewidth);
                            ctable.Append(tableJus);
                            ctable.Append(tableInd);
                            ct.AppendChild(ctable);
                            ct.Append(tableRowTwo);

                            // An answer with no corrective action text still gets its second row,
                            // holding two spaces instead of being left out.
                            if (ans.dbCorrectiveActions != null && ans.dbCorrectiveActions != "")
                            {
                                cell = new TableCell(ans.dbCorrectiveActions, true);
                            }
                            else
                            {
                                cell = new TableCell("  ", true);
                            }
                            tableRowTwo = new TableRow();

                            tableRowTwo.Append(cell);
                            ct.Append(tableRowTwo);

                            FontStyle = new ParagraphProperties();
                            ParagraphStyleId ParaStyleId1 = new ParagraphStyleId() { Val = "Normal" };
                            FontStyle.Append(ParaStyleId1);
                            paraph = new Paragraph();
                            paraph.Append(FontStyle);
                            paraph.AppendWithoutRun(ct);
                            // The answer's table follows its headings before the same anchor,
                            // keeping heading-then-answer order for each corrective action.
                            bmParent.Parent.InsertBeforeSelf(paraph);
                            // The cell is cleared again so the next answer's first repeated "L"
                            // heading is suppressed by the InnerText check.
                            cell = new TableCell("", true);



                        }

                    }
                    // Text placeholders are filled from bookmark answers that have a non-empty
                    // bookmark name.
                    List<BlBookMarkAnswers> BlBookMarkAnswers = ReportDataSources.ReportGeneration_BookMarkAnswers.Where(p => !(string.IsNullOrEmpty(p.dbBookMarkName))).ToList();
                    foreach (BlBookMarkAnswers objBlBookMarkAnswers in BlBookMarkAnswers.ToList())
                    {
                        // The test only excludes an empty string. A null value is not equal to
                        // string.Empty, so it still reaches ReplacePlaceHolderWithText.
                        if (objBlBookMarkAnswers.dbPholderValue != string.Empty)
                        {
                            ReplacePlaceHolderWithText(objBlBookMarkAnswers.dbPholderName, document, objBlBookMarkAnswers.dbPholderValue);
                        }
                    }
                    List<BLProjectRelatorio> BLProjectRelatorio = new List<BLProjectRelatorio>();
                    List<BLReportFormFields> lstReportFormFields = new List<BLReportFormFields>();
                    // Either source may be null; the lists then stay empty and no mapped fields
                    // are produced.
                    if (ReportDataSources.ReportGeneration_CommonFormfields != null)
                    { lstReportFormFields = ReportDataSources.ReportGeneration_CommonFormfields.ToList(); }
                    if (ReportDataSources.ReportGeneration_Mappingfields != null)
                    { BLProjectRelatorio = ReportDataSources.ReportGeneration_Mappingfields.ToList(); }
                    List<BlBookMarkAnswers> commonformFilds = new List<BlBookMarkAnswers>();
                        // Each mapping row with a placeholder name is turned into a bookmark
                        // answer. Its value is the first form field with the same project id whose
                        // ControlID equals mFormFieldNameId, or null when none matches.
                        commonformFilds = BLProjectRelatorio.Where(p => !string.IsNullOrEmpty(p.ReportPlaceholder)).Select(x => new BlBookMarkAnswers
                    {
                        ProjectId = x.ProjectId,
                        dbBookMarkName = x.ReportTemplate,
                        dbPholderName = x.ReportPlaceholder,
                        dbPholderValue = lstReportFormFields.Where(y => y.ProjectID == x.ProjectId && y.ControlID == x.mFormFieldNameId).Select(l => l.Value).FirstOrDefault()
                        ,
                    }).ToList();
                   

                    foreach (BlBookMarkAnswers objBlBookMarkAnswers in commonformFilds.ToList())
                    {
                        // Mapped fields go through the same non-empty test, so a mapping with no
                        // matching form field passes its null value on.
                        if (objBlBookMarkAnswers.dbPholderValue != string.Empty)
                        {
                            ReplacePlaceHolderWithText(objBlBookMarkAnswers.dbPholderName, document, objBlBookMarkAnswers.dbPholderValue);
                        }
                    }


                    Placeholders placeholders = new Placeholders();

                    // Signature image paths are built from the signatures folder and the execution
                    // id. For execution 42 they end in "42.png" for the technician and
                    // "CUS_42.png" for the customer.
                    string tecSign = Utilities.GetFileType(Utilities.FileType.Signatures, false) +
                                     pChecklistExecutionId + ".png";
                    string cusSign = Utilities.GetFileType(Utilities.FileType.Signatures, false) +
                                     "CUS_" + pChecklistExecutionId + ".png";

                    // IsImage marks these entries for image insertion at the TECIMAGE and CUSIMAGE
                    // placeholders rather than text replacement.
                    placeholders.Items.Add(new PlaceholdersParam() { Name = "TECIMAGE", Text = tecSign, IsImage = true });
                    placeholders.Items.Add(new PlaceholdersParam() { Name = "CUSIMAGE", Text = cusSign, IsImage = true });

                    placeholders.UpdateValues(document, "");
                    // All edits are saved to outFile before the package is closed. The finally
                    // block below disposes the document even if an earlier step throws.
                    wordDocument.Save();
                    // Close the document.
                    document.Close();
                }
                finally
                {
                    // Dispose of the Document object.
                    if (document != null)
                        ((IDisposable)document).Dispose();

                }

                // The returned path is the same file that was generated and saved above.
                return outFile;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
