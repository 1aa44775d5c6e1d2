/*
 * Builds a bordered two-column Word table of coverage descriptions and their values and places it
 * in the document just before the parent of a given element, followed by an empty paragraph. A
 * header cell spanning both columns comes first, then one row for each list entry in list order.
 * Text cells come from the base class helpers, and the table takes a style looked up by the name
 * "TableCapitals".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;

namespace LORLARIA.WordReport
{
public partial class RptGenerationEaps : AutoTableGeneration
    {
/// <summary>
/// Requires xelement to have a parent, since both insertions go before that parent. An empty list
/// gives a table with only the header row.
/// </summary>
public static void CapitalAndCoverings(OpenXmlElement xelement, List<BLCoverageValues> LstCoveringValues)
        {
            Paragraph dp = new Paragraph();
            string paraWithContent = string.Empty;
            // The total width of 5500 dxa equals the 4000 + 1500 given to the two body cells, and
            // fixed layout keeps those widths. Outer borders are single and inner ones inset, each
            // of size 2, which OOXML reads as eighths of a point, so a quarter point.
            Table table = new Table(
                new TableProperties(
                    new TableWidth() { Width = "5500", Type = TableWidthUnitValues.Dxa }, // Usar dxa pode ter mais compatibilidade em alguns casos.
                    new TableBorders(
                    new TopBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single), //BorderValues.Single <w:top w:val="single"
                        Size = 2,
                        Space = 0,
                    },
                    new LeftBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2,
                        Space = 0,
                    },
                    new BottomBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2,
                        Space = 0,
                    },
                    new RightBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                        Size = 2,
                        Space = 0,
                    },
                    new InsideHorizontalBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                        Size = 2,
                        Space = 0,
                    },
                    new InsideVerticalBorder
                    {
                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                        Size = 2,
                        Space = 0,
                    }),
                    new TableLayout() { Type = TableLayoutValues.Fixed },
                    new TableLook() { Val = "04A0" }));
            // This style id is set on the table's own properties further down, after the header
            // row is built.
            var strStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCapitals");
            TableProperties tp = new TableProperties(new TableStyle { Val = strStyleId });
            Run run = new Run();
            TableRow tr = new TableRow();
            TableCell tc = new TableCell(getTextParaMeterHeader("Coberturas e capitais", true));
            tc.Append(SetAfterSpacingOfTableCell("2"));
            // Strips the bold from the header text. The chain expects the helper to return a
            // paragraph whose first run has run properties with a Bold child. If any link is
            // missing, this line throws.
            tc.GetFirstChild<Paragraph>().Descendants<Run>().FirstOrDefault().GetFirstChild<RunProperties>().GetFirstChild<Bold>().Remove();
            TableCell tc2 = new TableCell();
            GridSpan gridSpan1 = new GridSpan() { Val = 2 };
            TableCellProperties tcp1 = new TableCellProperties();
            tcp1.Append(gridSpan1);
            // If the helper already gave the cell properties, tcp1 is dropped. The next lines set
            // the alignment and the two-column span on whichever properties the cell ends up with.
            if (tc.TableCellProperties == null)
            {
                tc.TableCellProperties = tcp1;
            }
            tc.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            tc.TableCellProperties.GridSpan = new GridSpan() { Val = 2 };
            tr.Append(tc);
            // Sets the style on the TableProperties created in the table constructor, so the
            // borders and layout given there are kept.
            table.GetFirstChild<TableProperties>().TableStyle = new TableStyle { Val = strStyleId };
            table.Append(tr);
            foreach (var item in LstCoveringValues)
            {
                tr = new TableRow();
                // "".PadLeft(10) is ten spaces, so each description ends in ten trailing spaces.
                // Of the helper's three flags, only the value cell below passes true for the last
                // one.
                tc = new TableCell(getTextObsDetails(item.dbCoverageDescription + "".PadLeft(10), false, false, false));
                // Setting the width here replaces any cell properties the helper created.
                tc.TableCellProperties = new TableCellProperties(new TableCellWidth() { Width = "4000", Type = TableWidthUnitValues.Dxa }); // Eh necessario forcar o tamanho para evitar erros na celula seguinte.
                tc.Append(SetAfterSpacingOfTableCell("2"));
                tc2 = new TableCell(getTextObsDetails(item.dbCoverageValue.ToString() + "".PadLeft(10), false, false, true));
                tc2.TableCellProperties = new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }); // Eh necessario forcar o tamanho para evitar erros na celula seguinte.
                tc2.Append(SetAfterSpacingOfTableCell("2"));
                tp = new TableProperties(new TableStyle() { Val = strStyleId });
                if (tc.TableCellProperties == null)
                {
                    tc.TableCellProperties = new TableCellProperties();
                }
                if (tc2.TableCellProperties == null)
                {
                    tc2.TableCellProperties = new TableCellProperties();
                }
                // Both cells of a row are centred vertically, the same as the header cell.
                tc.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tc2.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                tr.Append(tc);
                tr.Append(tc2);
                table.Append(tr);
            }
            // The table is inserted itself, followed by a paragraph.
            xelement.Parent.InsertBeforeSelf(table);
            // The run is empty, so the paragraph after the table holds no text.
            dp.Append(run);
            // Both inserts go just before the same parent. Putting the table in first and the
            // paragraph second leaves the order table, then paragraph, then parent.
            xelement.Parent.InsertBeforeSelf(dp);
            table = null;
            dp = null;
            run = null;
        }
}
}
