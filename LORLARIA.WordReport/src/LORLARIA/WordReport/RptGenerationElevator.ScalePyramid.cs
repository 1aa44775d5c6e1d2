/*
 * Writes checklist execution records into the Word document as one bordered two-column table per
 * scale. Each table is followed by an empty paragraph and, when some of that scale's records have
 * dbRanking_Scale set, by a call to CheckListExecutionDrawPramid with those records. Records are
 * walked in list order, and a new table starts whenever a record's scale text differs from the
 * previous record's, so records of one scale must be next to each other to land in a single table.
 * Each table gets a numbered caption row, a Ranking/Descrição header row and one row per record
 * with a rank counted from 1. Tables and paragraphs are inserted just before the parent of the
 * given element, so they appear in the order they are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WD = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using DocumentFormat.OpenXml.Office2010.Word.DrawingShape;
using WELMERIA.Utilities;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// Checklist tobe drown pyramid
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="LstExecutionRiskFactorCalculationScaleValueWise"></param>
        public static void CheckListExecutionScalePyramidPrinting(OpenXmlElement xelement, List<BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWise)
        {
            // Scale text of the table being filled; a record whose scale text differs from it
            // closes that table and opens the next.
            string intBaserecord = string.Empty;
            // Set once a data row has been added, so it is true only while a table with rows is
            // waiting to be inserted; both flushes check it.
            bool blFirstTime = false;
            // Rank shown in the first column, counted from 1 within each scale.
            int iRankCounter = 0;
            List<BLCheckListExecution> LstRankWiseCheckListExecution = new List<BLCheckListExecution>();
            Paragraph pSummyExeList = new Paragraph();
            Run runSummyExeList = new Run();
            DocumentFormat.OpenXml.Wordprocessing.Table table = new DocumentFormat.OpenXml.Wordprocessing.Table();
            TableRow tableRow = new TableRow();
            TableCell tableCell = new TableCell();
            TableCell tableCell1 = new TableCell();
            TableCellProperties tableCellProperties = new TableCellProperties();
            TableCellProperties tableCellProperties2 = new TableCellProperties();
            // Looked up once and reused for every table, header cell and data cell; an empty id
            // leaves out the per-cell style elements.
            string strYesNoStyleName = StyleSource.GetTableStyleId("TableScale");

            foreach (BLCheckListExecution objui in LstExecutionRiskFactorCalculationScaleValueWise)
            {
                // Example: scales A, A, B give one flush here when the first B arrives, which
                // closes A, and one after the loop, which closes B.
                if (intBaserecord != Convert.ToString(objui.dbScale))
                {
                    // False on the very first record, so nothing is inserted before any table has
                    // been built.
                    if (blFirstTime == true)
                    {
                        //add previous table and paragraph
                        xelement.Parent.InsertBeforeSelf(table);
                        // Each insertion goes directly before the parent, so the table lands first
                        // and the empty paragraph after it, both ahead of that parent.
                        pSummyExeList.Append(runSummyExeList);
                        xelement.Parent.InsertBeforeSelf(pSummyExeList);
                        // The references are dropped here and rebuilt below for the new scale, so
                        // nothing from the finished table is reused.
                        table = null;
                        pSummyExeList = null;
                        runSummyExeList = null;
                        tableRow = null;
                        blFirstTime = false;
                        // This takes the records of the scale just closed. Like the last flush, it
                        // draws a pyramid from its records with dbRanking_Scale true.
                        LstRankWiseCheckListExecution = LstExecutionRiskFactorCalculationScaleValueWise.Where(x => x.dbRanking_Scale == true && Convert.ToString(x.dbScale) == intBaserecord).ToList();
                        // Nothing is drawn for a scale that has no ranked records.
                        if (LstRankWiseCheckListExecution.Count > 0)
                        {
                            CheckListExecutionDrawPramid(xelement, LstRankWiseCheckListExecution);

                        }

                    }
                    // Table Properties: start
                    pSummyExeList = new Paragraph();
                    table = new DocumentFormat.OpenXml.Wordprocessing.Table(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa, }));
                    runSummyExeList = new Run();
                    string ccText = string.Empty;
                    // The caption prefers the display text and falls back to the description when
                    // the display text is null or empty.
                    if (string.IsNullOrEmpty(objui.dbScaleDisplayText))
                    {
                        ccText = objui.dbScaleDescription;
                    }
                    else
                    {
                        ccText = objui.dbScaleDisplayText;
                    }
                    // Table Properties: end

                    pSummyExeList = new Paragraph();
                    // The table for this scale is 9500 dxa wide (475 pt) with fixed layout, single
                    // outer borders and inset inner borders; border size 2 is in eighths of a
                    // point.
                    table = new DocumentFormat.OpenXml.Wordprocessing.Table(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                             new TableBorders(
                             new TopBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Single),
                                 Size = 2,
                                 Space = 0
                             },
                             new LeftBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Single),
                                 Size = 2,
                                 Space = 0
                             },
                             new BottomBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Single),
                                 Size = 2,
                                 Space = 0
                             },
                             new RightBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Single),
                                 Size = 2,
                                 Space = 0
                             },
                             new InsideHorizontalBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                 Size = 2,
                                 Space = 0
                             },
                             new InsideVerticalBorder()
                             {
                                 Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                 Size = 2,
                                 Space = 0
                             }),
                             new TableLayout()
                             {
                                 Type = TableLayoutValues.Fixed
                             },
                             new TableLook() { Val = "04A0" }));
                    runSummyExeList = new Run();
                    tableRow = new TableRow();
                    // tblcount is not a local, so numbering carries on from earlier tables; if it
                    // was 3, this caption reads "Tabela 4 - " followed by the scale text.
                    tblcount = tblcount + 1;
                    tableCell = new TableCell(getTextParaMeterHeader("Tabela " + tblcount + " - " + ccText, true, false, false));
                    // The caption cell spans both columns of the rows below.
                    GridSpan gridSpanColumn = new GridSpan() { Val = 2 };
                    tableCellProperties = new TableCellProperties();
                    NoWrap noColumnWrap = new NoWrap();
                    TableCellVerticalAlignment tableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                    tableCellProperties.Append(gridSpanColumn);
                    tableCellProperties.Append(noColumnWrap);
                    tableCellProperties.Append(tableCellVerticalAlignment);
                    // The table-level TableStyle further down is set even when the "TableScale"
                    // style id is empty.
                    tableCell.TableCellProperties = tableCellProperties;
                    tableRow.Append(tableCell);
                    // The style goes into the table's own properties.
                    table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = strYesNoStyleName };
                    table.Append(tableRow);

                    // create 2 new row with 
                    tableRow = new TableRow();
                    tableCellProperties = new TableCellProperties();
                    tableCellProperties2 = new TableCellProperties();
                    // Header cells are 2000 and 6000 dxa (100 pt and 300 pt), the same widths as
                    // the data rows, 8000 of the table's 9500 in total.
                    TableCell tableCell2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                                                        getTextParaMeterHeader("Ranking", true, true, true));
                    tableCell1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                                                        getTextParaMeterHeader("Descrição", true, true, true));
                    // With a style id, each header cell gets a nested TableCellProperties holding
                    // a TableStyle with that id, and header shading may follow.
                    if (!string.IsNullOrEmpty(strYesNoStyleName))
                    {
                        TableStyle tableStyle1 = new TableStyle() { Val = strYesNoStyleName };
                        TableStyle tableStyle2 = new TableStyle() { Val = strYesNoStyleName };

                        tableCellProperties.Append(tableStyle1);
                        tableCellProperties2.Append(tableStyle2);


                        // The cells were built with properties, so these checks only guard the
                        // append below.
                        if (tableCell2.TableCellProperties == null)
                        {
                            tableCell2.TableCellProperties = new TableCellProperties();
                        }
                        if (tableCell1.TableCellProperties == null)
                        {
                            tableCell1.TableCellProperties = new TableCellProperties();
                        }
                        tableCell2.TableCellProperties.Append(tableCellProperties);
                        tableCell1.TableCellProperties.Append(tableCellProperties2);

                        // The fill comes from the TableHeader style's paragraph shading and is
                        // applied only when every step of that chain is present; otherwise the
                        // header cells get no shading of their own.
                        if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                        {
                            tableCell2.TableCellProperties.Shading = new Shading()
                            {
                                Val = ShadingPatternValues.Clear,
                                Color = "auto",
                                Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                            };
                            tableCell1.TableCellProperties.Shading = new Shading()
                            {
                                Val = ShadingPatternValues.Clear,
                                Color = "auto",
                                Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                            };
                        }
                    }
                    // Set outside the style branch, which works because both cells already have
                    // properties from their constructors.
                    tableCell2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                    tableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                    tableRow.Append(tableCell2);
                    tableRow.Append(tableCell1);
                    table.Append(tableRow);

                    // Recorded after the header is built; the next flush filters by this value, so
                    // it must name the scale of the table just opened.
                    intBaserecord = Convert.ToString(objui.dbScale);
                    // Reset so that the increment below gives rank 1 to the first record of this
                    // scale.
                    iRankCounter = 0;
                }

                // Runs for every record, including the one that just opened a table; three records
                // of one scale get ranks 1, 2 and 3.
                iRankCounter = iRankCounter + 1;
                tableRow = new TableRow();
                tableCellProperties = new TableCellProperties();
                tableCellProperties2 = new TableCellProperties();


                // The rank is written with a trailing space, and the second cell holds
                // dbID_RiskFactorDescription.
                tableCell = new TableCell(
                    new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa })
                    , getTextObsDetails(Convert.ToString(iRankCounter) + " ", false, true, false));
                tableCell1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa })
                    , getTextObsDetails(objui.dbID_RiskFactorDescription, false, false, false));

                // Same per-cell style nesting as the header row, but without shading.
                if (!string.IsNullOrEmpty(strYesNoStyleName))
                {
                    TableStyle tableStyle1 = new TableStyle() { Val = strYesNoStyleName };
                    TableStyle tableStyle2 = new TableStyle() { Val = strYesNoStyleName };

                    tableCellProperties.Append(tableStyle1);
                    tableCellProperties2.Append(tableStyle2);

                    if (tableCell.TableCellProperties == null)
                    {
                        tableCell.TableCellProperties = new TableCellProperties();
                    }
                    if (tableCell1.TableCellProperties == null)
                    {
                        tableCell1.TableCellProperties = new TableCellProperties();
                    }
                    tableCell.TableCellProperties.Append(tableCellProperties);
                    tableCell1.TableCellProperties.Append(tableCellProperties2);
                }
                tableCell.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tableCell1.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tableRow.Append(tableCell);
                tableRow.Append(tableCell1);
                table.Append(tableRow);
                // Marks the open table as holding at least one row, which allows either flush to
                // insert it.
                blFirstTime = true;
            }

            // The loop flushes a table only when the next scale starts, so the last table is
            // inserted here; an empty input list leaves this false and inserts nothing.
            if (blFirstTime == true)
            {
                //add previous table and paragraph
                xelement.Parent.InsertBeforeSelf(table);
                // Same insertion order as inside the loop: the table first, then the empty
                // paragraph.
                pSummyExeList.Append(runSummyExeList);
                xelement.Parent.InsertBeforeSelf(pSummyExeList);
                blFirstTime = false;
                // Like the flush inside the loop, this one selects the last scale's records with
                // dbRanking_Scale true.
                LstRankWiseCheckListExecution = LstExecutionRiskFactorCalculationScaleValueWise.Where(x => x.dbRanking_Scale == true && Convert.ToString(x.dbScale) == intBaserecord).ToList();
                // As in the loop, nothing is drawn when the last scale has no ranked records.
                if (LstRankWiseCheckListExecution.Count > 0)
                {
                    CheckListExecutionDrawPramid(xelement, LstRankWiseCheckListExecution);

                }
            }


        }
    }


}
