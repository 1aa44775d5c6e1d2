/*
 * Builds a bordered two-column Word table of range and description pairs from a list of
 * calculation header results, then places it in the document just before the parent of a given
 * element, followed by an empty paragraph. Each header becomes one row. The header whose dbSno is
 * 1 is rendered with flags that other rows leave off. The table style is looked up once by name
 * and applied to the table when its first row is added.
 */
using WELMERIA.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using LORLARIA.WordReport.DataSource;
using Color = System.Drawing.Color;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Drawing;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

namespace LORLARIA.WordReport
{
  public partial class RptGenerationCM : AutoTableGeneration
    {
      /// <summary>
      /// Requires xelement to have a parent, because the insertion goes through xelement.Parent. An
      /// empty list still inserts a bordered table, but it has no rows and no style, since the
      /// style is only set inside the loop.
      /// </summary>
      public static void CalculationHeaderDescriptionValue(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
      {
          Paragraph paragraph = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();
          // The fixed layout width of 2800 dxa equals the two cell widths below (1300 + 1500), so
          // the columns keep their set widths instead of resizing to fit content.
          Table table = new Table(new TableProperties(new TableWidth() { Width = "2800", Type = TableWidthUnitValues.Dxa }, new TableBorders(new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = (uint)2, Space = (uint)0 }, new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = (uint)2, Space = (uint)0 }, new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = (uint)2, Space = (uint)0 }, new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = (uint)2, Space = (uint)0 }, new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = (uint)2, Space = (uint)0 }, new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = (uint)2, Space = (uint)0 }), new TableLayout() { Type = TableLayoutValues.Fixed }, new TableLook() { Val = "04A0" }));
         Run run= new Run();
          TableCellProperties rangeCellProperties  = new TableCellProperties();
          TableCellProperties descriptionCellProperties=new TableCellProperties();
          TableRow tableRow = new TableRow();
          string tableStyleId = StyleSource.GetTableStyleId("TableCalculation3");
          TableStyle rowTableStyle = new TableStyle() { Val = tableStyleId };
          TableStyle descriptionTableStyle = new TableStyle() { Val = tableStyleId };
          TableProperties rowTableProperties = new TableProperties();
          foreach(var header in LstExecutionCorrectiveList)
          {
            rowTableStyle  = new TableStyle() { Val = tableStyleId };
            rowTableProperties = new TableProperties();
            rowTableProperties.Append(rowTableStyle);
            tableRow = new TableRow();
            // Ten spaces are appended to the range text, so a range of "0-10" becomes "0-10"
            // followed by ten spaces. Both flags passed to getTextObsDetails are true only for the
            // header whose dbSno is 1.
            TableCell rangeCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(header.dbRange + "".PadLeft(10), (header.dbSno == 1 ? true : false), header.dbSno == 1 ? true : false));
            // Unlike the range cell, this call passes an extra true argument to getTextObsDetails.
            TableCell descriptionCell = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }), getTextObsDetails(header.dbDescription + "".PadLeft(10), (header.dbSno == 1 ? true : false), header.dbSno == 1 ? true : false, true));
            tableRow.Append(rangeCell);
            tableRow.Append(descriptionCell);
            // The style is assigned only when it is absent, so it is set on the first row and left
            // unchanged for later rows.
            if (table.GetFirstChild<TableProperties>().TableStyle == null)
              table.GetFirstChild<TableProperties>().TableStyle = new TableStyle() { Val = tableStyleId };
            table.Append(tableRow);

          }
          // The run is empty, so this paragraph carries no text.
          paragraph.Append(run);
          // Insertion order sets the final layout: the paragraph goes in before xelement's parent,
          // then the table goes in before the paragraph. The result reads table, empty paragraph,
          // then the parent element.
          xelement.Parent.InsertBeforeSelf<Paragraph>(paragraph);
          paragraph.InsertBeforeSelf<Table>(table);
          table = null;
          paragraph = null;
          run = null;
      }
    }
}
