/*
 * Renders the observations of each answer set as a Word table and inserts it into the document
 * ahead of the parent of a given element. For each answer set that has observations, the method
 * builds a fixed-layout bordered table. When there is more than one observation, it first adds a
 * numbered caption row. It then adds a header row from the observation headers, then body rows
 * grouped by each observation's row number. The caption number comes from the shared tblcount
 * counter, which this method increments and never resets, so numbering runs on across answer sets
 * and calls. Cell styling and shading come from StyleSource and StyleDataSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WordprocessingDocument = DocumentFormat.OpenXml.Packaging.WordprocessingDocument;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Drawing;
using System.Drawing.Imaging;
using M = DocumentFormat.OpenXml.Math;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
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
        /// Answer sets with an empty observation list add nothing. Each table and its trailing
        /// paragraph go before xElement.Parent, so successive answer sets appear in list order
        /// ahead of that parent.
        /// </summary>
        public static void CheckListExecutionMultipleObservationPrinting(OpenXmlElement xElement, List<BLAnswerSet> LstAnsSet, string strQuestion)
        {
            List<BlExeObservation> lstObservationSet = new List<BlExeObservation>();
            List<BlExeObservation> lstObservationHeader = new List<BlExeObservation>();
            foreach (BLAnswerSet AnsSet in LstAnsSet)
            {
                // Both lists come from the current answer set. The header count sets the column
                // count ncount that the body layout below depends on.
                lstObservationSet = AnsSet.LstObservationSet;
                lstObservationHeader = AnsSet.LstObservationHeader;
                int ncount = 0;
                if (lstObservationSet.Count > 0)
                {
                    Paragraph ParaAuto = new Paragraph();

                    Table table = new Table();
                    Run run = new Run();
                    // Width 9500 is in twentieths of a point (Dxa), and the fixed layout keeps the
                    // column widths from following the cell content. Outer borders are single
                    // lines and inner borders are inset, all at size 2.
                    table.AppendChild(new TableProperties(
                            new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                            new TableBorders(
                                new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                                new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                            new TableLayout { Type = TableLayoutValues.Fixed },
                            new TableLook { Val = "04A0" }));

                    ncount = 0;
                    TableRow tr = new TableRow();

                    // A caption row is added only for two or more observations, so a single
                    // observation gets no caption and does not use up a table number.
                    if (lstObservationSet.Count > 1)
                    {
                        tblcount = tblcount + 1;
                        tr = new TableRow();
                        TableCell tcCaption;
                        if (AnsSet.dbQuestionCaption.Trim().Length > 0)
                        {
                            // With a non-blank question caption and tblcount 4, a caption of Pumps
                            // gives "Tabela 4 - Pumps". A blank caption gives just "Tabela 4".
                            tcCaption = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - " + AnsSet.dbQuestionCaption, false, false));
                        }
                        else
                        {
                            tcCaption = new TableCell(getTextObsHeaderSpecial("Tabela " + tblcount.ToString(), false, false));
                        }
                        ncount = lstObservationHeader.Count;

                        TableCellProperties tcpCaption = StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
                        // The caption cell spans one grid column per header, so it stretches
                        // across the header row. For example, three headers give GridSpan 3.
                        tcpCaption.GridSpan = new GridSpan() { Val = ncount };
                        tcpCaption.NoWrap = new NoWrap();
                        tcpCaption.TableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                        tcCaption.PrependChild(tcpCaption);
                        tr.Append(tcCaption);

                        table.Append(tr);
                    }
                    TableCellProperties tblcell = new TableCellProperties();

                    // ncount is rebuilt as the number of header cells and then drives the body
                    // layout. At zero, rows break only when the row number changes; otherwise each
                    // row is filled or padded to exactly ncount cells.
                    ncount = 0;
                    if (lstObservationHeader.Count > 0)
                    {
                        tr = new TableRow();

                        foreach (BlExeObservation dt in lstObservationHeader)
                        {
                            TableCell tc = new TableCell(
                                    getTextObsHeader(dt.dbObservationHead.ToString()));
                            // Cell properties and the header fill colour are attached only when
                            // the header style defines paragraph shading; otherwise the cell has
                            // no cell properties.
                            if (StyleDataSource.TableHeader != null && StyleDataSource.TableHeader.StyleParagraphProperties != null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading != null)
                            {
                                tblcell = new TableCellProperties();
                                tblcell = StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
                                tblcell.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                                tc.PrependChild(tblcell);
                            }

                            tr.Append(tc);

                            ncount = ncount + 1;
                        }
                        table.Append(tr);
                    }
                    // m counts the cells in the row being built, n is the row number that row
                    // belongs to, and mc is the padding loop index.
                    int m = 0;
                    int mc = 0;
                    int n = 0;
                    foreach (BlExeObservation dt in lstObservationSet)
                    {
                        // m is zero only at the start of a new row, so each row takes the row
                        // number of its first observation.
                        if (m == 0)
                        {
                            tr = new TableRow();
                            n = dt.dbRowNumber;
                        }

                        // Without column headings a change of row number closes the current row.
                        if (ncount == 0 && n != dt.dbRowNumber)
                        {
                            table.Append(tr);
                            m = 0;
                            tr = new TableRow();
                            n = dt.dbRowNumber;
                        }

                        // Observations with the current row number join the current row. When one
                        // row number has more than ncount observations, the check after this block
                        // closes the row at ncount cells and the next observation opens a new row,
                        // so the extra cells wrap instead of widening the table.
                        if (n == dt.dbRowNumber)
                        {
                            TableCell tc = new TableCell(
                                             getTextObsDetails(dt.dbObservationText.ToString(), false, false, false, ""));
                            if (StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null && StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                            {
                                tblcell = new TableCellProperties();
                                tblcell = StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);
                                tblcell.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill };
                                tc.PrependChild(tblcell);
                            }
                            tr.Append(tc);
                        }
                        else
                        {
                            // The row number has changed. Pad the current row with empty cells up
                            // to ncount, append it, and start a new row holding the current
                            // observation. For example, with ncount = 3 and observations (row 1,
                            // a), (row 1, b), (row 2, c): reaching c, m is 2, so one empty cell is
                            // added and m reaches 3. The row is appended, and c opens the next row
                            // with m = 0. The increment below then raises m to 1.
                            for (mc = m; mc <= ncount - 1; mc++)
                            {
                                TableCell tc = new TableCell(
                                             getTextObsDetails(string.Empty, false, false, false, ""));
                                tr.Append(tc);
                                m = m + 1;

                                // On entering this branch m is above zero and below ncount, so
                                // this point is always reached once and the current observation is
                                // never dropped.
                                if (m == ncount)
                                {
                                    table.Append(tr);
                                    m = 0;
                                    tr = new TableRow();
                                    n = dt.dbRowNumber;
                                    TableCell tcnew = new TableCell(
                                                    getTextObsDetails(dt.dbObservationText.ToString(), false, false, false, ""));
                                    if (StyleDataSource.TableContent != null && StyleDataSource.TableContent.StyleParagraphProperties != null && StyleDataSource.TableContent.StyleParagraphProperties.Shading != null)
                                    {
                                        tblcell = new TableCellProperties();
                                        tblcell = StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableContent);
                                        tblcell.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableContent.StyleParagraphProperties.Shading.Fill };
                                        tcnew.PrependChild(tblcell);
                                    }
                                    tr.Append(tcnew);
                                }
                            }
                        }

                        // Counts the cell just placed. A full row of ncount cells is appended and
                        // m is reset, so the next observation opens a new row. With ncount zero m
                        // never matches, so such rows close only on a row number change or after
                        // the loop.
                        m = m + 1;
                        if (m == Convert.ToInt32(ncount))
                        {
                            table.Append(tr);
                            m = 0;
                        }
                    }
                    // A partly filled last row is padded with empty, unstyled cells up to ncount
                    // and appended. With ncount zero no padding is added and the row is appended
                    // as it stands. When the last row was already full, m is zero and nothing more
                    // is added.
                    if (m > 0)
                    {
                        for (mc = m; mc <= ncount - 1; mc++)
                        {
                            TableCell tc = new TableCell(
                                         getTextObsDetails(string.Empty, false, false, false, ""));
                            tr.Append(tc);
                            m = m + 1;
                        }

                        table.Append(tr);
                    }
                    // The table is placed ahead of the parent of xElement, followed by a new paragraph.
                    xElement.Parent.InsertBeforeSelf(table);

                    ParaAuto.Append(run);
                    // The paragraph, holding only an empty run, lands after the table and still
                    // before xElement.Parent, so each table is followed by its own paragraph.
                    xElement.Parent.InsertBeforeSelf(ParaAuto);
                }
            }
        }
    }
}
