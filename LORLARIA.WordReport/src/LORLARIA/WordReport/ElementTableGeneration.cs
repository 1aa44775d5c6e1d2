/*
 * Builds quality-control tables in a Word document at the bookmark named ELEMENT, then writes
 * averaged element classifications into tagged content controls. GenerateELEMENTTable clears the
 * shared rate list and has GetElements gather headings, one table per element and a legend per
 * service into a holding paragraph. It then runs fillElementsRates and moves the gathered children
 * so they follow the bookmark's parent. GetElements records one ElementRate per table in the
 * static list that fillElementsRates reads, so the two must run in that order within a report.
 * Each table is built by SetTableProperties, AddTableHeaders and WriteContentToElementTable, and
 * SetTableDatas and GetTableCellProperties shape each cell from TableInfo cell descriptions.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.WordReport.DataSource;
using System.Drawing;
using System.Text;
using LORLARIA.TranslationLayer;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// All members are static, and the two lists below are shared by every call to this class.
    /// </summary>
    public class ElementTableGeneration
    {
        /// <summary>
        /// Emptied at the start of each report. GetElements adds one entry per element table, and
        /// fillElementsRates averages over the entries of that report.
        /// </summary>
        private static List<ElementRate> lstElementRate = new List<ElementRate>();
        /// <summary>
        /// Refilled from ReportDataSources.ReportGeneration_MastClassification each time
        /// fillElementsRates finds a matching control; it maps a rounded rating to the Description
        /// of the entry with that ClassificationId.
        /// </summary>
        private static List<BLMastClassification> lstMastClassification = new List<BLMastClassification>();

        /// <summary>
        /// Entry point for one report. Rows, classifications and the report id come from
        /// ReportDataSources, and NaturezaId selects which classifications rate the elements.
        /// </summary>
        public static void GenerateELEMENTTable(int ProjectId, int ProjectObjectId, int NaturezaId, int SubTemplateId, WordprocessingDocument document)
        {
            // Cleared before the bookmark check, so a document without the bookmark also leaves
            // the list empty; otherwise rates from an earlier report would enter the averages in
            // fillElementsRates.
            lstElementRate.Clear();

            // The name is compared after ToUpper, so element, Element and ELEMENT all match; only
            // the first such bookmark in the body is used.
            var ElementBookmark = document.MainDocumentPart.Document.Body.Descendants<BookmarkStart>().Where(bm => bm.Name.ToString().ToUpper() == "ELEMENT").FirstOrDefault();

            if (ElementBookmark != null)
            {

                // The parent is normally the paragraph that holds the bookmark; content goes in as
                // its following siblings because tables and block content controls cannot sit
                // inside a paragraph.
                OpenXmlElement parent = ElementBookmark.Parent;

                // A holding container only: tables and heading blocks are appended to it and later
                // cloned out, and it is never inserted itself.
                Paragraph paragraph = new Paragraph();
                GetElements(ProjectId, ProjectObjectId, NaturezaId, SubTemplateId, ref paragraph);
                // Runs before the insertion below, so it searches only the controls already in the
                // template, not the generated headings and tables.
                fillElementsRates(document);
                // The generated content goes directly after the element that holds the bookmark,
                // not inside it, in the order produced; the paragraph only gathers it. If there
                // are no rows, nothing is inserted.
                foreach (var element in paragraph.Elements().Reverse().ToList())
                    parent.InsertAfterSelf(element.CloneNode(true));
            }
        }

        /// <summary>
        /// Walks the rows service by service and, inside each service, zone by zone. It appends a
        /// heading per service, a heading per zone, a table plus an empty paragraph per element,
        /// and the legend after each service; each element also adds one ElementRate to
        /// lstElementRate.
        /// </summary>
        private static void GetElements(int ProjectId, int ProjectObjectId, int NaturezaId, int SubTemplateId, ref Paragraph bookmarkparagraph)
        {
            // GroupBy keeps the order in which keys first appear, so this sort by dbRowNo then
            // dbParameterRowNo sets the order of services, zones and content rows.
            var LstElementRecommenddationandMediaUploaded = ReportDataSources.ElementTableGeneration_AllElements.OrderBy(a => a.dbRowNo).ThenBy(b => b.dbParameterRowNo).ToList();
            decimal MaxWeightage = 0;
            int LastNumber = -1784789;
            int MainRelatorioId = ReportDataSources.ElementTableGeneration_MainRelatorioId;
            // With no rows nothing is appended, not even headings or the legend, so the caller
            // inserts nothing.
            if (LstElementRecommenddationandMediaUploaded.Count > 0)
            {
                // Grouping on both name and id gives one section per distinct pair, so one service
                // id that appears with two names yields two sections.
                foreach (var service in LstElementRecommenddationandMediaUploaded.GroupBy(grp => new { grp.dbService, grp.dbServiceId }).Select(a => new Singles { Description = a.Key.dbService, Id = a.Key.dbServiceId }).Distinct().ToList())
                {
                    List<ElementDetails> lstElementClassificationfiltered = new List<ElementDetails>();
                    // Classifications for this service and natureza; an element with no match here
                    // is rated 0 below.
                    lstElementClassificationfiltered = ReportDataSources.ElementTableGeneration_ElementClassification.Where(a => a.dbServiceId == service.Id && a.dbNaturezaId == NaturezaId).ToList();
                    MaxWeightage = MaxWeightage + lstElementClassificationfiltered.Select(a => a.dbWeightage).Sum();
                    AddHeading(ref bookmarkparagraph, "FICHA DE CONTROLO DA QUALIDADE DOS " + service.Description);

                    // Zones come only from this service's rows, in first-seen order.
                    foreach (var zona in LstElementRecommenddationandMediaUploaded.Where(a => a.dbServiceId == service.Id).GroupBy(grp => new { grp.dbZonaId, grp.dbZona }).Select(b => new Singles { Id = b.Key.dbZonaId, Description = b.Key.dbZona }).ToList())
                    {
                        // Elements are picked by zone id alone and grouped together with their row
                        // number, so one element under two row numbers gives two entries and two
                        // tables; the list is ordered by RowNo.
                        List<ElementInfo> lstElementInfo = LstElementRecommenddationandMediaUploaded
                            .Where(a => a.dbZonaId == zona.Id)
                            .GroupBy(grp => new { grp.dbElementID, grp.dbElementDescription, grp.dbRowNo })
                            .Select(b => new ElementInfo { Id = b.Key.dbElementID, Description = b.Key.dbElementDescription, RowNo = b.Key.dbRowNo })
                            .Distinct()
                            .OrderBy(c => c.RowNo).ToList();
                        AddHeading(ref bookmarkparagraph, zona.Description);
                        // Incremented once per zone and passed on to AddTable as its layout id
                        // argument.
                        LastNumber++;

                        foreach (var elementInfo in lstElementInfo)
                        {
                            // Rating looked up by element and zone; if several match, the first
                            // one is used.
                            ElementDetails TakeElementRating = lstElementClassificationfiltered.Where(a => a.dbElementId == elementInfo.Id && a.dbZonaId == zona.Id).FirstOrDefault();
                            List<BLGetElementsForMappping> currentelementemediclst = new List<BLGetElementsForMappping>();
                            // The content rows for this table are the rows of this element, zone
                            // and service that have a diagnostic type. If none qualify, the table
                            // gets only its two header rows.
                            currentelementemediclst = LstElementRecommenddationandMediaUploaded.Where(a => a.dbElementID == elementInfo.Id && a.dbZonaId == zona.Id && a.dbServiceId == service.Id && !String.IsNullOrEmpty(a.dbDiagniosticoType)).Select(a => a).ToList();
                            int elementratingforcurrentelement = 0;
                            if (TakeElementRating != null)
                            {
                                // A missing classification leaves 0, which still counts in the
                                // average: ratings 4 and 0 for one description average to 2.
                                elementratingforcurrentelement = Convert.ToInt32(TakeElementRating.dbRating);
                            }

                            Table WordTable = new Table();
                            AddTable(ref WordTable, currentelementemediclst,
                                         MainRelatorioId,
                                         elementratingforcurrentelement, LastNumber);
                            bookmarkparagraph.Append(WordTable);

                            // The empty paragraph after each table keeps consecutive element
                            // tables from being adjacent siblings, which Word would show as one
                            // table.
                            Paragraph currentElementParagraph = new Paragraph();
                            bookmarkparagraph.Append(currentElementParagraph);

                            ElementRate objElementRate = new ElementRate();
                            objElementRate.dbClassificationRating = elementratingforcurrentelement;
                            // Identity fields come from the first content row. With no content
                            // rows they stay null, and fillElementsRates then treats such entries
                            // as a null description.
                            objElementRate.dbElementId = currentelementemediclst.Select(a => a.dbElementID).FirstOrDefault();
                            objElementRate.dbZona = currentelementemediclst.Select(a => a.dbZona).FirstOrDefault();
                            objElementRate.dbElementDescription = currentelementemediclst.Select(a => a.dbElementDescription).FirstOrDefault();
                            objElementRate.dbService = currentelementemediclst.Select(a => a.dbService).FirstOrDefault();
                            lstElementRate.Add(objElementRate);
                        }
                    }
                    // The legend is built once per service and only its children are cloned in, so
                    // the holding paragraph from Legend is not appended itself.
                    Paragraph paragraph2 = new Paragraph();
                    paragraph2 = Legend();
                    bookmarkparagraph.Append(paragraph2.Elements().Select(e => e.CloneNode(true)));
                }
            }
        }

        /// <summary>
        /// Matches each element description to a content control tag, averages that description's
        /// ratings and writes the classification text for the rounded average into the control.
        /// </summary>
        public static void fillElementsRates(WordprocessingDocument oDocument)
        {
            // The query is lazy, so it runs again on each pass of the loop below; it reads the
            // w:val attribute of each control's tag and skips controls that lack properties or a
            // tag.
            var ControlsInfo = (from sdt in oDocument.MainDocumentPart.Document.Descendants<SdtElement>()
                                let sdtPr = sdt.GetFirstChild<SdtProperties>()
                                let tag = sdtPr == null ? null : sdtPr.GetFirstChild<Tag>()
                                where tag != null
                                select new { sdtPr, TagName = tag.GetAttribute("val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main").Value });

            List<string> lstElemetDesc = lstElementRate.Select(a => a.dbElementDescription).Distinct().ToList();
            // Only the first service name is taken, so when there are several services every tag
            // is built with that first name.
            string serviceDesc = lstElementRate.Select(a => a.dbService).Distinct().FirstOrDefault();

            // Descriptions are distinct across all services and zones, so a single tag per
            // description receives the average of every entry with that description.
            foreach (string chk in lstElemetDesc)
            {
                // Service Pisos with description Betao gives ER_PisosBetao. Longer names are cut
                // to their first 64 characters, so the template tag must be cut the same way to
                // match.
                string tagname = "ER_" + serviceDesc + chk;
                if (tagname.Length > 64)
                {
                    tagname = tagname.Substring(0, 64);
                }

                // Averages all entries with this description whatever their zone or service:
                // ratings 3 and 4 give 3.5.
                double average = lstElementRate.Where(a => a.dbElementDescription == chk).ToList().Select(a => a.dbClassificationRating).Average();
                // Math.Round defaults to banker's rounding, so 3.5 becomes 4 while 2.5 becomes 2.
                double RoundedValue = Math.Round(average);

                foreach (var control in ControlsInfo)
                {
                    int Element = 0;

                    // Each control whose tag equals the built name triggers a write, but
                    // populate_run_control finds its target by alias.
                    if (control.TagName.StartsWith("ER_") && control.TagName == tagname && !String.IsNullOrEmpty(average.ToString()))
                    {
                        // The rounded average selects the classification by ClassificationId; when
                        // no id matches, nothing is written and the control keeps its template
                        // content.
                        int Elementint = Convert.ToInt32(RoundedValue);
                        lstMastClassification = ReportDataSources.ReportGeneration_MastClassification.ToList();
                        string MastClassification = lstMastClassification.Where(a => a.ClassificationId == Elementint).Select(b => b.Description).FirstOrDefault();
                        if (MastClassification != null)
                            Element = populate_run_control(oDocument, control.TagName, MastClassification.ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Finds run-level content controls whose alias (title) equals the given string and returns
        /// how many exist; only the first one found is filled. Because the caller passes the tag
        /// name, the control's title must equal its tag.
        /// </summary>
        private static int populate_run_control(WordprocessingDocument wordDoc, string alias, string value)
        {
            var stags = wordDoc.MainDocumentPart.Document.Descendants<SdtRun>().Where(s => s.SdtProperties.GetFirstChild<SdtAlias>()?.Val?.Value == alias);
            if (stags.Count() != 0)
            {
                // FontSize is in half-points, so 25 gives bold Arial Narrow at 12.5 pt.
                var newRun = new Run(
                                   new RunProperties(
                                       new RunFonts() { Ascii = "Arial Narrow" }, new FontSize() { Val = "25" }, new Bold()),
                                   new Text(value));

                // Existing content, placeholder text included, is removed so the value replaces it
                // rather than being added beside it.
                stags.First().SdtContentRun.RemoveAllChildren();
                stags.First().SdtContentRun.InsertAt(newRun, 0);
            }
            return stags.Count();
        }

        /// <summary>
        /// Order matters: properties and grid first, then the two header rows, then one content row
        /// per element detail. The classification number reaches both the header and the content
        /// cell descriptions.
        /// </summary>
        private static void AddTable(ref Table wordTable, List<BLGetElementsForMappping> elementDetails, int mainRelatorioId, int classnumber, int eastAssianLayoutId )
        {
            SetTableProperties(ref wordTable);
            AddTableHeaders(ref wordTable, mainRelatorioId,  classnumber);
            WriteContentToElementTable(ref wordTable, elementDetails, mainRelatorioId, classnumber, eastAssianLayoutId);
        }

        /// <summary>
        /// Table properties are appended before the grid, because a table's properties must precede
        /// its grid and rows.
        /// </summary>
        private static void SetTableProperties(ref Table wordTable)
        {
            TableProperties tableProperties = new TableProperties(
                         new TableWidth { Width = "15200", Type = TableWidthUnitValues.Dxa },
                         new TableBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                             new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                             new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                             new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                             new InsideHorizontalBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" },
                             new InsideVerticalBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" }),
                         new TableLayout { Type = TableLayoutValues.Fixed },
                         new TableLook { Val = "04A0" }
                         );

            wordTable.AppendChild<TableProperties>(tableProperties);

            // Widths are in twentieths of a point. The 17 columns sum to 15200
            // (1200+2000+600+400+600+1000+1000+1000+2000+5×400+2000+800+600), equal to the table
            // width, and fixed layout keeps Word from resizing them to content.
            TableGrid tableGrid = new TableGrid(new GridColumn { Width = "1200" },
 new GridColumn { Width = "2000" },
 new GridColumn { Width = "600" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "600" },
 new GridColumn { Width = "1000" },
 new GridColumn { Width = "1000" },
 new GridColumn { Width = "1000" },
 new GridColumn { Width = "2000" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "400" },
 new GridColumn { Width = "2000" },
 new GridColumn { Width = "800" },
 new GridColumn { Width = "600" });
            wordTable.AppendChild<TableGrid>(tableGrid);
        }

        /// <summary>
        /// Builds the two header rows from TableInfo and passes row index 0 or 1 to SetTableDatas.
        /// Through GetTableCellProperties, row 0 starts vertical merges that empty header cells in
        /// row 1 continue.
        /// </summary>
        private static void AddTableHeaders(ref Table WordTable, int mainRelatorioId, int classnumber)
        {
            List<TableCells> tableInfo = new List<TableCells>();
            for (int rowno = 0; rowno <= 1; rowno++)
            {
                if (rowno == 0)
                {
                    tableInfo = TableInfo.GetHeaderFirstRowInfo(mainRelatorioId, classnumber);
                }
                else
                {
                    tableInfo = TableInfo.GetHeaderSecondRowInfo(mainRelatorioId, classnumber);
                }

                TableRow tableRow1 = new TableRow { RsidTableRowProperties = "00FF13B0", RsidTableRowAddition = "00FF13B0" };

                // The TableHeader mark makes Word repeat the row at the top of each page the table
                // spans.
                TableRowProperties tableRowProperties1 = new TableRowProperties(
                     new TableRowHeight() { Val = (UInt32Value)465U }
                     );
                tableRowProperties1.Append(new TableHeader());
                tableRow1.Append(tableRowProperties1);
                // Layout id 0 is passed for headers; SetTableDatas uses the id only for non-header
                // cells marked IsRowMerge.
                SetTableDatas(tableInfo, rowno, ref tableRow1, 0);
                WordTable.Append(tableRow1);
            }
        }

        /// <summary>
        /// Creates one cell per TableCells entry in list order, so colno indexes that list rather
        /// than grid columns: a cell spanning three grid columns still advances colno by one.
        /// </summary>
        private static void SetTableDatas(List<TableCells> lstTableInfo, int rowno, ref TableRow tr, int eastAssianLayoutId)
        {
            int colno = 0;
            foreach (var trInfo in lstTableInfo)
            {
                TableCell tableCell1 = new TableCell();
                // Every cell is centred vertically; GetTableCellProperties then adds span, merge,
                // shading, width and borders from the row and column index.
                TableCellProperties tableCellProperties1 = new TableCellProperties(new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center });

                GetTableCellProperties(ref tableCellProperties1, rowno, colno, trInfo);


                Paragraph paragraph1 = new Paragraph { RsidParagraphAddition = "00FF13B0", RsidRunAdditionDefault = "00FF13B0" };

                ParagraphProperties paragraphProperties1 = new ParagraphProperties();
                SpacingBetweenLines spacingBetweenLines1 = new SpacingBetweenLines();
                spacingBetweenLines1.SetAttribute(new OpenXmlAttribute("before", "w", "200"));
                spacingBetweenLines1.SetAttribute(new OpenXmlAttribute("line", "w", "276"));
                spacingBetweenLines1.SetAttribute(new OpenXmlAttribute("lineRule", "w", "auto"));

                paragraphProperties1.Append(spacingBetweenLines1);
                Justification justification1 = new Justification();

                RunProperties runProperties1 = new RunProperties();
                Run run1 = new Run();
                // An Open XML element can have only one parent, so the paragraph mark and the run
                // each get their own instance from a separate call.
                runProperties1 = GetRunProperties(trInfo.FontSize, trInfo.IsHeader);
                paragraphProperties1.Append(runProperties1);


                runProperties1 = new RunProperties();
                runProperties1 = GetRunProperties(trInfo.FontSize, trInfo.IsHeader);
                run1.RsidRunAddition = "00FF13B0";
                run1.Append(runProperties1);


                // Non-header cells marked IsRowMerge get vertical East Asian layout on both the
                // paragraph mark and the run, each from a fresh element.
                if (!trInfo.IsHeader)
                {
                    if (trInfo.IsRowMerge)
                    {
                        runProperties1.Append(GetEastAsianLayout(eastAssianLayoutId));
                        paragraphProperties1.Append(GetEastAsianLayout(eastAssianLayoutId));
                    }
                    // Column 0 of a content table holds text only in the first row. Later rows
                    // continue the vertical merge from that row, so they stay blank and the first
                    // row's text spans them.
                    if (colno == 0)
                    {
                        if (rowno == 0)
                        {
                            Text contenttext1 = new Text(trInfo.Text);
                            run1.Append(contenttext1);
                        }
                        else
                        {
                            Text contenttext1 = new Text(string.Empty);
                            run1.Append(contenttext1);
                        }
                    }
                    else
                    {
                        Text contenttext1 = new Text(trInfo.Text);
                        run1.Append(contenttext1);
                    }
                }
                else
                {
                    Text contenttext1 = new Text(trInfo.Text);
                    run1.Append(contenttext1);
                }



                paragraph1.Append(paragraphProperties1);
                paragraph1.Append(run1);

                tableCell1.Append(tableCellProperties1);
                tableCell1.Append(paragraph1);

                tr.Append(tableCell1);
                colno++;
            }
        }

        /// <summary>
        /// Adds one row per detail and none for an empty list. The first row, where rowno is 0,
        /// starts the vertical merges in GetTableCellProperties.
        /// </summary>
        private static void WriteContentToElementTable(ref Table WordTable, List<BLGetElementsForMappping> elementDetails, int MainRelatorioId, int ClassificationNumber, int eastAssianLayoutId)
        {
            List<TableCells> tableInfo = new List<TableCells>();
            int rowno = 0;
            foreach (var element in elementDetails)
            {
                // The first-row flag and the count come from rowno and the list size: for 3
                // details the calls pass (true, 3), (false, 3) and (false, 3).
                tableInfo = TableInfo.GetContentInfo(element, MainRelatorioId, ClassificationNumber, rowno == 0 ? true : false, elementDetails.Count);

                TableRow tableRow1 = new TableRow();
                TableRowProperties tableRowProperties1 = new TableRowProperties(new TableRowHeight { Val = (UInt32Value)465U });
                tableRowProperties1.Append(new TableHeader());
                tableRow1.Append(tableRowProperties1);

                SetTableDatas(tableInfo, rowno, ref tableRow1, eastAssianLayoutId);
                WordTable.Append(tableRow1);
                rowno++;
            }
        }


        /// <summary>
        /// Appends a centred, bold, capitalised 14 pt heading (28 half-points) wrapped in a block
        /// content control with no properties; having no tag, it is never matched by
        /// fillElementsRates.
        /// </summary>
        private static void AddHeading(ref Paragraph paragraph, String headerText)
        {
            SdtBlock sdtBlock1 = new SdtBlock();

            SdtContentBlock sdtContentBlock1 = new SdtContentBlock();

            Paragraph paragraph1 = new Paragraph { RsidParagraphAddition = "00FF13B0", RsidRunAdditionDefault = "00FF13B0" };

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            Justification justification1 = new Justification() { Val = JustificationValues.Center };
            RunProperties runProperties1 = new RunProperties();
            Run run1 = new Run();
            Text text2 = new Text(headerText);

            runProperties1 = GetRunProperties(28, true);

            paragraphProperties1.Append(justification1);
            paragraphProperties1.Append(runProperties1);
            paragraph1.Append(paragraphProperties1);

            runProperties1 = new RunProperties();
            // A second instance, since the first now belongs to the paragraph properties.
            runProperties1 = GetRunProperties(28, true);
            run1.Append(runProperties1);
            run1.Append(text2);
            paragraph1.Append(run1);


            sdtContentBlock1.Append(paragraph1);
            sdtBlock1.Append(sdtContentBlock1);

            paragraph.Append(sdtBlock1);
        }

        /// <summary>
        /// Builds bold Arial Narrow properties for ASCII and high-ANSI text, with size in
        /// half-points and Caps added when the flag is set. Callers pass IsHeader or true as the
        /// flag, so header cells and headings show in capitals.
        /// </summary>
        private static RunProperties GetRunProperties(int size, bool isTextCaps)
        {
            RunProperties runProperties1 = new RunProperties();
            RunFonts runFonts2 = new RunFonts() { Ascii = "Arial Narrow", HighAnsi = "Arial Narrow" };
            Bold bold2 = new Bold();
            FontSize fontSize1 = new FontSize() { Val = size.ToString() };

            runProperties1.Append(runFonts2);
            runProperties1.Append(bold2);

            if (isTextCaps)
            {
                Caps caps4 = new Caps();
                runProperties1.Append(caps4);
            }

            runProperties1.Append(fontSize1);

            return runProperties1;
        }

        /// <summary>
        /// Sets span, vertical merge, shading fill, width and borders for one cell from its row and
        /// column index and its TableCells description, appending them after the vertical alignment
        /// already present.
        /// </summary>
        private static void GetTableCellProperties(ref TableCellProperties tcPr, int rowno, int colno, TableCells trInfo)
        {
            TableCellBorders tableCellBorders1 = new TableCellBorders();
            Shading shading1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = trInfo.ShadeFill };
            TableCellWidth tableCellWidth1 = new TableCellWidth() { Type = TableWidthUnitValues.Dxa, Width = trInfo.Width.ToString() };
            GridSpan gridSpan1 = null;

            // GridSpan makes the cell cover MergeCount of the 17 grid columns defined in
            // SetTableProperties.
            if (trInfo.IsCellMerge)
            {
                gridSpan1 = new GridSpan { Val = trInfo.MergeCount };
                tcPr.Append(gridSpan1);
            }

            // Cells in row 0 start a vertical merge. In later rows, column 0 gets a VerticalMerge
            // with no value set, which continues it.
            if (rowno == 0)
            {
                tableCellBorders1 =
                           new TableCellBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" }
                                                );
                VerticalMerge verticalMerge1 = new VerticalMerge() { Val = MergedCellValues.Restart };
                tcPr.Append(verticalMerge1);
            }
            else
            {
                if (colno == 0)
                {
                    tableCellBorders1 =
                              new TableCellBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" },
                                                   new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                   new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                   new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" }
                                                );

                    VerticalMerge verticalMerge1 = new VerticalMerge();
                    tcPr.Append(verticalMerge1);
                }

                // In a later row, an empty header cell continues the merge from the header cell
                // above, so the first row's header text spans both rows. This if/else chain
                // decides the borders that are applied to every cell after row 0, column 0
                // included.
                if (trInfo.Text == "" && trInfo.IsHeader)
                {
                    tableCellBorders1 =
                           new TableCellBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                                new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000"  }
                                                );

                    VerticalMerge verticalMerge1 = new VerticalMerge();

                    tcPr.Append(verticalMerge1);
                }
                else if (trInfo.Text.Length > 1)
                {
                    // Text longer than one character gets single borders with an inset right edge.
                    tableCellBorders1 =
                       new
                       TableCellBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                        new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                        new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Single), Size = 4, Space = 0, Color = "000000" },
                                        new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" }
                                        );
                }
                else
                {
                    // Empty or one-character text gets inset borders on all four sides.
                    tableCellBorders1 =
                      new
                      TableCellBorders(new TopBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" },
                                       new LeftBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" },
                                       new BottomBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" },
                                       new RightBorder { Val = new DocumentFormat.OpenXml.EnumValue<BorderValues>(BorderValues.Inset), Size = 4, Space = 0, Color = "000000" }
                                       );
                }
            }

            tcPr.Append(shading1);
            tcPr.Append(tableCellWidth1);
            tcPr.Append(tableCellBorders1);
        }

        /// <summary>
        /// Returns a new element on each call, with vertical and vertical-compress switched on
        /// through their inner text, so it can be attached to both run and paragraph properties.
        /// </summary>
        private static EastAsianLayout GetEastAsianLayout(int id)
        {
            EastAsianLayout eastAsianLayout =
            new EastAsianLayout() { Vertical = new OnOffValue() };
            eastAsianLayout.Vertical.InnerText = "1";
            eastAsianLayout.VerticalCompress = new OnOffValue();
            eastAsianLayout.VerticalCompress.InnerText = "1";
            return eastAsianLayout;
        }

        /// <summary>
        /// Builds the legend table of abbreviations and the 1-to-5 scale inside a holding
        /// paragraph, followed by a paragraph with one empty run; GetElements clones the children
        /// out.
        /// </summary>
        public static Paragraph Legend()
        {
            Paragraph paragraph = new Paragraph();
            Run run = new Run();
            try
            {
                Table table = new Table
                   (new TableProperties
                       (new TableWidth { Width = "15500", Type = TableWidthUnitValues.Dxa },
                        new TableBorders(),
                        new TableLayout { Type = TableLayoutValues.Fixed }
                       )
                   );

                TableCellWidth tableCellWidth = new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = "850" };

                TableRow firstRow = new TableRow(new TableCell(GetTextDesc("NA : Nao Aplicavel")));
                firstRow.Append(tableCellWidth);

                // The second row has two cells, pairing the C entry with the scale text; the other
                // rows have one cell each.
                TableRow secondRow = new TableRow();
                TableCell conformeCell = new TableCell(GetTextDesc("C : Conforme"));
                TableCell scaleCell = new TableCell(GetTextDesc("Escala:1-Pessimo 2-Mau 3- Medio 4-Bom 5-Excelente"));
                secondRow.Append(conformeCell);
                secondRow.Append(scaleCell);

                TableRow thirdRow = new TableRow(new TableCell(GetTextDesc("NC : Nao Conforme")));
                TableRow fourthRow = new TableRow(new TableCell(GetTextDesc("ANC : Anomolia de Natureza Construtiva")));

                table.Append(firstRow);
                table.Append(secondRow);
                table.Append(thirdRow);
                table.Append(fourthRow);

                // The paragraph only gathers the table and the paragraph that follows it.
                paragraph.Append(table);
                paragraph.Append(new Paragraph(run));
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return paragraph;
        }


        /// <summary>
        /// Returns a paragraph with one bold Arial Narrow run at 20 half-points, which is 10 pt,
        /// used for every legend cell.
        /// </summary>
        public static Paragraph GetTextDesc(string pText)
        {
            var paragraph1 = new Paragraph();
            var run1 = new Run();
            var bold1 = new Bold();
            var runProperties1 = new RunProperties();
            var fontSize2 = new FontSize() { Val = "20" };
            var runFont1 = new RunFonts() { Ascii = "Arial Narrow" };
            var text1 = new Text(pText);

            runProperties1.Append(bold1);
            runProperties1.Append(runFont1);
            runProperties1.Append(fontSize2);
            run1.Append(runProperties1);
            run1.Append(text1);
            paragraph1.Append(run1);
            return paragraph1;
        }
    }
}
