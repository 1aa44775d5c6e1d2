/*
 * Builds a Word risk-classification table from a list of result headers and inserts it into an
 * existing document just before the parent of a given element. A single static method walks the
 * list once. A header with sequence number 1 becomes a numbered caption row spanning all three
 * grid columns. Every other header becomes a row with a centred tick box showing its selection
 * state and a description cell, optionally shaded by sequence number. After the loop the table
 * receives a named table style, and then it is placed in the document.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Net.Mail;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using V = DocumentFormat.OpenXml.Vml;
using LORLARIA.WordReport.DataSource;
using wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        #region "Diagnosis Reports"

        /// <summary>
        /// Column sizes are strings in twentieths of a point (Dxa): p_totsize sets the table width,
        /// p_Fistcolsize the tick-box column, and the second and third sizes are summed into one
        /// description cell. xelement must have a parent, since the table goes in before that
        /// parent, and it is inserted only after every row is built.
        /// </summary>
        public static void CalculationHeaderDescriptionForResultView(OpenXmlElement xelement, List<BLExecutionResultHeader> LstHeaderDescription,
            bool p_ColorApply, string p_totsize, string p_Fistcolsize, string p_SecColsize, string p_ThirdColsize)
        {

            #region "Variable Declaration"

            string ID;

            //Table
            DocumentFormat.OpenXml.Wordprocessing.Table processTable = new DocumentFormat.OpenXml.Wordprocessing.Table(
                new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                    new DocumentFormat.OpenXml.Wordprocessing.TableWidth() { Width = p_totsize, Type = TableWidthUnitValues.Dxa },
                    new DocumentFormat.OpenXml.Wordprocessing.TableBorders(
                        new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                        new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },

                        new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                        new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                        new DocumentFormat.OpenXml.Wordprocessing.TableLayout() { Type = TableLayoutValues.Fixed },
                        new DocumentFormat.OpenXml.Wordprocessing.TableLook { Val = "04A0" }
                )
            );
            DocumentFormat.OpenXml.Wordprocessing.TableRow trHC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCell tcHCD;
            // Reassigned for each coloured row; it stays an empty Shading when colours are off or
            // the sequence number has no colour, and in that case it is never attached.
            DocumentFormat.OpenXml.Wordprocessing.Shading tcsHR = new DocumentFormat.OpenXml.Wordprocessing.Shading();
            // A second, separate Shading with the same fill, because one Open XML element can
            // belong to only one parent; this is the instance that ends up on the description
            // cell.
            DocumentFormat.OpenXml.Wordprocessing.Shading tcsHR_HighidePannel = new DocumentFormat.OpenXml.Wordprocessing.Shading();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcpspecialHRHeader = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            DocumentFormat.OpenXml.Wordprocessing.NoWrap NW = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
            int iRow = 0;
            string par_id = string.Empty;

            // Resolved up front but applied only after all rows exist, by prepending it to the
            // table properties.
            string sQualiTableStyle = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation4");

            #endregion "Variable Declaration"

            foreach (BLExecutionResultHeader objHeaderResult in LstHeaderDescription)
            {
                string tmpRiskPannelColor = string.Empty;
                // A fresh row per header, so no cell is appended to a row that is already in the
                // table.
                trHC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                WELMERIA.MSWord.TableCell tc2 = new WELMERIA.MSWord.TableCell();

                // Sequence number 1 marks a caption row; each duplicate 1 adds another caption row
                // and advances the counter again.
                if (objHeaderResult.dbSno == 1)
                {

                    // tblcount is static, so caption numbers keep rising across calls: if it was
                    // 2, this row reads "Tabela 3 - CLASSIFICAÇÃO DO RISCO".
                    tblcount++;
                    trHC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    tcHCD = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                                    getTextObsHeaderSpecial("Tabela " + tblcount + " - CLASSIFICAÇÃO DO RISCO", false, false)
                                );

                    // Spanning three grid columns makes the caption cover the tick-box column plus
                    // both description widths, which the other rows fill with only two cells.
                    DocumentFormat.OpenXml.Wordprocessing.GridSpan listGridSpan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan() { Val = 3 };
                    DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcpspMergeColumn;
                    tcpspMergeColumn = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                    NW = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
                    tcpspMergeColumn.Append(listGridSpan);
                    tcpspMergeColumn.Append(NW);

                    tcHCD.PrependChild(tcpspMergeColumn);
                    trHC.Append(tcHCD);

                    processTable.Append(trHC);
                }
                else
                {

                    tc2 = new WELMERIA.MSWord.TableCell();
                    // The tick-box cell has no text; its checked state comes from dbIsSelected,
                    // and it takes the first-column width.
                    WELMERIA.MSWord.TableCellProperties tcpCheckBox = new WELMERIA.MSWord.TableCellProperties()
                    {
                        Width = p_Fistcolsize,
                        TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center,
                        ParagraphProperties = new WELMERIA.MSWord.ParagraphProperties()
                        {
                            CheckBoxControl = true,
                            TextAlignment = WELMERIA.MSWord.Formatting.Alignment.Center,
                            CheckBoxState = objHeaderResult.dbIsSelected
                        }
                    };
                    tcpCheckBox.TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center;
                    tc2 = new WELMERIA.MSWord.TableCell(string.Empty, tcpCheckBox);

                    // Only sequence numbers 2 to 5 map to a fill; any other number, or
                    // p_ColorApply false, leaves tmpRiskPannelColor empty so the row is unshaded.
                    if (p_ColorApply)
                    {
                        tcsHR = new Shading();
                        tcsHR_HighidePannel = new Shading();

                        if (objHeaderResult.dbSno == 2)
                        {
                            tmpRiskPannelColor = "ff0000";
                            tcsHR = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ff0000" };
                            tcsHR_HighidePannel = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ff0000" };
                        }
                        else if (objHeaderResult.dbSno == 3)
                        {
                            tmpRiskPannelColor = "ffc000";
                            tcsHR = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ffc000" };
                            tcsHR_HighidePannel = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ffc000" };
                        }
                        else if (objHeaderResult.dbSno == 4)
                        {
                            tmpRiskPannelColor = "ffff00";
                            tcsHR = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ffff00" };
                            tcsHR_HighidePannel = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "ffff00" };
                        }
                        else if (objHeaderResult.dbSno == 5)
                        {
                            tmpRiskPannelColor = "008000";
                            tcsHR = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "008000" };
                            tcsHR_HighidePannel = new DocumentFormat.OpenXml.Wordprocessing.Shading() { Val = DocumentFormat.OpenXml.Wordprocessing.ShadingPatternValues.Clear, Color = "auto", Fill = "008000" };
                        }
                    }
                }

                // Caption rows were already appended above, so only tick-box rows reach this
                // block.
                if (objHeaderResult.dbSno != 1)
                {
                    TableCell tc;
                    // The description cell covers the second and third columns: sizes "3000" and
                    // "2000" give a width of "5000". A non-numeric size makes Convert.ToInt64
                    // throw.
                    long i = Convert.ToInt64(p_SecColsize) + Convert.ToInt64(p_ThirdColsize);
                    // The description gets ten trailing spaces. Both flag arguments are false here
                    // because dbSno is never 1 in this branch, and the colour string, possibly
                    // empty, is passed to getTextObsDetails as well.
                    tc = new TableCell(
                        new TableCellProperties(new TableCellWidth() { Width = i.ToString(), Type = TableWidthUnitValues.Dxa }), getTextObsDetails((objHeaderResult.dbDescription + "".PadLeft(10))
                                      , (objHeaderResult.dbSno == 1), (objHeaderResult.dbSno == 1)


                                      , false, tmpRiskPannelColor
                                      )
                         );


                    DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcp2 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
                    // This is the new cell's own properties object, so appending to it changes the
                    // cell itself.
                    DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tcpsp_Highidepannel = tc.TableCellProperties;
                    NW = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();

                    // An empty colour means no shading is attached anywhere for this row.
                    if (!string.IsNullOrEmpty(tmpRiskPannelColor))
                    {
                        tcp2.Append(tcsHR);
                        tcp2.Append(NW);
                        tcpsp_Highidepannel.Append(tcsHR_HighidePannel);
                    }

                    // Only tcpsp_Highidepannel, the description cell's own properties, gets the
                    // shading in the cell. tcp2 receives the same shading but is never attached.
                    // The tick box is appended before the description, so it sits in the first
                    // column, which has width p_Fistcolsize.
                    trHC.Append(tc2);
                    trHC.Append(tc);
                    processTable.Append(trHC);
                }
                iRow = iRow + 1;
            }

            // The style element is built after the rows; the WordprocessingML schema puts tblStyle
            // first inside tblPr, which is why it is prepended rather than appended.
            DocumentFormat.OpenXml.Wordprocessing.TableStyle ts3;
            //Appending table Style ID
            ts3 = new DocumentFormat.OpenXml.Wordprocessing.TableStyle()
            {
                Val = sQualiTableStyle
            };
            // The style goes into the table's own properties.
            processTable.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>().PrependChild(ts3);

            // The table itself is what is inserted into the document.

            xelement.Parent.InsertBeforeSelf(processTable);
            // Clears only the local reference; the table stays in the document tree it was
            // inserted into.
            processTable = null;
        }

        #endregion
    }
}
