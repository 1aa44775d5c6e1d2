/*
 * Builds a bordered two-column table from a list of execution header entries and places it in the
 * document just before the parent of a given element. Each entry becomes one row, with a range
 * cell and a description cell. The text of each cell is produced by
 * RptGeneration.getTextObsDetails, and entries whose dbSno is 1 are flagged for it. A table style
 * id is looked up once through StyleSource and copied onto the table's own properties while rows
 * are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WELMERIA.MSWord;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Office.CustomUI;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Office2013.Word;
using DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using OPC = DocumentFormat.OpenXml.Packaging;

using WELMERIA.Utilities;
using System.Drawing;
using System.Drawing.Imaging;

using LORLARIA.WordReport.DataSource;
using OpenXmlPowerTools;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;


namespace LORLARIA.WordReport
{
  public partial class RptGenerationDefault : AutoTableGeneration
{
  /// <summary>
  /// Rows follow the order of LstExecutionCorrectiveList, and an entry is not skipped for any value
  /// it holds.
  /// </summary>
  public static void CalculationHeaderDescriptionValue(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
  {
    // The table is 2800 dxa (twentieths of a point) wide with a fixed layout, and this matches the
    // two cell widths set below: 1300 plus 1500 makes 2800.
    Table table = new Table(new OpenXmlElement[1]
    {
      (OpenXmlElement) new TableProperties(new OpenXmlElement[4]
      {
        (OpenXmlElement) new TableWidth()
        {
          Width = (StringValue) "2800",
          Type = (EnumValue<TableWidthUnitValues>) TableWidthUnitValues.Dxa
        },
        (OpenXmlElement) new TableBorders(new OpenXmlElement[6]
        {
          (OpenXmlElement) new TopBorder()
          {
            // Border Size is measured in eighths of a point, so 2 gives a quarter-point line on
            // all four outer edges.
            Val = (EnumValue<BorderValues>) BorderValues.Single,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          },
          (OpenXmlElement) new LeftBorder()
          {
            Val = (EnumValue<BorderValues>) BorderValues.Single,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          },
          (OpenXmlElement) new BottomBorder()
          {
            Val = (EnumValue<BorderValues>) BorderValues.Single,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          },
          (OpenXmlElement) new RightBorder()
          {
            Val = (EnumValue<BorderValues>) BorderValues.Single,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          },
          (OpenXmlElement) new InsideHorizontalBorder()
          {
            // The lines between rows and between columns use the inset style rather than the
            // single style of the outer edges.
            Val = (EnumValue<BorderValues>) BorderValues.Inset,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          },
          (OpenXmlElement) new InsideVerticalBorder()
          {
            Val = (EnumValue<BorderValues>) BorderValues.Inset,
            Size = (UInt32Value) 2U,
            Space = (UInt32Value) 0U
          }
        }),
        (OpenXmlElement) new TableLayout()
        {
          Type = (EnumValue<TableLayoutValues>) TableLayoutValues.Fixed
        },
        (OpenXmlElement) new TableLook() { Val = (HexBinaryValue) "04A0" }
      })
    });
    TableCellProperties rangeCellProperties = new TableCellProperties();
    TableCellProperties descriptionCellProperties = new TableCellProperties();
    TableRow tableRow = new TableRow();
    // The lookup runs once, and every row reuses the same id.
    string tableStyleId = StyleSource.GetTableStyleId("TableCalculation3");
    TableStyle rangeStyle = new TableStyle() { Val = (StringValue) tableStyleId };
    TableStyle descriptionStyle = new TableStyle() { Val = (StringValue) tableStyleId };
    TableProperties tableProperties = new TableProperties();
    // An empty list still inserts a table with properties but no rows.
    foreach (BLExecutionResultHeader executionCorrective in LstExecutionCorrectiveList)
    {
      rangeStyle = new TableStyle() { Val = (StringValue) tableStyleId };
      tableProperties = new TableProperties();
      tableProperties.Append((OpenXmlElement) rangeStyle);
      tableRow = new TableRow();

      // Ten spaces are added to the end of the text, so a dbRange of "0-5" becomes "0-5" followed
      // by ten spaces; a null dbRange gives just the ten spaces, because C# string concatenation
      // treats null as empty.
      string rangeText = executionCorrective.dbRange + "".PadLeft(10);
      // Both flags hold the same test, so only the entry whose dbSno is exactly 1 passes true for
      // both.
      bool rangeFirstRow = executionCorrective.dbSno == 1L;
      bool rangeFirstRowStyle = executionCorrective.dbSno == 1L;
      TableCell rangeCell = new TableCell(
        (OpenXmlElement) new TableCellProperties(new TableCellWidth()
        {
          Width = (StringValue) "1300",
          Type = (EnumValue<TableWidthUnitValues>) TableWidthUnitValues.Dxa
        }),
        RptGeneration.getTextObsDetails(rangeText, rangeFirstRow, rangeFirstRowStyle, false, ""));

      // The description is padded the same way as the range text.
      string descriptionText = executionCorrective.dbDescription + "".PadLeft(10);
      bool descriptionFirstRow = executionCorrective.dbSno == 1L;
      bool descriptionFirstRowStyle = executionCorrective.dbSno == 1L;
      TableCell descriptionCell = new TableCell(
        (OpenXmlElement) new TableCellProperties(new TableCellWidth()
        {
          Width = (StringValue) "1500",
          Type = (EnumValue<TableWidthUnitValues>) TableWidthUnitValues.Dxa
        }),
        RptGeneration.getTextObsDetails(descriptionText, descriptionFirstRow, descriptionFirstRowStyle, true, ""));

      // The style is set on the table only when the style id lookup returned something, so an
      // unknown style leaves the table unstyled.
      if (!string.IsNullOrEmpty(tableStyleId))
      {
        // GetFirstChild finds the TableProperties given to the Table constructor, because it is
        // the table's first child. Setting the style again on later rows only replaces it with an
        // equal value.
        table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = (StringValue) tableStyleId };
      }
      tableRow.Append((OpenXmlElement) rangeCell);
      tableRow.Append((OpenXmlElement) descriptionCell);
      // Rows are added after the TableProperties, which keeps the properties as the table's first
      // child.
      table.Append((OpenXmlElement) tableRow);
    }
    // The table goes before the parent of xelement, not before xelement itself, so xelement
    // must already sit inside a parent element.
    xelement.Parent.InsertBeforeSelf<Table>(table);
    table = (Table) null;
  }
}
}
