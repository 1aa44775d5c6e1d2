using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.TranslationLayer;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// The table format of the checklist report: each level is a heading, as in WordReportRework,
    /// and the answered questions below it form a table of question, answer and observation, each
    /// question followed by its answers' dynamic tables and images as WordReportRework prints
    /// them. It also writes repeated-question data and task data, with their images, at a bookmark
    /// of the report.
    /// </summary>
    public class NewReportFormat : WordReportRework
    {
        /// <summary>
        /// Writes the report items before the "CONTEUDOPRINCIPAL" bookmark of ReportFile; the table
        /// headers are translated for the client, vertical and language. Questions without an
        /// executed answer are left out; the answer images are read from the execution images
        /// folder under the "DocumentFileLocation" app setting.
        /// </summary>
        public void GenerateReport(int clientId, int verticalId, int languageId)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(ReportFile, true))
            {
                WELMERIA.MSWord.StyleSource.GetStylesFromTemplate(document.MainDocumentPart.StyleDefinitionsPart);
                var place = Utilities.GetBookmarkPlace(document, "CONTEUDOPRINCIPAL");
                if (place == null)
                {
                    return;
                }
                string[] headers =
                {
                    Translation.GetString(clientId, verticalId, languageId, "lbl_Question", "Question"),
                    Translation.GetString(clientId, verticalId, languageId, "lbl_Answer", "Answer"),
                    Translation.GetString(clientId, verticalId, languageId, "lbl_Observation", "Observation")
                };
                DataTable rows = null;
                WELMERIA.MSWord.Image images = new WELMERIA.MSWord.Image();
                foreach (ReportData data in ReportDatasource)
                {
                    if (data.LevelType == "L")
                    {
                        // A heading closes the table of the questions above it.
                        InsertTable(document, place, rows);
                        rows = null;
                        if (!data.HideInReport)
                        {
                            place.Parent.InsertBeforeSelf(GetParagraph(data.Description, GetHeadingStyle(data.HeadingLevel)));
                        }
                        continue;
                    }
                    List<ReportDataAnswers> executed = (data.Answers ?? new List<ReportDataAnswers>()).Where(a => a.IsExecuted).ToList();
                    if (executed.Count == 0)
                    {
                        continue;
                    }
                    if (rows == null)
                    {
                        rows = new DataTable();
                        foreach (string header in headers)
                        {
                            rows.Columns.Add(header);
                        }
                    }
                    // Chosen answers are joined with "/"; a free-text answer gives its text through
                    // the observation.
                    string answer = string.Join("/", executed.Where(a => !a.IsFreeText).Select(a => a.Description));
                    string observation = string.Join("; ", executed.Select(a => !string.IsNullOrEmpty(a.FormulaDescription)
                        ? a.FormulaDescription + " = " + Convert.ToString(a.FormulaResultValue) : a.Observation).Where(a => !string.IsNullOrEmpty(a)));
                    rows.Rows.Add(data.HideInReport ? string.Empty : data.Description, answer, observation);
                    // The answers' dynamic tables and images follow their question, printed as
                    // WordReportRework prints them, so the table of the questions above closes.
                    if (executed.Any(a => (a.DynamicDescription != null && a.DynamicDescription.Rows.Count > 0) || a.Images.Count > 0))
                    {
                        InsertTable(document, place, rows);
                        rows = null;
                        foreach (ReportDataAnswers dynamicAnswer in executed.Where(a => a.DynamicDescription != null))
                        {
                            InsertTable(document, place, dynamicAnswer.DynamicDescription);
                        }
                        foreach (ReportDataAnswers imageAnswer in executed.Where(a => a.Images.Count > 0))
                        {
                            images.ImagePrinting(document, place, imageAnswer.Images);
                        }
                    }
                }
                InsertTable(document, place, rows);
                document.MainDocumentPart.Document.Save();
            }
        }

        /// <summary>
        /// Writes the answers of a repeated question (the first table of the data) before the
        /// bookmark, and the execution images its rows name in an image column.
        /// </summary>
        public void GenerateRepeateQuestionDataWithImages(int clientId, int verticalId, int languageId, DataSet data, string reportFilePath, string bookmarkName)
        {
            WriteTableWithImages(data, reportFilePath, bookmarkName, Utilities.GetFileType(Utilities.FileType.ExecutionImage));
        }

        /// <summary>
        /// Writes the tasks (the first table of the data) before the "TaskDetailsWithImages"
        /// bookmark, and the task images its rows name in an image column.
        /// </summary>
        public void GenerateTaskReportWithImages(int clientId, int verticalId, int languageId, DataSet tasks, string reportFilePath)
        {
            WriteTableWithImages(tasks, reportFilePath, "TaskDetailsWithImages", TaskManager.Utility.GetFilePath(string.Empty, TaskManager.Utility.FileType.TaskManager));
        }

        /// <summary>
        /// Writes the first table of the data before the bookmark: the columns whose name holds
        /// "Image" are left out of the table, and the files they name follow it, one table row per
        /// data row.
        /// </summary>
        private void WriteTableWithImages(DataSet data, string reportFilePath, string bookmarkName, string imageFolder)
        {
            if (data == null || data.Tables.Count == 0)
            {
                return;
            }
            using (WordprocessingDocument document = WordprocessingDocument.Open(reportFilePath, true))
            {
                var place = Utilities.GetBookmarkPlace(document, bookmarkName);
                if (place == null)
                {
                    return;
                }
                DataTable source = data.Tables[0];
                List<DataColumn> imageColumns = source.Columns.Cast<DataColumn>().Where(c => c.ColumnName.IndexOf("Image", StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                DataTable text = source.Copy();
                foreach (DataColumn column in imageColumns)
                {
                    text.Columns.Remove(column.ColumnName);
                }
                InsertTable(document, place, text);

                WELMERIA.MSWord.Image images = new WELMERIA.MSWord.Image();
                Table imageTable = new Table();
                foreach (DataRow row in source.Rows)
                {
                    TableRow imageRow = new TableRow();
                    foreach (DataColumn column in imageColumns)
                    {
                        string imageName = Convert.ToString(row[column]);
                        if (!string.IsNullOrEmpty(imageName))
                        {
                            imageRow.Append(images.ImagePrint(document, new KeyValuePair<string, string>(imageName, string.Empty), imageFolder));
                        }
                    }
                    if (imageRow.Elements<TableCell>().Any())
                    {
                        imageTable.Append(imageRow);
                    }
                }
                if (imageTable.Elements<TableRow>().Any())
                {
                    place.Parent.InsertBeforeSelf(imageTable);
                }
                document.MainDocumentPart.Document.Save();
            }
        }

        private void InsertTable(WordprocessingDocument document, DocumentFormat.OpenXml.OpenXmlElement place, DataTable rows)
        {
            if (rows != null && rows.Rows.Count > 0)
            {
                place.Parent.InsertBeforeSelf(GenerateTable(document, rows));
                place.Parent.InsertBeforeSelf(new Paragraph());
            }
        }

        private static Paragraph GetParagraph(string text, string styleId)
        {
            return new Paragraph(new ParagraphProperties(new ParagraphStyleId() { Val = styleId }), new Run(new Text(text ?? string.Empty)));
        }

        /// <summary>
        /// Heading1 to Heading9 by the level; other levels take the Normal style.
        /// </summary>
        private static string GetHeadingStyle(int headingLevel)
        {
            switch (headingLevel)
            {
                case 1: return WELMERIA.MSWord.StyleDataSource.Heading1.StyleId;
                case 2: return WELMERIA.MSWord.StyleDataSource.Heading2.StyleId;
                case 3: return WELMERIA.MSWord.StyleDataSource.Heading3.StyleId;
                case 4: return WELMERIA.MSWord.StyleDataSource.Heading4.StyleId;
                case 5: return WELMERIA.MSWord.StyleDataSource.Heading5.StyleId;
                case 6: return WELMERIA.MSWord.StyleDataSource.Heading6.StyleId;
                case 7: return WELMERIA.MSWord.StyleDataSource.Heading7.StyleId;
                case 8: return WELMERIA.MSWord.StyleDataSource.Heading8.StyleId;
                case 9: return WELMERIA.MSWord.StyleDataSource.Heading9.StyleId;
                default: return WELMERIA.MSWord.StyleDataSource.Normal.StyleId;
            }
        }
    }
}
