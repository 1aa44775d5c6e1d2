/*
 * Turns a list of checklist-execution items into Word content: for each run of items sharing a
 * scale it emits a heading table with the scale's name, then a numbered, bordered risk-factor
 * ranking table, then a pyramid drawn by CheckListExecutionDrawPramid. Every table and paragraph
 * is inserted directly before the parent of the given anchor element, so the output appears in the
 * order it is inserted. The loop keeps the current group's table, row and paragraph in local
 * variables and only writes the ranking table out when the next scale starts or the list ends.
 * Groups are detected by comparing consecutive items, so the list is expected to arrive ordered by
 * scale.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using iTextSharp.text;
using iTextSharp.text.pdf;
using WELMERIA;
using WELMERIA.MSWord;
using LORLARIA.WordReport;
using System.Data;
using WELMERIA.Utilities;
using Drawing = DocumentFormat.OpenXml.Drawing;

using Body = DocumentFormat.OpenXml.Wordprocessing.Body;
using System.Collections.Concurrent;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
       
        /// <summary>
        /// Writes one heading table, ranking table and pyramid per scale group in front of
        /// xelement.Parent; xelement must have a parent. On an empty list nothing is inserted.
        /// Example: scales A, A, B give A's heading and rows 1–2, then A's pyramid from both A
        /// items, then B's heading, row 1 and B's pyramid.
        /// </summary>
        public static void CheckListExecutionScalePyramidPrinting(OpenXmlElement xelement, List<DataSource.BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWise)
        {
            // Scale of the group being built, as text; empty at the start so the first item always
            // opens a group.
            string intBaserecord = string.Empty;
            // True while a ranking table holds rows that have not yet been inserted into the
            // document.
            bool isPyramidDraw = false;
            // Rank shown in the first column; reset per group so each table numbers its rows from
            // 1.
            int counter = 0;
            List<DataSource.BLCheckListExecution> LstExecutionPerScale = new List<DataSource.BLCheckListExecution>();
            DocumentFormat.OpenXml.Wordprocessing.Paragraph p = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
            DocumentFormat.OpenXml.Wordprocessing.Run r = new DocumentFormat.OpenXml.Wordprocessing.Run();
            DocumentFormat.OpenXml.Wordprocessing.Table t = new DocumentFormat.OpenXml.Wordprocessing.Table();
            DocumentFormat.OpenXml.Wordprocessing.TableRow tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
            DocumentFormat.OpenXml.Wordprocessing.TableCell tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcp1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcp2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            // Looked up once and reused for every table and cell; when it is empty, no style is
            // added to the cells.
            string tabstyleid = StyleSource.GetTableStyleId("TableScale");
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tabstyle;
            DocumentFormat.OpenXml.Wordprocessing.TableProperties tablePropertie;
            foreach (var Item in LstExecutionRiskFactorCalculationScaleValueWise)
            {
                // Items are compared only with the previous group's scale. If a scale reappears
                // later in the list, it opens a second heading and table, while its pyramid query
                // still takes every item of that scale.
                if (intBaserecord != Convert.ToString(Item.dbScale))
                {
                    // Before a new group starts, the finished table of the previous group is
                    // flushed, followed by its own paragraph, and the pyramid of that group is drawn, so
                    // each pyramid follows its group's table.
                    if (isPyramidDraw)
                    {
                        // InsertBeforeSelf places each element immediately before the anchor's
                        // parent, so later insertions land after earlier ones and the document
                        // order matches the call order.
                        xelement.Parent.InsertBeforeSelf(t);
                        p.Append(r);
                        xelement.Parent.InsertBeforeSelf(p);
                        t = null;
                        p = null;
                        r = null;
                        tr = null;
                        isPyramidDraw = false;
                        // intBaserecord still holds the scale of the group just closed, so the
                        // pyramid takes that scale's items, from the whole list.
                        LstExecutionPerScale = LstExecutionRiskFactorCalculationScaleValueWise.Where(x => Convert.ToString(x.dbScale) == intBaserecord).ToList();
                        // The pyramid is drawn with the same anchor, after the table and paragraph
                        // just inserted for the group.
                        if (LstExecutionPerScale.Count > 0)
                        {
                            CheckListExecutionDrawPramid(xelement, LstExecutionPerScale);
                        }
                    }
                    // New objects are needed because the previous ones now belong to the document
                    // tree, and an OpenXml element can have only one parent.
                    p = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                    // 9500 dxa is 475 points, since dxa are twentieths of a point.
                    t = new DocumentFormat.OpenXml.Wordprocessing.Table(new TableProperties(new TableWidth()  { Width = "9500" , Type = TableWidthUnitValues.Dxa}));
                    r = new DocumentFormat.OpenXml.Wordprocessing.Run();
                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

                    //Table Creation for pramid Starts from here

                    tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }), getTextLevel(" ")
                            );
                    // This row is built but replaced by the new row on the next line before it is
                    // added to a table, so it never reaches the document.
                    tr.Append(tc1);
                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    string strScalename = string.Empty;
                    // Falls back to the scale description when no display text is set.
                    if (string.IsNullOrEmpty(Item.dbScaleDisplayText))
                    {
                        strScalename = Item.dbScaleDescription;
                    }
                    else
                    {
                        strScalename = Item.dbScaleDisplayText;
                    }
                    tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                           new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }), getTextParaMeterHeader(strScalename, false, false)
                              );

                    tr.Append(tc1);
                    t.Append(tr);
                    // The heading table is complete at this point and is written out at once; only
                    // the ranking table is held back until the group closes.
                    xelement.Parent.InsertBeforeSelf(t);
                    p.Append(r);
                    // The heading table is inserted at once with its own paragraph, so it comes
                    // before the risk-factor table built below.
                    xelement.Parent.InsertBeforeSelf(p);
                    //Table Creation for pramid Ends from here
                    

                    //Table Creation for RiskFactor Pramid Starts from here

                    p = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
                    // 8000 dxa matches the two columns below (2000 + 6000). Border Size is in
                    // eighths of a point, so 2 gives quarter-point lines; fixed layout keeps the
                    // given column widths instead of fitting them to content.
                    t = new DocumentFormat.OpenXml.Wordprocessing.Table(new TableProperties(new TableWidth()  { Width = "8000" , Type = TableWidthUnitValues.Dxa},
                    new TableBorders(
                          new TopBorder()
                          {
                              Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
                              Size = 2,
                              Space = 0
                          },
                          new LeftBorder()
                          {
                              Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
                              Size = 2,
                              Space = 0
                          },
                          new BottomBorder()
                          {
                              Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
                              Size = 2,
                              Space = 0
                          },
                          new RightBorder()
                          {
                              Val =
                              new EnumValue<BorderValues>(BorderValues.Single),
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
                          new TableLayout() { Type = TableLayoutValues.Fixed },
                          new TableLook() { Val = "04A0" })
                          );
                    r = new DocumentFormat.OpenXml.Wordprocessing.Run();
                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();


                    //Append New Column for Header for Numbering =================================================================================================== Starts
                    tblcount += 1;
                    // tblcount is incremented once per group, so captions carry consecutive
                    // numbers across the whole report, not per call.
                    tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - REPRESENTATIVIDADE DOS FACTORES DE RISCO EM SITUAÇÕES CRÍTICAS", false, false));
                    // The caption cell spans both grid columns, Ranking and Descrição.
                    GridSpan gSpan = new GridSpan() { Val = 2 };
                    tcp1 = new TableCellProperties();
                    NoWrap Nowrap = new NoWrap();
                    TableCellVerticalAlignment verticalAlignment = new DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment
                    {
                        Val = DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues.Center
                    };

                    tcp1.Append(gSpan);
                    tcp1.Append(Nowrap);
                    tcp1.Append(verticalAlignment);
                    // The properties are prepended because a cell's properties must come before
                    // its paragraph content.
                    tc1.PrependChild(tcp1);
                    tr.Append(tc1);
                    // Appended new Column for Header for Numbering =================================================================================================== Starts

                    TableStyle tStyle = new TableStyle() { Val = tabstyleid };

                    tabstyle = tStyle;

                    // This TableProperties element is filled but is not attached to any table.
                    tablePropertie = new TableProperties();
                    tablePropertie.Append(tabstyle);

                    // The style goes into t's own properties; no further TableProperties element is
                    // appended before the rows.
                    t.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tabstyleid };
                    // The caption row is the first row after the table properties.
                    t.Append(tr);


                    tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    tcp1 = new TableCellProperties();
                    tcp2 = new TableCellProperties();

                    // The column header row uses the same 2000/6000 widths as the data rows, so
                    // the columns line up.
                    tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                              new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa })
                              , getTextParaMeterHeader("Ranking", true, true));
                    tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                              new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa })
                              , getTextParaMeterHeader("Descrição", true, true));
                    
                    // Cells receive a style only when a style id was found.
                    if (!string.IsNullOrEmpty(tabstyleid))
                    {

                        TableStyle tableStyle1 = new TableStyle() { Val = tabstyleid };
                        TableStyle tableStyle2 = new TableStyle() { Val = tabstyleid };

                        tabstyle = tableStyle1;
                        tcp1.Append(tabstyle);
                        tcp2.Append(tableStyle2);
                        // The cell properties passed to the constructor already exist, so these
                        // checks only cover a cell that was built without them.
                        if (tc1.TableCellProperties == null)
                        {
                            tc1.TableCellProperties = new TableCellProperties();
                        }
                        if (tc2.TableCellProperties == null)
                        {
                            tc2.TableCellProperties = new TableCellProperties();
                        }
                        tc1.TableCellProperties.Append(tcp1);
                        tc2.TableCellProperties.Append(tcp2);
                    }


                    tr.Append(tc1);
                    tr.Append(tc2);
                    tablePropertie = new TableProperties();
                    TableStyle tableStyle4 = new TableStyle() { Val = tabstyleid };
                    tabstyle = tableStyle4;
                    tablePropertie.Append(tabstyle);
                    t.Append(tr);
                    // Recorded only after the header rows are built, so the next item of the same
                    // scale skips this block and is added as a data row.
                    intBaserecord = System.Convert.ToString(Item.dbScale);
                    counter = 0;
                }
                // Runs for every item, including the one that opened the group, so that item
                // becomes row 1.
                counter += 1;
                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                tcp1 = new TableCellProperties();
                tcp2 = new TableCellProperties();
                // The trailing space after the rank gives the cell text such as "1 ".
                tc1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa })
                   , getTextObsDetails(counter + " ", false, true));
                // The second column holds the risk-factor description; the items' order within a
                // group sets the rank.
                tc2 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa })
                     , getTextObsDetails(Item.dbID_RiskFactorDescription, false, false));
                // Same per-cell style handling as the header row, applied only when the style id
                // is not empty.
                if (!string.IsNullOrEmpty(tabstyleid))
                {
                    TableStyle tableStyle1 = new TableStyle() { Val = tabstyleid };
                    TableStyle tableStyle2 = new TableStyle() { Val = tabstyleid };
                   
                    tabstyle = tableStyle1;
                    tcp1.Append(tabstyle);
                    tcp2.Append(tableStyle2);
                    if (tc1.TableCellProperties == null)
                    {
                        tc1.TableCellProperties = new TableCellProperties();
                    }
                    if (tc2.TableCellProperties == null)
                    {
                        tc2.TableCellProperties = new TableCellProperties();
                    }
                    tc1.TableCellProperties.Append(tcp1);
                    tc2.TableCellProperties.Append(tcp2);

                }

                tr.Append(tc1);
                tr.Append(tc2);
                // Like the earlier ones, this TableProperties is built but not attached to t.
                tablePropertie = new TableProperties();
                TableStyle tableStyle5 = new TableStyle() { Val = tabstyleid };
                tabstyle = tableStyle5;
                tablePropertie.Append(tabstyle);
                // Rows collect in t, which is not yet in the document; it is inserted when the
                // scale changes or after the loop.
                t.Append(tr);
                    // Marks that the open group now has at least one data row to flush.
                    isPyramidDraw = true;
            }
            // The last group has no following scale change, so its table, paragraph and pyramid
            // are written here.
            if (isPyramidDraw)
            {
                xelement.Parent.InsertBeforeSelf(t);
                p.Append(r);
                xelement.Parent.InsertBeforeSelf(p);
                isPyramidDraw = false;
                // intBaserecord still holds the last group's scale, so the pyramid gets every item
                // with that scale from the full list.
                LstExecutionPerScale = LstExecutionRiskFactorCalculationScaleValueWise.Where(x => Convert.ToString(x.dbScale) == intBaserecord).ToList();
                if (LstExecutionPerScale.Count > 0)
                {
                    CheckListExecutionDrawPramid(xelement, LstExecutionPerScale);
                }
                
            }
        }
    }
}
