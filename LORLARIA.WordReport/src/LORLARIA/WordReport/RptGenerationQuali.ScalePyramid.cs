/*
 * Writes checklist risk factors into a Word document as one block per scale value, with every
 * block inserted ahead of the anchor element's parent. The method walks the list once and starts a
 * new group whenever an item's scale, compared as a string, differs from the previous item's
 * scale. Each group produces a title table with the scale's text and a bordered table with a
 * numbered caption, a Ranking/Descrição header row and one numbered row per item. A pyramid drawn
 * by CheckListExecutionDrawPramid from every item of that scale follows each group. The caption
 * counter tblcount is state kept outside the method and raised by one per group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing.Diagrams;
using DocumentFormat.OpenXml.Office.CustomUI;

using DocumentFormat.OpenXml.Office2010.ExcelAc;
using DocumentFormat.OpenXml.VariantTypes;
using WELMERIA.MSWord;
using LORLARIA.WordReport.DataSource;
using PI.TranslationLayer;
using Word = Microsoft.Office.Interop.Word;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
         #region Function To Pyramid BW Reference
        /// <summary>Function To Print Pyramid 
        /// </summary>
        /// <param name="xelement">For document Text</param>
        /// <param name="LstExecutionRiskFactorCalculationScaleValueWise">List of Check List Execution Risk Waise</param>
        public static void CheckListExecutionScalePyramidPrinting(OpenXmlElement xelement, List<BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWise)
        {
            // intBaserecord holds the scale of the open group as a string and starts empty, so the
            // first item with a non-empty scale opens a group. An item whose scale converts to an
            // empty string matches this start value, so it opens no group and its row goes into
            // whatever table is current, without a title or header.
            string intBaserecord = string.Empty;
            // True once a group has item rows not yet inserted. It gates both the flush on a scale
            // change and the final flush after the loop, so an empty list inserts nothing at all.
            Boolean isSetValue = false;
            // Ranking shown in the first column, reset for each group: scales A, A, B give rows 1
            // and 2 in A's table and row 1 in B's table.
            int itemNo = 0;

            List<BLCheckListExecution> LstSubExecutionRisk = new List<BLCheckListExecution>();

            Paragraph p = new Paragraph();
            Run r = new Run();
            Table t = new Table();
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            TableCell tc1 = new TableCell();
            TableCellProperties tcp = new TableCellProperties();
            TableCellProperties tcp1 = new TableCellProperties();
            // Looked up once and applied to every numbered table built below. The header shading
            // further down is applied only when this id is not empty.
            String tableStyleId = StyleSource.GetTableStyleId("TableScale");
            TableStyle tblStyle;
            TableProperties tblProperties;

            // Groups are runs of consecutive items, so a scale that comes back after another scale
            // opens a second block with a new caption number.
            foreach (var item in LstExecutionRiskFactorCalculationScaleValueWise)
            {
                // A change of scale first closes the previous group, if any, and then builds the
                // title and header tables for the new scale.
                if (intBaserecord != Convert.ToString(item.dbScale))
                {
                    if (isSetValue == true)
                    {
                        // The finished numbered table goes in first, followed by an empty
                        // paragraph that separates it from the next block.
                        xelement.Parent.InsertBeforeSelf(t);
                        p.Append(r);
                        // Each table and its paragraph are inserted before xelement's parent, so the
                        // blocks come out in the document in the order they are produced here, all
                        // ahead of the anchor's parent.
                        xelement.Parent.InsertBeforeSelf(p);

                        t = null;
                        p = null;
                        r = null;

                        tr = null;
                        isSetValue = false;

                        // The pyramid receives every item in the whole list with the closed
                        // group's scale, not only the run just printed. intBaserecord still holds
                        // the old scale here because it is updated only after the new group's
                        // header is built.
                        LstSubExecutionRisk = LstExecutionRiskFactorCalculationScaleValueWise.Where(wr => Convert.ToString(wr.dbScale) == intBaserecord).ToList();

                        if (LstSubExecutionRisk.Count > 0)
                        {
                            CheckListExecutionDrawPramid(xelement, LstSubExecutionRisk);
                        }
                    }

                    // The title table is 9500 dxa wide (twentieths of a point), and its text cell
                    // is 6000 dxa.
                    p = new Paragraph();
                    t = new Table(
                                    new TableProperties(
                                        new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa })
                                    );
                    r = new Run();
                    tr = new TableRow();

                    tc = new TableCell(
                                            new TableCellProperties(
                                                    new TableCellWidth()
                                                             {
                                                                 Width = "6000",
                                                                 Type = TableWidthUnitValues.Dxa
                                                            }),
                                            getTextLevel(" "));
                    tr.Append(tc);

                    tr = new TableRow();

                    string scaleText;

                    // Display text wins when present. A null or empty display text falls back to
                    // the scale description, and the chosen text is reused in the caption below.
                    if (String.IsNullOrEmpty(item.dbScaleDisplayText) == true) { scaleText = item.dbScaleDescription; }
                    else { scaleText = item.dbScaleDisplayText; }

                    #region ---Top Text Bloc (Menu) ------

                    tr.Append(new TableCell(
                                            new TableCellProperties(
                                                                new TableCellWidth()
                                                                     {
                                                                              Width = "6000",
                                                                              Type = TableWidthUnitValues.Dxa
                                                                     }),
                                            getTextParaMeterHeader(scaleText, false, false)));

                    t.Append(tr);

                    #endregion

                    // Each table is inserted on its own, followed by a new paragraph that keeps it
                    // apart from the next table. The title table is inserted at once, while the
                    // numbered table stays open to take item rows.
                    xelement.Parent.InsertBeforeSelf(t);
                    p.Append(r);
                    xelement.Parent.InsertBeforeSelf(p);

                    #region Draw Table Pyramid Header
                    p = new Paragraph();
                    // The numbered table is 8000 dxa wide, matching its 2000 and 6000 dxa columns.
                    // It has single outer borders, inset inner borders and a fixed layout so the
                    // column widths hold.
                    t = new Table(
                                    new TableProperties(
                                            new TableWidth() 
                                                        { Width = "8000", Type = TableWidthUnitValues.Dxa }, 
                                            new TableBorders(
                                                        new TopBorder
                                                            {
                                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                                Size = 2,
                                                                Space = 0
                                                            },
                                                        new LeftBorder
                                                            {
                                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                                Size = 2,
                                                                Space = 0
                                                            },
                                                        new BottomBorder
                                                            {
                                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                                Size = 2,
                                                                Space = 0
                                                            },
                                                        new RightBorder
                                                            {
                                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                                Size = 2,
                                                                Space = 0
                                                            },
                                                        new InsideHorizontalBorder
                                                            {
                                                                Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                                                Size = 2,
                                                                Space = 0
                                                            },
                                                        new InsideVerticalBorder
                                                            {
                                                                  Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                                                  Size = 2,
                                                                  Space = 0
                                                            }),
                                                        new TableLayout() { Type = TableLayoutValues.Fixed },
                                                        new TableLook() { Val = "04A0" }
                                            )
                                    );

                    r = new Run();
                    tr = new TableRow();

                    // tblcount is only raised here, so caption numbers continue from its current
                    // value. If it is 3, this caption reads Tabela 4, a dash, then the scale text.
                    tblcount++;
                    tc = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() +" - " + scaleText, false, false));


                    // The caption cell spans both columns, does not wrap and is centred
                    // vertically. Its properties are prepended because cell properties must come
                    // before the cell's content.
                    GridSpan oItemGridSpan = new GridSpan { Val = 2 };
                    tcp = new TableCellProperties();
                    NoWrap oNoWrap = new NoWrap();
                    TableCellVerticalAlignment oTableVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                    tcp.Append(oItemGridSpan);
                    tcp.Append(oNoWrap);
                    tcp.Append(oTableVerticalAlignment);

                    tc.PrependChild(tcp);

                    tr.Append(tc);

                    // A TableStyle is written into the table's own properties even when
                    // tableStyleId is empty.
                    tblStyle = new TableStyle() { Val = tableStyleId };

                    // The TableProperties created together with the table is the first child, so
                    // this lookup finds it and the assignment has a target.
                    t.GetFirstChild<TableProperties>().TableStyle = tblStyle;
                    t.Append(tr);
                    #endregion

                    #region Draw Table Pyramid Content

                    tr = new TableRow();

                    tc = new TableCell(
                                        new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                                        getTextParaMeterHeader("Ranking", true, true));

                    tc1 = new TableCell(
                                        new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                                        getTextParaMeterHeader("Descrição", true, true));

                    // Header shading is copied only when a table style was found and the header
                    // style defines a shading fill; otherwise the header cells keep the formatting
                    // from getTextParaMeterHeader.
                    if (String.IsNullOrEmpty(tableStyleId) == false)
                    {
                        if (tc.TableCellProperties == null)
                        {
                            tc.TableCellProperties = new TableCellProperties();
                        }
                        if (tc1.TableCellProperties == null)
                        {
                            tc1.TableCellProperties = new TableCellProperties();
                        }

                        if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                        {
                            tc.TableCellProperties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                            tc1.TableCellProperties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                        }
                    }
                    tr.Append(tc);

                    tr.Append(tc1);

                    t.Append(tr);

                    

                    #endregion

                    // Recording the new scale here, after the header is built, lets the flush at
                    // the start of this branch still see the previous scale.
                    intBaserecord = Convert.ToString(item.dbScale);
                    itemNo = 0;
                }

                // Runs for every item, including the one that just opened the group, so that item
                // becomes row 1.
                itemNo++;
                #region Draw Table 
                tr = new TableRow();


                // The ranking cell holds the number followed by a space, and the second cell shows
                // the item's risk factor description.
                tc = new TableCell(
                                    new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                                    getTextObsDetails(itemNo + " ", false, true, false, ""));
                tc1 = new TableCell(
                                        new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                                        getTextObsDetails(item.dbID_RiskFactorDescription, false, false, false, ""));

                tr.Append(tc);
                tr.Append(tc1);

                t.Append(tr);
                

                #endregion
                // Marks the open table as holding at least one row that still has to be inserted.
                isSetValue = true;
            }

            // The last group has no later scale change to close it, so it is flushed here with the
            // same steps: table, separating paragraph, then the pyramid for its scale.
            if (isSetValue == true)
            {
                xelement.Parent.InsertBeforeSelf(t);
                p.Append(r);
                xelement.Parent.InsertBeforeSelf(p);

                isSetValue = false;

                LstSubExecutionRisk = LstExecutionRiskFactorCalculationScaleValueWise.Where(wr => Convert.ToString(wr.dbScale) == intBaserecord).ToList();

                if (LstSubExecutionRisk.Count > 0)
                {
                    CheckListExecutionDrawPramid(xelement, LstSubExecutionRisk);
                }
            }
        }
    }
        #endregion
}
