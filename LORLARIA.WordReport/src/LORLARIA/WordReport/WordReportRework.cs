/*
 * Fills an existing Word file in place, using template bookmarks as insertion points.
 * GenerateReport makes two passes over ReportDatasource. The first writes every heading item and
 * every answered question before the CONTEUDOPRINCIPAL bookmark. The second writes only questions
 * with observations or dynamic tables before QUESTIONRESPONSES_ONLY_WITH_OBSERVATION, adding each
 * parent heading once. Each question becomes one paragraph of its text and slash-joined answers,
 * followed by paragraphs for observations and formulas, tables from GenerateTable, and images.
 * GenerateDocumentReport separately writes checkbox lines for DocumentPresentDetails before
 * DOCUMENTDETAILS, and both generators load template styles before calling GetStyle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace LORLARIA.WordReport
{
   /// <summary>
   /// Callers set ReportFile and the data properties before calling either generator. Each
   /// generator opens ReportFile for editing and writes its changes back into that same file.
   /// </summary>
   public class WordReportRework
    {
        #region Public
        /// <summary>
        /// Items are in report order. LevelType "L" marks a heading that uses HeadingLevel. The
        /// first pass treats every other item as a question, while the second pass only takes "Q"
        /// items and finds a question's heading by matching ParentID to ID.
        /// </summary>
        public List<ReportData> ReportDatasource
        {
            get;
            set;
        }
        /// <summary>
        /// Path of an existing .docx that must already contain the bookmarks. It is opened
        /// read-write and altered in place rather than copied.
        /// </summary>
        public string ReportFile
        {
            get;
            set;
        }
        /// <summary>
        /// When true, each non-free-text answer with a Scale gets that value rounded and bracketed
        /// after its text, e.g. Scale 3.6 gives "Yes [4]". Math.Round rounds halves to even, so 2.5
        /// prints as "[2]".
        /// </summary>
        public bool PrintScore
        {
            get;
            set;
        }
        /// <summary>
        /// Input for GenerateDocumentReport only. Each entry gives one checkbox line: DESCRIPTION
        /// is the label and isDocumentPresent sets whether the box starts checked.
        /// </summary>
        public List<DOCUMENTPRESENT> DocumentPresentDetails
        {
            get;
            set;
        }

        /// <summary>
        /// Every element is placed with InsertBeforeSelf on the bookmark element's parent. Each new
        /// element therefore lands after those inserted earlier and just before that parent, so the
        /// output keeps the order of ReportDatasource. A pass whose bookmark is missing is skipped,
        /// but the file is still saved.
        /// </summary>
        public void GenerateReport()
        {
            // One image helper is shared by both passes. Where the images land relative to the
            // bookmark is decided inside ImagePrinting.
            WELMERIA.MSWord.Image ReportImages = new WELMERIA.MSWord.Image();

            // The second argument opens the package for editing. The using block disposes it even
            // if an exception is thrown while content is being inserted.
            using (WordprocessingDocument document = WordprocessingDocument.Open(ReportFile.ToString(), true))
            {
                MainDocumentPart docPart = document.MainDocumentPart;
                DocumentFormat.OpenXml.Wordprocessing.Document doc = docPart.Document;
                // This must run before any GetStyle call, because GetStyle reads its style ids
                // from StyleDataSource.
                WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(docPart.StyleDefinitionsPart);
                ParagraphProperties paragraphProperties = new ParagraphProperties();
                Paragraph paragraph = new Paragraph();
                ParagraphStyleId paragraphStyleId;

                OpenXmlElement EQualificationtable;
                OpenXmlElement EQualificationResponses;

                // Null when the template has no such bookmark, in which case the whole first pass
                // is skipped.
                EQualificationtable = Utilities.GetBookmarkPlace(document, "CONTEUDOPRINCIPAL");

                // These two flags are declared outside the item loop. isFreeText is reset for each
                // question; isdynamicanswer keeps the value from the last answer read.
                bool isFreeText = false;
                bool? isdynamicanswer = false;
                DocumentFormat.OpenXml.Wordprocessing.Text text = null;
                if (EQualificationtable != null)
                {
                    // First pass: every item is visited in list order, and heading items are
                    // written whether or not any question under them produces output.
                    foreach (ReportData data in ReportDatasource)
                    {
                        // A fresh paragraph, run and properties for each item, so no text or
                        // formatting carries over from the previous item.
                        paragraph = new Paragraph();
                        Run run = new Run();
                        paragraphProperties = new ParagraphProperties();
                        // HeadingLevel is turned into the text "1" to "9" for GetStyle. Any other
                        // level, such as 0 or 10, falls through to the Normal style.
                        if (data.LevelType == "L")
                        {
                            int heading_level = data.HeadingLevel;
                            string StyleIDForHeading = GetStyle(heading_level.ToString());
                            paragraphStyleId = new ParagraphStyleId() { Val = StyleIDForHeading };
                            text = new DocumentFormat.OpenXml.Wordprocessing.Text(data.Description);
                            paragraphProperties.Append(paragraphStyleId);
                            run.Append(text);
                            paragraph.Append(paragraphProperties);
                            paragraph.Append(run);

                            EQualificationtable.Parent.InsertBeforeSelf(paragraph);

                            paragraph = new Paragraph();
                            run = new Run();
                        }
                        else
                        {
                            // Answers that were not executed are ignored everywhere below,
                            // including for observations, formulas, tables and images.
                            List<ReportDataAnswers> executedAnswerList = data.Answers.Where(a => a.IsExecuted).ToList();
                            // Reset so that a free-text flag from the previous question cannot by
                            // itself make this question print.
                            isFreeText = false;
                            string answerDescription = string.Empty;
                            string scale = string.Empty;
                            // Joins the descriptions of non-free-text answers with "/". For
                            // example, with PrintScore set, "Yes" with Scale 2 followed by
                            // "Partial" with no Scale gives "Yes [2]/Partial". Free-text answers
                            // add nothing to the text; they only set isFreeText, and the last
                            // answer read decides its final value.
                            foreach (ReportDataAnswers ans in executedAnswerList)
                            {
                                if (ans == null)
                                {
                                    answerDescription = string.Empty;
                                }
                                else
                                {
                                    isdynamicanswer = ans.isDynamicAnswer;
                                    isFreeText = ans.IsFreeText;
                                    if (!isFreeText)
                                    {
                                        if (PrintScore)
                                        {
                                            scale = string.Empty;
                                            if (ans.Scale != null)
                                                scale = " [" + Math.Round(ans.Scale ?? 0).ToString() + "]";

                                            answerDescription = string.IsNullOrEmpty(answerDescription)
                                                                ? ans.Description + scale
                                                                : string.Format("{0}/{1}{2}", answerDescription, ans.Description, scale);
                                        }
                                        else
                                            answerDescription = string.IsNullOrEmpty(answerDescription)
                                                                ? ans.Description
                                                                : string.Format("{0}/{1}", answerDescription, ans.Description);
                                    }

                                }
                            }

                            // A question is written only when some answer text was joined or the
                            // last executed answer was free text. A question with no executed
                            // answers produces no output at all.
                            if (!string.IsNullOrEmpty(answerDescription) || isFreeText)
                            {
                                // Question paragraphs use the Normal style, while the observation
                                // and formula paragraphs below use Answers.
                                string StyleIDForHeading = GetStyle("N"); ;

                                paragraphStyleId = new ParagraphStyleId() { Val = StyleIDForHeading };
                                paragraphProperties = new ParagraphProperties();
                                paragraphProperties.Append(paragraphStyleId);
                                // exit counts the executed answers that carry an observation. It
                                // is only computed for visible questions, so it stays 0 when
                                // HideInReport is set.
                                int exit = 0;
                                // For a visible question, the question text always goes into the
                                // run. The answer text follows as ": answers" only when no answer
                                // has an observation and the last answer read was not dynamic,
                                // e.g. "Door locked: Yes", with the whole run in bold.
                                if (!data.HideInReport)
                                {
                                    text = new DocumentFormat.OpenXml.Wordprocessing.Text(data.Description);
                                    run.Append(text);
                                    // When any answer has an observation, the joined answers are
                                    // not shown here; the observations follow as separate
                                    // paragraphs instead.
                                    exit = executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)).Count();
                                    if (exit == 0)
                                    {
                                        if (isdynamicanswer != true)
                                        {
                                            // The bold run properties are placed first in a run that
                                            // already holds the question text, so the bold setting
                                            // covers the whole run, question text included.
                                            text = new DocumentFormat.OpenXml.Wordprocessing.Text(": " + answerDescription);

                                            RunProperties RunProperties1 = run.PrependChild(new RunProperties());
                                            Bold bold = new Bold();
                                            bold.Val = OnOffValue.FromBoolean(true);
                                            RunProperties1.AppendChild(bold);

                                            run.Append(text);
                                        }
                                    }
                                }
                                else
                                {
                                    // For a hidden question, the question text is left out and the
                                    // answers are indented with four spaces. Because exit is still
                                    // 0 here, only the dynamic flag decides whether the answers
                                    // appear. The bold properties are appended to a run that is
                                    // still empty, so they end up as its first child anyway.
                                    text = new DocumentFormat.OpenXml.Wordprocessing.Text("    " + answerDescription);
                                    if (exit == 0)
                                    {
                                        if (isdynamicanswer != true)
                                        {
                                            RunProperties RunProperties1 = run.AppendChild(new RunProperties());
                                            Bold bold = new Bold();
                                            bold.Val = OnOffValue.FromBoolean(true);
                                            RunProperties1.AppendChild(bold);
                                            run.Append(text);
                                        }
                                    }
                                }

                                // The paragraph is inserted even if its run is empty, e.g. for a
                                // hidden question whose last answer was dynamic, which leaves a
                                // blank Normal paragraph.
                                paragraph.Append(paragraphProperties);
                                 paragraph.Append(run);
                                EQualificationtable.Parent.InsertBeforeSelf(paragraph);

                                // Observation paragraphs come in two groups: first those whose
                                // trimmed Observation equals the trimmed Description, then those
                                // that differ. This first group is written only when an
                                // observation exists or the last answer was dynamic; the second
                                // group is not gated that way.
                                if (exit > 0 || isdynamicanswer == true)
                                {
                                    foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)))
                                    {
                                        if (rptAnswer.Observation.Trim() == rptAnswer.Description.Trim())
                                        {
                                            // Create a new paragraph
                                            run = new Run();
                                            paragraph = new Paragraph();
                                            paragraphProperties = new ParagraphProperties();
                                            paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                            // Answers that have a FormulaDescription are skipped
                                            // here and printed by the formula loop further down
                                            // instead.
                                            if (string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                            {
                                                // Each observation becomes its own Answers-style
                                                // paragraph in the form "Description: Observation".
                                                text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.Observation);
                                                paragraphProperties.Append(paragraphStyleId);
                                                run.Append(text);
                                                paragraph.Append(paragraphProperties);
                                                paragraph.Append(run);
                                                EQualificationtable.Parent.InsertBeforeSelf(paragraph);
                                            }
                                        }
                                    }
                                }
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)))
                                {
                                    // Second group: observations that differ from their answer
                                    // text, written whatever the exit count or dynamic flag.
                                    if (rptAnswer.Observation.Trim() != rptAnswer.Description.Trim())
                                    {
                                        // Create a new paragraph
                                        run = new Run();
                                        paragraph = new Paragraph();
                                        paragraphProperties = new ParagraphProperties();
                                        paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                        if (string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                        {
                                            text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.Observation);
                                            paragraphProperties.Append(paragraphStyleId);
                                            run.Append(text);
                                            paragraph.Append(paragraphProperties);
                                            paragraph.Append(run);
                                            EQualificationtable.Parent.InsertBeforeSelf(paragraph);
                                        }
                                    }
                                }

                                // Writes one paragraph per executed answer that has a formula, in
                                // the form "Description: Formula = result", e.g. "Total: a+b = 7",
                                // whether or not that answer has an observation.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList)
                                {
                                    // Create a new paragraph
                                    run = new Run();
                                    paragraph = new Paragraph();
                                    paragraphProperties = new ParagraphProperties();
                                    paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                    if (!string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                    {
                                        text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.FormulaDescription + " = " + rptAnswer.FormulaResultValue.ToString());
                                        paragraphProperties.Append(paragraphStyleId);
                                        run.Append(text);
                                        paragraph.Append(paragraphProperties);
                                        paragraph.Append(run);
                                        EQualificationtable.Parent.InsertBeforeSelf(paragraph);
                                    }
                                }
                                // Append the table to the document.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => a.DynamicDescription != null))
                                {
                                    // Only tables with at least one data row are drawn; a
                                    // DataTable with columns but no rows produces nothing.
                                    if (rptAnswer.DynamicDescription.Rows.Count > 0)
                                    {
                                        Table table = new Table();
                                        table = GenerateTable(document, rptAnswer.DynamicDescription);
                                        run = new Run();
                                        paragraph = new Paragraph();
                                        // The table goes in first and an empty paragraph after it,
                                        // so two tables in a row stay apart instead of running
                                        // into each other.
                                        EQualificationtable.Parent.InsertBeforeSelf(table);
                                        paragraph.Append(run);
                                        EQualificationtable.Parent.InsertBeforeSelf(paragraph);
                                    }
                                }
                                // Images are read for every executed answer, so each answer's
                                // Images collection must exist even when it is empty.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => a.Images.Count > 0))
                                {
                                    ReportImages.ImagePrinting(document, EQualificationtable, rptAnswer.Images);
                                }
                            }
                        }
                    }
                }

                // Second pass: same layout as the first, written before a separate bookmark. It
                // holds only answers that have an observation or a dynamic table.
                EQualificationResponses = Utilities.GetBookmarkPlace(document, "QUESTIONRESPONSES_ONLY_WITH_OBSERVATION");
                if (EQualificationResponses != null)
                {
                    foreach (ReportData data in ReportDatasource)
                    {
                        paragraph = new Paragraph();
                        Run run = new Run();
                        paragraphProperties = new ParagraphProperties();
                        // Only "Q" items are handled here. Heading items appear only when a
                        // question under them has something to show.
                        if (data.LevelType == "Q")
                        {
                            string StyleIDForHeading;

                            // An answer counts if it is executed and has either an observation or
                            // any DynamicDescription, even one with no rows.
                            List<ReportDataAnswers> executedAnswerList = data.Answers
                                              .Where(a => a.IsExecuted && (!string.IsNullOrEmpty(a.Observation) || a.DynamicDescription != null))
                                              .ToList();

                            string answerDescription = string.Empty;
                            string AnserScale = string.Empty;
                            isFreeText = false;

                            if (executedAnswerList.Count > 0)
                            {
                                // Looks up the question's direct parent among the items that are
                                // not yet marked IsPrinted. The heading is written only when that
                                // parent is a heading item, and it is then marked IsPrinted.
                                // Higher-level headings above that parent are never written in
                                // this pass.
                                var d = ReportDatasource.Where(a => a.IsPrinted == false && (a.ID == data.ParentID)).FirstOrDefault();
                                if (d != null)
                                {
                                    if (d.LevelType == "L")
                                    {
                                        int heading_level = d.HeadingLevel;
                                        StyleIDForHeading = GetStyle(heading_level.ToString());
                                        paragraphStyleId = new ParagraphStyleId() { Val = StyleIDForHeading };
                                        text = new DocumentFormat.OpenXml.Wordprocessing.Text(d.Description);
                                        paragraphProperties.Append(paragraphStyleId);
                                        run.Append(text);
                                        paragraph.Append(paragraphProperties);
                                        paragraph.Append(run);
                                        EQualificationResponses.Parent.InsertBeforeSelf(paragraph);
                                        paragraph = new Paragraph();
                                        paragraphProperties = new ParagraphProperties();
                                        run = new Run();
                                        d.IsPrinted = true;
                                    }
                                }
                            }

                            // Same "/" joining as in the first pass, but over the narrowed answer
                            // list. isdynamicanswer again ends up holding the value of the last
                            // answer read.
                            foreach (ReportDataAnswers ans in executedAnswerList)
                            {
                                if (ans == null)
                                {
                                    answerDescription = string.Empty;
                                }
                                else
                                {
                                    isdynamicanswer = ans.isDynamicAnswer;
                                    isFreeText = ans.IsFreeText;
                                    if (!isFreeText)
                                    {
                                        if (PrintScore)
                                        {
                                            AnserScale = string.Empty;
                                            if (ans.Scale != null)
                                            AnserScale = " [" + Math.Round(ans.Scale ?? 0).ToString() + "]";

                                            answerDescription = string.IsNullOrEmpty(answerDescription)
                                                                ? ans.Description + AnserScale
                                                                : string.Format("{0}/{1}{2}", answerDescription, ans.Description, AnserScale);
                                        }
                                        else
                                            answerDescription = string.IsNullOrEmpty(answerDescription)
                                                                ? ans.Description
                                                                : string.Format("{0}/{1}", answerDescription, ans.Description);
                                    }
                                }
                            }

                            // From here the steps match the first pass. Because the list was
                            // narrowed, a question whose answers have only dynamic tables and no
                            // observation can still show its bold answer text.
                            if (!string.IsNullOrEmpty(answerDescription) || isFreeText)
                            {
                                StyleIDForHeading = GetStyle("N"); ;

                                paragraphStyleId = new ParagraphStyleId() { Val = StyleIDForHeading };
                                paragraphProperties = new ParagraphProperties();
                                paragraphProperties.Append(paragraphStyleId);

                                int exit = 0;
                                if (!data.HideInReport)
                                {
                                    text = new DocumentFormat.OpenXml.Wordprocessing.Text(data.Description);
                                    run.Append(text);
                                    // Any answer with an observation gives exit > 0, so the joined
                                    // answers are replaced by the observation paragraphs below.
                                    exit = executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)).Count();
                                    if (exit == 0)
                                    {
                                        if (isdynamicanswer != true)
                                        {
                                            text = new DocumentFormat.OpenXml.Wordprocessing.Text(": " + answerDescription);

                                            RunProperties RunProperties1 = run.PrependChild(new RunProperties());
                                            Bold bold = new Bold();
                                            bold.Val = OnOffValue.FromBoolean(true);
                                            RunProperties1.AppendChild(bold);

                                            run.Append(text);
                                        }
                                    }
                                }
                                else
                                {
                                    text = new DocumentFormat.OpenXml.Wordprocessing.Text("    " + answerDescription);
                                    if (exit == 0)
                                    {
                                        if (isdynamicanswer != true)
                                        {
                                            RunProperties RunProperties1 = run.AppendChild(new RunProperties());
                                            Bold bold = new Bold();
                                            bold.Val = OnOffValue.FromBoolean(true);
                                            RunProperties1.AppendChild(bold);

                                            run.Append(text);
                                        }
                                    }
                                }


                                paragraph.Append(paragraphProperties);
                                 paragraph.Append(run);
                                EQualificationResponses.Parent.InsertBeforeSelf(paragraph);

                                // First group of observations: those equal to their answer text,
                                // written under the same condition as in the first pass.
                                if (exit > 0 || isdynamicanswer == true)
                                {
                                    foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)))
                                    {
                                        if (rptAnswer.Observation.Trim() == rptAnswer.Description.Trim())
                                        {
                                            // Create a new paragraph
                                            run = new Run();
                                            paragraph = new Paragraph();
                                            paragraphProperties = new ParagraphProperties();
                                            paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                            if (string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                            {
                                                text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.Observation);
                                                paragraphProperties.Append(paragraphStyleId);
                                                run.Append(text);
                                                paragraph.Append(paragraphProperties);
                                                paragraph.Append(run);
                                                EQualificationResponses.Parent.InsertBeforeSelf(paragraph);
                                            }
                                        }
                                    }
                                }
                                // Second group: observations that differ from their answer text.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => !string.IsNullOrEmpty(a.Observation)))
                                {
                                    if (rptAnswer.Observation.Trim() != rptAnswer.Description.Trim())
                                    {
                                        // Create a new paragraph
                                        run = new Run();
                                        paragraph = new Paragraph();
                                        paragraphProperties = new ParagraphProperties();
                                        paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                        if (string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                        {
                                            text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.Observation);
                                            paragraphProperties.Append(paragraphStyleId);
                                            run.Append(text);
                                            paragraph.Append(paragraphProperties);
                                            paragraph.Append(run);
                                            EQualificationResponses.Parent.InsertBeforeSelf(paragraph);
                                        }
                                    }
                                }

                                // Formula lines here cover only answers that passed the
                                // observation-or-table filter, so answers with a formula and
                                // nothing else do not appear in this section.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList)
                                {
                                    // Create a new paragraph
                                    run = new Run();
                                    paragraph = new Paragraph();
                                    paragraphProperties = new ParagraphProperties();
                                    paragraphStyleId = new ParagraphStyleId() { Val = GetStyle("A") };
                                    if (!string.IsNullOrEmpty(rptAnswer.FormulaDescription))
                                    {
                                        text = new DocumentFormat.OpenXml.Wordprocessing.Text(rptAnswer.Description + ": " + rptAnswer.FormulaDescription + " = " + rptAnswer.FormulaResultValue.ToString());
                                        paragraphProperties.Append(paragraphStyleId);
                                        run.Append(text);
                                        paragraph.Append(paragraphProperties);
                                        paragraph.Append(run);
                                        EQualificationResponses.Parent.InsertBeforeSelf(paragraph);
                                    }
                                }
                                // Append the table to the document.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => a.DynamicDescription != null))
                                {
                                    // Zero-row tables are skipped, even though they still allowed
                                    // the question itself into this section.
                                    if (rptAnswer.DynamicDescription.Rows.Count > 0)
                                    {
                                        Table table = new Table();
                                        table = GenerateTable(document, rptAnswer.DynamicDescription);
                                        run = new Run();
                                        paragraph = new Paragraph();
                                        EQualificationResponses.Parent.InsertBeforeSelf(table);
                                        paragraph.Append(run);
                                        EQualificationResponses.Parent.InsertBeforeSelf(paragraph);
                                    }
                                }

                                // Images are added only for answers that passed this pass's
                                // filter.
                                foreach (ReportDataAnswers rptAnswer in executedAnswerList.Where(a => a.Images.Count > 0))
                                {
                                    ReportImages.ImagePrinting(document, EQualificationResponses, rptAnswer.Images);
                                }
                            }
                        }
                    }
                }

                // Saving the main Document part writes the inserted elements back into the package
                // before it is closed.
                doc.Save();
                document.Close();
            }
        }

        /// <summary>
        /// Writes a level-1 heading "Documents to be Presented" once. Then, for each entry, it
        /// writes a blank Answers paragraph followed by a line holding a legacy checkbox form field
        /// and the DESCRIPTION text. Everything goes before the DOCUMENTDETAILS bookmark.
        /// </summary>
        public void GenerateDocumentReport()
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(ReportFile.ToString(), true))
            {
                string BookMark = string.Empty;
                string levelText = string.Empty;
                bool isheadingadded = false;

                MainDocumentPart docPart = doc.MainDocumentPart;
                Paragraph paragraph;
                ParagraphProperties paragraphProperties;
                ParagraphStyleId paragraphStyleId;
                DocumentFormat.OpenXml.Wordprocessing.Document resDoc = docPart.Document;
                // Loads the styles so that GetStyle("1") below can resolve the heading style id.
                WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(docPart.StyleDefinitionsPart);
                // Using the OpenXML SDK, create a new body and headings
                // just like you'd create any other document
                //Creating Body and First heading with Attr

                ParagraphProperties referenceParaProperties = new ParagraphProperties();
                // The heading paragraph is built once and inserted only before the first entry,
                // guarded by isheadingadded.
                Paragraph referencePara = new Paragraph();
                OpenXmlElement table_bookmark;
                table_bookmark = Utilities.GetBookmarkPlace(doc, "DOCUMENTDETAILS");

                if (table_bookmark != null)
                {
                    BookMark = "Documents to be Presented";
                    levelText = "1";
                    // An empty or null list writes no heading and no entries.
                    if (DocumentPresentDetails != null && DocumentPresentDetails.Count > 0)
                    {
                        foreach (DOCUMENTPRESENT doPres in DocumentPresentDetails)
                        {
                            // Creating Paragraph for each Attr
                            paragraph = new Paragraph() { RsidParagraphAddition = "00C5764D", RsidParagraphProperties = "00C5764D", RsidRunAdditionDefault = "00C5764D" };
                            paragraphProperties = new ParagraphProperties();
                            // Entry paragraphs use the literal style id "Answers" rather than
                            // going through GetStyle.
                            ParagraphStyleId paragraphStyleId_Answer = new ParagraphStyleId() { Val = "Answers" };
                            paragraphProperties.Append(paragraphStyleId_Answer);

                            // Creating Headings
                            if (!isheadingadded)
                            {
                                // Runs only on the first entry, so the heading sits just above the
                                // first checkbox line.
                                Run run_Heading = new Run();
                                string StyleIDForHeading = GetStyle(levelText);
                                paragraphStyleId = new ParagraphStyleId() { Val = StyleIDForHeading };
                                Text referenceText = new Text(BookMark);
                                referenceParaProperties.Append(paragraphStyleId);
                                run_Heading.Append(referenceText);
                                referencePara.Append(referenceParaProperties);
                                referencePara.Append(run_Heading);
                                table_bookmark.Parent.InsertBeforeSelf(referencePara);
                                isheadingadded = true;
                            }

                            Run run_document = new Run();
                            // A legacy form field is a sequence of runs in a fixed order: a Begin
                            // field char carrying the FormFieldData, the FORMCHECKBOX instruction,
                            // a Separate char, then an End char. Appending these runs in any other
                            // order breaks the field.
                            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

                            FormFieldData formFieldData1 = new FormFieldData();
                            // Every checkbox written here is given the same form field name.
                            FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
                            Enabled enabled1 = new Enabled();
                            CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = (OnOffValue)false };
                            StatusText statusText1 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };

                            CheckBox checkBox1 = new CheckBox();
                            FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "23" };
                            DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;
                            // The default state decides whether the box shows as checked when the
                            // document is opened.
                            if (doPres.isDocumentPresent)
                            {
                                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState { Val = (OnOffValue)true };
                            }
                            else
                            {
                                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState { Val = (OnOffValue)false };
                            }
                            checkBox1.Append(formFieldSize1);
                            checkBox1.Append(defaultCheckBoxFormFieldState1);

                            formFieldData1.Append(formFieldName1);
                            formFieldData1.Append(enabled1);
                            formFieldData1.Append(calculateOnExit1);
                            formFieldData1.Append(statusText1);
                            formFieldData1.Append(checkBox1);

                            fieldChar1.Append(formFieldData1);

                            run_document.Append(fieldChar1);

                            Run run_document2 = new Run();
                            FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
                            fieldCode1.Text = " FORMCHECKBOX ";

                            run_document2.Append(fieldCode1);

                            Run run_document3 = new Run();
                            FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

                            run_document3.Append(fieldChar2);

                            Run run_document4 = new Run();
                            FieldChar fieldChar3 = new FieldChar() { FieldCharType = FieldCharValues.End };

                            run_document4.Append(fieldChar3);

                            // A single preserved space separates the checkbox from its label.
                            // Without SpaceProcessingModeValues.Preserve, a space-only text could
                            // be dropped.
                            Run run_document5 = new Run();
                            Text text1 = new Text() { Space = SpaceProcessingModeValues.Preserve };
                            text1.Text = " ";

                            run_document5.Append(text1);

                            Run run_document1 = new Run();
                            Text text_document = new Text();
                            text_document.Text = doPres.DESCRIPTION;

                            run_document1.Append(text_document);

                            paragraph.Append(paragraphProperties);
                            paragraph.Append(run_document);
                            paragraph.Append(run_document2);
                            paragraph.Append(run_document3);
                            paragraph.Append(run_document4);
                            paragraph.Append(run_document5);
                            paragraph.Append(run_document1);

                            // para3 is an empty Answers-style paragraph inserted ahead of each
                            // entry, which leaves a blank line between checkbox lines.
                            Paragraph para3 = new Paragraph() { RsidParagraphAddition = "00595F08", RsidParagraphProperties = "00C5764D", RsidRunAdditionDefault = "00595F08" };

                            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
                            ParagraphStyleId paragraphStyleId_Answer2 = new ParagraphStyleId() { Val = "Answers" };
                            paragraphProperties2.Append(paragraphStyleId_Answer2);

                            para3.Append(paragraphProperties2);

                            // Inserting para3 first and then the entry keeps the blank line above
                            // each entry, with both placed before the bookmark's parent.
                            table_bookmark.Parent.InsertBeforeSelf(para3);
                            table_bookmark.Parent.InsertBeforeSelf(paragraph);
                        }
                    }

                    resDoc.Save();
                    doc.Close();
                }
            }
        }



        #endregion

        #region Generate DynamicTable
        /// <summary>
        /// Turns a DataTable into a Word table. The first row holds the column names, and each
        /// DataRow becomes one row whose cell texts come from ToString. The table uses the
        /// "DynamicTable" style and a width of 9500 dxa (twentieths of a point). oDocument is used
        /// only to read the column threshold from the template.
        /// </summary>
        public DocumentFormat.OpenXml.Wordprocessing.Table GenerateTable(DocumentFormat.OpenXml.Packaging.WordprocessingDocument oDocument, System.Data.DataTable dataTable)
        {
            // Create an empty table.
            Table table1 = new Table();

            //Create two incidents of TableProperties class,one is for table styling and another for table Header Row formatting
            TableProperties tableProperties1 = new TableProperties();

            //Copy Table definition from Table Template
            TableStyle tableStyle1 = new TableStyle() { Val = "DynamicTable" };
            TableWidth tableWidth1 = new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa };
            TableLook tableLook1 = new TableLook() { Val = "04A0" };

            tableProperties1.Append(tableStyle1);
            tableProperties1.Append(tableWidth1);
            tableProperties1.Append(tableLook1);

            // Create the Table header row
            TableGrid tableGrid1 = new TableGrid();
            GridColumn gridColumn = new GridColumn();

            table1.Append(tableProperties1);


            TableRow tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };

            //Create two incidents of TableRowProperties class,one is for Row Heading and another for table element.
            TableRowProperties trp = new TableRowProperties();
            TableJustification tableJustification_0 = new TableJustification() { Val = TableRowAlignmentValues.Center };
            trp.Append(tableJustification_0);

            tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
            trp = new TableRowProperties();

            //Generating Heading dynamically and appending each column.
            TableCell tc;

            //Create two incidents of TableCellProperties class,one is for Header and another for table element.
            TableCellProperties tableCellProperties = new TableCellProperties();
            TextDirection textDirection2 = new TextDirection() { Val = TextDirectionValues.BottomToTopLeftToRight };
            TableCellVerticalAlignment tableCellVerticalAlignment2 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            bool isVerticalAligned = false;
            // When the table has more columns than this threshold, the header text is rotated to
            // run bottom-to-top and the header row is given a fixed height. For example, a
            // threshold of 6 with 8 columns rotates the headers. A threshold of 0 never rotates
            // them.
            int totalColumnsInARow = Utilities.GetstrDynamicTableHorizontalColumnCount(oDocument, "DynamicTableHorizontalColumnCount");

            if (dataTable.Columns.Count > totalColumnsInARow && totalColumnsInARow != 0)
            {
                isVerticalAligned = true;
                TableRowHeight _TableRowHeight = new TableRowHeight() { Val = (UInt32Value)2420U };
                trp.Append(_TableRowHeight);
            }

            // One header cell per column, in the DataTable's column order.
            foreach (System.Data.DataColumn col in dataTable.Columns)
            {
                gridColumn = new GridColumn();

                tableGrid1.Append(gridColumn);
                Paragraph p = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                tc = new TableCell();

                Run r = new Run();
                Text t = new Text();
                t.Text = col.ColumnName.ToString();
                r.Append(t);

                p.Append(r);
                // New properties objects are made for every cell because an Open XML element can
                // belong to only one parent. Appending a shared instance to a second cell would
                // throw.
                if (isVerticalAligned)
                {
                    tableCellProperties = new TableCellProperties();
                    textDirection2 = new TextDirection() { Val = TextDirectionValues.BottomToTopLeftToRight };
                    tableCellVerticalAlignment2 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                    tableCellProperties.Append(textDirection2);
                    tableCellProperties.Append(tableCellVerticalAlignment2);
                    tc.Append(tableCellProperties);
                }
                // The cell properties must come before the paragraph inside the cell, so they are
                // appended first.
                tc.Append(p);
                tr.Append(tc);
            }

            // Row properties are placed before the cells. The row height only applies when the
            // rotated-header branch above added it.
            tr.PrependChild(trp);

            table1.Append(tr);

            //Generating Rows dynamically and appending each column.
            foreach (System.Data.DataRow dr in dataTable.Rows)
            {
                // Each data row is built from scratch, with cells in the same column order as the
                // header.
                tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };

                trp = new TableRowProperties();
                tableJustification_0 = new TableJustification() { Val = TableRowAlignmentValues.Center };
                trp.Append(tableJustification_0);

                tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                trp = new TableRowProperties();

                foreach (System.Data.DataColumn col in dataTable.Columns)
                {
                    Paragraph p = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                    TableCell tcell = new TableCell();
                    Run r = new Run();
                    Text t = new Text();
                    // A DBNull value prints as empty text, because DBNull.ToString returns an
                    // empty string.
                    t.Text = dr[col].ToString();
                    r.Append(t);
                    p.Append(r);

                    tcell.Append(p);
                    tr.Append(tcell);
                }

                // Data rows get an empty properties element, so they carry neither the height nor
                // the rotation used in the header.
                tr.PrependChild(trp);

                table1.Append(tr);
            }

            //Return the generated table.
            return table1;
        }

        #endregion

        #region "Utility Methods"

        /// <summary>
        /// Maps "1" to "9" to the Heading1 to Heading9 style ids, "A" to Answers, and "N" or any
        /// other text to Normal. If reading a style id throws, the error is logged and the literal
        /// id "Normal" is returned instead.
        /// </summary>
        private string GetStyle(string levelText)
        {
            try
            {
                string StyleIDForHeading;
                switch (levelText)
                {
                    case "1": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading1.StyleId; break;
                    case "2": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading2.StyleId; break;
                    case "3": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading3.StyleId; break;
                    case "4": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading4.StyleId; break;
                    case "5": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading5.StyleId; break;
                    case "6": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading6.StyleId; break;
                    case "7": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading7.StyleId; break;
                    case "8": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading8.StyleId; break;
                    case "9": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Heading9.StyleId; break;
                    case "A": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Answers.StyleId; break;
                    case "N": StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Normal.StyleId; break;
                    default: StyleIDForHeading = WELMERIA.MSWord.StyleDataSource.Normal.StyleId; break;
                }
                return StyleIDForHeading;
            }
            catch (Exception ex)
            {
                WELMERIA.Utilities.Logger.ErrorLog(ex);
                return "Normal";
            }
        }
        #endregion
    }
}
