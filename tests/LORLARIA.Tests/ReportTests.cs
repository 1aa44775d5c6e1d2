/*
 * Exercises the report builders against small Word and PDF files built on the spot, then reads the
 * output back through the Open XML SDK or iTextSharp and compares text, element order and schema
 * placement. Many tests first point the static StyleDataSource.Styles, and for the element table
 * the static ReportDataSources lists, at data they have just made. Each test sets that shared
 * state itself before calling in, so no test relies on another's leftovers. File-based tests work
 * in a fresh temp folder from TempFolder and delete it in finally. Tests that need the
 * DocumentFileLocation setting build a host in a second application domain whose configuration
 * carries it, call it across the domain boundary, then unload that domain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport;
using LORLARIA.WordReport.DataSource;
using Placeholders = WELMERIA.MSWord.Placeholders;
using PlaceholdersParam = WELMERIA.MSWord.PlaceholdersParam;
using StyleDataSource = WELMERIA.MSWord.StyleDataSource;
using Xunit;
using Pdf = iTextSharp.text;
using iTextSharp.text.pdf;
using LORLARIA.WordReport.Customer.Garteto;
using InspectionType = LORLARIA.WordReport.SPFT.InspectionType;

namespace LORLARIA.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Record type for the auto table; the expected rows put Item before Count, matching the
        /// order of the two caption entries.
        /// </summary>
        public class Finding
        {
            public string Item { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Builds a one-paragraph document whose bookmark marks where the table goes, with a
        /// TableGrid table style and a TableHeader paragraph style whose Arial font and zero
        /// after-spacing the generated rows are expected to pick up.
        /// </summary>
        [Fact]
        public void AutoTableInsertsTitleCaptionsAndOneRowPerRecordAtTheBookmark()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                // The BookmarkStart object itself is handed to the builder, and the asserted table
                // position is relative to the paragraph holding it.
                var bookmark = new BookmarkStart { Name = "Findings", Id = "1" };
                main.Document = new Document(new Body(new Paragraph(bookmark)));
                var styles = main.AddNewPart<StyleDefinitionsPart>();
                styles.Styles = new Styles(
                    new Style { Type = StyleValues.Table, StyleId = "TableGrid" },
                    new Style(new StyleParagraphProperties(new SpacingBetweenLines { After = "0" }), new StyleRunProperties(new RunFonts { Ascii = "Arial", HighAnsi = "Arial" })) { Type = StyleValues.Paragraph, StyleId = "TableHeader", CustomStyle = true });
                // Static: it stays set after this test, and later tests overwrite it before their
                // own builder calls.
                StyleDataSource.Styles = styles;

                // One general entry gives the title row; each caption entry gives one column's
                // heading, width and alignment, in column order.
                var general = new List<AutoTableGenerationProperties> { new AutoTableGenerationProperties { TableCaption = "Findings" } };
                var captions = new List<AutoTableGenerationProperties>
                {
                    new AutoTableGenerationProperties { TableColoumnsCaption = "Item", TableColoumnsWidth = "5000", TableDetailsAlign = "Left" },
                    new AutoTableGenerationProperties { TableColoumnsCaption = "Count", TableColoumnsWidth = "4500", TableDetailsAlign = "Right" },
                };
                // Two records, so the expected table is 1 title row + 1 caption row + 2 record
                // rows = 4 rows; the int Count reads back as plain text, 2 and 5.
                var records = new[] { new Finding { Item = "Door", Count = 2 }, new Finding { Item = "Lift", Count = 5 } };

                AutoTableGeneration.AutoTablePrintingListToWordReport(bookmark, general, captions, records);

                // Single() also checks that exactly one table was made, and Trim() drops any
                // padding around each cell's text.
                var table = main.Document.Body.Descendants<Table>().Single();
                var rows = table.Elements<TableRow>().Select(r => r.Elements<TableCell>().Select(c => c.InnerText.Trim()).ToList()).ToList();
                Assert.Equal(4, rows.Count);
                Assert.Equal(new[] { "Findings" }, rows[0]);
                Assert.Equal(new[] { "Item", "Count" }, rows[1]);
                Assert.Equal(new[] { "Door", "2" }, rows[2]);
                Assert.Equal(new[] { "Lift", "5" }, rows[3]);
                // Assert.All passes on an empty set, so this only checks that every TableStyle
                // present names TableGrid, not that one exists.
                Assert.All(table.Descendants<TableStyle>(), s => Assert.Equal("TableGrid", s.Val.Value));
                // Row 3, column 1 is the Lift count cell, whose caption entry asked for Right
                // alignment; its first Justification is expected to carry that value.
                var rightCell = table.Elements<TableRow>().ElementAt(3).Elements<TableCell>().ElementAt(1);
                Assert.Equal(JustificationValues.Right, rightCell.Descendants<Justification>().First().Val.Value);
                // The title row's first RunFonts is expected to carry the TableHeader style's
                // Arial font.
                Assert.Equal("Arial", table.Elements<TableRow>().First().Descendants<RunFonts>().First().Ascii.Value);
                // The header style's spacing goes before the paragraph mark's run properties.
                Assert.IsType<ParagraphMarkRunProperties>(table.Elements<TableRow>().ElementAt(1).Descendants<ParagraphProperties>().First().LastChild);
                // The table goes before the bookmark's paragraph.
                Assert.Same(main.Document.Body.FirstChild, table);
                // A copy of the header style, which sets no justification, carries none.
                Assert.Null(StyleDataSource.Copy(StyleDataSource.TableHeader).StyleParagraphProperties.Justification);
            }
        }
    
        [Fact]
        public void ElementTableFillsTheElementsClassificationIntoTheControlTitledByItsTag()
        {
            // The static lists set here are the element table's input: one element with service,
            // zone and element ids all 1, and five classifications whose descriptions run from
            // Class 1 to Class 5.
            ReportDataSources.ElementTableGeneration_AllElements = new List<BLGetElementsForMappping>
            {
                new BLGetElementsForMappping { dbServiceId = 1, dbService = "S", dbZonaId = 1, dbZona = "Roof", dbElementID = 1, dbElementDescription = "Wall", dbDiagniosticoType = "C" },
            };
            ReportDataSources.ReportGeneration_MastClassification = Enumerable.Range(1, 5).Select(i => new BLMastClassification { ClassificationId = i, Description = "Class " + i }).ToList();
            // Runs twice, with ratings 5 and 1, so a result taken from the wrong rating or from
            // both together could not pass; each pass replaces the classification list and builds
            // a fresh document.
            foreach (int rating in new[] { 5, 1 })
            {
                ReportDataSources.ElementTableGeneration_ElementClassification = new List<ElementDetails>
                {
                    new ElementDetails { dbServiceId = 1, dbZonaId = 1, dbElementId = 1, dbRating = rating },
                };
                using (var stream = new MemoryStream())
                using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
                {
                    var main = document.AddMainDocumentPart();
                    // The control's alias and tag both read ER_SWall, which ends with the service
                    // name S and the element description Wall of the one element above; its
                    // starting text is a single question mark.
                    var field = new SdtRun(new SdtProperties(new SdtAlias { Val = "ER_SWall" }, new Tag { Val = "ER_SWall" }), new SdtContentRun(new Run(new Text("?"))));
                    // The ELEMENT bookmark paragraph comes first and the control's paragraph last,
                    // so the asserted body order shows the inserted parts landing between them.
                    main.Document = new Document(new Body(Bookmark("ELEMENT"), new Paragraph(field)));

                    ElementTableGeneration.GenerateELEMENTTable(1, 1, 0, 1, document);

                    // Each report classifies by its own rating, not by the average 3 of both.
                    Assert.Equal("Class " + rating, field.InnerText);
                    // The value replaces the starting run rather than being added beside it,
                    // leaving one Run in the control's content.
                    Assert.IsType<Run>(field.SdtContentRun.Single());
                    // Headings, the element table and the legend table each sit in the body after the bookmark's paragraph.
                    Assert.Equal(new[] { "p", "sdt", "sdt", "tbl", "p", "tbl", "p", "p" }, main.Document.Body.ChildElements.Select(e => e.LocalName));
                    // Each cell's paragraph leads with its own properties.
                    Assert.All(main.Document.Body.Elements<Table>().First().Descendants<Paragraph>(), p => Assert.IsType<ParagraphProperties>(p.FirstChild));
                }
            }
        }

        /// <summary>
        /// Three controls, each matched by name: a run control with both alias and tag and starting
        /// text, a run control with only a tag and no content, and a block control with only a tag
        /// holding an empty paragraph.
        /// </summary>
        [Fact]
        public void ContentControlsTakeTheirValuesInTheRunControlTitledByTheTagOrElseAsAParagraph()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                var field = new SdtRun(new SdtProperties(new SdtAlias { Val = "Client" }, new Tag { Val = "Client" }), new SdtContentRun(new Run(new Text("Click here"))));
                var untitled = new SdtRun(new SdtProperties(new Tag { Val = "Code" }), new SdtContentRun());
                var block = new SdtBlock(new SdtProperties(new Tag { Val = "Site" }), new SdtContentBlock(new Paragraph()));
                main.Document = new Document(new Body(new Paragraph(field, untitled), block));
                var styles = main.AddNewPart<StyleDefinitionsPart>();
                // A default Normal paragraph style is the only style given, and the shared
                // StyleDataSource is pointed at it before values are written.
                styles.Styles = new Styles(new Style { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true });
                StyleDataSource.Styles = styles;

                new WELMERIA.MSWord.ContentControls().FindAndUpdateContentControlValue(document, new List<WELMERIA.MSWord.ContentControlDataSource>
                {
                    new WELMERIA.MSWord.ContentControlDataSource { Name = "Client", Value = "Acme" },
                    new WELMERIA.MSWord.ContentControlDataSource { Name = "Site", Value = "North" },
                    new WELMERIA.MSWord.ContentControlDataSource { Name = "Code", Value = "c-1" },
                });

                // The titled run control's value replaces its text; the others get a paragraph or its run.
                Assert.Equal("Acme", field.InnerText);
                // The controls without an alias are expected in upper case, c-1 reading back as
                // C-1 and North as NORTH, while the titled control keeps its value's case.
                Assert.Equal("C-1", untitled.InnerText);
                Assert.Equal("NORTH", block.InnerText);
                // Each value's style sits where its run or paragraph takes it.
                Assert.Empty(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(document.Clone()).Select(e => e.Path.XPath));
            }
        }

        /// <summary>
        /// Prints the elevator calculation table for one default execution record at a bare run,
        /// then checks each cell's property layout against the schema.
        /// </summary>
        [Fact]
        public void ElevatorCalculationTableCellsLeadWithTheirOwnCellPropertiesAndWidths()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                var marker = new Run();
                main.Document = new Document(new Body(new Paragraph(marker)));
                var styles = main.AddNewPart<StyleDefinitionsPart>();
                styles.Styles = new Styles(new Style { Type = StyleValues.Table, StyleId = "TableGrid" });
                StyleDataSource.Styles = styles;

                RptGenerationElevator.CheckListExecutionCalculationPrinting(marker, new List<BLCheckListExecution> { new BLCheckListExecution() }, "G1", "Results");

                var table = main.Document.Body.Elements<Table>().Single();
                Assert.Single(table.Elements<TableProperties>());
                var cells = table.Descendants<TableCell>().ToList();
                // One default record is expected to yield 15 cells in all; the last two, at
                // indexes 13 and 14, carry widths 1500 and 700.
                Assert.Equal(15, cells.Count);
                Assert.All(cells, c => Assert.IsType<TableCellProperties>(c.FirstChild));
                // Concat joins two checks into one set that has to be empty: any tblPr anywhere
                // inside the cell, and any tcPr nested directly in the cell's own tcPr.
                Assert.All(cells, c => Assert.Empty(c.Descendants<TableProperties>().Concat<OpenXmlElement>(c.TableCellProperties.Elements<TableCellProperties>())));
                Assert.Equal(new[] { "1500", "700" }, cells.Skip(13).Select(c => c.TableCellProperties.TableCellWidth.Width.Value));
                Assert.Empty(cells.SelectMany(c => c.TableCellProperties.Elements<TableStyle>()));
            }
        }

        /// <summary>
        /// Three builders from different report variants write at the same marker run; the test
        /// then checks that each resulting table keeps its style in its own tblPr and that no
        /// validation error points at a cell's properties.
        /// </summary>
        [Fact]
        public void CalculationAndScenarioTablesKeepTheirStyleInTheTableAndValidCellProperties()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var marker = MarkedBody(document);
                var scenarios = new List<BLExecutionResultView> { new BLExecutionResultView { dbObserDescription = "Leak", dbObservation = "Seal" } };

                RptGenerationDefault.CheckListExecutionCalculationPrinting(marker, new List<BLCheckListExecution> { new BLCheckListExecution() }, "G1", "Results");
                RptGenerationCM.CheckListExecutionCheckListResultViewObs(marker, scenarios);
                RptGenerationElevator.CheckListExecutionCheckListResultViewObs(marker, scenarios);

                // Tables of two or fewer cells are filtered out, leaving the three main tables,
                // each of which is expected to have more than two cells.
                var tables = document.MainDocumentPart.Document.Body.Elements<Table>().Where(t => t.Descendants<TableCell>().Count() > 2).ToList();
                Assert.Equal(3, tables.Count);
                Assert.All(tables, t => Assert.Equal("TableGrid", t.GetFirstChild<TableProperties>().TableStyle.Val.Value));
                // An error path ending in /w:tcPr[1] would be a cell's first properties element
                // failing the schema; other validation errors are not checked here.
                Assert.DoesNotContain(new DocumentFormat.OpenXml.Validation.OpenXmlValidator().Validate(document), e => e.Path.XPath.EndsWith("/w:tcPr[1]"));
            }
        }

        /// <summary>
        /// Gives document a body of one paragraph holding the returned run, and loads its styles
        /// (Normal, TableGrid and those given) into StyleDataSource.
        /// </summary>
        private static Run MarkedBody(WordprocessingDocument document, params Style[] styles)
        {
            var main = document.AddMainDocumentPart();
            var marker = new Run();
            main.Document = new Document(new Body(new Paragraph(marker)));
            // Normal is the default paragraph style and TableGrid the table style; any extra
            // styles are appended after them, so a test can add a TableHeader style of its own.
            main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(new[] { new Style { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true }, new Style { Type = StyleValues.Table, StyleId = "TableGrid" } }.Concat(styles));
            // The shared static is repointed on every call, so each test's builders see only that
            // test's styles.
            StyleDataSource.Styles = main.StyleDefinitionsPart;
            return marker;
        }

        [Fact]
        public void ObservationTablesWithoutHeadingsKeepARowPerRowNumber()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var marker = MarkedBody(document);
                // The row number is the digit in each text's first character: 1a and 1b get row 1
                // and 2c gets row 2, so two data rows are expected.
                var observations = new[] { "1a", "1b", "2c" }.Select(o => new BlExeObservation { dbRowNumber = o[0] - '0', dbObservationText = o }).ToList();
                // One answer set with an empty caption and an empty header list, the no-headings
                // case the test name describes; only the observation set carries data.
                var answers = new List<BLAnswerSet> { new BLAnswerSet { dbQuestionCaption = "", LstObservationHeader = new List<BlExeObservation>(), LstObservationSet = observations } };

                RptGenerationCM.CheckListExecutionMultipleObservationPrinting(marker, answers, "");
                RptGeneration.CheckListExecutionMultipleObservationPrinting(marker, answers, "");

                var tables = Tables(document.MainDocumentPart.Document.Body);
                Assert.Equal(2, tables.Count);
                // Skip(1) passes over each table's first row; each remaining row's cells are
                // joined, so 1a1b shows that both row-1 observations share one row while 2c has
                // its own.
                Assert.All(tables, t => Assert.Equal(new[] { "1a1b", "2c" }, t.Skip(1).Select(r => string.Join("", r))));
            }
        }

        [Fact]
        public void ChecklistTablesAreBodyTablesWithTheirPartsInSchemaPlaces()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                var marker = MarkedBody(document);
                // Two risk records on scale 1 with counts 2 and 1, used by all three pyramid
                // builders.
                var risks = new[] { 2, 1 }.Select(n => new BLCheckListExecution { dbScale = 1, dbRiskCount = n, dbScaleDescription = "Scale" }).ToList();

                RptGeneration.CheckListExecutionDrawPramid(marker, risks);
                RptGenerationCM.CheckListExecutionDrawPramid(marker, risks);
                RptGenerationElevator.CheckListExecutionDrawPramid(marker, risks);
                RptGenerationDefault.CalculationHeaderDescriptionValue(marker, new List<BLExecutionResultHeader>());
                RptGenerationQuali.CalculationHeaderDescriptionValue(marker, new List<BLExecutionResultHeader>());
                RptGenerationElevator.CheckListExecutionCalculationPrinting(marker, new List<BLCheckListExecution> { new BLCheckListExecution() }, "G1", "Results");
                RptGenerationQuali.CheckListExecutionCorrectiveList(document, marker, new List<BLCorrectiveActions> { new BLCorrectiveActions { dbCorrectiveDescription = "Fix" } }, new List<BLAnswerSet>(), "2024", "G1");

                var body = document.MainDocumentPart.Document.Body;
                var tables = body.Descendants<Table>().ToList();
                // Seven builder calls and seven tables in all; the first three, from the pyramid
                // builders, are checked for TableStyle first in tblPr and tcPr first in the first
                // cell.
                Assert.Equal(7, tables.Count);
                // A paragraph inside a paragraph would be invalid nesting; each table is also
                // expected straight under the body rather than inside a run or paragraph.
                Assert.DoesNotContain(body.Descendants<Paragraph>(), p => p.Parent is Paragraph);
                Assert.All(tables, t => Assert.IsType<Body>(t.Parent));
                Assert.All(tables.Take(3), t => Assert.IsType<TableStyle>(t.GetFirstChild<TableProperties>().FirstChild));
                Assert.All(tables.Take(3), t => Assert.IsType<TableCellProperties>(t.Descendants<TableCell>().First().FirstChild));
                // For the remaining tables the border children are expected in the schema's order
                // (top, left, bottom, right, insideH, insideV) with no others.
                Assert.All(tables.Skip(3), t => Assert.Equal(new[] { "top", "left", "bottom", "right", "insideH", "insideV" }, t.GetFirstChild<TableProperties>().TableBorders.ChildElements.Select(e => e.LocalName)));
            }
        }

        [Fact]
        public void ChecklistCheckBoxesAndHeadersKeepTheirPropertiesInSchemaOrder()
        {
            // PrintCheckBox returns an element, so the four variants are called without any
            // document.
            var boxes = new[] { RptGeneration.PrintCheckBox("A", true), RptGenerationCM.PrintCheckBox("B", false), RptGenerationEaps.PrintCheckBox("C", true), RptGenerationElevator.PrintCheckBox("D", false) };

            // The schema takes a fixed size or auto-size, not both.
            Assert.All(boxes, b => Assert.Equal(new[] { "size", "default" }, b.Descendants<CheckBox>().Single().ChildElements.Select(e => e.LocalName)));

            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
            {
                // The TableHeader paragraph style here sets only a colour and a font size in its
                // run properties.
                MarkedBody(document, new Style(new StyleRunProperties(new Color { Val = "112233" }, new FontSize { Val = "18" })) { Type = StyleValues.Paragraph, StyleId = "TableHeader" });

                var header = RptGenerationElevator.getTextObsHeader("Head").Descendants<Run>().Single();
                // Bold, colour and size are expected in the schema's order b, color, sz, with
                // nothing else in the run properties.
                Assert.Equal(new[] { "b", "color", "sz" }, header.RunProperties.ChildElements.Select(e => e.LocalName));
            }
        }

        /// <summary>
        /// Writes a PDF of the given number of pages at folder plus name, each page holding the
        /// text "name page n" with n counted from 1, and returns the path.
        /// </summary>
        private static string WritePdf(string folder, string name, int pages)
        {
            string path = Path.Combine(folder, name);
            var document = new Pdf.Document();
            using (var stream = new FileStream(path, FileMode.Create))
            {
                // GetInstance ties a writer to the document and stream; Open and Add write through
                // it.
                PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int i = 0; i < pages; i++)
                {
                    // In iTextSharp, NewPage on a still-empty page adds no blank page, so the file
                    // ends up with exactly pages pages.
                    document.NewPage();
                    document.Add(new Pdf.Paragraph(name + " page " + (i + 1)));
                }
                // Close finishes writing the PDF before the using block disposes the stream.
                document.Close();
            }
            return path;
        }

        [Fact]
        public void CertificatePdfsAreMergedInOrderIntoOneProtectedFile()
        {
            // A random name under the temp path, ending in a separator so that StartsWith on the
            // merged path checks that it sits inside this folder.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            try
            {
                // The annex PDF is written but not listed itself; only its .docx name is given
                // below.
                WritePdf(folder, "annex.pdf", 1);
                // A Word report's name stands for the PDF converted beside it.
                var files = new[] { WritePdf(folder, "report.pdf", 2), Path.Combine(folder, "annex.docx") };

                string merged = new WelmeriaPDFGenerate().CombineMultiplePDFsToTemp(files, folder, false);

                Assert.StartsWith(folder, merged);
                // A static iTextSharp switch shared by the whole process, set to false before the
                // encrypted result is opened.
                PdfReader.AllowOpenWithFullPermissions = false;
                using (var reader = new PdfReader(merged))
                {
                    // Two report pages plus one annex page make 3, with the report's second page
                    // at 2 and the annex page at 3, so the listed order is kept.
                    Assert.Equal(3, reader.NumberOfPages);
                    // GetPageContent gives the page's raw content stream, in which the paragraph
                    // text appears as ASCII, so a substring search finds it.
                    Assert.Contains("report.pdf page 2", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(2)));
                    Assert.Contains("annex.pdf page 1", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(3)));
                    Assert.True(reader.IsEncrypted());
                }
            }
            finally
            {
                // The recursive delete removes the written PDFs and the merged file even when an
                // assertion has failed.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TemplatePlaceholdersAreFilledInTheBodyHeaderAndCustomTables()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                // Seven body paragraphs, each aimed at one case: a plain value, a blank value, a
                // table cell, two-digit cell indexes, a placeholder split across runs, a picture
                // table, and a list placeholder sharing a paragraph with a plain one.
                main.Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Client: [#ClientName#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                    new Paragraph(new Run(new Text("Remarks: [#Remarks#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                    new Paragraph(new Run(new Text("[#CustomTable01#]"))),
                    new Paragraph(new Run(new Text("[#CustomTableWide1_10#] [#CustomTableWide11_0#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                    // Word split this placeholder across two runs.
                    new Paragraph(new Run(new Text("Site: [#Client")), new Run(new Text("Name#]"))),
                    new Paragraph(new Run(new Text("[#Photos#]"))),
                    new Paragraph(new Run(new Text("Ref [#string[]Refs#] for [#ClientName#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve }))));
                main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles();
                var header = main.AddNewPart<HeaderPart>();
                header.Header = new Header(new Paragraph(new Run(new Text("Code [#ReportCode#] of [#ClientName#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));
                var footer = main.AddNewPart<FooterPart>();
                footer.Footer = new Footer(new Paragraph(new Run(new Text("Code [#ReportCode#].") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })));

                // Two columns and one row holding x and an empty string; [#CustomTable01#] names
                // row 0, column 1, so its empty value takes the default.
                var table = new DataTable();
                table.Columns.Add("A");
                table.Columns.Add("B");
                table.Rows.Add("x", "");
                var wide = new DataTable();
                // 11 columns and 12 rows so that both indexes reach 10 or more; each cell's value
                // names its own row and column as r{row}c{col}, so the expected text shows which
                // cell filled each name.
                for (int j = 0; j < 11; j++) wide.Columns.Add("C" + j);
                for (int i = 0; i < 12; i++) wide.Rows.Add(Enumerable.Range(0, 11).Select(j => (object)("r" + i + "c" + j)).ToArray());
                var placeholders = new Placeholders();
                // The list value A1#B2 holds two items separated by #, and the expected output has
                // one paragraph for A1 and one for B2.
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#string[]Refs#]", Text = "A1#B2" });
                // The ampersand is an XML-special character; the assertions expect it back
                // unchanged in both the body and the header.
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#ClientName#]", Text = "Acme & Sons" });
                // A single space, which the expected output treats like an empty value by printing
                // the default.
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#Remarks#]", Text = " " });
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#ReportCode#]", Text = "R-7" });
                // [#CustomTable is a leading part of [#CustomTableWide, yet the expected wide
                // cells still come from the wide table.
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#CustomTable#]", IsTable = true, Table = table });
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#CustomTableWide#]", IsTable = true, Table = wide });
                var photos = new DataTable();
                photos.Columns.Add("Item");
                // A column named IMG_1 holding a file name that isn't on disk; the expected result
                // still puts a nested table in that cell.
                photos.Columns.Add("IMG_1");
                photos.Rows.Add("Door", "missing.jpg");
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#Photos#]", IsTable = true, Table = photos });

                // The second argument is the default text that empty values print.
                placeholders.UpdateValues(document, "-");

                // Top-level paragraphs only: the photo paragraph gives way to a table, so the
                // seven original paragraphs leave 5 kept ones plus the two list copies.
                var texts = main.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToList();
                Assert.Equal("Client: Acme & Sons", texts[0]);
                // An empty value prints the default.
                Assert.Equal("Remarks: -", texts[1]);
                // A custom table's cells become placeholders named by row and column.
                Assert.Equal("-", texts[2]);
                // Where both indexes reach two digits, row 1 column 10 and row 11 column 0 keep their own names.
                Assert.Equal("r1c10 r11c0", texts[3]);
                // A placeholder the raw XML doesn't hold whole is left, and its paragraph kept.
                Assert.Equal("Site: [#ClientName#]", texts[4]);
                // A list placeholder gives a copy of its paragraph per item, with the paragraph's other placeholders filled.
                Assert.Equal(new[] { "Ref A1 for Acme & Sons", "Ref B2 for Acme & Sons" }, texts.Skip(5));
                // Header and footer text around a placeholder is kept; a value also filled in the body shows as given.
                Assert.Equal("Code R-7 of Acme & Sons", header.Header.InnerText);
                // The footer has only the report code, and the trailing period after the value
                // survives.
                Assert.Equal("Code R-7.", footer.Footer.InnerText);
                // A table placeholder's picture column gets a table of its own in the cell, not in the cell's paragraph.
                Assert.Equal("tc", main.Document.Body.Elements<Table>().Single().Descendants<Table>().Single().Parent.LocalName);
            }
        }

        /// <summary>
        /// Makes a new, empty folder with a random name under the temp path; the trailing separator
        /// lets callers build file paths with plain string concatenation.
        /// </summary>
        internal static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A new application domain whose configuration is the tests' own with DocumentFileLocation
        /// set to folder (the setting can't be changed at run time), and in it a new T.
        /// </summary>
        internal static T InDomainWithDocumentFileLocation<T>(string folder, out AppDomain domain) where T : MarshalByRefObject
        {
            // The folder serves both as the setting's value and as the place where the copied
            // configuration file is written.
            return InDomainWithSetting<T>("DocumentFileLocation", folder, folder, out domain);
        }

        /// <summary>
        /// A new application domain whose configuration, written in folder, is the tests' own with
        /// the app setting key set to value, and in it a new T.
        /// </summary>
        internal static T InDomainWithSetting<T>(string key, string value, string folder, out AppDomain domain) where T : MarshalByRefObject
        {
            // Reads the running domain's configuration file so the copy keeps every existing
            // setting; the file needs an appSettings element to add to.
            var config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            config.Root.Element("appSettings").Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
            // The copy goes into folder, so it is removed when the test deletes that folder.
            config.Save(folder + "host.config");
            // The domain is named after T and shares this domain's base directory, so the same
            // assemblies load; only its configuration file differs.
            domain = AppDomain.CreateDomain(typeof(T).Name, null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = folder + "host.config" });
            // Creates T inside the new domain; because T derives from MarshalByRefObject the
            // caller gets a proxy, and every call on it runs in that domain under its
            // configuration.
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        private static Paragraph P(string text)
        {
            // Space is preserved so that leading and trailing spaces in the text are kept in the
            // saved XML.
            return new Paragraph(new Run(new Text(text) { Space = SpaceProcessingModeValues.Preserve }));
        }

        private static Paragraph Bookmark(string name)
        {
            // Start and end share id 9, so the bookmark opens and closes within its own paragraph,
            // which holds no text.
            return new Paragraph(new BookmarkStart { Name = name, Id = "9" }, new BookmarkEnd { Id = "9" });
        }

        /// <summary>A Word file (document or template) with the report styles and the given body.</summary>
        private static string MakeWordFile(string path, WordprocessingDocumentType type, params OpenXmlElement[] body)
        {
            // The package is saved when the using block disposes it, so the file is complete
            // before its path is returned.
            using (var document = WordprocessingDocument.Create(path, type))
            {
                var main = document.AddMainDocumentPart();
                main.Document = new Document(new Body(body));
                main.AddNewPart<DocumentSettingsPart>().Settings = new Settings();
                // Paragraph styles for the builders to name, with Normal the only default;
                // Heading1 and Answers appear in the checklist test's expected output.
                main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(new[] { "Normal", "Heading1", "Heading2", "Answers", "Result" }
                    .Select(id => new Style { Type = StyleValues.Paragraph, StyleId = id, Default = id == "Normal" }));
            }
            return path;
        }

        private static List<string> BodyTexts(string path)
        {
            // Opened read-only; only paragraphs directly under the body are read, so text inside
            // tables is not in the list.
            using (var document = WordprocessingDocument.Open(path, false))
            {
                return document.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToList();
            }
        }

        /// <summary>The cells' text of each table, found by name: a table put in a run reads back as unknown elements.</summary>
        private static List<List<List<string>>> Tables(OpenXmlElement body)
        {
            // Descendants also yields nested tables, each of which gets its own entry after its
            // outer table; an outer cell's InnerText also contains any nested table's text.
            return body.Descendants().Where(t => t.LocalName == "tbl").Select(t => t.ChildElements.Where(r => r.LocalName == "tr")
                .Select(r => r.ChildElements.Where(c => c.LocalName == "tc").Select(c => c.InnerText).ToList()).ToList()).ToList();
        }

        private static ReportDataAnswers Answer(string text, bool executed, decimal? scale = null, string observation = null, long asset = 0)
        {
            // Images always gets an empty dictionary rather than null; scale, observation and
            // asset id default to null, null and 0.
            return new ReportDataAnswers { Description = text, IsExecuted = executed, Scale = scale, Observation = observation, InspectionAssetID = asset, Images = new Dictionary<string, string>() };
        }

        private static ReportData Question(string text, params ReportDataAnswers[] answers)
        {
            // In these tests' data, level type Q marks a question, while L together with
            // HeadingLevel marks a heading entry.
            return new ReportData { LevelType = "Q", Description = text, Answers = answers.ToList() };
        }

        [Fact]
        public void DotxTemplateBecomesADocumentThatKeepsItsTextAndNamesItsTemplate()
        {
            string folder = TempFolder();
            try
            {
                // A template with one placeholder paragraph, which the conversion is expected to
                // leave as text.
                string template = MakeWordFile(folder + "letter.dotx", WordprocessingDocumentType.Template, P("Dear [#Name#]"), P("Regards"));

                TemplateConverter.ConvertDOTXtoDOCX.Convert(template, folder + "letter.docx");

                using (var document = WordprocessingDocument.Open(folder + "letter.docx", false))
                {
                    Assert.Equal(WordprocessingDocumentType.Document, document.DocumentType);
                    Assert.Equal(new[] { "Dear [#Name#]", "Regards" }, document.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.InnerText));
                    // The converted document's settings part is expected to hold exactly one
                    // external link, of the attachedTemplate type, pointing at the template's
                    // absolute path.
                    var link = document.MainDocumentPart.DocumentSettingsPart.ExternalRelationships.Single();
                    Assert.EndsWith("/attachedTemplate", link.RelationshipType);
                    Assert.Equal(new Uri(template), link.Uri);
                }
                // The source file is still a template afterwards, so the conversion writes its
                // output to a separate file.
                using (var document = WordprocessingDocument.Open(template, false))
                {
                    Assert.Equal(WordprocessingDocumentType.Template, document.DocumentType);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TicketPlaceholdersAreWrittenIntoTheDocxAndIntoThePdf()
        {
            string folder = TempFolder();
            try
            {
                var results = new Dictionary<string, string>();
                // Same content and data for each output format, each written to its own file named
                // after the format.
                foreach (string format in new[] { "DOCX", "PDF" })
                {
                    string file = MakeWordFile(folder + format + ".docx", WordprocessingDocumentType.Document, P("Client: [#ClientName#]"), P("Ticket [#TicketNo#][#Unknown#]"));
                    var data = new List<PlaceholdersParam>
                    {
                        new PlaceholdersParam { Name = "[#ClientName#]", Text = "Acme" },
                        new PlaceholdersParam { Name = "[#TicketNo#]", Text = "T-42" },
                    };
                    // Only the file, the placeholder list and the format vary between the two
                    // runs; the other arguments are the same each time.
                    results[format] = new CH.Business.SPFTReportGeneration().GenerateTicket(1, 2, file, 3, data, format, 0, 0);
                }

                // For DOCX the filled file is returned at the path it was given.
                Assert.Equal(folder + "DOCX.docx", results["DOCX"]);
                // A placeholder without a value gets the default, here empty.
                Assert.Equal(new[] { "Client: Acme", "Ticket T-42" }, BodyTexts(results["DOCX"]));
                // For PDF the returned path is a .pdf with the same name beside the .docx.
                Assert.Equal(folder + "PDF.pdf", results["PDF"]);
                using (var reader = new PdfReader(results["PDF"]))
                {
                    string page = System.Text.Encoding.ASCII.GetString(reader.GetPageContent(1));
                    // Literal strings in a PDF content stream are written in parentheses, so each
                    // check matches a whole line of text as drawn.
                    Assert.Contains("(Client: Acme)", page);
                    Assert.Contains("(Ticket T-42)", page);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SpftReportInsertsTheResultsTableBeforeGivingTheOtherPlaceholdersTheDefault()
        {
            string folder = TempFolder();
            try
            {
                string file = MakeWordFile(folder + "report.docx", WordprocessingDocumentType.Document, P("Site [#Site#]"), P("[#tinspectionresults#]"), P("Inspector [#Inspector#]"));
                // Only [#Site#] is given a value; [#Inspector#] has none, and the results
                // placeholder is filled from InspectionResults.
                var report = new LORLARIA.WordReport.SPFT.Report(new List<PlaceholdersParam> { new PlaceholdersParam { Name = "[#Site#]", Text = "North" } })
                {
                    ReportFilePath = file,
                    InspectionResults = new List<InspectionType> { new InspectionType { TypeName = "Approved", Used = true }, new InspectionType { TypeName = "Rejected" } }
                };

                // A dash is the default for placeholders left without a value.
                report.Generate("-");

                using (var document = WordprocessingDocument.Open(file, false))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    // The results placeholder's paragraph becomes a table in the same place; a
                    // paragraph reading a dash there would mean the default had reached that
                    // placeholder first.
                    Assert.Equal(new[] { "p:Site North", "tbl:ApprovedXRejected", "p:Inspector -" }, body.ChildElements.Select(e => e.LocalName + ":" + e.InnerText));
                    var rows = Tables(body).Single();
                    // One row per inspection type in list order; the Used type gets an X in its
                    // second cell and the other type an empty cell.
                    Assert.Equal(new[] { "Approved", "X" }, rows[0]);
                    Assert.Equal(new[] { "Rejected", "" }, rows[1]);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ChecklistWordReportWritesHeadingsQuestionsWithChosenAnswersAndObservations()
        {
            string folder = TempFolder();
            try
            {
                string file = MakeWordFile(folder + "checklist.docx", WordprocessingDocumentType.Document, P("Report"), Bookmark("CONTEUDOPRINCIPAL"));
                var data = new List<ReportData>
                {
                    new ReportData { LevelType = "L", HeadingLevel = 1, Description = "Kitchen", Answers = new List<ReportDataAnswers>() },
                    Question("Door closes", Answer("Yes", true, 3.6m), Answer("No", false, 0m)),
                    Question("Floor", Answer("Dry", true), Answer("Clean", true, 1m)),
                    Question("Sink", Answer("Leaks", true, null, "under the tap")),
                    Question("Notes", new ReportDataAnswers { Description = "Text", IsExecuted = true, IsFreeText = true, Images = new Dictionary<string, string>() }),
                    // Nothing chosen: the question is left out, whatever the question before it had.
                    Question("Tap", Answer("Drips", false)),
                };

                // PrintScore is on, and the expected question lines end in a bracketed score.
                new WordReportRework { ReportFile = file, ReportDatasource = data, PrintScore = true }.GenerateReport();

                // Door closes keeps only its executed answer, whose scale 3.6 prints as [4]; Floor
                // joins both chosen answers with a slash and shows [1]; Sink's observation gets
                // its own line; the free-text Notes prints an empty value.
                Assert.Equal(new[] { "Report", "Kitchen", "Door closes: Yes [4]", "Floor: Dry/Clean [1]", "Sink", "Leaks: under the tap", "Notes: ", "" }, BodyTexts(file));
                using (var document = WordprocessingDocument.Open(file, false))
                {
                    var styles = document.MainDocumentPart.Document.Body.Elements<Paragraph>().Select(p => p.ParagraphProperties?.ParagraphStyleId?.Val.Value).ToList();
                    // Styles line up with the texts: the plain first paragraph and the final empty
                    // one have none, the level-1 heading has Heading1, question lines have Normal
                    // and the observation line has Answers.
                    Assert.Equal(new[] { null, "Heading1", "Normal", "Normal", "Normal", "Answers", "Normal", null }, styles);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void DocumentChecklistWritesItsHeadingAndAnEntryPerDocumentIntoTheBody()
        {
            string folder = TempFolder();
            try
            {
                string file = MakeWordFile(folder + "documents.docx", WordprocessingDocumentType.Document, P("Report"), Bookmark("DOCUMENTDETAILS"));
                var documents = new List<DOCUMENTPRESENT>
                {
                    new DOCUMENTPRESENT { ID = 1, DESCRIPTION = "Licence", isDocumentPresent = true },
                    new DOCUMENTPRESENT { ID = 2, DESCRIPTION = "Insurance" },
                };

                new WordReportRework { ReportFile = file, DocumentPresentDetails = documents }.GenerateDocumentReport();

                // Each entry reads as FORMCHECKBOX field text followed by its description, with
                // empty paragraphs between; the present and absent documents read alike, since a
                // box's state doesn't show in the text.
                Assert.Equal(new[] { "Report", "Documents to be Presented", "", " FORMCHECKBOX  Licence", "", " FORMCHECKBOX  Insurance", "" }, BodyTexts(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AssetsReportHeadsEachAssetWithItsOwnCategoryAndBrand()
        {
            string folder = TempFolder();
            try
            {
                string file = MakeWordFile(folder + "assets.docx", WordprocessingDocumentType.Document, Bookmark("CONTEUDOPRINCIPAL"));
                // Both assets share producer 5 but differ in category and brand; only the first
                // has a licence number.
                var assets = new List<InspectionAssetDetails>
                {
                    new InspectionAssetDetails { InspectionAssetID = 1, ProducerID = 5, ProducerDescription = "Farm One", AssetCategoryID = 1, CategoryDescription = "Boilers", BrandID = 1, BrandDescription = "Acme", AssetCode = "A1", AssetDescription = "Boiler", AssetLicenseNumber = "L-1", Result = "Pass" },
                    new InspectionAssetDetails { InspectionAssetID = 2, ProducerID = 5, ProducerDescription = "Farm One", AssetCategoryID = 2, CategoryDescription = "Pumps", BrandID = 2, BrandDescription = "Zeta", AssetCode = "A2", AssetDescription = "Pump", Result = "Fail" },
                };
                var data = new List<ReportData>
                {
                    Question("Pressure ok", Answer("Yes", true, asset: 1), Answer("No", true, asset: 2)),
                    Question("Notes", new ReportDataAnswers { Description = "Text", IsExecuted = true, IsFreeText = true, InspectionAssetID = 1, Images = new Dictionary<string, string>() }),
                    // Nothing chosen for the asset: the question is left out, whatever the question before it had.
                    Question("Valve", Answer("Leaks", true, asset: 2)),
                };

                new AssetsReport { ReportFile = file, ReportDatasource = data, lstInspectionAssetDetails = assets }.GenerateReport();

                // The producer heads the list once; each asset then gets its category, brand,
                // description (with " - " and the licence only where one is set) and result,
                // followed by the questions answered for its asset id.
                Assert.Equal(new[]
                {
                    "Farm One", "Boilers", "Acme", "Boiler - L-1", "Result : Pass", "Pressure ok: Yes", "Notes: ",
                    "Pumps", "Zeta", "Pump", "Result : Fail", "Pressure ok: No", "Valve: Leaks", ""
                }, BodyTexts(file));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GartetoReportWritesOneResultTablePerTestSetAndClearsImagePlaceholders()
        {
            string folder = TempFolder();
            try
            {
                string file = MakeWordFile(folder + "garteto.docx", WordprocessingDocumentType.Document, Bookmark("CONTEUDOPRINCIPAL"), P("[#IMG_1#]"));
                var tests = new DataSet();
                // Two test tables, Water and Soil, each with two columns and two rows, named to
                // match the TestResult keys.
                foreach (string name in new[] { "Water", "Soil" })
                {
                    var table = tests.Tables.Add(name);
                    table.Columns.Add("Test");
                    table.Columns.Add("Value");
                    table.Rows.Add(name + " pH", "7");
                    table.Rows.Add(name + " lead", "0");
                }
                var answer = Answer("Photo", true);
                // The answer's bookmark is the image placeholder text from the document's second
                // paragraph, and its one image file is not on disk.
                answer.BookMark = "[#IMG_1#]";
                answer.Images.Add("missing.jpg", "");
                var report = new GartetoReport
                {
                    ReportFile = file,
                    ReportDatasource = new GartetoDataSource
                    {
                        ReportDatasource = tests,
                        TestResult = new Dictionary<string, string> { { "Water", "Pass" }, { "Soil", "Fail" } },
                        ReportImages = new List<RepeatQuestions>(),
                        ReportInspectionDatasource = new List<ReportData> { Question("Photos", answer) }
                    }
                };

                report.GenerateReport();

                using (var document = WordprocessingDocument.Open(file, false))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    var tables = Tables(body);
                    Assert.Equal(2, tables.Count);
                    // Each table starts with a caption row holding TEST RESULTS plus the
                    // TestResult entry for its DataSet table name, then the column names, then the
                    // data rows, so row 3 is the second data row.
                    Assert.Equal("TEST RESULTS : Pass", tables[0][0][0]);
                    Assert.Equal(new[] { "Test", "Value" }, tables[0][1]);
                    Assert.Equal(new[] { "Water pH", "7" }, tables[0][2]);
                    Assert.Equal(new[] { "Water lead", "0" }, tables[0][3]);
                    Assert.Equal("TEST RESULTS : Fail", tables[1][0][0]);
                    Assert.Equal(new[] { "Soil lead", "0" }, tables[1][3]);
                    // The image file is missing, so the placeholder goes without an image.
                    Assert.DoesNotContain("[#IMG_", body.InnerText);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Runs the Garteto report with a photo category in an application domain whose configuration sets DocumentFileLocation.</summary>
        public class GartetoPhotosHost : MarshalByRefObject
        {
            /// <summary>
            /// Runs inside the second domain; folder is the same path that domain's configuration
            /// gives as DocumentFileLocation.
            /// </summary>
            public string Generate(string folder)
            {
                // Creates Images\Execution under the configured folder and leaves it empty, so the
                // folder exists but holds neither photo.
                Directory.CreateDirectory(Path.Combine(folder, "Images", "Execution"));
                string file = MakeWordFile(folder + "photos.docx", WordprocessingDocumentType.Document, Bookmark("PHOTOS"));
                // Neither photo is on disk; "back" has no extension, so ".jpg" is assumed.
                var category = new Categories { Descripton = "Facade", images = new Dictionary<string, string> { { "back", "Back wall" }, { "side.jpg", "Side door" } } };
                new GartetoReport
                {
                    ReportFile = file,
                    ReportDatasource = new GartetoDataSource
                    {
                        ReportDatasource = new DataSet(),
                        TestResult = new Dictionary<string, string>(),
                        ReportImages = new List<RepeatQuestions> { new RepeatQuestions { Categories = new List<Categories> { category } } },
                        ReportInspectionDatasource = new List<ReportData>()
                    }
                }.GenerateReport();
                return file;
            }
        }

        [Fact]
        public void GartetoPhotoCategoryWithMissingPhotosStillWritesItsCaption()
        {
            string folder = TempFolder();
            AppDomain domain;
            // The host is created before the try block, so the domain already exists when the
            // finally block unloads it.
            var host = InDomainWithDocumentFileLocation<GartetoPhotosHost>(folder, out domain);
            try
            {
                string file = host.Generate(folder);

                using (var document = WordprocessingDocument.Open(file, false))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    // Only the category caption row is written.
                    var rows = Tables(body).Single();
                    // One table with a single row holding only the category description.
                    Assert.Equal(new[] { "Facade" }, rows.Single());
                    // No picture reference (Blip) anywhere in the body.
                    Assert.Empty(body.Descendants<DocumentFormat.OpenXml.Drawing.Blip>());
                }
            }
            finally
            {
                // The domain is unloaded before the folder is deleted; that domain read its
                // configuration file from this folder.
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Runs the certificate job in an application domain whose configuration sets DocumentFileLocation.</summary>
        public class CertificateHost : MarshalByRefObject
        {
            public string Generate()
            {
                // Writes the template where Utilities.GetFileType(Template, true) points in this
                // domain; TemplateFile below names only the file.
                MakeWordFile(Utilities.GetFileType(Utilities.FileType.Template, true) + "cert.dotx", WordprocessingDocumentType.Template,
                    P("Certificate for [#Client#]"), P("[#tt#]"), P("[#tinspectionresults#]"), P("Number [#Number#]"));
                var certificate = new LORLARIA.WordReport.SPFT.Certificate(new List<PlaceholdersParam>
                {
                    new PlaceholdersParam { Name = "[#Client#]", Text = "Acme" },
                    new PlaceholdersParam { Name = "[#Number#]", Text = "C-7" },
                })
                {
                    TemplateFile = "cert.dotx",
                    CertificateName = "cert-7.docx",
                    InspectionTypes = new List<InspectionType> { new InspectionType { TypeName = "Gas", Used = true }, new InspectionType { TypeName = "Electric" } },
                    InspectionResults = new List<InspectionType> { new InspectionType { TypeName = "Approved" }, new InspectionType { TypeName = "Rejected", Used = true } },
                };
                // Returns the output path on success and null when Generate reports failure, so a
                // failed run makes the caller's StartsWith check fail.
                return certificate.Generate() ? certificate.ReportFilePath : null;
            }
        }

        [Fact]
        public void CertificateIsMadeFromItsTemplateWithPlaceholdersAndTheTypeAndResultTables()
        {
            string folder = TempFolder();
            AppDomain domain;
            var host = InDomainWithDocumentFileLocation<CertificateHost>(folder, out domain);
            try
            {
                string file = host.Generate();

                // The certificate lands in the configured folder under the name given as
                // CertificateName.
                Assert.StartsWith(folder, file);
                Assert.EndsWith("cert-7.docx", file);
                using (var document = WordprocessingDocument.Open(file, false))
                {
                    var body = document.MainDocumentPart.Document.Body;
                    Assert.Equal(WordprocessingDocumentType.Document, document.DocumentType);
                    // The result is a document though it came from a template; [#tt#] becomes the
                    // types table and [#tinspectionresults#] the results table, each in place of
                    // its paragraph, with X marking the Used entry: Gas in the first table,
                    // Rejected in the second.
                    Assert.Equal(new[] { "p:Certificate for Acme", "tbl:GasXElectric", "tbl:ApprovedRejectedX", "p:Number C-7" }, body.ChildElements.Select(e => e.LocalName + ":" + e.InnerText));
                    var tables = Tables(body);
                    Assert.Equal(new[] { "Gas", "X" }, tables[0][0]);
                    Assert.Equal(new[] { "Electric", "" }, tables[0][1]);
                    Assert.Equal(new[] { "Approved", "" }, tables[1][0]);
                    Assert.Equal(new[] { "Rejected", "X" }, tables[1][1]);
                }
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }
    }
}
