/*
 * Builds a fixed-layout, bordered Word table 7300 twentieths of a point wide and inserts it in
 * front of the parent of a given element. A header row holds one cell that spans both grid columns
 * and is filled from the first list entry's dbRange. Each entry whose dbSno is 3 or 4 then adds a
 * row: a 1300-wide range cell shaded according to that number, beside a 6000-wide description
 * cell, so every body row adds up to the table width. Cell text comes from getTextObsHeaderSpecial
 * and getTextObsDetails, and the table style id is looked up by name from a style source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;

using WELMERIA.Utilities;

using LORLARIA.WordReport.DataSource;

using Wp = DocumentFormat.OpenXml.Wordprocessing;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps:AutoTableGeneration
    {
        

        /// <summary>
        /// Reads LstExecutionCorrectiveList[0] before any filtering, so an empty list throws
        /// ArgumentOutOfRangeException. The header always shows the first entry's range, whatever
        /// that entry's dbSno is.
        /// </summary>
        public static void CalculationHeaderDescriptionFormula(DocumentFormat.OpenXml.OpenXmlElement xelement, List<LORLARIA.WordReport.DataSource.BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            string celValue = string.Empty;

            Wp.Table table = new Wp.Table(
                new Wp.TableProperties(
                    new Wp.TableWidth() { Width = "7300", Type = Wp.TableWidthUnitValues.Dxa },
                    new Wp.TableBorders(
                        new Wp.TopBorder() { Val = Wp.BorderValues.Single, Size = 2, Space = 0 },
                        new Wp.LeftBorder() { Val = Wp.BorderValues.Single, Size = 2, Space = 0 },
                        new Wp.BottomBorder() { Val = Wp.BorderValues.Single, Size = 2, Space = 0 },
                        new Wp.RightBorder() { Val = Wp.BorderValues.Single, Size = 2, Space = 0 },
                        new Wp.InsideHorizontalBorder() { Val = Wp.BorderValues.Inset, Size = 2, Space = 0 },
                        new Wp.InsideVerticalBorder() { Val = Wp.BorderValues.Inset, Size = 2, Space = 0 }),
                        new Wp.TableLayout() { Type = Wp.TableLayoutValues.Fixed },
                        new Wp.TableLook() { Val = "04A0" }
                )
            );


            string styleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation2");
            Wp.TableRow tablerow = new Wp.TableRow();
            Wp.TableCell tablecell;
            Wp.TableCell tablecelldesc;

            Wp.TableStyle tstyle1 = new Wp.TableStyle() { Val = styleId };
            Wp.TableStyle tstyle2 = new Wp.TableStyle() { Val = styleId };
            Wp.TableProperties tblprop;
            Wp.TableCellProperties cellprop;
            Wp.TableCellProperties cellprop2;

            Wp.TableCellVerticalAlignment verAlign;


            tablecell = new Wp.TableCell(
                getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange, true, true)
                );
            tablecelldesc = new Wp.TableCell();

            // A span of 2 lets the single header cell cover both the range and description columns
            // of the body rows.
            Wp.GridSpan tablespan = new Wp.GridSpan() { Val = 2 };

            cellprop = new Wp.TableCellProperties();
            cellprop2 = new Wp.TableCellProperties();
            Wp.NoWrap tablenowrap = new Wp.NoWrap();

            cellprop.Append(tablespan);
            cellprop.Append(tablenowrap);

            // The properties are prepended rather than appended because a table cell's properties
            // must come before its paragraph content.
            tablecell.PrependChild(cellprop);

            if (tablecell.TableCellProperties == null)
            {
                tablecell.TableCellProperties = new Wp.TableCellProperties();
            }
            verAlign = new Wp.TableCellVerticalAlignment() { Val = Wp.TableVerticalAlignmentValues.Center };
            tablecell.TableCellProperties.TableCellVerticalAlignment = verAlign;
            tablerow.Append(tablecell);

            // The style goes into the table's own properties.
            table.GetFirstChild<Wp.TableProperties>().PrependChild(tstyle1);
            // Prepending the style on the previous line keeps it ahead of the width, borders,
            // layout and look, which is the order the table-properties schema expects.
            table.Append(tablerow);

            Wp.Shading shd;

            // Non Execution lines details

            foreach (var item in LstExecutionCorrectiveList.Where(a => a.dbSno == 3 || a.dbSno == 4))
            {
                // Resetting celValue on each pass keeps a row from inheriting the previous row's
                // fill.
                celValue = string.Empty;

                tablerow = new Wp.TableRow();


                // An entry with dbSno 3 gets the fill ff0000, and an entry with dbSno 4 gets
                // 00b050.
                if (item.dbSno == 3 || item.dbSno == 5)
                {
                    celValue = "ff0000";
                }
                else if (item.dbSno == 4 || item.dbSno == 6)
                {
                    celValue = "00b050";
                }
                // The range text gets ten trailing spaces before it is formatted. The cell width
                // of 1300 plus the description cell's 6000 equals the table's 7300.
                tablecell = new Wp.TableCell(

                    new Wp.TableCellProperties(
                        new Wp.TableCellWidth
                        {
                            Width = "1300",
                            Type = Wp.TableWidthUnitValues.Dxa
                        }
                    ),
                    getTextObsDetails((item.dbRange + "".PadLeft(10)), item.dbSno == 2, true, false, celValue)
                );


                // Shading is added only when a fill was chosen, while the no-wrap marker is added
                // either way and keeps the range on one line.
                if (item.dbSno >= 3)
                {
                    // The cell's own properties, which hold its width, take the shading and
                    // no-wrap.
                    cellprop = tablecell.TableCellProperties;

                    tablenowrap = new Wp.NoWrap();


                    if (!string.IsNullOrEmpty(celValue))
                    {
                        shd = new Wp.Shading()
                        {
                            Val = Wp.ShadingPatternValues.Clear,
                            Color = "auto",
                            Fill = celValue
                        };

                        cellprop.Append(shd);
                    }
                    cellprop.Append(tablenowrap);
                }

                tablecelldesc = new Wp.TableCell(
                    new Wp.TableCellProperties(
                        new Wp.TableCellWidth
                        {
                            Width = "6000",
                            Type = Wp.TableWidthUnitValues.Dxa
                        }
                    ),
                    getTextObsDetails((item.dbDescription + "".PadLeft(10)), item.dbSno == 2, false, false, "")
                );
                // Both cells were built with properties that hold their width, so these checks
                // keep those properties and only set the vertical alignment on them.
                if (tablecell.TableCellProperties == null)
                {
                    tablecell.TableCellProperties = new Wp.TableCellProperties();
                }
                if (tablecelldesc.TableCellProperties == null)
                {
                    tablecelldesc.TableCellProperties = new Wp.TableCellProperties();
                }
                tablecell.TableCellProperties.TableCellVerticalAlignment = new Wp.TableCellVerticalAlignment() { Val = Wp.TableVerticalAlignmentValues.Center };
                tablecelldesc.TableCellProperties.TableCellVerticalAlignment = new Wp.TableCellVerticalAlignment() { Val = Wp.TableVerticalAlignmentValues.Center };

                tablerow.Append(tablecell);
                tablerow.Append(tablecelldesc);

                // Rows are appended in the order in which the matching entries appear in the list.
                table.Append(tablerow);
            }


            // The table goes in front of the placeholder's parent element, not the placeholder
            // itself.
            xelement.Parent.InsertBeforeSelf(table);


            

            table = null;
        }
    }
}
