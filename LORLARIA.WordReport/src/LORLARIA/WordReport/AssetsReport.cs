/*
 * Writes inspection results into an existing Word file, opened read-write, by inserting generated
 * content just ahead of named bookmarks. GenerateReport groups the asset rows by producer, then
 * category, then brand, and writes a heading for each level. For each asset it walks every
 * ReportData entry to emit section headings, answer lines, observations, tables built by
 * GenerateTable and images. GenerateDocumentReport writes a checklist of checkbox form fields for
 * the documents to be presented. Both methods read the template styles first and resolve style IDs
 * through GetStyle, mostly by way of AppendParagraph; the public properties carry all of their
 * input.
 */
namespace LORLARIA.WordReport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Packaging;
    using DocumentFormat.OpenXml.Wordprocessing;
    using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
    using LORLARIA.TranslationLayer;
    using WELMERIA.MSWord;
    using StyleDataSource = WELMERIA.MSWord.StyleDataSource;
    using StyleSource = WELMERIA.MSWord.StyleSource;
    using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
    using Body = DocumentFormat.OpenXml.Wordprocessing.Body;
    using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
    using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
    using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
    using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
    using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
    using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;

    /// <summary>
    /// Holds the report input as settable properties; a caller fills them and then calls
    /// GenerateReport or GenerateDocumentReport, each of which opens, edits and saves ReportFile on
    /// its own.
    /// </summary>
    public class AssetsReport
    {
        #region Properties

        /// <summary>
        /// Question and heading entries, walked in list order once for every asset; each entry
        /// carries the answers of all assets, and these are filtered by InspectionAssetID.
        /// </summary>
        public List<ReportData> ReportDatasource { get; set; }
        /// <summary>
        /// Path of the Word file, opened for writing, that already contains the target bookmarks
        /// and styles.
        /// </summary>
        public string ReportFile { get; set; }
        /// <summary>
        /// When true, each non-free-text answer in the joined answer text is followed by its
        /// rounded Scale value in brackets.
        /// </summary>
        public bool PrintScore { get; set; }
        /// <summary>
        /// Items for the checkbox list; a null or empty list writes nothing, not even the section
        /// heading.
        /// </summary>
        public List<DOCUMENTPRESENT> DocumentPresentDetails { get; set; }
        /// <summary>
        /// One row per inspected asset, carrying its producer, category and brand IDs and
        /// descriptions; these rows set both the grouping and the order of the main report.
        /// </summary>
        public List<InspectionAssetDetails> lstInspectionAssetDetails { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Builds the main body ahead of the bookmark "CONTEUDOPRINCIPAL". Each element is inserted
        /// before the bookmark's parent, so the elements appear in the order they are produced.
        /// Producers, categories within a producer, and brands within a category are each taken in
        /// description order, and assets in AssetCode order. Under every asset, each ReportData
        /// entry gives either a heading or an answer block. A page break and a copy of the
        /// document's leading elements separate one producer from the next. If the bookmark is
        /// absent, nothing is inserted, but the document is still saved.
        /// </summary>
        public void GenerateReport()
        {
            // A single Image helper is shared by every image insertion in the run.
            Image OImage = new Image();
          using (WordprocessingDocument oDocument = WordprocessingDocument.Open(this.ReportFile, true))
            {
                MainDocumentPart mainDocumentPart = oDocument.MainDocumentPart;
                Document document = mainDocumentPart.Document;

                // The template's style definitions are read here, before any paragraph below is
                // given a style through GetStyle.
                StyleSource.GetStylesFromTemplate(mainDocumentPart.StyleDefinitionsPart);

                ParagraphProperties paragraphProperties = new ParagraphProperties();
                Paragraph paragraph = new Paragraph();
                ParagraphStyleId paragraphStyleHeading;
                Run run = new Run();
                var bookmarkStart = Utilities.GetBookmarkPlace(oDocument, "CONTEUDOPRINCIPAL");
                var hasText = false;
                if (bookmarkStart != null)
                {
                    // The rows are sorted by producer description before the distinct IDs are
                    // taken, so each producer is processed once, in that order.
                    var producerIds = lstInspectionAssetDetails.OrderBy(a => a.ProducerDescription).Select(a => a.ProducerID).Distinct().ToList();
                    foreach (var producerId in producerIds)
                    {
                        // A level-1 heading with the description of the first row for this
                        // producer; the category and brand headings below use level 2 and level 3
                        // the same way.
                        bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(lstInspectionAssetDetails.Where(a => a.ProducerID == producerId).Select(a => a.ProducerDescription).FirstOrDefault(), "1"));
                        foreach (var assetCategoryId in lstInspectionAssetDetails.Where(a => a.ProducerID == producerId).OrderBy(a => a.CategoryDescription).Select(a => a.AssetCategoryID).Distinct().ToList())
                        {

                            bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(lstInspectionAssetDetails.Where(a => a.ProducerID == producerId && a.AssetCategoryID == assetCategoryId).Select(a => a.CategoryDescription).FirstOrDefault(), "2"));
                            foreach (var brandId in lstInspectionAssetDetails.Where(a => a.ProducerID == producerId && a.AssetCategoryID == assetCategoryId).OrderBy(a => a.BrandDescription).Select(a => a.BrandID).Distinct().ToList())
                            {
                                bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(lstInspectionAssetDetails.Where(a => a.ProducerID == producerId && a.AssetCategoryID == assetCategoryId && a.BrandID == brandId).Select(a => a.BrandDescription).FirstOrDefault(), "3"));
                                // All three IDs must match, so an asset row sits under exactly one
                                // producer, category and brand heading.
                                foreach (var asset in lstInspectionAssetDetails.Where(a => a.ProducerID == producerId && a.BrandID == brandId && a.AssetCategoryID == assetCategoryId).OrderBy(a => a.AssetCode).ToList())
                                {
                                    // The asset line joins the description with the non-empty
                                    // optional parts. For example, "Truck" with license "AB-12"
                                    // and certification "Gold" gives "Truck - AB-12 - Gold", and
                                    // with no license it gives "Truck - Gold".
                                    var desc = asset.AssetDescription;
                                    if (!string.IsNullOrEmpty(asset.AssetLicenseNumber))
                                    {
                                        desc += " - " + asset.AssetLicenseNumber;
                                    }
                                    if (!string.IsNullOrEmpty(asset.CertificationLevel))
                                    {
                                        desc += " - " + asset.CertificationLevel;
                                    }
                                    bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(desc, "4"));
                                    // A "Result" styled line with the translated lbl_Result label
                                    // and the asset's result, for example "Result : Approved".
                                    bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(Translation.GetString("lbl_Result", "Result") + " : " + asset.Result, "R"));
                                    foreach (ReportData i in ReportDatasource)
                                    {
                                        // New elements are built for each entry, because an Open
                                        // XML element that already has a parent cannot be appended
                                        // into a second place in the tree.
                                        paragraph = new Paragraph();
                                        run = new Run();
                                        paragraphProperties = new ParagraphProperties();

                                        // Entries of type "L" are section headings, offset by 4 so
                                        // that they nest under the asset line. HeadingLevel 2
                                        // gives "6", so Heading6 is used; HeadingLevel 6 gives
                                        // "10", which GetStyle maps to Normal.
                                        if (i.LevelType == "L")
                                        {
                                            bookmarkStart.Parent.InsertBeforeSelf(AppendParagraph(i.Description, (4 + i.HeadingLevel).ToString()));
                                        }
                                        else
                                        {
                                            // Only answers that were executed for the current
                                            // asset count; an entry with none of these produces no
                                            // paragraph.
                                            var ansCollection = i.Answers.Where(a => a.IsExecuted && a.InspectionAssetID == asset.InspectionAssetID).ToList();
                                            var text = string.Empty;
                                            var percentage = string.Empty;
                                            hasText = false;
                                            foreach (var reportDataAnswers in ansCollection)
                                            {
                                                if (reportDataAnswers == null)
                                                {
                                                    text = string.Empty;
                                                }
                                                else
                                                {
                                                    // hasText starts false for each question and holds
                                                    // what the last answer of this question set it to.
                                                    hasText = reportDataAnswers.IsFreeText;
                                                    if (!hasText)
                                                    {
                                                        // With scoring on, answers "Good" (Scale 4.6) and
                                                        // "Clean" (Scale null) join as "Good [5]/Clean".
                                                        // Math.Round on a decimal rounds halves to even, so
                                                        // 2.5 prints as [2].
                                                        if (this.PrintScore)
                                                        {
                                                            percentage = string.Empty;
                                                            if (reportDataAnswers.Scale != null) 
                                                            {
                                                                percentage = " [" + Math.Round((decimal)reportDataAnswers.Scale).ToString() + "]";
                                                             }
                                                            text = string.IsNullOrEmpty(text)
                                                                       ? reportDataAnswers.Description + percentage
                                                                       : string.Format(
                                                                           "{0}/{1}{2}", text,
                                                                           reportDataAnswers.Description, percentage);
                                                        }
                                                        else
                                                        {
                                                            // Without scoring, the same answers join as
                                                            // "Good/Clean". Free-text answers are never added to
                                                            // this text.
                                                            text = string.IsNullOrEmpty(text)
                                                                       ? reportDataAnswers.Description
                                                                       : string.Format(
                                                                           "{0}/{1}", text,
                                                                           reportDataAnswers.Description);
                                                        }
                                                    }
                                                }
                                            }
                                            // An answer line is written when a choice answer
                                            // produced text, or when the last answer was free
                                            // text. In the second case the line can show the
                                            // question with an empty value after ": ".
                                            if (!string.IsNullOrEmpty(text) || hasText)
                                            {
                                                var levelText = this.GetStyle("N");
                                                paragraphStyleHeading = new ParagraphStyleId() { Val = levelText };
                                                paragraphProperties = new ParagraphProperties();
                                                paragraphProperties.Append(paragraphStyleHeading);
                                                Text prTxt;
                                                // Visible questions are written as "Question:
                                                // answers" within one run. Hidden ones show only the
                                                // answers, indented by five spaces.
                                                if (!i.HideInReport)
                                                {
                                                    prTxt = new Text(i.Description);
                                                    run.Append(prTxt);
                                                    prTxt = new Text(": " + text);
                                                }
                                                else
                                                {
                                                    prTxt = new Text("     " + text);
                                                }
                                                run.Append(prTxt);
                                                paragraph.Append(paragraphProperties);
                                                paragraph.Append(run);
                                                bookmarkStart.Parent.InsertBeforeSelf(paragraph);

                                                // Each observation gets its own Answers-styled
                                                // paragraph, but only when its trimmed text differs
                                                // from the answer's trimmed description. This keeps
                                                // an observation that merely repeats the answer from
                                                // printing twice.
                                                foreach (var reportDataAnswers in ansCollection.Where(a => !string.IsNullOrEmpty(a.Observation)))
                                                {
                                                    if (reportDataAnswers.Observation.Trim() != reportDataAnswers.Description.Trim())
                                                    {
                                                        run = new Run();
                                                        paragraph = new Paragraph();
                                                        paragraphProperties = new ParagraphProperties();
                                                        paragraphStyleHeading = new ParagraphStyleId() { Val = this.GetStyle("A") };

                                                    // With a formula the line reads description, formula
                                                    // and result. For example, "Area", "a*b" and "12"
                                                    // give "Area: a*b = 12"; without a formula it is
                                                    // "Area: 12".
                                                    if (string.IsNullOrEmpty(reportDataAnswers.FormulaDescription))
                                                    {
                                                        prTxt = new Text(string.Concat(reportDataAnswers.Description, ": ", reportDataAnswers.Observation));
                                                    }
                                                    else
                                                    {
                                                        prTxt = new Text(string.Concat(reportDataAnswers.Description, ": ", reportDataAnswers.FormulaDescription, " = ", reportDataAnswers.Observation));
                                                    }

                                                        paragraphProperties.Append(paragraphStyleHeading);
                                                        run.Append(prTxt);
                                                        paragraph.Append(paragraphProperties);
                                                        paragraph.Append(run);
                                                        bookmarkStart.Parent.InsertBeforeSelf(paragraph);
                                                    }
                                                }

                                                foreach (var reportDataAnswers in ansCollection.Where(a => a.DynamicDescription != null))
                                                {
                                                    // A data table with columns but no rows is skipped,
                                                    // so only tables with at least one data row are
                                                    // written.
                                                    if (reportDataAnswers.DynamicDescription.Rows.Count > 0)
                                                    {
                                                        Table tbl = new Table();
                                                        tbl = this.GenerateTable(oDocument, reportDataAnswers.DynamicDescription);
                                                        run = new Run();
                                                        paragraph = new Paragraph();
                                                        // The table is inserted before the bookmark in the
                                                        // same way as the other elements, followed by a
                                                        // paragraph that keeps it apart from the next table.
                                                        bookmarkStart.Parent.InsertBeforeSelf(tbl);
                                                        paragraph.Append(run);
                                                        bookmarkStart.Parent.InsertBeforeSelf(paragraph);
                                                    }
                                                }

                                                // Image placement relative to the bookmark is
                                                // handled by ImagePrinting, one call per answer that
                                                // has images.
                                                foreach (var reportDataAnswers in ansCollection.Where(a => a.Images.Count > 0))
                                                {
                                                    OImage.ImagePrinting(oDocument, bookmarkStart, reportDataAnswers.Images);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The IDs are distinct, so IndexOf gives this producer's position, and the
                        // separator is skipped only after the last producer. With 3 producers, the
                        // third has index 2, and 2 + 1 equals 3, so no break is written.
                        if (producerIds.Count != producerIds.IndexOf(producerId) + 1)
                        {
                            bookmarkStart.Parent.InsertBeforeSelf(new Paragraph(new Run(new Break { Type = BreakValues.Page })));
                            // Deep clones of the first 22 top-level body elements, in document
                            // order, are inserted after the page break, so the next producer
                            // starts with a copy of that opening block.
                            foreach (OpenXmlElement item in oDocument.MainDocumentPart.Document.Body.Elements().Take(22))
                            {
                                OpenXmlElement openXmlElement = item.CloneNode(true);
                                bookmarkStart.Parent.InsertBeforeSelf(openXmlElement);
                            }
                        }
                    }
                }
                // Saving and closing happen inside the using block, after all insertions, whether
                // or not the bookmark was found.
                mainDocumentPart.Document.Save();
                oDocument.Close();
            }
        }

        /// <summary>
        /// Writes a checklist before the bookmark "DOCUMENTDETAILS". A level-1 heading comes first,
        /// then each item becomes an empty Answers paragraph followed by a paragraph holding a
        /// legacy checkbox form field and the item's description. The document is saved only when
        /// the bookmark exists; otherwise the file is left unsaved.
        /// </summary>
        public void GenerateDocumentReport()
        {
            using (WordprocessingDocument oDocument = WordprocessingDocument.Open(this.ReportFile, true))
            {
                string text = string.Empty;
                string levelText = string.Empty;
                bool isText = false;
                MainDocumentPart mainDocumentPart = oDocument.MainDocumentPart;
                Document document = mainDocumentPart.Document;

                StyleSource.GetStylesFromTemplate(mainDocumentPart.StyleDefinitionsPart);

                ParagraphProperties paragraphProperties = new ParagraphProperties();
                Paragraph paragraph = new Paragraph();
                ParagraphStyleId paragraphStyleHeading;
                Run run = new Run();
                var bookmarkStart = Utilities.GetBookmarkPlace(oDocument, "DOCUMENTDETAILS");
                if (bookmarkStart != null)
                {
                    // Heading text and level code for the one heading written ahead of the first
                    // item.
                    text = "Documents to be Presented";
                    levelText = "1";
                    if (this.DocumentPresentDetails != null && this.DocumentPresentDetails.Count > 0)
                    {
                        foreach (var item in this.DocumentPresentDetails)
                        {
                            Paragraph itemParagraph = new Paragraph() { RsidParagraphAddition = "00C5764D", RsidParagraphProperties = "00C5764D", RsidRunAdditionDefault = "00C5764D" };
                            // The item paragraphs use the style ID "Answers" directly, not through
                            // GetStyle, so the template must define a style with that ID.
                            ParagraphProperties itemParagraphProperties = new ParagraphProperties(new ParagraphStyleId() { Val = "Answers" });

                            // isText makes sure the heading is inserted once, before the first
                            // item. The shared paragraph objects from above are used only this one
                            // time, so no element gets a second parent.
                            if (!isText)
                            {
                                run = new Run();
                                var style = this.GetStyle(levelText);
                                paragraphStyleHeading = new ParagraphStyleId() { Val = style };
                                var prTxt = new Text(text);
                                paragraphProperties.Append(paragraphStyleHeading);
                                run.Append(prTxt);
                                paragraph.Append(paragraphProperties);
                                paragraph.Append(run);
                                bookmarkStart.Parent.InsertBeforeSelf(paragraph);
                                isText = true;
                            }

                            Run run1 = new Run();
                            // A legacy form field needs its runs in this order: a begin field
                            // character carrying the form field data, the FORMCHECKBOX field code,
                            // a separate character and an end character. Word shows it as a
                            // checkbox only when that order is kept.
                            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

                            FormFieldData formFieldData1 = new FormFieldData();
                            FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
                            Enabled enabled1 = new Enabled();
                            CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = false };
                            StatusText statusText1 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };
                            CheckBox checkBox1 = new CheckBox();
                            FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "23" };
                            DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;

                            // The checkbox's default state follows isDocumentPresent, so present
                            // documents appear ticked.
                            if (item.isDocumentPresent)
                            {
                                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = true };
                            }
                            else
                            {
                                defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = false };
                            }

                            checkBox1.Append(formFieldSize1);
                            checkBox1.Append(defaultCheckBoxFormFieldState1);

                            formFieldData1.Append(formFieldName1);
                            formFieldData1.Append(enabled1);
                            formFieldData1.Append(calculateOnExit1);
                            formFieldData1.Append(statusText1);
                            formFieldData1.Append(checkBox1);

                            fieldChar1.Append(formFieldData1);

                            run1.Append(fieldChar1);

                            Run run2 = new Run();
                            FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
                            fieldCode1.Text = " FORMCHECKBOX ";

                            run2.Append(fieldCode1);

                            Run run3 = new Run();
                            FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

                            run3.Append(fieldChar2);

                            Run run4 = new Run();
                            FieldChar fieldChar3 = new FieldChar() { FieldCharType = FieldCharValues.End };

                            run4.Append(fieldChar3);

                            // A preserved single space keeps the checkbox apart from the
                            // description text that follows.
                            Run run5 = new Run();
                            Text text1 = new Text() { Space = SpaceProcessingModeValues.Preserve };
                            text1.Text = " ";

                            run5.Append(text1);

                            Run run6 = new Run();

                            Text text2 = new Text();
                            text2.Text = item.DESCRIPTION;

                            run6.Append(text2);
                            itemParagraph.Append(itemParagraphProperties);
                            itemParagraph.Append(run1);
                            itemParagraph.Append(run2);
                            itemParagraph.Append(run3);
                            itemParagraph.Append(run4);
                            itemParagraph.Append(run5);

                            itemParagraph.Append(run6);

                            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "00595F08", RsidParagraphProperties = "00C5764D", RsidRunAdditionDefault = "00595F08" };

                            ParagraphProperties paragraphProperties1 = new ParagraphProperties(new ParagraphStyleId() { Val = "Answers" });

                            paragraph1.Append(paragraphProperties1);

                            // The empty paragraph goes in before the item, so each checkbox line
                            // is preceded by a blank Answers line.
                            bookmarkStart.Parent.InsertBeforeSelf(paragraph1);
                            bookmarkStart.Parent.InsertBeforeSelf(itemParagraph);
                        }
                    }
                    document.Save();
                    oDocument.Close();
                }
            }
        }

        /// <summary>
        /// Converts a DataTable into a Word table styled "DynamicTable", 9500 twentieths of a point
        /// wide. The header row holds the column names and each data row holds the cell values as
        /// text. When the column count exceeds a threshold read from the document, the header row
        /// is made taller and its text runs vertically.
        /// </summary>
        public Table GenerateTable(WordprocessingDocument oDocument, DataTable dataTable)
        {
            // Create an empty table.
            Table table = new Table();

            // Create a TableProperties object and specify its style and width.
            TableProperties tblProp = new TableProperties(
            new TableStyle() { Val = "DynamicTable" },
            new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa });

            // Append the TableProperties object to the empty table.
            tblProp.Append(
                new TableLook() { Val = "04A0" });
            table.Append(tblProp);

            // Create a TableGrid object and specify its column information.  
            TableGrid tg = new TableGrid();
            GridColumn gc = new GridColumn();

            TableRow tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
            TableRowProperties tp = new TableRowProperties();
            TableJustification tj = new TableJustification() { Val = TableRowAlignmentValues.Right };
            tp.Append(tj);

            tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
            tp = new TableRowProperties();

            Paragraph pr;
            TableCell tc;
            TableCellProperties tcp = new TableCellProperties();
            TextDirection td = new TextDirection() { Val = TextDirectionValues.BottomToTopLeftToRight };
            TableCellVerticalAlignment tcv = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            bool isRotate = false;
            // A threshold of 0 turns rotation off. With a threshold of 5, a table with 7 columns
            // gets rotated headers, and one with 5 columns does not.
            int rotateCount = Utilities.GetstrDynamicTableHorizontalColumnCount(oDocument, "DynamicTableHorizontalColumnCount");

            if (dataTable.Columns.Count > rotateCount && rotateCount != 0)
            {
                isRotate = true;
                // The rotated header row is given a fixed height so that vertical column names
                // have room; the property sits in the header row's properties.
                TableRowHeight trh = new TableRowHeight() { Val = 2420 };
                tp.Append(trh);
            }
            foreach (DataColumn dataColumn in dataTable.Columns)
            {
                gc = new GridColumn();
                tg.Append(gc);

                pr = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                tc = new TableCell();
                Run r1 = new Run();
                Text t11 = new Text();
                t11.Text = dataColumn.ColumnName.ToString();

                r1.Append(t11);
                pr.Append(r1);

                // Rotated headers read bottom to top and are centred vertically. Each cell gets
                // new property objects, because one element cannot belong to two cells.
                if (isRotate)
                {
                    tcp = new TableCellProperties();
                    td = new TextDirection() { Val = TextDirectionValues.BottomToTopLeftToRight };
                    tcv = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                    tcp.Append(td);
                    tcp.Append(tcv);
                    tc.Append(tcp);
                }

                tc.Append(pr);
                tr.Append(tc);
            }

            // The row properties are placed before the cells of the header row.
            tr.PrependChild(tp);

            table.Append(tr);

            foreach (System.Data.DataRow drow in dataTable.Rows)
            {
                tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                tp = new TableRowProperties();
                tj = new TableJustification() { Val = TableRowAlignmentValues.Right };
                tp.Append(tj);

                tr = new TableRow() { RsidTableRowAddition = "00296796", RsidTableRowProperties = "00957B38" };
                tp = new TableRowProperties();

                foreach (DataColumn dc in dataTable.Columns)
                {
                    pr = new Paragraph() { RsidParagraphAddition = "00296796", RsidParagraphProperties = "00296796", RsidRunAdditionDefault = "00296796" };
                    tc = new TableCell();
                    Run r2 = new Run();
                    Text t2 = new Text();
                    // Database nulls convert to an empty string here, so empty cells print blank.
                    t2.Text = drow[dc].ToString();
                    r2.Append(t2);
                    pr.Append(r2);
                    tc.Append(pr);
                    tr.Append(tc);
                }
                // Data rows get empty row properties, placed first as for the header, since the
                // schema puts row properties ahead of the cells.
                tr.PrependChild(tp);
                table.Append(tr);
            }

            return table;
        }

        /// <summary>
        /// Maps a level code to a style ID taken from the loaded template styles: "1" to "9" give
        /// the heading styles, "A" gives Answers, "R" gives Result and "N" gives Normal. Any other
        /// code, such as "10", gives Normal. If a lookup throws, the error is logged and the
        /// literal ID "Normal" is returned, so paragraph creation goes on.
        /// </summary>
        private string GetStyle(string levelText)
        {
            try
            {
                string style;
                switch (levelText)
                {
                    case "1":
                        style = StyleDataSource.Heading1.StyleId;
                        break;
                    case "2":
                        style = StyleDataSource.Heading2.StyleId;
                        break;
                    case "3":
                        style = StyleDataSource.Heading3.StyleId;
                        break;
                    case "4":
                        style = StyleDataSource.Heading4.StyleId;
                        break;
                    case "5":
                        style = StyleDataSource.Heading5.StyleId;
                        break;
                    case "6":
                        style = StyleDataSource.Heading6.StyleId;
                        break;
                    case "7":
                        style = StyleDataSource.Heading7.StyleId;
                        break;
                    case "8":
                        style = StyleDataSource.Heading8.StyleId;
                        break;
                    case "9":
                        style = StyleDataSource.Heading9.StyleId;
                        break;
                    case "A":
                        style = StyleDataSource.Answers.StyleId;
                        break;
                    case "N":
                        style = StyleDataSource.Normal.StyleId;
                        break;
                    case "R":
                        style = StyleDataSource.Result.StyleId;
                        break;
                    default:
                        style = StyleDataSource.Normal.StyleId;
                        break;
                }
                return style;
            }
            catch (Exception ex)
            {
                WELMERIA.Utilities.Logger.ErrorLog(ex);
                return "Normal";
            }
        }

        /// <summary>
        /// Builds a single-run paragraph with the style of the given level code, but does not
        /// insert it; the caller places it in front of the bookmark. A null description gives a run
        /// with empty text.
        /// </summary>
        private Paragraph AppendParagraph(string description, string headingLevel)
        {
            Paragraph paragraph = new Paragraph();
            Run run = new Run();
            var levelText = this.GetStyle(headingLevel);
            ParagraphProperties paragraphProperties = new ParagraphProperties();
            ParagraphStyleId paragraphStyleHeading = new ParagraphStyleId() { Val = levelText };
            Text prTxt = new Text(description);
            paragraphProperties.Append(paragraphStyleHeading);
            run.Append(prTxt);
            paragraph.Append(paragraphProperties);
            paragraph.Append(run);
            return paragraph;
        }

        #endregion
    }
}
