/*
 * Builds a bordered two-column Word table with the OpenXML SDK from a list of execution result
 * header entries and inserts it into an existing document body. The first entry's range becomes a
 * single header cell spanning both columns. Each entry whose dbSno is not 1 then adds a row with a
 * range cell and a description cell. Range cells for dbSno 3 to 6 are shaded red or green. Cell
 * text comes from the getTextObsHeaderSpecial and getTextObsDetails helpers, and the table style
 * is looked up by name.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using LORLARIA.WordReport.DataSource;
using WELMERIA.Utilities;
using WelmeriaOK.Extensions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Word = Microsoft.Office.Interop.Word;
using DataValidation = DocumentFormat.OpenXml.Spreadsheet.DataValidation;
using DataValidations = DocumentFormat.OpenXml.Spreadsheet.DataValidations;
using Application = Microsoft.Office.Interop.Word.Application;
using Bookmark = Microsoft.Office.Interop.Word.Bookmark;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
      
        /// <summary>
        /// Builds the range/description table and inserts it before the parent of xelement.
        /// LstExecutionCorrectiveList must hold at least
        /// one item: its first entry supplies the header text, and an empty list throws before
        /// anything is inserted.
        /// </summary>
        public static void CalculationHeaderDescriptionFormula(OpenXmlElement xelement, List<BLExecutionResultHeader> LstExecutionCorrectiveList)
        {
            string TableStyle = string.Empty;
            // Total width is 7300 twips, matching the 1300 + 6000 widths given to the range and
            // description cells below. Outer borders are single lines and inner borders are
            // dashed.
            Table formulaTable = new Table(new TableProperties(new TableWidth() { Width = "7300", Type = TableWidthUnitValues.Dxa }, new TableBorders(new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 }, new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Dashed), Size = 2, Space = 0 }, new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Dashed), Size = 2, Space = 0 }), new TableLayout() { Type = TableLayoutValues.Autofit }, new TableLook() { Val = "04A0" }));
            // The style id is looked up by name through StyleSource, and the id returned is used
            // as is.
            TableStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation2");

            TableRow tableRow = new TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableStyle obj_Style = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = TableStyle };
            DocumentFormat.OpenXml.Wordprocessing.TableStyle obj_Style1 = new DocumentFormat.OpenXml.Wordprocessing.TableStyle() { Val = TableStyle };
            TableCell rangeCell = new TableCell(getTextObsHeaderSpecial(LstExecutionCorrectiveList[0].dbRange, true, true));
            TableCell descriptionCell = new TableCell();
           
            // A span of 2 makes the header cell cover both the range and description columns of
            // the later rows, and NoWrap keeps its text on one line.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan objGridSpan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan() { Val = 2 };
            TableCellProperties tcProperties = new TableCellProperties();
            TableCellProperties tcProperties1 = new TableCellProperties();
           
            DocumentFormat.OpenXml.Wordprocessing.NoWrap noWrap = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
            tcProperties.Append(objGridSpan);
            tcProperties.Append(noWrap);
           
            rangeCell.PrependChild(tcProperties);

            tableRow.Append(rangeCell);
       
            // The style goes into the bordered properties passed to the constructor, so the table
            // keeps a single TableProperties child.
            formulaTable.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>().PrependChild(obj_Style);
            formulaTable.Append(tableRow);


            // The header row always uses entry [0], whatever its dbSno. So if that entry's dbSno
            // is not 1, it also appears again here as a detail row.
            foreach (var headerAndString in LstExecutionCorrectiveList.Where(x => x.dbSno != 1))
            {
                string CellColor = string.Empty;
                tableRow = new TableRow();
                // The fill is red for 3 and 5 and green (0,176,80) for 4 and 6. Any other dbSno
                // leaves CellColor empty, so no shading is added.
                if (headerAndString.dbSno == 3 || headerAndString.dbSno == 5)
                {
                    CellColor = System.Drawing.Color.FromArgb(255, 0, 0).ToHex().ToString().ToUpper();
                }
                else if (headerAndString.dbSno == 4 || headerAndString.dbSno == 6)
                {
                    CellColor = System.Drawing.Color.FromArgb(0, 176, 80).ToHex().ToString().ToUpper();
                }

                // PadLeft(10) adds leading spaces up to 10 characters: "12.5" gets six spaces in
                // front, and a value of 10 or more characters is left unchanged. The second flag
                // is true only when dbSno is above 1, so entries with 0 or a negative dbSno get
                // false.
                rangeCell = new TableCell(getTextObsDetails(headerAndString.dbRange.ToString().PadLeft(5+5, ' '), headerAndString.dbSno > 1 ? true : false, true, false, ""));
                rangeCell.PrependChild(new TableCellProperties(new TableCellWidth() { Width = "1300", Type = TableWidthUnitValues.Dxa }));

                // Every dbSno of 3 or more gets NoWrap, but only 3 to 6 get a fill. For example,
                // an entry with dbSno 7 is kept unwrapped but stays unshaded.
                if (headerAndString.dbSno >= 3)
                {
                    // The range cell's own properties, which hold its width, take the shading and
                    // no-wrap.
                    tcProperties1 = rangeCell.TableCellProperties;
                     noWrap = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
                    if (!string.IsNullOrEmpty(CellColor))
                    {
                        DocumentFormat.OpenXml.Wordprocessing.Shading shading = new DocumentFormat.OpenXml.Wordprocessing.Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = CellColor.ToString() };
                        tcProperties1.Append(shading);
                    }
                    tcProperties1.Append(noWrap);
                }

                // The description uses the same padding and second flag as the range cell, but its
                // third flag is false where the range cell's is true.
                descriptionCell = new TableCell(getTextObsDetails(headerAndString.dbDescription.ToString().PadLeft(5 + 5, ' '), headerAndString.dbSno > 1 ? true : false, false, false, ""));
                descriptionCell.PrependChild(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }));


                tableRow.Append(rangeCell);
                tableRow.Append(descriptionCell);

               
                formulaTable.Append(tableRow);
            }
            // The table goes before xelement's parent, not before xelement itself. This throws
            // if xelement has no parent.
            xelement.Parent.InsertBeforeSelf(formulaTable);
            formulaTable = null;          
        }
    }
}
