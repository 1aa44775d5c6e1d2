/*
 * Inserts a fixed block of content into an Open XML word-processing body, in front of a marker
 * element's parent: a two-cell spacer table with no border settings, an empty paragraph, a
 * bordered calculation table, and a second empty paragraph. The calculation table starts with a
 * header row that spans both columns and holds the caller's header text. Seven label/value rows
 * follow, and their values are read from the first entry of the result list. One table style id,
 * looked up by name, is written onto the table's own properties, and label cells get a cloned
 * NoWrap. Every insertion goes in front of the same element, so the order of the calls sets the
 * order in the output.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Collections.Generic;
using WELMERIA.MSWord;
using System.Drawing;
using LORLARIA;
using WELMERIA.Utilities;
using LORLARIA.WordReport.DataSource;
using System.Drawing.Imaging;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        #region Class Members
        #endregion Class Members

        /// <summary>
        /// Only LstExecutionCaluculationResult[0] is read. An empty list throws
        /// ArgumentOutOfRangeException and a null list throws NullReferenceException. Either
        /// failure comes after the spacer table and first paragraph have already been inserted, so
        /// they stay in the document. xelement must have a parent that sits in a tree, because
        /// every insertion is made in front of xelement.Parent. Nothing is returned; the document
        /// is changed in place.
        /// </summary>
        public static void CheckListExecutionCalculationPrinting(OpenXmlElement xelement, List<BLCheckListExecution> LstExecutionCaluculationResult, string p_ReportType, string p_HeaderText)
        {
            // The first block is a spacer: a one-row table whose two cells hold only padded blank
            // text, followed by an empty paragraph.
            Paragraph p_ParFinanicalImpactTitle = new Paragraph();
            // Widths are in dxa, twentieths of a point, so 9500 is 475 pt, about 6.6 inches. The
            // two cells below split it 3500 + 6000.
            Table t_TableFinancialImpactTitle = new Table(new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa }));
            Run r_ParFinancialImpactTitle = new Run();
            TableRow tr_ParFinancialImpactTitle = new TableRow();
            TableRow t_ParFinancialImpactTitle = new TableRow();

            // "".PadLeft(10) is ten spaces, so this cell's text is two spaces plus ten, twelve in
            // all. The second cell gets one plus ten, eleven.
            TableCell tc_TablefinancialImpact_Stylecell_col1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "3500", Type = TableWidthUnitValues.Dxa }), getTextLevel("  " + "".PadLeft(10)));
            TableCell tc_Tablefinancial_Impactcell_Condition_1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }), (getTextLevel(" " + "".PadLeft(10))));

            tr_ParFinancialImpactTitle.Append(tc_TablefinancialImpact_Stylecell_col1);
            tr_ParFinancialImpactTitle.Append(tc_Tablefinancial_Impactcell_Condition_1);
            t_TableFinancialImpactTitle.Append(tr_ParFinancialImpactTitle);


            // InsertBeforeSelf places the table as the sibling just before the marker's parent,
            // not inside it, so the marker's own container keeps its content.
            xelement.Parent.InsertBeforeSelf(t_TableFinancialImpactTitle);
            // The run stays empty. The paragraph's job is to sit between the spacer table and the
            // calculation table inserted later, so the two tables are not adjacent.
            p_ParFinanicalImpactTitle.Append(r_ParFinancialImpactTitle);
            // This is inserted after the table but still directly before the marker's parent, so
            // it lands between the spacer table and that parent.
            xelement.Parent.InsertBeforeSelf(p_ParFinanicalImpactTitle);
            // Clearing the locals detaches nothing; the inserted elements stay in the document
            // through their new parent.
            p_ParFinanicalImpactTitle = null;
            t_TableFinancialImpactTitle = null;
            r_ParFinancialImpactTitle = null;

            Paragraph p1 = new Paragraph();
            // Outer borders are single and inner borders inset, each of size 2 in eighths of a
            // point, a quarter point. Fixed layout keeps Word from resizing columns to fit the
            // content.
            Table t1 = new Table(
              new TableProperties(
                new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa },
                new TableBorders(
                  new TopBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0U },
                  new LeftBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0U },
                  new BottomBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0U },
                  new RightBorder() { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0U },
                  new InsideHorizontalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0U },
                  new InsideVerticalBorder() { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0U }),
                new TableLayout() { Type = TableLayoutValues.Fixed },
                new TableLook() { Val = "04A0" }));
            // The style id can come back null or empty. The table-level TableStyle is set whatever
            // the value is.
            string s_TableStyleDesignCalculation = StyleSource.GetTableStyleId("TableCalculation1");

            // These are declared without values; each is assigned fresh before every row is
            // appended.
            TableStyle tablestyle_TableDesignCalculation; TableStyle tablestyle_TableProperties;
            TableProperties tableproperties;
            Run r2 = new Run();

            // tr holds only the header row.
            TableRow tr = new TableRow();


            // This variable is reused for every data row. A new TableRow is assigned before each,
            // so no row receives cells twice and the row from the earlier declaration is replaced.
            t_ParFinancialImpactTitle = new TableRow();
            // The header cell is built with content only; its width comes from spanning both
            // columns.
            TableCell tc1 = new TableCell(getTextObsHeaderSpecial(p_HeaderText, false, false));
            GridSpan gridspan_1 = new GridSpan() { Val = 2 };
            // GridSpan 2 makes this one cell cover both columns of the label/value rows below.
            // NoWrap and centred vertical alignment apply to this cell only.
            TableCellProperties tablecellproperties_2 = new TableCellProperties(gridspan_1,
                  new NoWrap(),
                  new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center });
            // PrependChild is used rather than Append because the schema requires a cell's
            // properties to come before its paragraphs.
            tc1.PrependChild(tablecellproperties_2);

            tr.Append(tc1);

            // A fresh TableProperties is built before each row, and a copy of its style is set on
            // the table's own TableProperties. Each one carries its own TableStyle instance,
            // because an Open XML element can have only one parent and cannot be shared between
            // containers.
            tableproperties = new TableProperties();
            tablestyle_TableProperties = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableProperties);
            // The TableStyle setter replaces any style already present. The repeated assignments
            // before each row therefore leave exactly one TableStyle on the table, always with the
            // same id.
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableProperties.CloneNode(true);
            t1.Append(tr);

            // This holder is never attached. It only carries the NoWrap whose copies go into the
            // label cell below.
            TableCellProperties tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            // Each data row pairs a 1500-dxa label cell with a 700-dxa value cell, 2200 dxa in
            // total, inside the 9500-dxa table width.
            TableCell tc_ParFinancialImpactTitlecol1_TablefinancialImpact = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Taxa de Frequência (Tf) " + "".PadLeft(10), false, false, false, ""));
            // The value is the first list entry's dbavgTf turned into text by its own ToString,
            // followed by ten spaces.
            TableCell tc_TablefinancialImpactcol2 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                   (getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTf.ToString() + "".PadLeft(10), false, false, false, "")));
            // Both cells were constructed with a TableCellProperties child, so these checks find
            // properties already present. A new one is only created if a cell is built without
            // one.
            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactTitlecol1_TablefinancialImpact.TableCellProperties == null)
                    tc_ParFinancialImpactTitlecol1_TablefinancialImpact.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol2.TableCellProperties == null)
                    tc_TablefinancialImpactcol2.TableCellProperties = new TableCellProperties();

            }

            NoWrap tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);
            // Each child of the holder, here the single NoWrap, is deep-copied into the label
            // cell's properties. The value cell gets none, so only the label text is kept on one
            // line. This append sits outside the style-id check, so the first four rows get NoWrap
            // even when no style id was found.
            tc_ParFinancialImpactTitlecol1_TablefinancialImpact.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));

            // The label cell is appended first, so it becomes the left column.
            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactTitlecol1_TablefinancialImpact);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol2);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            // Rows are appended in order, so the table reads: header, Tf, Tg, TiT, TiM, lost days,
            // accident level, risk level.
            t1.Append(t_ParFinancialImpactTitle);

            // A new property holder is made for every row. Reusing the previous one would
            // try to re-parent elements that are already attached to the last row's cells.
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            t_ParFinancialImpactTitle = new TableRow();
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Taxa de Gravidade (Tg)" + "".PadLeft(10), false, false, false, ""));
            // The Tg label has no trailing space, so the label is followed directly by ten spaces.
            // The Tf label above has one space before the padding, giving eleven.
            TableCell tc_TablefinancialImpactcol_1 = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                   (getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTg.ToString() + "".PadLeft(10), false, false, false, "")));

            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_1.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_1.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_1.TableCellProperties == null)
                    tc_TablefinancialImpactcol_1.TableCellProperties = new TableCellProperties();
            }

            // The holder was recreated above, so it now holds only this NoWrap. Appending to the
            // old holder would leave two NoWrap children, and both would be copied into this cell.
            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);
            tc_ParFinancialImpactcol1_TablefinancialImpact_1.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_1);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_1);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            t1.Append(t_ParFinancialImpactTitle);

            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            t_ParFinancialImpactTitle = new TableRow();
            // This row is built the same way as the Tg row; only the label and the dbavgTIT value
            // differ.
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_TIT = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Taxa de Incidência Total (TiT)" + "".PadLeft(10), false, false, false, ""));
            TableCell tc_TablefinancialImpactcol_TIT = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                    (getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIT.ToString() + "".PadLeft(10), false, false, false, "")));

            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_TIT.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_TIT.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_TIT.TableCellProperties == null)
                    tc_TablefinancialImpactcol_TIT.TableCellProperties = new TableCellProperties();
            }

            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);
            tc_ParFinancialImpactcol1_TablefinancialImpact_TIT.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_TIT);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_TIT);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            t1.Append(t_ParFinancialImpactTitle);

            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            t_ParFinancialImpactTitle = new TableRow();
            // Same steps again, with the TiM label and the dbavgTIM value.
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_TIM = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Taxa de Incidência Mortal (TiM)" + "".PadLeft(10), false, false, false, ""));
            TableCell tc_TablefinancialImpactcol_TIM = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                    (getTextObsDetails(LstExecutionCaluculationResult[0].dbavgTIM.ToString() + "".PadLeft(10), false, false, false, "")));
            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_TIM.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_TIM.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_TIM.TableCellProperties == null)
                    tc_TablefinancialImpactcol_TIM.TableCellProperties = new TableCellProperties();
            }

            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);
            tc_ParFinancialImpactcol1_TablefinancialImpact_TIM.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_TIM);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_TIM);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            t1.Append(t_ParFinancialImpactTitle);

            // From this row on, the holder and its NoWrap are built before the row's cells. The
            // copy into the label cell happens only inside the style-id check below.
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);

            t_ParFinancialImpactTitle = new TableRow();
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_DD = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Nº de dias úteis perdidos por acidente" + "".PadLeft(10), false, false, false, ""));
            // The value is taken from dbbavgTempDisablityDays on the first list entry.
            TableCell tc_TablefinancialImpactcol_DD = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                    (getTextObsDetails(LstExecutionCaluculationResult[0].dbbavgTempDisablityDays.ToString() + "".PadLeft(10), false, false, false, "")));
            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_DD.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_DD.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_DD.TableCellProperties == null)
                    tc_TablefinancialImpactcol_DD.TableCellProperties = new TableCellProperties();
                // Unlike the first four rows, this NoWrap copy is added only when a style id was
                // found. With a null or empty id, the lost-days label cell has no NoWrap. The
                // accident-level and risk-level rows below behave the same way.
                tc_ParFinancialImpactcol1_TablefinancialImpact_DD.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));
            }

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_DD);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_DD);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            t1.Append(t_ParFinancialImpactTitle);

            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);

            t_ParFinancialImpactTitle = new TableRow();
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_SS = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Nível de sinistralidade" + "".PadLeft(10), false, false, false, ""));
            // The value is taken from dbAccidentLevel on the first list entry.
            TableCell tc_TablefinancialImpactcol_SS = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                    (getTextObsDetails(LstExecutionCaluculationResult[0].dbAccidentLevel.ToString() + "".PadLeft(10), false, false, false, "")));
            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_SS.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_SS.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_SS.TableCellProperties == null)
                    tc_TablefinancialImpactcol_SS.TableCellProperties = new TableCellProperties();
                tc_ParFinancialImpactcol1_TablefinancialImpact_SS.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));
            }

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_SS);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_SS);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            t1.Append(t_ParFinancialImpactTitle);

            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle = new TableCellProperties();
            tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact = new NoWrap();
            tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.Append(tablenowrap_ParFinancialImpactTitlecol1_TablefinancialImpact);

            t_ParFinancialImpactTitle = new TableRow();
            TableCell tc_ParFinancialImpactcol1_TablefinancialImpact_NR = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "1500", Type = TableWidthUnitValues.Dxa }),
                                                    getTextObsDetails("Nível de risco" + "".PadLeft(10), false, false, false, ""));
            // The value is taken from dbRiskLevel on the first list entry.
            TableCell tc_TablefinancialImpactcol_NR = new TableCell(new TableCellProperties(new TableCellWidth() { Width = "700", Type = TableWidthUnitValues.Dxa }),
                                                                    (getTextObsDetails(LstExecutionCaluculationResult[0].dbRiskLevel.ToString() + "".PadLeft(10), false, false, false, "")));
            if (!string.IsNullOrEmpty(s_TableStyleDesignCalculation))
            {
                if (tc_ParFinancialImpactcol1_TablefinancialImpact_NR.TableCellProperties == null)
                    tc_ParFinancialImpactcol1_TablefinancialImpact_NR.TableCellProperties = new TableCellProperties();
                if (tc_TablefinancialImpactcol_NR.TableCellProperties == null)
                    tc_TablefinancialImpactcol_NR.TableCellProperties = new TableCellProperties();
                tc_ParFinancialImpactcol1_TablefinancialImpact_NR.TableCellProperties.Append(tablecellproperties_W_T1_BFinancialBestCaseIncrementalProfitTitle.ChildElements.Select(e => e.CloneNode(true)));
            }

            t_ParFinancialImpactTitle.Append(tc_ParFinancialImpactcol1_TablefinancialImpact_NR);
            t_ParFinancialImpactTitle.Append(tc_TablefinancialImpactcol_NR);

            tableproperties = new TableProperties();
            tablestyle_TableDesignCalculation = new TableStyle() { Val = s_TableStyleDesignCalculation };
            tableproperties.Append(tablestyle_TableDesignCalculation);
            t1.GetFirstChild<TableProperties>().TableStyle = (TableStyle)tablestyle_TableDesignCalculation.CloneNode(true);
            // The risk-level row is the last one. Nothing is appended to t1 after this, so the
            // table ends with the header plus seven rows.
            t1.Append(t_ParFinancialImpactTitle);


            // The table is inserted, followed by a paragraph, the same way as the leading block,
            // so both are positioned by the same InsertBeforeSelf call on the marker's parent.
            xelement.Parent.InsertBeforeSelf(t1);
            // The run stays empty, so p1 is an empty paragraph separating the calculation table
            // from the marker's parent.
            p1.Append(r2);
            // Like the earlier insertions, p1 goes directly before the marker's parent, so it
            // follows t1 in the output.
            xelement.Parent.InsertBeforeSelf(p1);
            // As with the spacer block, nulling only drops the local references; t1 and p1 remain
            // in the document.
            t1 = null;
            p1 = null;
            r2 = null;
        }
    }
}
