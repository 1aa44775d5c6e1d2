/*
 * Builds a two-column Word table listing each coverage's description and value, and places it in
 * an Open XML document ahead of the element that holds a given anchor element. A styled header row
 * spans both columns, followed by one row per item in the list, in list order. The table style is
 * looked up by name through StyleSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using LORLARIA.TranslationLayer;
using System.Xml.XPath;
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
    public partial class RptGenerationQuali : AutoTableGeneration
    {
      /// <summary>
      /// The list must not be null, or the loop throws; an empty list yields a table with only the
      /// header row. The anchor element must have a parent for the insertion at the end.
      /// </summary>
      public static void CapitalAndCoverings(OpenXmlElement xelement, List<BLCoverageValues> LstCoveringValues)
        {
            string strStyleId = string.Empty;
            // The 5500 dxa table width equals the 4000 plus 1500 dxa cell widths given to each
            // data row, and fixed layout keeps Word from resizing the columns to fit content.
            Table objTable = new Table(
            new TableProperties(
            new TableWidth() { Width = "5500", Type = TableWidthUnitValues.Dxa },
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
            new TableLayout() { Type = TableLayoutValues.Fixed },
            new TableLook() { Val = "04A0" }));
            // The style id may come back empty; the table style below is set whatever it is.
            strStyleId = StyleSource.GetTableStyleId("TableCapitals");
            TableStyle objTableStyle = new TableStyle() { Val = @strStyleId };
            TableRow objTableRow = new TableRow();
            // The header text is a fixed literal, not looked up through any translation.
            TableCell tableCell = new TableCell(getTextObsHeaderSpecial("Coberturas e capitais", false, false));
            TableCell tableCellCovering = new TableCell();
            // A span of 2 lets the single header cell stretch across both data columns.
            GridSpan gridspan = new GridSpan() { Val = 2 };
            TableCellProperties objTableCellpropertiesCovering = new TableCellProperties();
            TableCellProperties objTableCellpropertiesCoveringColumn2 = new TableCellProperties();
            objTableCellpropertiesCovering.Append(gridspan);
            // Prepending keeps the cell properties ahead of the paragraph the constructor already
            // added, which is the child order Word expects.
            tableCell.PrependChild(objTableCellpropertiesCovering);
            objTableRow.Append(tableCell);
            // The style also goes first within the table properties, ahead of the width, borders,
            // layout and look set in the constructor.
            objTable.GetFirstChild<TableProperties>().PrependChild(objTableStyle);
            objTable.Append(objTableRow);
            foreach (BLCoverageValues objCoveringValues in LstCoveringValues)
            {
                objTableRow = new TableRow();
                // "".PadLeft(10) produces ten spaces, so a description such as "Morte" is written
                // as "Morte" followed by ten spaces.
                tableCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "4000", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(objCoveringValues.dbCoverageDescription + "".PadLeft(10), false, false, false, ""));
                // The value is formatted by its default ToString. This call differs from the
                // description call only in its fourth argument, true here.
                tableCellCovering = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(objCoveringValues.dbCoverageValue.ToString() + "".PadLeft(10), false, false, true, ""));
                objTableRow.Append(tableCell);
                objTableRow.Append(tableCellCovering);
                // Each row is appended after the previous one, so the table follows the list
                // order.
                objTable.Append(objTableRow);
            }
            // The table goes before the parent of xelement, not before xelement itself. This
            // places the table ahead of the placeholder's containing element.
            xelement.Parent.InsertBeforeSelf(objTable);
            // Dropping these references has no effect on the document. The table is already
            // attached to the tree.
            objTable = null;
        }
    }
}
