/*
 * Builds the risk-classification table of a Word report with the Open XML SDK and puts it into the
 * document. One method walks the header list: an entry with dbSno 1 becomes a title row across all
 * three columns, and every other entry becomes a row of tick box, range and description, shaded by
 * dbSno when colour is on. Table numbers come from tblcount, which is kept outside the method and
 * goes up once per title row, so numbering carries on across calls. The finished table is inserted
 * in front of the parent of the given element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Builds the risk-classification table from the header list and inserts it as one
        /// table. Widths are given in twentieths of a point (dxa): p_totsize sets the whole
        /// table, and the three column sizes set the tick box, range and description columns.
        /// </summary>
        public static void CalculationHeaderDescriptionForResultView(OpenXmlElement xelement, List<BLExecutionResultHeader> LstHeaderDescription, bool p_ColorApply, string p_totsize, string p_Fistcolsize, string p_SecColsize, string p_ThirdColsize)
        {
            // Holds the fill colour for the current row; it is reset on each pass and left empty
            // when no colour applies, which later decides whether shading is added.
            string calcValue = String.Empty;
          
            // The outer edges are single lines and the inner lines are inset, all at size 2. The
            // fixed layout keeps the given dxa widths instead of letting Word resize columns to
            // fit their content.
            OpenXmlElement tableProp = new TableProperties(
                         new TableWidth
                        {
                            Width = p_totsize,
                            Type = TableWidthUnitValues.Dxa
                        },
                  new TableBorders(
                      new TopBorder
                      {
                          Val = new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 2,
                          Space = 0
                      },
                      new LeftBorder
                      {
                          Val =
                          new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 2,
                          Space = 0
                      },
                      new BottomBorder
                      {
                          Val =
                          new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 2,
                          Space = 0
                      },
                      new RightBorder
                      {
                          Val =
                          new EnumValue<BorderValues>(BorderValues.Single),
                          Size = 2,
                          Space = 0
                      },
                      new InsideHorizontalBorder
                      {
                          Val =
                          new EnumValue<BorderValues>(BorderValues.Inset),
                          Size = 2,
                          Space = 0
                      },
                      new InsideVerticalBorder
                      {
                          Val =
                          new EnumValue<BorderValues>(BorderValues.Inset),
                          Size = 2,
                          Space = 0
                      }),
                      new TableLayout()
                      {
                          Type = TableLayoutValues.Fixed
                      },
                      new TableLook() { Val = "04A0" });



            // An empty header list still gives a table that has only these properties and no rows.
            Table table1 = new Table(tableProp);

            TableRow tr1 = new TableRow();
            TableProperties tp = new TableProperties();
            Shading s = new Shading();
            Shading st = new Shading();
            TableCellProperties cp = new TableCellProperties();
            NoWrap n = new NoWrap();
            int srNO = 0;
            string cellValue = string.Empty;
            DocumentFormat.OpenXml.Wordprocessing.TableCell cell;
            // The style id is looked up before the loop, but it is attached only after all rows
            // are built.
            string tableStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation4");
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tableStyle = null;
            TableStyle tst = null;
            DocumentFormat.OpenXml.Wordprocessing.TableStyle tableStyle1 = null;
            TableCellProperties gp = new TableCellProperties();
            // Row order follows list order, so a title entry should come before the rows it heads.
            foreach (BLExecutionResultHeader obj in LstHeaderDescription)
            {
                calcValue = string.Empty;
                tr1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                WELMERIA.MSWord.TableCell cell2 = new WELMERIA.MSWord.TableCell();
                // Each entry with dbSno 1 makes its own title row. Two such entries give two
                // titles with two numbers.
                if (obj.dbSno == 1)
                {

                    // For example, if tblcount is 2 on entry, the title reads "Tabela 3 -
                    // Classificação do risco" and tblcount stays 3 for the next call.
                    tblcount = tblcount + 1;
                    tr1 = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                    cell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                                                getTextObsHeaderSpecial("Tabela " + tblcount + " - Classificação do risco", false, false));
                    // A span of 3 lets the single title cell cover the tick box, range and
                    // description columns.
                    GridSpan gs1 = new GridSpan() { Val = 3 };
                    gp = new TableCellProperties();
                    n = new NoWrap();
                    gp.Append(gs1);
                    gp.Append(n);
                    cell.PrependChild(gp);
                    tr1.Append(cell);
                    table1.Append(tr1);
                }
                else
                {
                    cell2 = new WELMERIA.MSWord.TableCell();
                    // The first column takes p_Fistcolsize and centres its content. The tick state
                    // copies dbIsSelected directly.
                    WELMERIA.MSWord.TableCellProperties tcp = new WELMERIA.MSWord.TableCellProperties { Width = p_Fistcolsize, TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center };
                    WELMERIA.MSWord.ParagraphProperties pp4 = new WELMERIA.MSWord.ParagraphProperties { CheckBoxControl = false, TextAlignment = WELMERIA.MSWord.Formatting.Alignment.Center, CheckBoxState = (obj.dbIsSelected == false ? false : true) };
                    tcp.ParagraphProperties = pp4;
                    WELMERIA.MSWord.TableCellProperties tcp1 = tcp;
                    tcp1.TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center;
                    cell2 = new WELMERIA.MSWord.TableCell(string.Empty, tcp1);
                }
                // Only dbSno 2 to 5 map to a fill colour. Any other value, or colour turned off,
                // leaves calcValue empty and the row unshaded.
                if (p_ColorApply)
                {
                    // Two separate Shading objects are needed because an Open XML element that
                    // already has a parent cannot be appended to a second cell. They are renewed
                    // on each pass for the same reason.
                    s = new Shading();
                    st = new Shading();
                    if (obj.dbSno == 2)
                    {
                        calcValue = "ff0000";
                        s = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ff0000" };
                        st = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ff0000" };
                    }
                    else if (obj.dbSno == 3)
                    {
                        calcValue = "ffc000";
                        s = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffc000" };
                        st = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffc000" };
                    }
                    else if (obj.dbSno == 4)
                    {
                        calcValue = "ffff00";
                        s = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffff00" };
                        st = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "ffff00" };
                    }
                    else if (obj.dbSno == 5)
                    {
                        calcValue = "008000";
                        s = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "008000" };
                        st = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "008000" };
                    }
                }

                // Title rows end here. The range, description and tick box cells are added only
                // for entries that are not titles.
                if (obj.dbSno != 1)
                {
                    OpenXmlElement[] numList1 = new OpenXmlElement[2];
                    // Inside this branch dbSno is never 1, so both flag arguments are always
                    // false. Ten spaces are added after the range text.
                    numList1[1] = getTextObsDetails(obj.dbRange + "".PadLeft(10), obj.dbSno == 1 ? true : false, obj.dbSno == 1 ? true : false,false, calcValue);
                    // The cell properties go at index 0 because a table cell's properties must
                    // come before its paragraph content.
                    numList1[0] = new TableCellProperties(
                       new TableCellWidth
                        {
                            Width = p_SecColsize,
                            Type = TableWidthUnitValues.Dxa
                        });
                    // This cell holds the range and takes p_SecColsize; the next cell holds the
                    // description and takes p_ThirdColsize.
                    cell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(numList1);

                    DocumentFormat.OpenXml.Wordprocessing.TableCell tCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell();
                    numList1 = new OpenXmlElement[2];
                    numList1[1] = getTextObsDetails(obj.dbDescription + "".PadLeft(10), obj.dbSno == 1 ? true : false, obj.dbSno == 1 ? true : false,false, calcValue);
                    numList1[0] = new TableCellProperties(
                       new TableCellWidth
                       {
                           Width = p_ThirdColsize,
                           Type = TableWidthUnitValues.Dxa
                       });
                    tCell1 = new DocumentFormat.OpenXml.Wordprocessing.TableCell(numList1);
                    // These fetch the width-only properties just built, so shading can be added to
                    // them after the width.
                    cp = cell.GetFirstChild<TableCellProperties>();
                    gp = tCell1.GetFirstChild<TableCellProperties>();
                    n = new NoWrap();
                    // Shading and NoWrap are added only when a colour was picked. Without colour,
                    // the range and description cells carry only their width.
                    if (!String.IsNullOrEmpty(calcValue))
                    {
                        cp.Append(s);
                        cp.Append(n);
                        gp.Append(st);
                    }
                    // Cells go in on-screen order: tick box, range, then description.
                    tr1.Append(cell2);
                    tr1.Append(cell);
                    tr1.Append(tCell1);
                    table1.Append(tr1);
                }
                srNO = srNO + 1;
            }

            // The style reference is placed at the start of the table's own properties.
            tp = new TableProperties();
            // Prepending puts the style reference first inside the table properties, which is
            // where the Word schema expects it, ahead of the width and borders added earlier.
            tst = new TableStyle() { Val = tableStyleId };
            tableProp.PrependChild(tst);

            // The table itself is what gets inserted.
            // The table goes in front of the parent of xelement, not in front of xelement itself;
            // xelement must have a parent or this throws.
            xelement.Parent.InsertBeforeSelf(table1);

            table1 = null;

        }

    }
}
