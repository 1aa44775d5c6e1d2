/*
 * Builds one Word table per answer set from its observations and places each table, followed by an
 * empty paragraph, just before the parent of the given element. The grid's column count is the
 * number of observation headers. Each table can have a numbered caption row spanning every column,
 * then a header row, then data rows grouped by each observation's row number and padded with empty
 * cells. Header and data cells are shaded only when the TableHeader or TableContent style carries
 * paragraph shading. The table number comes from a counter held outside this method, so numbering
 * continues across answer sets and across calls.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

#endregion

#region Exceptions

using LORLARIA.WordReport.DataSource;

#endregion

namespace LORLARIA.WordReport
{
    public partial class RptGeneration: AutoTableGeneration
    {
        /// <summary>
        /// Answer sets with no observations add nothing to the document. Each other answer set adds
        /// one table and one paragraph, in list order.
        /// </summary>
        public static void CheckListExecutionMultipleObservationPrinting(OpenXmlElement xElement, List<BLAnswerSet> LstAnsSet, string strQuestion)
        {
            List<BlExeObservation> BlExeObservations = new List<BlExeObservation>();
            List<BlExeObservation> BlExeObsHeaders = new List<BlExeObservation>();

            // Both lists are read from the current answer set on every pass, so nothing carries
            // over between answer sets except the table counter.
            foreach (BLAnswerSet objBLAnsSet in LstAnsSet)
            {
                BlExeObservations = objBLAnsSet.LstObservationSet;
                BlExeObsHeaders = objBLAnsSet.LstObservationHeader;

                // i holds the column count once the header row is built; the layout code below
                // depends on it.
                int i = 0;
                if (BlExeObservations.Count > 0)
                {
                    Paragraph para = new Paragraph();
                    Table table = new Table();
                    Run run1 = new Run();
                    // The table is 9500 twentieths of a point wide with a fixed layout, single
                    // outer borders and inset inner borders, all of size 2.
                    table.Append(new TableProperties(new TableWidth { Width = "9500", Type = new EnumValue<TableWidthUnitValues>(TableWidthUnitValues.Dxa) },
                                                    new TableBorders(new TopBorder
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
                                                                        new TableLayout { Type = TableLayoutValues.Fixed },
                                                                        new TableLook { Val = "04A0" }));
                    i = 0;

                    TableRow row = new TableRow();
                    TableCellProperties cellProp;

                    // Only tables with two or more observations get a caption row, so a
                    // single-observation table neither shows a caption nor uses up a table number.
                    if (BlExeObservations.Count > 1)
                    {
                        // tblcount is not declared in this method, so the count persists between
                        // calls; with two captioned tables before this one, this caption reads
                        // "Tabela 3".
                        tblcount += 1;
                        row = new TableRow();
                        TableCell ts;
                        
                        // A caption made only of whitespace counts as empty, and the label is then
                        // just "Tabela" and the number.
                        if (objBLAnsSet.dbQuestionCaption.Trim().Length > 0)
                        {
                            ts = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - " + objBLAnsSet.dbQuestionCaption, false, false));
                        }
                        else
                        {
                            ts = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString(), false, false));
                        }

                        // The caption cell spans as many grid columns as there are headers, so
                        // that it covers the full table width.
                        i = BlExeObsHeaders.Count();
                        GridSpan gridSpan = new GridSpan() { Val = i };
                        NoWrap noWrap = new NoWrap();

                        TableCellProperties tableCellProperties1 = new TableCellProperties();

                        // Caption cells start from the TableHeader cell properties, and span,
                        // no-wrap and centring are set on top, each in its schema place.
                        tableCellProperties1 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
                        TableCellVerticalAlignment tableCellVerticalAlignment1 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                        tableCellProperties1.GridSpan = gridSpan;
                        tableCellProperties1.NoWrap = noWrap;
                        tableCellProperties1.TableCellVerticalAlignment = tableCellVerticalAlignment1;

                        // Prepending puts the cell properties ahead of the caption content, which
                        // is the order the cell schema expects.
                        ts.PrependChild(tableCellProperties1);
                        row.Append(ts);
                        table.Append(row);
                    }

                    cellProp = new TableCellProperties();

                    i = 0;
                    // With no headers, no header row is written and i stays 0, which switches the
                    // data layout below to closing rows only when the row number changes.
                    if (BlExeObsHeaders.Count > 0)
                    {
                        row = new TableRow();
                        foreach (BlExeObservation Be in BlExeObsHeaders)
                        {
                            // Header cells use the caption-free header text helper, one cell per
                            // header in list order.
                            TableCell to = new TableCell(getTextObsHeader(Be.dbObservationHead.ToString()));

                            #region Shading

                            // Cell properties, and so the shading fill, are attached only when the
                            // TableHeader style has paragraph shading; otherwise the header cell
                            // has no cell properties.
                            if (WELMERIA.MSWord.StyleDataSource.TableHeader != null)
                                if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties != null)
                                {
                                    if (WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                                    {
                                        cellProp = new TableCellProperties();
                                        cellProp = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);

                                        cellProp.Shading = new Shading()
                                        {
                                            Val = ShadingPatternValues.Clear,
                                            Color = "auto",
                                            Fill = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill
                                        };

                                        to.PrependChild(cellProp);
                                    }
                                }
                            #endregion

                            row.Append(to);
                            // Counting header cells here makes i equal to the header count after
                            // the loop, which is the number of columns each data row is filled to.
                            i = i + 1;
                        }
                        table.Append(row);
                    }

                    // n is the number of cells already in the current row, and colCount holds the
                    // row number that the current row belongs to.
                    int n = 0;
                    int j = 0;
                    int colCount = 0;
                    // Observations must arrive grouped by row number, because every change of row
                    // number starts a new row; row numbers 1, 2, 1 would produce two separate rows
                    // for row 1.
                    foreach (BlExeObservation Be in BlExeObservations)
                    {
                        // At the start of each row the first observation fixes which row number
                        // the row holds.
                        if (n == 0)
                        {
                            row = new TableRow();
                            colCount = Be.dbRowNumber;
                        }

                        // Without column headers a change of row number closes the current row.
                        if (i == 0 && colCount != Be.dbRowNumber)
                        {
                            table.Append(row);
                            n = 0;
                            row = new TableRow();
                            colCount = Be.dbRowNumber;
                        }

                        // A matching row number adds the observation as the next cell. When a row
                        // holds more observations than there are columns, the row is closed at i
                        // cells and the extras wrap onto a new row.
                        if (colCount == Be.dbRowNumber)
                        {
                            TableCell tab = new TableCell(getTextObsDetails(Be.dbObservationText.ToString(), false, false, false, ""));

                            #region Shading

                            // Data cells follow the same rule as header cells, using the
                            // TableContent style's paragraph shading.
                            if (WELMERIA.MSWord.StyleDataSource.TableContent != null)
                                if (WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties != null)
                                {
                                    if (WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                                    {
                                        cellProp = new TableCellProperties();
                                        cellProp = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);

                                        cellProp.Shading = new Shading()
                                        {
                                            Val = ShadingPatternValues.Clear,
                                            Color = "auto",
                                            Fill = WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                        };

                                        tab.PrependChild(cellProp);
                                    }
                                }
                            #endregion

                            row.Append(tab);
                        }
                        else
                        {
                            // A new row number with headers present: empty cells fill the rest of
                            // the current row, it is appended, and the observation starts a fresh
                            // row.
                            j = n;
                            for (j = n; j <= i - 1; ++j)
                            {
                                TableCell cell = new TableCell(getTextObsDetails(string.Empty, false, false, false, ""));
                                row.Append(cell);
                                n = n + 1;
                                // The padding loop ends as n reaches i. Example with 3 columns and
                                // observations (1,a),(1,b),(2,c): when c arrives n is 2, one empty
                                // cell makes n 3, and the row [a, b, empty] is closed, after which
                                // c opens row 2.
                                if (n == i)
                                {
                                    table.Append(row);
                                    n = 0;
                                    row = new TableRow();
                                    colCount = Be.dbRowNumber;
                                    // This cell is counted by the increment after the branch, so n
                                    // is 1 once the new row holds it.
                                    TableCell tab = new TableCell(getTextObsDetails(Be.dbObservationText.ToString(), false, false, false, ""));

                                    #region Shading

                                    if (WELMERIA.MSWord.StyleDataSource.TableContent != null)
                                        if (WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties != null)
                                        {
                                            if (WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                                            {
                                                cellProp = new TableCellProperties();
                                                cellProp = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);

                                                cellProp.Shading = new Shading()
                                                {
                                                    Val = ShadingPatternValues.Clear,
                                                    Color = "auto",
                                                    Fill = WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill
                                                };

                                                tab.PrependChild(cellProp);
                                            }
                                        }
                                    #endregion

                                    row.Append(tab);
                                }
                            }
                        }
                        // With headers, a row is closed as soon as it holds i cells. With no
                        // headers i is 0 and n is never 0 here, so rows close only on a row number
                        // change or at the end.
                        n = n + 1;
                        if (n == Convert.ToInt32(i))
                        {
                            table.Append(row);
                            n = 0;
                        }
                    }

                    // The last row is still open unless it was filled exactly. With headers it is
                    // padded to i cells: in the 3-column example, c's row gets two empty cells.
                    // With no headers it is appended as it stands.
                    if (n > 0)
                    {
                        j = n;
                        for (j = n; j <= i - 1; ++j)
                        {
                            TableCell cell = new TableCell(getTextObsDetails(string.Empty, false, false, false, ""));
                            row.Append(cell);
                            n = n + 1;
                        }
                        table.Append(row);
                    }

                    // The table is inserted into the document directly, followed by a new
                    // paragraph holding an empty run.
                    para.Append(run1);

                    // The table and paragraph are placed before xElement's parent, so xElement must already
                    // be attached to a parent. A fresh paragraph is made for each answer set, so
                    // several tables stack above that parent in answer-set order.
                    xElement.Parent.InsertBeforeSelf<Table>(table);
                    // Inserting the table first and then the paragraph leaves the paragraph
                    // directly after the table, so each table is followed by its own spacer.
                    xElement.Parent.InsertBeforeSelf<Paragraph>(para);
                }
            }
        }


    }
}
