/*
 * Writes a block of checklist calculation results into a Word document by building Open XML tables
 * and inserting them ahead of the element that holds a given anchor element. A one-row spacer
 * table of blank padded text comes first. Then comes a bordered, fixed-layout table: its header
 * cell spans both columns and holds the caller's header text, and seven label-and-value rows
 * follow. Every value is read from the first entry of the result list. Each table is followed by
 * an empty paragraph, and the inherited helpers getTextLevel, getTextObsHeaderSpecial and
 * getTextObsDetails supply the cell paragraphs.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using LORLARIA.WordReport.DataSource;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;

#endregion

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Inserts, in this order, the spacer table, an empty paragraph, the results table and
        /// another empty paragraph. Each insert goes right before xelement.Parent, so later inserts
        /// land after earlier ones and the whole block ends up directly above that parent. xelement
        /// must have a parent that itself has a parent, or the insert calls throw. With an empty
        /// result list, indexing [0] throws ArgumentOutOfRangeException at the first value cell,
        /// after the spacer table and its paragraph are already in the document.
        /// </summary>
        public static void CheckListExecutionCalculationPrinting(OpenXmlElement xelement,
                    List<BLCheckListExecution> LstExecutionCaluculationResult, string p_ReportType,
                    string p_HeaderText)
        {
            Paragraph para = new Paragraph();

            // Widths are in dxa, twentieths of a point, so 9500 is 475 pt, about 6.6 inches; the
            // two cells below, 3500 and 6000, add up to the same 9500.
            var table1 = new Table(
               new TableProperties(
                   new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa }));

            Run runAreaDesc = new Run();
            TableRow tblRow0 = new TableRow();

            TableRow tblRow1 = new TableRow();

            // This cell and cell2 go into tblRow1, the one row of the first table.
            TableCell cell1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa }),
                        getTextLevel("  " + "".PadLeft(10)));
            // PadLeft(10) on an empty string gives ten spaces, so this cell holds one space plus
            // ten and the cell above two plus ten; neither shows visible text.
            TableCell cell2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa}),
                   getTextLevel(" " + "".PadLeft(10)));

            tblRow1.Append(cell1);
            tblRow1.Append(cell2);
            table1.Append(tblRow1);

            // The table is inserted itself, followed by a paragraph that keeps it apart from the
            // next table.
            xelement.Parent.InsertBeforeSelf(table1);
            // runAreaDesc never gets text, so this paragraph is blank and only adds vertical
            // space.
            para.Append(runAreaDesc);
            xelement.Parent.InsertBeforeSelf(para);
            // Clearing these locals drops only the local references; the inserted elements stay in
            // the document tree through their new parent.
            para = null;
            table1 = null;
            runAreaDesc = null;
            // paraExecution later follows the results table. In the table built next, border Size
            // counts eighths of a point, so Size 2 is a quarter-point line, and the fixed layout
            // makes Word use the set widths instead of fitting columns to their text.
            Paragraph paraExecution = new Paragraph();

            // The outer borders are single and the inside borders inset, all at size 2 with no
            // spacing. TableLook and TableLayout sit beside TableBorders in TableProperties.
            var tabExecution = new Table(
               new TableProperties(
                   new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa },
                   new TableBorders(
                       new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                       new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                       new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                       new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2U, Space = 0U },
                       new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U },
                       new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2U, Space = 0U }),
                       new TableLayout { Type = TableLayoutValues.Fixed },
                       new TableLook { Val = "04A0" }));

            // Set table style, if any
            string styleIdExecution = StyleSource.GetTableStyleId("TableCalculation1");

            Run runExecutionDesc = new Run();
            // Header row: a single cell made to span both grid columns, kept on one line and
            // centred vertically.
            TableRow tblRowExecution0 = new TableRow();
            //Column0
            TableCell cellExecutionHeader = new TableCell(getTextObsHeaderSpecial(p_HeaderText, false, false));
            GridSpan gridSpan1 = new GridSpan() { Val = 2 };
            NoWrap noWrap1 = new NoWrap();
            TableCellVerticalAlignment cellVerticalAlignment1 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            TableCellProperties tableCellProperties1 = new TableCellProperties();
            tableCellProperties1.Append(gridSpan1);
            tableCellProperties1.Append(noWrap1);
            tableCellProperties1.Append(cellVerticalAlignment1);
            // PrependChild puts the properties ahead of the paragraph the constructor gave the
            // cell, since a cell's properties must be its first child.
            cellExecutionHeader.PrependChild(tableCellProperties1);
            tblRowExecution0.Append(cellExecutionHeader);

            // The table style is set with styleIdExecution even when that id is null or empty.
            TableProperties tablePropertiesExecutionTitle = new TableProperties();
            
            TableStyle tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            // CloneNode(true) gives a copy with no parent; the original already sits inside
            // tablePropertiesExecutionTitle, and the Open XML SDK does not insert an element that
            // already belongs to a tree. Setting the TableStyle property replaces any TableStyle
            // already present, so every later assignment still leaves just one.
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);

            // Appended first, the header row is the table's top row.
            tabExecution.Append(tblRowExecution0);

            // A fresh TableCellProperties per row means the NoWrap added for that row is the only
            // setting copied into its label cell.
            tableCellProperties1 = new TableCellProperties();

            // Tf row: label cell 1500 dxa (75 pt) wide, value cell 700 dxa (35 pt), the value
            // being dbavgTf's ToString text followed by ten spaces.
            tblRowExecution0 = new TableRow();

            TableCell cell0TblRowExecution2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Taxa de Frequência (Tf) " + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                       getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTf.ToString() + "".PadLeft(10), false, false, false, ""));
            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                // When no style id is found, this creation step is skipped, and the Append calls
                // after the if rely on the TableCellProperties the cell constructor already set.
                if (cell0TblRowExecution2.TableCellProperties == null)
                {
                    cell0TblRowExecution2.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution2.TableCellProperties == null)
                {
                    cell1TblRowExecution2.TableCellProperties = new TableCellProperties();
                }
            }

            noWrap1 = new NoWrap();

            // Only the label cell receives NoWrap; the value cell keeps just its width.
            tableCellProperties1.Append(noWrap1);

            // The settings built here are copied into the cell's existing TableCellProperties, so
            // the cell keeps a single properties element.
            cell0TblRowExecution2.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));

            // Label first, value second, so labels form the left column.
            tblRowExecution0.Append(cell0TblRowExecution2);
            tblRowExecution0.Append(cell1TblRowExecution2);

            // The table's one TableProperties gets the style again before every row.
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);

            // Rows are appended in the order they are built, giving header, Tf, Tg, TiT, TiM, lost
            // working days, accident level and risk level.
            tabExecution.Append(tblRowExecution0);

            tableCellProperties1 = new TableCellProperties();


            // Tg row, built with the same steps and widths as the Tf row, reading dbavgTg.
            tblRowExecution0 = new TableRow();

            TableCell cell0TblRowExecution = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Taxa de Gravidade (Tg)" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTg.ToString() + "".PadLeft(10), false, false, false, ""));

            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution.TableCellProperties == null)
                {
                    cell0TblRowExecution.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution.TableCellProperties == null)
                {
                    cell1TblRowExecution.TableCellProperties = new TableCellProperties();
                }
            }

            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            cell0TblRowExecution.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));

            tblRowExecution0.Append(cell0TblRowExecution);
            tblRowExecution0.Append(cell1TblRowExecution);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            tableCellProperties1 = new TableCellProperties();


            // TiT row, same steps, reading dbavgTIT.
            tblRowExecution0 = new TableRow();

            TableCell cell0TblRowExecution1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Taxa de Incidência Total (TiT)" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIT.ToString() + "".PadLeft(10), false, false, false, ""));


            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution1.TableCellProperties == null)
                {
                    cell0TblRowExecution1.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution1.TableCellProperties == null)
                {
                    cell1TblRowExecution1.TableCellProperties = new TableCellProperties();
                }
            }

            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            cell0TblRowExecution1.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));

            tblRowExecution0.Append(cell0TblRowExecution1);
            tblRowExecution0.Append(cell1TblRowExecution1);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            tableCellProperties1 = new TableCellProperties();


            // TiM row, same steps, reading dbavgTIM; this is the last row whose label gets NoWrap
            // whatever the style id.
            tblRowExecution0 = new TableRow();

            TableCell cell0TblRowExecution3 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Taxa de Incidência Mortal (TiM)" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution3 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIM.ToString() + "".PadLeft(10), false, false, false, ""));

            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution3.TableCellProperties == null)
                {
                    cell0TblRowExecution3.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution3.TableCellProperties == null)
                {
                    cell1TblRowExecution3.TableCellProperties = new TableCellProperties();
                }
            }

            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            cell0TblRowExecution3.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));

            tblRowExecution0.Append(cell0TblRowExecution3);
            tblRowExecution0.Append(cell1TblRowExecution3);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            // From here the NoWrap is prepared before the row is built. For the last three rows it
            // reaches the label cell only inside the style-id check, so with a null or empty id
            // those labels may wrap.
            tableCellProperties1 = new TableCellProperties();


            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            tblRowExecution0 = new TableRow();

            // Lost working days row, reading dbbavgTempDisablityDays.
            TableCell cell0TblRowExecution4 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Nº de dias úteis perdidos por acidente" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution4 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbbavgTempDisablityDays.ToString() + "".PadLeft(10), false, false, false, ""));

            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution4.TableCellProperties == null)
                {
                    cell0TblRowExecution4.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution4.TableCellProperties == null)
                {
                    cell1TblRowExecution4.TableCellProperties = new TableCellProperties();
                }

                // Sits inside the check, so this copy is skipped when GetTableStyleId returns null
                // or empty.
                cell0TblRowExecution4.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));
            }

            tblRowExecution0.Append(cell0TblRowExecution4);
            tblRowExecution0.Append(cell1TblRowExecution4);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            tableCellProperties1 = new TableCellProperties();


            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            tblRowExecution0 = new TableRow();

            // Accident level row, reading dbAccidentLevel, with the same conditional NoWrap.
            TableCell cell0TblRowExecution5 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Nível de sinistralidade" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution5 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbAccidentLevel.ToString() + "".PadLeft(10), false, false, false, ""));                       

            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution5.TableCellProperties == null)
                {
                    cell0TblRowExecution5.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution5.TableCellProperties == null)
                {
                    cell1TblRowExecution5.TableCellProperties = new TableCellProperties();
                }

                cell0TblRowExecution5.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));
            }

            tblRowExecution0.Append(cell0TblRowExecution5);
            tblRowExecution0.Append(cell1TblRowExecution5);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            tableCellProperties1 = new TableCellProperties();


            noWrap1 = new NoWrap();

            tableCellProperties1.Append(noWrap1);

            tblRowExecution0 = new TableRow();

            // Risk level row, the last one, reading dbRiskLevel.
            TableCell cell0TblRowExecution6 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                        getTextObsDetails("Nível de risco" + "".PadLeft(10), false, false, false, ""));
            TableCell cell1TblRowExecution6 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                   getTextObsDetails(LstExecutionCaluculationResult[0].dbRiskLevel.ToString() + "".PadLeft(10), false, false, false, ""));

            if (!string.IsNullOrEmpty(styleIdExecution))
            {
                if (cell0TblRowExecution6.TableCellProperties == null)
                {
                    cell0TblRowExecution6.TableCellProperties = new TableCellProperties();
                }
                if (cell1TblRowExecution6.TableCellProperties == null)
                {
                    cell1TblRowExecution6.TableCellProperties = new TableCellProperties();
                }

                cell0TblRowExecution6.TableCellProperties.Append(tableCellProperties1.ChildElements.Select(e => e.CloneNode(true)));
            }

            tblRowExecution0.Append(cell0TblRowExecution6);
            tblRowExecution0.Append(cell1TblRowExecution6);
            tablePropertiesExecutionTitle = new TableProperties();

            tableStyleExecutionTitle = new TableStyle() { Val = styleIdExecution };

            tablePropertiesExecutionTitle.Append(tableStyleExecutionTitle);
            tabExecution.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tableStyleExecutionTitle.CloneNode(true);
            tabExecution.Append(tblRowExecution0);

            // Goes in after the spacer table and its paragraph, because both were inserted before
            // the same xelement.Parent earlier.
            xelement.Parent.InsertBeforeSelf(tabExecution);
            // runExecutionDesc never gets text, so this paragraph is blank and keeps the results
            // table apart from whatever comes next.
            paraExecution.Append(runExecutionDesc);
            xelement.Parent.InsertBeforeSelf(paraExecution);
            // As with the first block, clearing these locals does not remove anything from the
            // document.
            tabExecution = null;
            paraExecution = null;
            runExecutionDesc = null;
        }
    }
}
