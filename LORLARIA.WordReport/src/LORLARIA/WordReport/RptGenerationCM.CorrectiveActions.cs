/*
 * Builds a two-column Word table of corrective actions and inserts it into an OpenXML document
 * just before the element that contains a given position. The table gets a caption row spanning
 * both columns, a header row, and then one row per list item holding a year-prefixed sequence
 * number and the item's description. Each call raises the class's tblcount counter, so each table
 * takes the next caption number. Cell styling comes from StyleSource, and paragraph content comes
 * from the getText helper methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using WELMERIA.MSWord;
using Wrd = DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using LORLARIA.TranslationLayer;
using Microsoft.Office.Interop.Word;
using WELMERIA.Utilities;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// xelement must have a parent, or the final insert throws a NullReferenceException. An
        /// empty list gives a table with only the caption and header rows, and a null list throws
        /// at the foreach.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, string p_ReportCreationyear)
        {
            // Row counter for the number column, starting at 1; with year text Y, the third item
            // is labelled "Y - 3" followed by ten spaces.
            int z = 1;

            // The 9500 dxa table width (twentieths of a point) equals the two column widths of
            // 1000 and 8500 used below. Fixed layout keeps Word from resizing those columns to fit
            // their content. The outer borders are single lines and the inner borders are inset.
            Wrd.Table table = new Wrd.Table(
            new Wrd.TableProperties(
                new Wrd.TableWidth() { Width = "9500", Type = Wrd.TableWidthUnitValues.Dxa },
                new Wrd.TableBorders(
                    new Wrd.TopBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Single),
                        Size = 2,
                        Space = 0
                    },
                    new Wrd.LeftBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Single),
                        Size = 2,
                        Space = 0
                    },
                    new Wrd.BottomBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Single),
                        Size = 2,
                        Space = 0
                    },
                    new Wrd.RightBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Single),
                        Size = 2,
                        Space = 0
                    },
                    new Wrd.InsideHorizontalBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Inset),
                        Size = 2,
                        Space = 0
                    },
                    new Wrd.InsideVerticalBorder()
                    {
                        Val = new EnumValue<Wrd.BorderValues>(Wrd.BorderValues.Inset),
                        Size = 2,
                        Space = 0
                    }),
                    new Wrd.TableLayout() { Type = Wrd.TableLayoutValues.Fixed },
                    new Wrd.TableLook() { Val = "04A0" }
             )
         );

            Wrd.TableRow tr = new Wrd.TableRow();
            // The counter is raised before the caption is built, so the caption shows the new
            // number: if tblcount was 4, it reads "Tabela 5 - Recomendações".
            tblcount = tblcount + 1;

            tr = new Wrd.TableRow();
            Wrd.TableCell tc = new Wrd.TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Recomendações", false, false));
            Wrd.GridSpan gridsp = new Wrd.GridSpan();
            gridsp.Val = 2;
            Wrd.TableCellProperties tcp = new Wrd.TableCellProperties();
            tcp = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
            if (tc.TableCellProperties == null)
            {
                tc.TableCellProperties = new Wrd.TableCellProperties();
            }
            Wrd.NoWrap nw = new Wrd.NoWrap();
            Wrd.TableCellVerticalAlignment tcva = new DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment() { Val = Wrd.TableVerticalAlignmentValues.Center };
            // A span of 2 stretches the caption cell across both columns, so this row needs only
            // one cell.
            tcp.GridSpan = gridsp;
            tcp.NoWrap = nw;
            tcp.TableCellVerticalAlignment = tcva;
            // The header style, span, no-wrap and vertical centering all go into one properties
            // object, which becomes the caption cell's properties.
            tc.TableCellProperties = tcp;
            tr.Append(tc);

            table.Append(tr);

            tr = new Wrd.TableRow();
            Wrd.TableCellProperties tcp1 = new Wrd.TableCellProperties();
            tc = new Wrd.TableCell(
             new Wrd.TableCellProperties(
              new Wrd.TableCellWidth() { Width = "1000", Type = Wrd.TableWidthUnitValues.Dxa }),
             getTextParaMeterHeader("Número"+"".PadLeft(10), true, true));

            Wrd.TableCell tc1 = new Wrd.TableCell(
             new Wrd.TableCellProperties(
              new Wrd.TableCellWidth() { Width = "8500", Type = Wrd.TableWidthUnitValues.Dxa }),
             getTextParaMeterHeader("Recomendações " + "".PadLeft(10), true, true));
            tcp = new Wrd.TableCellProperties();
            tcp = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
            tcp1 = new Wrd.TableCellProperties();
            tcp1 = StyleSource.ApplyTableCellProperties(StyleSource.StyleType.TableHeader);
            if (tc.TableCellProperties == null)
            {
                tc.TableCellProperties = new Wrd.TableCellProperties();
            }
            if (tc1.TableCellProperties == null)
            {
                tc1.TableCellProperties = new Wrd.TableCellProperties();
            }
            // The header style settings are copied into the cell's own TableCellProperties,
            // which the null checks above make sure exist.
            tc.TableCellProperties.Append(tcp.ChildElements.Select(e => e.CloneNode(true)));
            tc1.TableCellProperties.Append(tcp1.ChildElements.Select(e => e.CloneNode(true)));

            tr.Append(tc);
            tr.Append(tc1);
            table.Append(tr);

            foreach (BLCorrectiveActions LstCorrectiveitem in LstExecutionCorrectiveList)
            {
                tr = new Wrd.TableRow();


                // The cell widths repeat the header widths, so every row lines up with the fixed
                // column grid.
                Wrd.TableCell tc2 = new Wrd.TableCell(
                    new Wrd.TableCellProperties(
                  new Wrd.TableCellWidth() { Width = "1000", Type = Wrd.TableWidthUnitValues.Dxa }),
                 getTextObsDetails(p_ReportCreationyear + " - " + z + "".PadLeft(10), false, true, false, ""));
                Wrd.TableCell tc3 = new Wrd.TableCell(
                 new Wrd.TableCellProperties(
                  new Wrd.TableCellWidth() { Width = "8500", Type = Wrd.TableWidthUnitValues.Dxa }),
                 getTextObsDetails(LstCorrectiveitem.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""));

                // The counter advances once per item, so the numbers follow the list order without
                // gaps.
                z = z + 1;
                tr.Append(tc2);
                tr.Append(tc3);
                table.Append(tr);
            }

            // The table goes before the parent of xelement, not before xelement itself, so the
            // table lands one level up, in front of whatever contains the given spot.
            xelement.Parent.InsertBeforeSelf(table);
            table = null;
        }


    }
}
