/*
 * Builds one Word table per answer set from its observations and inserts it into the document just
 * ahead of the element that holds a placeholder. For each answer set that has observations, the
 * method creates a fixed-width bordered table and tags it with a table style. When there is more
 * than one observation it adds a numbered caption row spanning all columns, then a header row from
 * the observation headers, then body rows filled from the observations grouped by their row
 * number. The caption number comes from a counter kept outside this method, so numbering carries
 * on across answer sets and calls. Cell text comes from helper methods, and header and content
 * shading is read from shared style data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using WELMERIA.Utilities;
using OpenXmlPowerTools;
using WELMERIA.MSWord;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        public static void CheckListExecutionMultipleObservationPrinting(OpenXmlElement xElement, List<DataSource.BLAnswerSet> LstAnsSet, string strQuestion)
        {
            List<DataSource.BlExeObservation> LstObsSet = new List<DataSource.BlExeObservation>();
            List<DataSource.BlExeObservation> LstObsHeader = new List<DataSource.BlExeObservation>();

            foreach (DataSource.BLAnswerSet AnsSet in LstAnsSet)
            {
                LstObsSet = AnsSet.LstObservationSet;
                LstObsHeader = AnsSet.LstObservationHeader;
                int intHeaderCount = 0;
                // Answer sets without observations produce no table at all, even when they carry
                // headers.
                if (LstObsSet.Count > 0)
                {
                    DocumentFormat.OpenXml.Wordprocessing.Table table = new DocumentFormat.OpenXml.Wordprocessing.Table();
                    Table pTbl = table;
                    // Width 9500 is in twentieths of a point, and the fixed layout stops Word from
                    // resizing columns to fit their content. Border Size is in eighths of a point,
                    // so each line is a quarter point wide: single outer borders, inset inner
                    // ones.
                    pTbl.AppendChild(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                        new TableBorders(
                          new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                          new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                          new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                          new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                          new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                          new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                          new TableLayout() { Type = TableLayoutValues.Fixed },
                          new TableLook() { Val = "04A0" })
                        );

                    intHeaderCount = 0;
                    TableRow tr = new TableRow();

                    string StyleTableDynamic = StyleSource.GetTableStyleId("TableDynamic");
                    // The style goes into the table's own properties.
                    table.GetFirstChild<TableProperties>().PrependChild(new TableStyle() { Val = StyleTableDynamic });

                    //to print question to its corresponding ans tbl 
                    if (LstObsSet.Count > 1)
                    {
                        // The counter is only incremented here, never reset, and only for sets
                        // with more than one observation. Sets with 3, 1 and 2 observations get
                        // the next two numbers in turn, and the middle set gets no caption.
                        tblcount += 1;
                        tr = new TableRow();

                        TableCell tc;
                        // An empty or whitespace-only caption leaves just the table number in the
                        // caption text.
                        if (AnsSet.dbQuestionCaption.Trim().Length > 0)
                            tc = new TableCell(getTextParaMeterHeader("Tabela " + Convert.ToString(tblcount) + " - " + AnsSet.dbQuestionCaption, true, false, false));
                        else
                            tc = new TableCell(getTextParaMeterHeader("Tabela " + Convert.ToString(tblcount), true, false, false));
                        // The caption spans one grid column per header, so it is as wide as the
                        // header row built below.
                        intHeaderCount = LstObsHeader.Count;

                        GridSpan gridColumnSpan = new GridSpan() { Val = intHeaderCount };

                        NoWrap tblHeaderNowrapCoulmn = new NoWrap();

                        TableCellProperties tblColSpanNOWwarp = new TableCellProperties();
                        TableCellVerticalAlignment tblHeaderVerticalAlign = new TableCellVerticalAlignment() { Val = new EnumValue<TableVerticalAlignmentValues>(TableVerticalAlignmentValues.Center) };

                        tblColSpanNOWwarp.Append(gridColumnSpan);
                        tblColSpanNOWwarp.Append(tblHeaderNowrapCoulmn);
                        tblColSpanNOWwarp.Append(tblHeaderVerticalAlign);

                        // Span, no-wrap and centering are attached only if the helper returned a
                        // cell without properties; otherwise only the vertical alignment below is
                        // set.
                        if (tc.TableCellProperties == null) tc.TableCellProperties = tblColSpanNOWwarp;
                        tc.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                        { Val = TableVerticalAlignmentValues.Center };

                        tr.Append(tc);
                        table.Append(tr);
                    }
                    TableCellProperties tcp = new TableCellProperties();
                    // From here intHeaderCount counts header cells and acts as the column count
                    // that decides when a body row is full. Zero means rows are split only by a
                    // change of row number.
                    intHeaderCount = 0;
                    if (LstObsHeader.Count > 0)//Print header to table
                    {
                        tr = new TableRow();
                        foreach (DataSource.BlExeObservation objObsHeader in LstObsHeader)
                        {
                            TableCell tc = new TableCell(getTextObsHeader(objObsHeader.dbObservationHead.ToString()));

                            // Header cells are shaded only when the header style defines shading;
                            // the fill colour is copied from that style.
                            if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                            {
                                if (tc.TableCellProperties == null) tc.TableCellProperties = new TableCellProperties();
                                tc.TableCellProperties.Shading = new Shading()
                                {
                                    Val = ShadingPatternValues.Clear,
                                    Color = "auto",
                                    Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                };
                            }

                            tr.Append(tc);
                            intHeaderCount += 1;
                        }

                        table.Append(tr);
                    }
                    // i is the number of cells already in the current row, and iCurrentRow is the
                    // row number that row belongs to. Any change of row number closes the row, so
                    // observations sharing a row number must be adjacent to land in the same row.
                    int i = 0;
                    int y;
                    int iCurrentRow = 0;

                    foreach (DataSource.BlExeObservation objObsSet in LstObsSet)//Print Answers to table
                    {
                        // At the start and after each full row, the next observation's row number
                        // becomes the row being filled.
                        if (i == 0) //Table row initialization
                        {
                            tr = new TableRow();
                            iCurrentRow = objObsSet.dbRowNumber;
                        }

                        // Without column headers a change of row number closes the current row.
                        if (intHeaderCount == 0 && iCurrentRow != objObsSet.dbRowNumber)
                        {
                            table.Append(tr);
                            i = 0;
                            tr = new TableRow();
                            iCurrentRow = objObsSet.dbRowNumber;
                        }

                        if (iCurrentRow == objObsSet.dbRowNumber)
                        {
                            TableCell tc = new TableCell(getTextObsDetails(objObsSet.dbObservationText.ToString(), false, false, false));

                            if (StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null && StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                            {
                                tcp = new TableCellProperties();
                                tcp = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableContent);
                                tcp.Shading = new Shading()
                                {
                                    Val = ShadingPatternValues.Clear,
                                    Color = "auto",
                                    Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                };
                                // Cell properties must come before the paragraph inside a cell,
                                // hence PrependChild rather than Append.
                                tc.PrependChild(tcp);
                            }
                            tr.Append(tc);
                        }
                        else
                        {
                            // A row number changed before the row was full, so the row is padded
                            // with empty cells. With 3 headers and rows (1,a),(1,b),(2,c), c
                            // arrives with i = 2. One empty cell makes i = 3, the row is appended,
                            // i resets to 0, and c opens the new row.
                            y = i;
                            for (y = i; y <= intHeaderCount - 1; y++)
                            {
                                TableCell tc = new TableCell(getTextObsDetails(string.Empty, false, false, false));

                                tr.Append(tc);

                                i += 1;
                                if (i == intHeaderCount)
                                {
                                    table.Append(tr);
                                    i = 0;

                                    tr = new TableRow();
                                    iCurrentRow = objObsSet.dbRowNumber;

                                    // The observation that triggered the padding becomes the first
                                    // cell of the new row, so it is not lost when the old row
                                    // closes.
                                    tc = new TableCell(getTextObsDetails(objObsSet.dbObservationText.ToString(), false, false, false));

                                    if (StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null && StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                                    {
                                        tcp = new TableCellProperties();
                                        tcp = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableContent);
                                        tcp.Shading = new Shading()
                                        {
                                            Val = ShadingPatternValues.Clear,
                                            Color = "auto",
                                            Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                        };
                                        tc.PrependChild(tcp);
                                    }
                                    // Only this row-opening cell is vertically centred; cells
                                    // added in the normal path keep whatever alignment their
                                    // properties give them.
                                    if (tc.TableCellProperties == null) tc.TableCellProperties = new TableCellProperties();
                                    tc.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment()
                                    { Val = TableVerticalAlignmentValues.Center };
                                    tr.Append(tc);
                                }
                            }

                        }
                        // This counts the cell just placed, including c in the trace above, which
                        // leaves i at 1. When i reaches the header count the row is closed, so a
                        // long run of same-numbered observations wraps onto further rows. With
                        // zero headers, i never returns to zero here.
                        i += 1;
                        if (i == Convert.ToInt32(intHeaderCount))
                        { table.Append(tr); i = 0; }

                    }

                    //Add the remaining empty tc for the last row in the table
                    if (i > 0)
                    {
                        // The last row is padded up to the header count; one cell under three
                        // headers gets two empty cells. Without headers the loop runs zero times
                        // and the row is appended as it stands.
                        y = i;
                        for (y = i; y <= intHeaderCount - 1; y++)
                        {
                            TableCell tc = new TableCell(getTextObsDetails(string.Empty, false, false, false));

                            tr.Append(tc);
                            i += 1;
                        }
                        table.Append(tr);
                    }

                    // The table is inserted before the placeholder's parent rather than before the
                    // placeholder itself.
                    xElement.Parent.InsertBeforeSelf(table);
                }
            }
        }
    }
}
