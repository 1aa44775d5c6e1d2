/*
 * Turns each checklist answer set's observations into a Word table and places the tables, in list
 * order, directly before the parent of the given element. For every answer set that has
 * observations, it builds a bordered fixed-layout table. It adds a numbered caption row when there
 * is more than one observation, then a header row from the observation headers, then observation
 * cells packed into rows by row number and column count. The caption number comes from tblcount, a
 * counter kept outside this method that grows across calls. Cell shading follows the table header
 * and table content styles in WELMERIA.MSWord.StyleDataSource when they define one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LORLARIA.WordReport;
using LORLARIA.WordReport.DataSource;
using WELMERIA.Utilities;
using LORLARIA.TranslationLayer;
using OpenXmlPowerTools;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// To check list execution multiple observation prinitng generation
        /// </summary>
        /// <param name="xElement">Paragraph where field code to be inserted</param>
        public static void CheckListExecutionMultipleObservationPrinting(OpenXmlElement xElement, List<LORLARIA.WordReport.DataSource.BLAnswerSet> LstAnsSet, string strQuestion)
        {
            List<BlExeObservation> LstObservation = new List<BlExeObservation>();
            List<BlExeObservation> Lstheader = new List<BlExeObservation>();
            // Each answer set is handled on its own; the lists read here replace those of the
            // previous set.
            foreach(BLAnswerSet ans in LstAnsSet)
            {
                LstObservation = ans.LstObservationSet;
                Lstheader = ans.LstObservationHeader;
            
                // Obscount ends up as the number of columns: the header loop below counts it, and
                // the row-packing logic treats zero as meaning there is no fixed column count.
                int Obscount = 0;
                // Answer sets with no observations produce no table and no caption
                // number.
                if (LstObservation.Count > 0)
                {

                    #region Add table
                    /* Add table */
                    var table = new Table
                       (
                                    new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                                    new TableBorders(

                                    new TopBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },

                                    new LeftBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },

                                    new BottomBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },

                                    new RightBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Single),
                                        Size = 2,
                                        Space = 0
                                    },

                                    new InsideHorizontalBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                        Size = 2,
                                        Space = 0
                                    },

                                    new InsideVerticalBorder
                                    {
                                        Val = new EnumValue<BorderValues>(BorderValues.Inset),
                                        Size = 2,
                                        Space = 0
                                    }),
                                    new TableLayout()
                                     {
                                         Type = TableLayoutValues.Fixed 
                                     },
                                    new TableLook()
                                    {
                                        Val = "04A0"
                                    })
                       );

                    Obscount = 0;
                    #endregion

                    TableRow rowObsHead = new TableRow();
                    // TableStyle is prepended so it sits first inside the table properties, ahead
                    // of width, borders, layout and look, as the OOXML table property order
                    // expects.
                    string styleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableDynamic");
                    // The style goes into the table's own properties.
                    table.GetFirstChild<TableProperties>().PrependChild(new TableStyle() { Val = styleId });

                    #region Add ReportHeader

                    // A single observation gets no caption row, so tblcount is not advanced for
                    // it; two or more observations get a caption such as "Tabela 3 - caption
                    // text".
                    if (LstObservation.Count > 1)
                    {
                        string strTablecaption = Translation.GetString("lblEaps_Table", "Tabela");

                        // tblcount lives beyond this method, so numbering continues from tables
                        // built earlier in the document.
                        tblcount = tblcount + 1;

                        rowObsHead = new TableRow();

                        TableCell tblcellObsHead;

                        // A blank or whitespace-only question caption leaves just the label and
                        // the number.
                        if (ans.dbQuestionCaption.Trim().Length > 0)
                            tblcellObsHead = new TableCell(getTextParaMeterHeader(strTablecaption + " " + tblcount.ToString() + " - " + ans.dbQuestionCaption, true, false, false)); 
                        else
                            tblcellObsHead = new TableCell(getTextParaMeterHeader(strTablecaption + " " + tblcount.ToString(), true, false, false));

                            // The caption cell spans one grid column per header entry; with 4
                            // headers the span is 4.
                            Obscount = Lstheader.Count;

                            GridSpan gridSpanObsHeader = new GridSpan();
                            gridSpanObsHeader.Val = Convert.ToInt32(Obscount);

                            NoWrap noWrapObsHeader = new NoWrap();

                            TableCellProperties tblCellPropertiesObsHeader = new TableCellProperties();

                            TableCellVerticalAlignment tblcellVerticalAlignObsHeader = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                            tblCellPropertiesObsHeader.Append(gridSpanObsHeader);
                            tblCellPropertiesObsHeader.Append(noWrapObsHeader);
                            tblCellPropertiesObsHeader.Append(tblcellVerticalAlignObsHeader);

                            // The span, no-wrap and alignment properties are attached only when
                            // the cell has no properties yet; otherwise only the vertical
                            // alignment below is set.
                            if (tblcellObsHead.TableCellProperties == null)
                            {
                                tblcellObsHead.TableCellProperties = tblCellPropertiesObsHeader;
                            }
                            tblcellObsHead.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };

                            rowObsHead.Append(tblcellObsHead);

                            table.Append(rowObsHead);

                    }

                    #endregion

                    #region Header
                    
                    // Recounted from zero so that Obscount equals the number of header cells
                    // appended.
                    Obscount = 0;

                    if (Lstheader.Count > 0)
                    {

                        rowObsHead = new TableRow();
                        foreach (BlExeObservation obsHead in Lstheader)
                        {

                            TableCell tblcellObsHead = new TableCell(getTextObsHeader(obsHead.dbObservationHead.ToString()));

                            // The header fill is copied only when the TableHeader style defines
                            // paragraph shading; otherwise the cell keeps default shading.
                            if (WELMERIA.MSWord.StyleDataSource.TableHeader != null && WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties != null && WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                            {

                                if (tblcellObsHead.TableCellProperties == null)
                                {
                                    tblcellObsHead.TableCellProperties = new TableCellProperties();
                                }
                                tblcellObsHead.TableCellProperties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = WELMERIA.MSWord.StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                            }

                            rowObsHead.Append(tblcellObsHead);
                            Obscount = Obscount + 1;

                        }


                        table.Append(rowObsHead);
                    }
                        #endregion

                    // tblcellProp and rowObs are reused across iterations; rowObs is always the
                    // row still being filled.
                    TableCellProperties tblcellProp = new TableCellProperties();
                    TableRow rowObs = new TableRow();
                    #region Parameter rows
                    // cnt counts the cells in the open row, cont is where padding starts, and
                    // prevrwnbr is the row number the open row belongs to.
                    int cnt = 0;
                    int cont = 0;
                    int prevrwnbr = 0;
                    foreach (BlExeObservation obs in LstObservation)
                    {
                        // With cnt at zero a new row starts and takes the current observation's
                        // row number, so the else branch below is only reached with a partly
                        // filled row.
                        if (cnt == 0)
                        {
                            rowObs = new TableRow();
                            prevrwnbr = obs.dbRowNumber;
                        }

                        // Without column headers a change of row number closes the current row.
                        if (Obscount == 0 && prevrwnbr != obs.dbRowNumber)
                        {
                            table.Append(rowObs);
                            cnt = 0;
                            rowObs = new TableRow();
                            prevrwnbr = obs.dbRowNumber;
                        }

                        // Same row number: the observation simply becomes the next cell.
                        if (prevrwnbr == obs.dbRowNumber)
                        {
                            TableCell tblcellObs = new TableCell(getTextObsDetails(obs.dbObservationText.ToString(),false,false,false,""));

                            // Content cells get the TableContent cell properties with the content
                            // fill; prepending keeps the properties ahead of the paragraph, as
                            // OOXML requires inside a cell.
                            if (WELMERIA.MSWord.StyleDataSource.TableContent != null && WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties != null && WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                            {
                                tblcellProp = new TableCellProperties();
                                tblcellProp = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);
                                tblcellProp.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill };
                                tblcellObs.PrependChild(tblcellProp);
                            }

                            rowObs.Append(tblcellObs);
                        }
                        else
                        {
                            // The row number changed before the row was full, so the remaining
                            // columns are padded with empty cells, and on the last pad the row is
                            // appended and a new one is started with this observation. Example
                            // with 3 columns and row numbers 1,1,2: the third observation adds one
                            // empty cell to close [a, b, empty] and opens a new row holding c,
                            // leaving cnt at 1 after the increment below.
                            cont = cnt;

                            for (int i = cont; i <= Obscount - 1; i++)
                            {
                                TableCell tblcellObs = new TableCell(getTextObsDetails(string.Empty,false,false,false,""));

                                rowObs.Append(tblcellObs);
                                cnt = cnt + 1;

                                // cnt reaches Obscount only on the final pad iteration, since each
                                // pass raises it by one starting from cont.
                                if (cnt == Obscount)
                                {
                                    table.Append(rowObs);

                                    cnt = 0;
                                    rowObs = new TableRow();
                                    prevrwnbr = obs.dbRowNumber;

                                    tblcellObs = new TableCell(getTextObsDetails(obs.dbObservationText.ToString(),false,false,false,""));
                                    if (WELMERIA.MSWord.StyleDataSource.TableContent != null && WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties != null && WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                                    {
                                        tblcellProp = new TableCellProperties();
                                        tblcellProp = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);
                                        tblcellProp.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = WELMERIA.MSWord.StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill };
                                        tblcellObs.PrependChild(tblcellProp);
                                    }

                                    // Only this first cell of a row opened by a row-number change
                                    // is centred vertically.
                                    if (tblcellObs.TableCellProperties == null)
                                    {
                                        tblcellObs.TableCellProperties = new TableCellProperties();
                                    }
                                    tblcellObs.TableCellProperties.TableCellVerticalAlignment = new TableCellVerticalAlignment { Val = TableVerticalAlignmentValues.Center };
                                    rowObs.Append(tblcellObs);

                                }
        
                            }

                        }

                        // Counts the cell just placed in the open row.
                        cnt = cnt + 1;

                        // A full row is appended as soon as it holds Obscount cells, so a row
                        // number with more observations than columns wraps onto further rows. With
                        // Obscount at zero this never matches, and rows close only on a row-number
                        // change or after the loop.
                        if (cnt == System.Convert.ToInt32(Obscount))
                        {
                            table.Append(rowObs);
                            cnt = 0;
                        }
                    }
                    #endregion

                    // A partly filled last row is padded with empty cells up to the column count
                    // and appended; without headers it is appended as is.
                    if (cnt > 0)
                    {
                        cont = cnt;

                        for (int i = cont; i <= Obscount - 1; i++)
                        {
                            TableCell tblcellObs = new TableCell(getTextObsDetails(string.Empty,false,false,false,""));

                            rowObs.Append(tblcellObs);
                            cnt = cnt + 1;
                        }

                        table.Append(rowObs);
                    }

                    // Each table goes directly before the parent of xElement, so tables from
                    // successive answer sets keep their list order ahead of that element.
                    xElement.Parent.InsertBeforeSelf(table);
                }

            
             }

        }

        }

    }
