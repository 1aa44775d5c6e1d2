/*
 * Writes the checklist execution calculation results into a Word document through the Open XML
 * SDK. It builds two tables in memory and inserts each into the body, ahead of the paragraph that
 * holds the anchor element, with an empty paragraph after each one. The first is a one-row spacer
 * table. The second is an eight-row bordered table: a numbered caption row, then seven rows that
 * pair a Portuguese label with a value from the first result item. The caption number comes from
 * tblcount, a counter kept outside this method that each call raises by one. The table style id is
 * looked up once and reused for every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WELMERIA.Utilities;

using LORLARIA.WordReport.DataSource;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using MSWord = WELMERIA.MSWord;

using WP = DocumentFormat.OpenXml.Wordprocessing;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        #region Action Matrix

        #region CHECKLIST REPORT - Execution

        /// <summary>
        /// Inserts before the paragraph that holds xelement a one-row spacer table and then the
        /// results table, each followed by a paragraph. xelement must have a parent, and only the first
        /// item of LstExecutionCaluculationResult is read, so an empty list throws
        /// ArgumentOutOfRangeException at the first value cell. p_ReportType and p_HeaderText are
        /// not read here.
        /// </summary>
        public static void CheckListExecutionCalculationPrinting(OpenXmlElement xelement, List<BLCheckListExecution> LstExecutionCaluculationResult, string p_ReportType, string p_HeaderText)
        {
            #region Paragraph Table

            // Holds one empty run and goes between the spacer table and the results table, so the
            // two tables are never placed directly next to each other in the body.
            Paragraph npara = new Paragraph();

            #region Display Score Bar Table

            // The table holds one row of two empty cells. It is placed in the document only as a
            // spacer ahead of the results table.
            Table nNotUsedTable = new Table(
                        new TableProperties(new TableWidth()
                        {
                            Width = "9500",
                            Type = TableWidthUnitValues.Dxa
                        })
                    );

            // This empty run is the only content of npara.
            Run nNotUsedRun = new Run();
            TableRow nNotUsedTableRow = new TableRow();


            // This row and its two cells make up the spacer table.
            TableRow nFreqSeverityRow = new TableRow();

            // Both cells hold only spaces: this one has two plus the ten from PadLeft, and the
            // next has one plus ten. Their widths of 3500 and 6000 dxa (twentieths of a point) add
            // up to the 9500 set for the table.
            TableCell nFreqHText = new TableCell(
                                           new TableCellProperties(
                                                   new TableCellWidth()
                                                   {
                                                       Width = "3500",
                                                       Type = TableWidthUnitValues.Dxa
                                                   }
                                               ),
                                       getTextLevel("  " + "".PadLeft(10)));

            TableCell nSevHText = new TableCell(
                                            new TableCellProperties(
                                                    new TableCellWidth()
                                                    {
                                                        Width = "6000",
                                                        Type = TableWidthUnitValues.Dxa
                                                    }
                                                ),
                                        getTextLevel(" " + "".PadLeft(10)));

            // The narrower cell comes first. This row is the spacer table's only row.
            nFreqSeverityRow.Append(nFreqHText, nSevHText);
            nNotUsedTable.Append(nFreqSeverityRow);

            // Parent is read on each insertion. A null parent throws NullReferenceException here,
            // before anything has been added to the document.
            xelement.Parent.InsertBeforeSelf(nNotUsedTable);
            npara.Append(nNotUsedRun);

            // The spacer table goes in first, so it ends up above the results table inserted later
            // at the same anchor. Both are inserted relative to xelement.Parent, which stays
            // fixed, so each new paragraph lands directly before it in call order.
            xelement.Parent.InsertBeforeSelf(npara);
            // de reference nNotUsedTable
            npara = null;
            // Clearing these locals only drops this method's references. The table and paragraph
            // stay in the document because InsertBeforeSelf made them children of the anchor's
            // container.
            nNotUsedTable = null;
            nNotUsedRun = null;
            #endregion

            // This paragraph goes right after the results table and holds the empty run
            // nScoreBarRun. The table built next has single outer borders and inset inner borders,
            // each of size 2 in eighths of a point. It also has a fixed layout, so Word uses the
            // given cell widths instead of fitting them to the content.
            Paragraph n3Graph = new Paragraph();

            //First Bar Table
            Table nScoreBarTable = new Table(
                new TableProperties(
                    new TableWidth()
                    {
                        Width = "9500",
                        Type = TableWidthUnitValues.Dxa
                    },
                    new TableBorders(
                        new TopBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new LeftBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new BottomBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new RightBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Single),
                            Size = 2U,
                            Space = 0U
                        },
                        new InsideHorizontalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2U,
                            Space = 0U
                        },
                        new InsideVerticalBorder()
                        {
                            Val = new EnumValue<BorderValues>(BorderValues.Inset),
                            Size = 2U,
                            Space = 0U
                        }),
                        new TableLayout()
                        {
                            Type = TableLayoutValues.Fixed
                        },
                        new TableLook() { Val = "04A0" }
                    )
                );

            // The table-level TableStyle elements below get this value even when it is empty.
            string sTableStyleFirst = MSWord.StyleSource.GetTableStyleId("TableCalculation1");

            // nTableStyle is rebuilt for each row, and a clone of it is written onto the table.
            TableStyle nTableStyle;
            TableProperties nTableProperties1;

            // Empty run that n3Graph receives after the table is inserted.
            Run nScoreBarRun = new Run();
            TableRow nTableRow = new TableRow();

            //Header
            tblcount = tblcount + 1;
            // tblcount is raised before any list item is read. If the list is empty, the number is
            // already used, and the spacer table and its paragraph are already in the document
            // when the first value lookup throws. Example: tblcount 3 on entry gives the caption
            // "Tabela 4 - CÁLCULO DE RESULTADOS".
            TableCell nTableCell = new TableCell(
                            getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - CÁLCULO DE RESULTADOS", false, false)
                        );

            // The caption cell spans both columns of the data rows. So the header row has one
            // cell, while every other row has two.
            GridSpan nGridSpan3 = new GridSpan()
            {
                Val = 2
            };

            TableCellProperties nTableCellPropertiesB = new TableCellProperties();
            NoWrap nNoWrap = new NoWrap();
            TableCellVerticalAlignment nTableCellVerticalAlignment = new TableCellVerticalAlignment()
            {
                Val = TableVerticalAlignmentValues.Center
            };

            // Appended in the order gridSpan, noWrap, vAlign, which matches the fixed child order
            // the WordprocessingML schema defines inside tcPr.
            nTableCellPropertiesB.Append(nGridSpan3);
            nTableCellPropertiesB.Append(nNoWrap);
            nTableCellPropertiesB.Append(nTableCellVerticalAlignment);

            // The cell was built with its content first, and tcPr must be the cell's first child.
            // That is why the properties are prepended rather than appended.
            nTableCell.PrependChild(nTableCellPropertiesB);

            nTableRow.Append(nTableCell);


            nTableProperties1 = new TableProperties();

            // Every row is preceded by its own TableProperties element, whose style is copied onto
            // the table's one TableProperties. Each block repeats the same style id.
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            nTableProperties1.TableWidth = new TableWidth();
            nTableProperties1.TableWidth.Width = "9500";
            nTableProperties1.TableWidth.Type = TableWidthUnitValues.Dxa;

            // The style is cloned because an Open XML element can have only one parent, and
            // nTableStyle already sits inside nTableProperties1, so assigning it directly would
            // throw. Setting the TableStyle property replaces any existing TableStyle child, so
            // the table keeps a single one however many rows set it.
            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            // The caption row is appended first, so it becomes the table's top row.
            nScoreBarTable.Append(nTableRow);

            #region Score Freqency Orange backcolor


            // A fresh staging container for each row keeps NoWrap from piling up. If one container
            // were reused, the second row would copy two NoWrap elements, the third row three, and
            // so on.
            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();

            // Label cell, 1500 dxa wide. The label is padded with ten trailing spaces, as is every
            // label and value in this table.
            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Taxa de Frequência (Tf) " + "".PadLeft(10), false, false)
                        );

            // Value cell, 700 dxa wide. Convert.ToString formats the value, using the current
            // culture for numbers. If it yields null or an empty string, the cell holds only the
            // ten spaces, because string concatenation treats null as empty.
            TableCell tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbavgTf) + "".PadLeft(10), false, false)
                    );

            // The Append below goes through TableCellProperties, which the constructor has set.
            // These null checks only guard against it being missing.
            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            nNoWrap = new NoWrap();

            // Only the label cell gets NoWrap; the value cell keeps just the width from its
            // constructor. tcW is already in the properties and noWrap comes after it, which keeps
            // the schema order.
            nTableCellPropertiesB.Append(nNoWrap);
            // The settings built above are copied into the cell's existing TableCellProperties, so
            // the cell keeps a single properties element.
            nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));

            // Label first and value second, matching the two columns of every data row.
            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);


            nTableProperties1 = new TableProperties();

            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            // Second write of the same style id: the table's TableStyle is replaced with an
            // identical clone.
            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            nScoreBarTable.Append(nTableRow);



            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Taxa de Gravidade (Tg)" + "".PadLeft(10), false, false)
                        );

            // Like every value row, this reads only item 0. Any later items in the list never
            // appear in the table.
            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbavgTg) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            nNoWrap = new NoWrap();

            nTableCellPropertiesB.Append(nNoWrap);
            // NoWrap is cloned out of the staging container. The container itself is never placed
            // in the document.
            nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);


            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);


            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            // Rows appear in append order: Tf, Tg, TiT, TiM, lost days, accident level, risk
            // level.
            nScoreBarTable.Append(nTableRow);



            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Taxa de Incidência Total (TiT)" + "".PadLeft(10), false, false)
                        );

            // Value for the TiT row, taken from item 0.
            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbavgTIT) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            nNoWrap = new NoWrap();

            nTableCellPropertiesB.Append(nNoWrap);
            nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);

            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            nScoreBarTable.Append(nTableRow);


            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Taxa de Incidência Mortal (TiM)" + "".PadLeft(10), false, false)
                        );

            // Value for the TiM row, taken from item 0.
            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbavgTIM) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            nNoWrap = new NoWrap();

            nTableCellPropertiesB.Append(nNoWrap);
            nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);

            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            nScoreBarTable.Append(nTableRow);




            // From this row on, NoWrap is staged before the cells are built. The order does not
            // matter, because the staging container only supplies clones.
            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();
            nNoWrap = new NoWrap();
            nTableCellPropertiesB.Append(nNoWrap);

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Nº de dias perdidos por acidente" + "".PadLeft(10), false, false)
                        );

            // Value for the lost-days row, taken from item 0.
            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbbavgTempDisablityDays) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            if (!string.IsNullOrEmpty(sTableStyleFirst))
            {
                // The label properties are attached only when a style id exists. Otherwise
                // both cells keep only the width given in their constructors.
                nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));
            }

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);


            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);


            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            nScoreBarTable.Append(nTableRow);


            nTableCellPropertiesB = new TableCellProperties();

            nNoWrap = new NoWrap();
            nTableCellPropertiesB.Append(nNoWrap);

            nTableRow = new TableRow();

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Nível de sinistralidade" + "".PadLeft(10), false, false)
                        );

            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbStrAccidentLevel) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            // Rows one to four get NoWrap unconditionally. This row, the one before it and the one
            // after it get NoWrap only when sTableStyleFirst is non-empty.
            if (!string.IsNullOrEmpty(sTableStyleFirst))
            {
                nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));
            }

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);


            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            nScoreBarTable.Append(nTableRow);



            nTableCellPropertiesB = new TableCellProperties();
            nTableRow = new TableRow();

            nNoWrap = new NoWrap();
            nTableCellPropertiesB.Append(nNoWrap);

            nTableCell = new TableCell(
                            new TableCellProperties(
                                new TableCellWidth()
                                {
                                    Width = "1500",
                                    Type = TableWidthUnitValues.Dxa
                                }
                            ),
                            getTextObsDetails("Nível de risco" + "".PadLeft(10), false, false)
                        );

            // Value for the risk-level row, taken from item 0.
            tcell1 = new TableCell(
                        new TableCellProperties(
                            new TableCellWidth()
                            {
                                Width = "700",
                                Type = TableWidthUnitValues.Dxa
                            }
                        ),
                        getTextObsDetails(Convert.ToString(LstExecutionCaluculationResult[0].dbStrRiskLevel) + "".PadLeft(10), false, false)
                    );

            if (nTableCell.TableCellProperties == null) nTableCell.TableCellProperties = new TableCellProperties();
            if (tcell1.TableCellProperties == null) tcell1.TableCellProperties = new TableCellProperties();

            if (!string.IsNullOrEmpty(sTableStyleFirst))
            {
                // Same style-id condition as the two rows above.
                nTableCell.TableCellProperties.Append(nTableCellPropertiesB.ChildElements.Select(e => e.CloneNode(true)));
            }

            nTableRow.Append(nTableCell);
            nTableRow.Append(tcell1);



            nTableProperties1 = new TableProperties();
            nTableStyle = new TableStyle()
            {
                Val = sTableStyleFirst,
            };
            nTableProperties1.Append(nTableStyle);

            nScoreBarTable.GetFirstChild<TableProperties>().TableStyle = (TableStyle)nTableStyle.CloneNode(true);
            // Last row. The table now has eight rows: the caption plus seven label and value
            // pairs.
            nScoreBarTable.Append(nTableRow);



            // The table is placed at body level here, followed by a paragraph, as the spacer table
            // above.
            xelement.Parent.InsertBeforeSelf(nScoreBarTable);
            // The empty run gives the closing paragraph some content.
            n3Graph.Append(nScoreBarRun);

            // Inserted after the results table in call order, so it sits between that table and
            // the anchor's paragraph.
            xelement.Parent.InsertBeforeSelf(n3Graph);
            // de reference nScoreBarTable

            nScoreBarTable = null;
            // As with the spacer table, clearing these locals leaves the inserted elements in the
            // document.
            n3Graph = null;
            nScoreBarRun = null;

            #endregion

            #endregion
        }
        #endregion

        #endregion Action Matrix
    }
}
