/*
 * Builds a two-column Word table of recommendations and places it in the document ahead of the
 * element that contains a given placeholder. The first row is a title that spans both columns and
 * is numbered from the shared tblcount counter. The second row holds the column headers. Each item
 * in the list then adds one row with its running number and description. Because tblcount is
 * static and incremented on every call, each table produced in a report gets the next caption
 * number.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using LORLARIA.TranslationLayer;
using LORLARIA.WordReport;
using System.Data.SqlClient;
using LORLARIA.WordReport.DataSource;
using System.Linq;
using System.Data.OleDb;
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
        /// xelement must have a parent, since that parent is where the table is inserted. An empty
        /// list still produces a table with just the title and header rows.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, string p_ReportCreationyear)
        {

            // This is a one-based serial number that goes into the first column of each data row;
            // it advances once per list item.
            int intSlNo = 1;

            /*Table*/
            Table CorrectiveListTbl = new Table(
                new TableProperties(
                    new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                    new TableBorders(
                        new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                        new TableLayout() { Type = TableLayoutValues.Fixed },
                        new TableLook() { Val = "04A0" }));
            /*Table End*/

            /*Table Row*/
            TableRow rowExe = new TableRow();
            /*Table Row*/

            /* Table Set */
            #region TabelProperties
            tblcount = tblcount + 1;
            #endregion

            #region Recomandation

            //Column 1
            rowExe = new TableRow();
            // The caption uses tblcount after it has been incremented. If tblcount was 4 before
            // the call, the caption reads "Tabela 5 - Recomendações".
            TableCell txt3 = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount + " - Recomendações", false, false));
            // A span of 2 lets the title cell cover both the 1000 and 8500 dxa columns, which
            // together fill the 9500 dxa table width.
            GridSpan gridspan3 = new GridSpan() { Val = 2 };
            TableCellProperties p3 = new TableCellProperties();
            p3 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            if (txt3.TableCellProperties == null)
            {

                txt3.TableCellProperties = new TableCellProperties();
            }

            // NoWrap keeps the caption on one line, and the vertical alignment centers it within
            // the row.
            NoWrap noWrap3 = new NoWrap();
            TableCellVerticalAlignment vAlign3 = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
            p3.GridSpan = gridspan3;
            p3.NoWrap = noWrap3;
            p3.TableCellVerticalAlignment = vAlign3;
            // The styled header properties p3 replace the empty instance set above as
            // txt3.TableCellProperties.
            txt3.TableCellProperties = p3;

            rowExe.Append(txt3);

            CorrectiveListTbl.Append(rowExe);
            #endregion

            #region Recomandation
            //Column 2
            rowExe = new TableRow();
            // Column widths are set on each cell. With the table's fixed layout they stay at 1000
            // and 8500 dxa and are not resized to fit the content.
            TableCell txt4 = new TableCell(
                                    new TableCellProperties(
                                        new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa }),
                                    getTextParaMeterHeader("Número" + "".PadLeft(10), true, true));
            TableCell txt5 = new TableCell(
                                 new TableCellProperties(
                                         new TableCellWidth() { Width = "8500", Type = TableWidthUnitValues.Dxa }),
                                     getTextParaMeterHeader("Recomendações " + "".PadLeft(10), true, true));
            TableCellProperties p11 = new TableCellProperties();
            TableCellProperties p2 = new TableCellProperties();
            p2 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            p11 = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);

            if (txt5.TableCellProperties == null)
            {
                txt5.TableCellProperties = new TableCellProperties();

            }
            if (txt4.TableCellProperties == null)
            {
                txt4.TableCellProperties = new TableCellProperties();

            }
            // p2 and p11 are separate instances from the same header style; their settings are
            // copied into the cells' own properties.
            txt4.TableCellProperties.Append(p2.ChildElements.Select(e => e.CloneNode(true)));
            // Each child is cloned because an Open XML element already attached to one parent
            // cannot be appended to another. The cells keep their width element and gain the
            // header styling after it.
            txt5.TableCellProperties.Append(p11.ChildElements.Select(e => e.CloneNode(true)));


            rowExe.Append(txt4);
            rowExe.Append(txt5);

            CorrectiveListTbl.Append(rowExe);


            #endregion

            #region Execution
            //row 2
            foreach (BLCorrectiveActions ObjCorrectiveList in LstExecutionCorrectiveList)
            {
                // Each item gets its own row. Its number cell reads the report year, " - ", the
                // serial number and ten padding spaces, so with a year string Y the third item
                // shows "Y - 3" followed by ten spaces.
                rowExe = new TableRow();

                //cell 1
                TableCell txtexeRec01 = new TableCell(
                                         new TableCellProperties(
                                             new TableCellWidth() { Width = "1000", Type = TableWidthUnitValues.Dxa }),
                                         getTextObsDetails(p_ReportCreationyear + " - " + intSlNo + "".PadLeft(10), false, true, false, ""));


                //cell 2
                TableCell txtexeRec02 = new TableCell(
                                        new TableCellProperties(
                                                new TableCellWidth() { Width = "8500", Type = TableWidthUnitValues.Dxa }),
                                            getTextObsDetails(ObjCorrectiveList.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""));


                // The number cell is appended first and the description second, matching the
                // header order of Número and then Recomendações.
                rowExe.Append(txtexeRec01);
                rowExe.Append(txtexeRec02);

                // Rows are appended in list order, so the table follows the order of
                // LstExecutionCorrectiveList.
                CorrectiveListTbl.Append(rowExe);
                // This is incremented only after the row is built, so the first item shows 1.
                intSlNo = intSlNo + 1;
            }
            #endregion

            // The table is inserted before xelement's parent, not before xelement itself, so the
            // placeholder stays in the document after this call.
            xelement.Parent.InsertBeforeSelf(CorrectiveListTbl);

            CorrectiveListTbl = null;
        }
        

    }




}
