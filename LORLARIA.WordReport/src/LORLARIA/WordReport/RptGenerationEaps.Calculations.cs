/*
 * Builds a two-column Word table of calculated indicators and inserts it into an Open XML document
 * just ahead of a placeholder element. The one static method reads only the first item of the
 * result list and translates each row label. It writes a caption row spanning both columns, then
 * eight label/value rows in a fixed order. The caption number comes from tblcount, which is kept
 * outside the method and incremented by it, so table numbers depend on the order in which report
 * sections are generated. Every row applies the same StyleSource table style again, and the
 * finished table and an empty paragraph are placed before the parent of the given element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Drawing;
using iTextSharp.text;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using OXml = DocumentFormat.OpenXml;
using A = DocumentFormat.OpenXml.Drawing;
using iTextSharp.text.pdf;
using OpenXmlPowerTools;
using WELMERIA.MSWord;
using PI.TranslationLayer;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        #pragma warning disable CA1416

        //Check List Execution Calculation
        public static void CheckListExecutionCalculationPrinting(OXml.OpenXmlElement xelement, List<DataSource.BLCheckListExecution> LstExecutionCaluculationResult,string p_ReportType,string p_HeaderText)
        {
            // mypara stays empty until the end of the method, where it receives one run and is
            // inserted as the paragraph that follows the table.
            Word.Paragraph mypara = new Word.Paragraph();
            // Table-level settings: a total width of 9500 dxa (twentieths of a point, so 475 pt),
            // single outer borders, inset inner borders and fixed layout, so the cell widths given
            // below are kept rather than fitted to content. The style id is written into these
            // same properties later, once per row.
            Word.Table table = new Word.Table(
new Word.TableProperties(
new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa },
new Word.TableBorders(
new Word.TopBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Single), Size = 2U, Space = 0U },
new Word.LeftBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Single), Size = 2U, Space = 0U },
new Word.BottomBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Single), Size = 2U, Space = 0U },
new Word.RightBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Single), Size = 2U, Space = 0U },
new Word.InsideHorizontalBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Inset), Size = 2U, Space = 0U },
new Word.InsideVerticalBorder() { Val = new OXml.EnumValue<Word.BorderValues>(Word.BorderValues.Inset), Size = 2U, Space = 0U }),
new Word.TableLayout() { Type = Word.TableLayoutValues.Fixed },
new Word.TableLook() { Val = "04A0" }));
            // The lookup may return an empty or null id.
            string styleId = StyleSource.GetTableStyleId("TableCalculation1");
            // tr holds the caption row first. It is reassigned to a fresh row before each data
            // row, and each finished row is appended to table before that reassignment.
            Word.TableRow tr = new Word.TableRow();
            Word.Paragraph para = new Word.Paragraph();
            // The counter is raised before the caption is built, so the caption shows the new
            // value. With tblcount at 2 on entry, this table is numbered 3. The increment stays in
            // place even if a later step throws.
            tblcount = tblcount + 1;

            //Title For Report
            string Title = Translation.GetString("lblEaps_CalculationofResult", "CÁLCULO DE RESULTADOS");
            // Each label is fetched by key, with a Portuguese text passed as the second argument;
            // the visible wording depends on what that lookup returns.
            string tbl = Translation.GetString("lblEaps_Table", "Tabela");
            // The caption is the table word, a space, the number, a dash and the title. With the
            // texts shown and tblcount 3, it reads "Tabela 3 - CÁLCULO DE RESULTADOS".
            para = getTextParaMeterHeader(tbl + " " + tblcount.ToString() + " - " + Title, true, false, false);
            //CRC_74824 CELL BEGINS
            Word.TableCell tc = new Word.TableCell(para);
            // GridSpan 2 lets this single caption cell cover both columns of the data rows below.
            // NoWrap keeps the caption from wrapping, and the content is centred vertically.
            Word.TableCellProperties tcpTitle = new Word.TableCellProperties();
            // The children are appended in the order the cell-properties schema expects: gridSpan,
            // then noWrap, then vAlign.
            tcpTitle.Append(new Word.GridSpan() { Val = 2 }
                           , new Word.NoWrap()
                           , new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center });
            // The properties are placed before the caption paragraph, so the cell's child order
            // places the properties first.
            tc.PrependChild(tcpTitle);
            // The PrependChild above already gives the cell properties. This check only matters if
            // PrependChild did not attach them. The alignment set afterwards replaces any alignment
            // already held by the properties.
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc); //Title
            //Style Sheet Settings
            Word.TableProperties tp = new Word.TableProperties();
            Word.TableStyle tableStyle2;
            // Val is the looked-up styleId as it stands. The same id is reused for every row,
            // because styleId is assigned once and never changed in this method.
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            // A deep clone is needed because tableStyle2 now belongs to tp, and the Open XML SDK
            // refuses to attach an element that already has a parent. Assigning through the
            // TableStyle property replaces any style element already there, so repeating this
            // after every row leaves exactly one style element, carrying styleId.
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            // The caption row is appended first, so it stays the top row. The data rows follow in
            // the order they are built.
            table.Append(tr);
            /////////////////
            //Frequency Rate
            /////////////////
            Word.TableCell tcValue;
            // tcpBase carries the label cell's NoWrap. Its settings are copied into the cell's own
            // properties rather than replacing them.
            Word.TableCellProperties tcpBase = new Word.TableCellProperties();
            // Data row layout: the label cell is 1500 dxa and the value cell 700 dxa wide. In each
            // cell, the width is the first child of the cell properties.
            tr = new Word.TableRow();
            // "".PadLeft(10) is ten spaces. This label gets a space plus those ten, so eleven
            // trailing spaces; the other labels append only the ten.
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(Translation.GetString("lblEaps_FrequencyRate", "Taxa de Frequência (Tf)") + " " + "".PadLeft(10), false, false, false));
            // PadLeft binds tighter than +, so the text is the value followed by ten spaces: a
            // value that prints as 12.5 gives "12.5" plus ten spaces, and a null value leaves only
            // the spaces. Index 0 means only the first list item is read. An empty list throws
            // ArgumentOutOfRangeException here, and a null list a NullReferenceException.
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTf + "" .PadLeft(10), false, false, false)); //value
            // Both cells are built with a properties child, so these guards normally find it
            // present. They protect the appends and property assignments that follow from a null
            // reference.
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            //CRC_74824 BEGINS
            //CRC_74824 ENDS
            tcpBase.Append(new Word.NoWrap());
            // On the first three data rows, the label's NoWrap is copied whether or not a
            // style id exists.
            tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            // Setting the typed property puts vAlign at its schema position in the cell
            // properties, after the width and the appended NoWrap. Append, by contrast, only adds
            // at the end.
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            // The label is appended before the value, so labels form the left column under the
            // spanned caption.
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            // This is the same style assignment as after the caption row. The table's width and
            // borders from the constructor are untouched, because only the TableStyle child is
            // replaced.
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);
            //////////////////
            //Severity Rate
            //////////////////
            tr = new Word.TableRow();
            // A fresh tcpBase for each row gives that row exactly one NoWrap to copy. Reusing the
            // previous object would add a second NoWrap, and the copy would then carry both.
            tcpBase = new Word.TableCellProperties();
            string strSaverityRate = Translation.GetString("lblEaps_SeverityRate", "Taxa de Gravidade (Tg)");
            // The severity row uses the same widths and trailing spaces as the frequency row.
            // Unlike the rows around it, it sets no vertical alignment on either cell, so both
            // cells keep whatever alignment the table style gives.
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strSaverityRate + "".PadLeft(10), false, false, false));
            // dbavgTg is read from the first list item only, followed by ten spaces.
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTg + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            // Each child is cloned, so tcpBase keeps its own NoWrap and the label cell receives a
            // separate copy placed after its width.
            tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);
            //////////////////
            //Result
            ////////////////// 
            //First Result
            tr = new Word.TableRow();
            tcpBase = new Word.TableCellProperties();
            // From here to the end, rows follow the frequency row's pattern: label and value
            // cells, NoWrap on the label, then vertical centring of both cells.
            string strResult = Translation.GetString("lblEaps_IncidenceRate", "Taxa de Incidência Total (TiT)");
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult + "".PadLeft(10), false, false, false));
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIT + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            // Both cells of the row are centred on the same vertical midline, so a label that
            // wraps onto several lines still lines up with its single-line value.
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);

            //Second Result
            tr = new Word.TableRow();
            // As in every row, the tcpBase built here is used only for this row's label cell. The
            // value cell never receives NoWrap, so a long value may wrap inside its 700 dxa.
            tcpBase = new Word.TableCellProperties();
            string strResult1 = Translation.GetString("lblEaps_IncidenceRateMortal", "Taxa de Incidência Mortal (TiM)");
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult1 + "".PadLeft(10), false, false, false));
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIM + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);

            //Third Result
            tr = new Word.TableRow();
            tcpBase = new Word.TableCellProperties();
            // From this row on, NoWrap is added before the style check. The settings are copied
            // only inside that check, so with an empty style id the label cell gets no NoWrap.
            tcpBase.Append(new Word.NoWrap());
            string strResult2 = Translation.GetString("lblEaps_NoofdayslostperAccident", "Nº de dias perdidos por acidente");
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult2 + "".PadLeft(10), false, false, false));
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbbavgTempDisablityDays + "".PadLeft(10), false, false, false)); //value
            // From this row on, only the label's NoWrap depends on styleId. The widths, text and
            // vertical centring are the same whether or not an id exists.
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            if (!string.IsNullOrEmpty(styleId))
            {
                // The settings are copied only when a style id exists. The vertical
                // alignment below is set in both cases.
                tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            }
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            // The value cell is centred whatever styleId holds. With an empty id, this row's two
            // cells therefore differ from the earlier rows only by the missing NoWrap on the
            // label.
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);

            //Fourth Result
            tr = new Word.TableRow();
            tcpBase = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            string strResult3 = Translation.GetString("lblEaps_LevelAccident", "Nível de sinistralidade");
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult3 + "".PadLeft(10), false, false, false));
            // dbStrAccidentLevel is concatenated in the same way as the numeric values, so a null
            // prints as empty text before the ten spaces.
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbStrAccidentLevel + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            // Same styleId gate as the days-lost row. With an empty or null id, the label cell
            // keeps only its width and alignment.
            if (!string.IsNullOrEmpty(styleId))
            {
                tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            }
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);
            //Fifth Result
            tr = new Word.TableRow();
            tcpBase = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            string strResult4 = Translation.GetString("lblEaps_LevelOFRisk", "Nível de risco");
            // The fifth row pairs the risk-level label with dbStrRiskLevel and is built exactly
            // like the accident-level row above.
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult4 + "".PadLeft(10), false, false, false));
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbStrRiskLevel + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            if (!string.IsNullOrEmpty(styleId))
            {
                tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            }
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            table.Append(tr);
            //Sixth Result
            tr = new Word.TableRow();
            tcpBase = new Word.TableCellProperties();
            tcpBase.Append(new Word.NoWrap());
            string strResult5 = Translation.GetString("lblEaps_RiskValueation", "Valoração do Risco");
            tc = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "1500", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(strResult5 + "".PadLeft(10), false, false, false));
            // dbRiskLevel is the last value taken from the first list item. Any later items in
            // LstExecutionCaluculationResult are never read.
            tcValue = new Word.TableCell(new Word.TableCellProperties(new Word.TableCellWidth() { Width = "700", Type = Word.TableWidthUnitValues.Dxa })
                , getTextObsDetails(LstExecutionCaluculationResult[0].dbRiskLevel + "".PadLeft(10), false, false, false)); //value
            if (tc.TableCellProperties == null)
                tc.TableCellProperties = new Word.TableCellProperties();
            if (tcValue.TableCellProperties == null)
                tcValue.TableCellProperties = new Word.TableCellProperties();
            if (!string.IsNullOrEmpty(styleId))
            {
                tc.TableCellProperties.Append(tcpBase.ChildElements.Select(e => e.CloneNode(true)));
            }
            //CRC_74824 CELL BEGINS
            tc.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            tcValue.TableCellProperties.TableCellVerticalAlignment = new Word.TableCellVerticalAlignment() { Val = Word.TableVerticalAlignmentValues.Center };
            //CRC_74824 CELL ENDS
            tr.Append(tc);
            tr.Append(tcValue);
            //Style Sheet Settings
            tp = new Word.TableProperties();
            tableStyle2 = new Word.TableStyle() { Val = styleId };
            tp.Append(tableStyle2);
            tp.Append(new Word.TableWidth() { Width = "9500", Type = Word.TableWidthUnitValues.Dxa });
            table.GetFirstChild<Word.TableProperties>().TableStyle = (Word.TableStyle)tableStyle2.CloneNode(true);
            // The last row is appended before any insertion, so the table is already complete when
            // it enters the document.
            table.Append(tr);        
            // The finished table is inserted into the document, followed by mypara. Rows appended
            // to table after this point would still be part of the output, since the same object
            // is referenced.
            Word.Run run = new Word.Run();
            // Inserting the table first and the paragraph second, both before the same parent,
            // gives the order table, paragraph, parent. xelement must have a parent, or this line
            // throws NullReferenceException.
            xelement.Parent.InsertBeforeSelf(table);
            // The paragraph holds a single empty run, so it shows as a blank line between the
            // table and the placeholder's parent element.
            mypara.Append(run);
            // The table and the new paragraph are inserted as previous siblings of xelement's
            // parent, not of xelement itself. For example, if
            // xelement is a run inside a placeholder paragraph, the table appears just above that
            // paragraph.
            xelement.Parent.InsertBeforeSelf(mypara);
            // Clearing these locals does not touch the document. The inserted table and paragraph
            // remain in the tree that xelement belongs to.
            table = null;
            mypara = null;
            run = null;
        }
        #pragma warning restore CA1416
    }
}
