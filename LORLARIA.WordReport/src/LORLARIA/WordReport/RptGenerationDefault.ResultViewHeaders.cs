/*
 * Builds a Word table of risk-classification rows from a list of header items and inserts it into
 * the document before the parent of a given element. Each item with dbSno 1 starts a numbered
 * title row. Every other item adds a row with a checkbox cell and a description cell. When
 * colouring is on, items with dbSno 2 to 5 are shaded red, amber, yellow or green, and their text
 * gets the same colour. The table style is looked up first but attached only after all rows exist.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using static WELMERIA.MSWord.Formatting;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault : AutoTableGeneration
    {        
        /// <summary>
        /// Builds the risk-classification table and inserts it before the parent of xelement. Width strings are in twentieths of a point (Dxa);
        /// p_SecColsize and p_ThirdColsize must parse as whole numbers or Convert.ToInt64 throws.
        /// </summary>
        public static void CalculationHeaderDescriptionForResultView(OpenXmlElement xelement, List<BLExecutionResultHeader> LstHeaderDescription, Boolean p_ColorApply, string p_totsize, string p_Fistcolsize, string p_SecColsize, string p_ThirdColsize)
        {
            // Fixed layout keeps the Dxa widths given by the caller. The outer borders are single
            // lines and the inner borders are inset, all at size 2.
            Table table = new Table(new TableProperties(new TableWidth() { Width = p_totsize, Type = TableWidthUnitValues.Dxa }, new TableBorders(new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
               new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
               new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
               new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
               new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
               new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
               new TableLayout { Type = TableLayoutValues.Fixed },
               new TableLook() { Val = "04A0" }));


            TableRow tr1 = new TableRow();

            Shading cellShading = new Shading();

            TableCellProperties th_tc2 = new TableCellProperties();
            NoWrap nwrap = new NoWrap();

            // The style id is resolved once here and applied to the table's properties after the
            // loop.
            string tableName = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation4");

            foreach (var item in LstHeaderDescription)
            {
                // The colour is reset for each item, so a row only takes a colour from its own
                // dbSno.
                string color = string.Empty;
                tr1 = new TableRow();
                WELMERIA.MSWord.TableCell cell = new WELMERIA.MSWord.TableCell();

                // A dbSno of 1 marks a title row and adds no checkbox or description row for that
                // item.
                if (item.dbSno == 1)
                {
                    // tblcount is a static counter shared across calls, so numbering continues
                    // through the document. For example, a count of 0 gives "Tabela 1" on the
                    // first title row.
                    tblcount = tblcount + 1;
                    tr1 = new TableRow();

                    TableCell tableat_cell1 = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - CLASSIFICAÇÃO DO RISCO", false,false));

                    // The title cell spans three grid columns, one for each of the three column
                    // sizes passed in.
                    GridSpan gridSpan = new GridSpan()
                    {
                        Val = 3
                    };

                    th_tc2 = new TableCellProperties();
                    nwrap = new NoWrap();
                    th_tc2.Append(gridSpan);
                    th_tc2.Append(nwrap);

                    // Cell properties must be the first child of a cell, so they are prepended
                    // rather than appended.
                    tableat_cell1.PrependChild(th_tc2);

                    tr1.Append(tableat_cell1);
                    table.Append(tr1);
                }
                else
                {
                    cell = new WELMERIA.MSWord.TableCell();

                    // The checkbox cell uses the first column width and is ticked when
                    // dbIsSelected is true.
                    WELMERIA.MSWord.TableCellProperties tblproij = new WELMERIA.MSWord.TableCellProperties
                    {
                        Width = p_Fistcolsize,
                        TableCellAlignment = Alignment.Center,
                        ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties
                        {
                            CheckBoxControl = true,
                            TextAlignment = Alignment.Center,
                            CheckBoxState = item.dbIsSelected ? true : false
                        }
                    };
                    tblproij.TableCellAlignment = Alignment.Center;
                    cell = new WELMERIA.MSWord.TableCell(string.Empty, tblproij);
                }

                // The colour applies to both the cell fill and the text colour passed to
                // getTextObsDetails. For example, dbSno 3 gives "ffc000". A dbSno of 1, or any
                // value outside 2 to 5, leaves the colour empty.
                if (p_ColorApply == true)
                {
                    cellShading = new Shading();
                    if (item.dbSno == 2)
                    {
                        color = "ff0000";
                        cellShading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ff0000" };
                    }
                    else if (item.dbSno == 3)
                    {
                        color = "ffc000";
                        cellShading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffc000" };
                    }
                    else if (item.dbSno == 4)
                    {
                        color = "ffff00";
                        cellShading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffff00" };
                    }
                    else if (item.dbSno == 5)
                    {
                        color = "008000";
                        cellShading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "008000" };
                    }
                }

                if (item.dbSno != 1)
                {
                    // The description cell takes the combined second and third widths. For
                    // example, "3000" and "2000" give 5000 Dxa. Text that is not a whole number
                    // makes Convert.ToInt64 throw before any row is added for this item.
                    long SecondFitSize = Convert.ToInt64(p_SecColsize) + Convert.ToInt64(p_ThirdColsize);
                    // Ten spaces are appended after the description text.
                    TableCell thi_cell2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = SecondFitSize.ToString(), Type = TableWidthUnitValues.Dxa }), getTextObsDetails(item.dbDescription+ "".PadLeft(10), item.dbSno == 1 ? true : false, item.dbSno == 1 ? true : false,false, color));
                    th_tc2 = thi_cell2.TableCellProperties;
                    // Shading is attached only when a colour was chosen, which requires
                    // p_ColorApply and a dbSno of 2 to 5.
                    if (!string.IsNullOrEmpty(color))
                    {
                        th_tc2.Append(cellShading);
                    }
                    
                    // The checkbox cell goes first and the description cell second, giving two
                    // cells per data row.
                    tr1.Append(cell);
                    tr1.Append(thi_cell2);

                    table.Append(tr1);
                }
            }
          
            // The style goes into the table's own properties.
            TableStyle tableStyle = new TableStyle { Val = tableName };
            // Prepending keeps the style as the first child of the table properties, the position
            // the schema gives it ahead of the width.
            table.GetFirstChild<TableProperties>().PrependChild(tableStyle);

            // The table is placed before xelement's parent rather than before xelement itself,
            // so xelement must have a parent.
            xelement.Parent.InsertBeforeSelf(table);
            table = null;

        }
    }
}
