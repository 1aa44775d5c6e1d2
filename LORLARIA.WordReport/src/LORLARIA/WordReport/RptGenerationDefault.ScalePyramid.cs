/*
 * Turns a list of checklist-execution records into Word tables grouped by scale, each followed by
 * a pyramid drawing for that scale. One pass walks the list and opens a new group whenever a
 * record's scale, compared as text, differs from the previous one. The group's untitled table and
 * paragraph are inserted at once, while its titled, bordered table collects one numbered row per
 * record. That table is written only when the next scale begins or the loop ends, and only then is
 * the pyramid drawn from that scale's intStatus 1 records. Every element this method inserts goes
 * before the parent of the given element, so its output keeps the order of insertion.
 */
#region Nameaces Used
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Word = DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport.DataSource;
using System.Data;
using LORLARIA.TranslationLayer;
using System.Linq;
using WELMERIA.MSWord;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FIR = LORLARIA.WordReport.DataSource;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using static LORLARIA.WordReport.RptGeneration;
#endregion Nameaces Used

namespace LORLARIA.WordReport
{
    /// <summary>
    ///     Rpt Generation Default Details
    /// </summary>
    public partial class RptGenerationDefault : AutoTableGeneration
    {
        #region 12. CheckList Execution Scale Pyramid


        #region 12.1. CheckList Execution Scale Pyramid Printing

        /// <summary>
        /// CheckList Execution Scale Pyramid Printing
        /// </summary>
        /// <param name="xelement">Open Xml Element</param>
        /// <param name="LstExecutionRiskFactorCalculationScaleValueWise">Risk Factor Execution List</param>
        public static void CheckListExecutionScalePyramidPrinting(OpenXmlElement xelement, List<BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWise)
        {
            // Scale of the group being built, as text; it is compared with each record's scale to
            // find where a group ends, and used after a group closes to select that group's
            // pyramid records.
            string intBaserecord = string.Empty;
            // True once the open group has at least one detail row, meaning its table still waits
            // to be inserted.
            bool blCount = false;
            // Ranking number within the current group, reset to 0 when a group opens and raised
            // before each row, so rows read 1, 2, 3.
            int intScaleCounter = 0;
            // Refilled for each closed group with the records its pyramid is drawn from.
            List<BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWisePerScale = new List<BLCheckListExecution>();

            // Placeholder instances: on the first record blCount is false, so these are replaced
            // when the first group opens, before anything is inserted.
            Paragraph para = new Paragraph();
            Run run = new Run();

            Table table = new Table();
            TableRow tablerow = new TableRow();
            TableCell tablecell = new TableCell();
            TableCell tablecell1 = new TableCell();
            TableCellProperties tableCellProperties = new TableCellProperties();
            TableCellProperties tableCellProperties1 = new TableCellProperties();


            //1A-----------------------------------------------
            string TableStyle = StyleSource.GetTableStyleId("TableScale");
            //end 1A-----------------------------------------------

            Word.TableStyle TableStyle1;

            // Records of one scale must be adjacent to share a table. With scales A, B, A the loop
            // builds three tables, and for each A table the pyramid filter takes every intStatus 1
            // record of A from the whole list, both times.
            foreach (BLCheckListExecution objCheckListExeScalePyramidRetrieve in LstExecutionRiskFactorCalculationScaleValueWise)
            {
                if (intBaserecord != Convert.ToString(objCheckListExeScalePyramidRetrieve.dbScale))
                {
                    #region 1. Previous Item Changed by Pyramid

                    // A new scale closes the previous group: its table is inserted, followed by a
                    // paragraph, and its pyramid is drawn before the new group's content is built.
                    if (blCount == true)
                    {
                        // Flushes the group that has just ended; its table and paragraph land
                        // before the anchor's parent, after anything inserted earlier.
                        xelement.Parent.InsertBeforeSelf(table);
                        para.Append(run);
                        xelement.Parent.InsertBeforeSelf(para);
                        // The inserted elements now belong to the document; fresh ones are built
                        // below for the new group, since an OpenXml element that already has a
                        // parent cannot be inserted again.
                        table = null;
                        para = null;
                        run = null;
                        tablerow = null;
                        blCount = false;

                        // Takes the records with intStatus 1 of the closed group's scale from the
                        // input list; the pyramid is drawn only when at least one exists.
                        LstExecutionRiskFactorCalculationScaleValueWisePerScale = LstExecutionRiskFactorCalculationScaleValueWise.Where(cond => cond.intStatus == 1 && Convert.ToString(cond.dbScale) == intBaserecord).ToList();
                        // The closed group's scale is still in intBaserecord here, because it is
                        // overwritten only after the new group's header is built.
                        if (LstExecutionRiskFactorCalculationScaleValueWisePerScale.Count > 0)
                        {
                            CheckListExecutionDrawPramid(xelement, LstExecutionRiskFactorCalculationScaleValueWisePerScale);
                        }
                    }
                    #endregion 1. Previous Item Changed by Pyramid

                    #region 2. New Item Printing by Scale of Prist

                    #region 2.1. Table Style

                    // Untitled table, 9500 dxa wide (a dxa is a twentieth of a point).
                    para = new Paragraph();
                    table = new Table(
                        new TableProperties(
                            new TableWidth { Width = "9500", Type = TableWidthUnitValues.Dxa })
                        );

                    run = new Run();

                    tablerow = new TableRow();

                    //Row1
                    tablecell = new TableCell
                    (
                        new TableCellProperties(
                            new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                        getTextLevel(" ")
                    );
                    tablerow.Append(tablecell);

                    tablerow = new TableRow();
                    string scaleName = string.Empty;
                    // When the display text is null or empty, the scale description names the
                    // group instead; the name appears only in the caption of the bordered table.
                    if (string.IsNullOrEmpty(objCheckListExeScalePyramidRetrieve.dbScaleDisplayText))
                    {
                        scaleName = objCheckListExeScalePyramidRetrieve.dbScaleDescription;
                    }
                    else
                    {
                        scaleName = objCheckListExeScalePyramidRetrieve.dbScaleDisplayText;
                    }

                    tablecell = new TableCell(                        
                        new TableCellProperties(
                            new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                        getTextParaMeterHeader("")
                    );
                    tablerow.Append(tablecell);

                    // The untitled table and an empty paragraph are inserted right away, ahead of
                    // the bordered table that follows them.
                    table.Append(tablerow);
                    xelement.Parent.InsertBeforeSelf(table);
                    para.Append(run);
                    xelement.Parent.InsertBeforeSelf(para);

                    #endregion 2.1. Table Style

                    #region 2.2. Table Style

                    para = new Paragraph();
                    // Bordered, fixed-layout table 8000 dxa wide, matching its two columns of 2000
                    // and 6000 dxa.
                    table = new Table(
                        new TableProperties(
                            new TableWidth { Width = "8000", Type = TableWidthUnitValues.Dxa },
                            new TableBorders(
                                new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                    new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                    new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                                    new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                                    new TableLayout()
                                {
                                    Type = TableLayoutValues.Fixed
                                },
                                    new TableLook() { Val = "04A0" }

                            )
                        );

                    run = new Run();

                    tablerow = new TableRow();

                    // Counter kept outside this method, so caption numbers continue across groups
                    // and calls: if it was 4 before this group, the caption reads "Tabela 5 - "
                    // plus the scale name.
                    tblcount += 1;
                    //Row1
                    tablecell = new TableCell
                    (
                        getTextObsHeaderSpecial("Tabela " + tblcount + " - " + scaleName)
                    );

                    // The caption cell spans both columns of the Ranking and Descrição rows below
                    // it.
                    GridSpan gridspan = new GridSpan() { Val = 2 };

                    tableCellProperties = new TableCellProperties();
                    NoWrap NoWrap = new NoWrap();

                    // The caption stays on one line and is centred vertically in its cell.
                    TableCellVerticalAlignment tblvalign = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };

                    tableCellProperties.Append(gridspan);
                    tableCellProperties.Append(NoWrap);
                    tableCellProperties.Append(tblvalign);

                    // Prepended because a cell's properties must come before its paragraph content
                    // in the WordprocessingML schema.
                    tablecell.PrependChild(tableCellProperties);
                    tablerow.Append(tablecell);

                    // The style goes into the table's own properties.
                    Word.TableStyle TableStyle2 = new Word.TableStyle() { Val = TableStyle };
                    // The table was constructed with a TableProperties child, so GetFirstChild
                    // finds one here.
                    table.GetFirstChild<TableProperties>().TableStyle = TableStyle2;
                    table.Append(tablerow);

                    #endregion 2.2. Table Style

                    #region 2.3. OBS HEADER

                    // Column header row; its cell widths match the detail rows below.
                    tablerow = new TableRow();
                    tableCellProperties = new TableCellProperties();
                    TableCellProperties tableCellProperties2 = new TableCellProperties();

                    //Row1
                    tablecell = new TableCell
                    (
                        new TableCellProperties(
                            new TableCellWidth { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                        getTextParaMeterHeader("Ranking", true, true)
                    );

                    tablecell1 = new TableCell
                    (
                        new TableCellProperties(
                            new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                        getTextParaMeterHeader("Descrição", true, true)
                    );

                    // Without a style id, the header cells keep only their widths and get no
                    // shading.
                    if (!string.IsNullOrEmpty(TableStyle))
                    {
                        // Each cell gets its own TableStyle instance, since one OpenXml element
                        // can have only one parent.
                        TableStyle1 = new Word.TableStyle() { Val = TableStyle };
                        Word.TableStyle TableStyle3 = new Word.TableStyle() { Val = TableStyle };
                        tableCellProperties.Append(TableStyle1);
                        tableCellProperties2.Append(TableStyle3);

                        if (tablecell.TableCellProperties == null)
                        {
                            tablecell.TableCellProperties = new TableCellProperties();
                        }
                        if (tablecell1.TableCellProperties == null)
                        {
                            tablecell1.TableCellProperties = new TableCellProperties();
                        }

                        tablecell.TableCellProperties.Append(tableCellProperties);
                        tablecell1.TableCellProperties.Append(tableCellProperties2);

                        // The header fill is taken from the style source's table-header paragraph
                        // shading, and is applied to both header cells only when every link in
                        // that chain is present.
                        if (StyleDataSource.TableHeader!=null && StyleDataSource.TableHeader.StyleParagraphProperties!=null && StyleDataSource.TableHeader.StyleParagraphProperties.Shading!=null)
                        {
                            tablecell.TableCellProperties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                            tablecell1.TableCellProperties.Shading = new Shading { Val = ShadingPatternValues.Clear, Color = "auto", Fill = StyleDataSource.TableHeader.StyleParagraphProperties.Shading.Fill };
                        }
                    }

                    tablerow.Append(tablecell);
                    tablerow.Append(tablecell1);

                    table.Append(tablerow);
                    #endregion 2.3. OBS HEADER

                    // Recorded only after the group's header is built, so the flush above still
                    // saw the previous scale.
                    intBaserecord = Convert.ToString(objCheckListExeScalePyramidRetrieve.dbScale);
                    // Restarts ranking so the first detail row of this scale is numbered 1.
                    intScaleCounter = 0;
                    #endregion 2. New Item Printing by Scale of Prist
                }

                #region 3. Existing Row - OBS Details

                // The third record of a scale, for example, gets "3 " in its Ranking cell.
                intScaleCounter = (intScaleCounter + 1);

                // One detail row per record, whatever its intStatus; only the pyramid is limited
                // to intStatus 1 records.
                tablerow = new TableRow();
                tableCellProperties = new TableCellProperties();
                tableCellProperties1 = new TableCellProperties();

                //Row2
                tablecell = new TableCell
                (
                    new TableCellProperties(
                        new TableCellWidth { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails((intScaleCounter + " "), false, true)
                );

                //Row2
                tablecell1 = new TableCell
                (
                    new TableCellProperties(
                        new TableCellWidth { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                    getTextObsDetails(objCheckListExeScalePyramidRetrieve.dbID_RiskFactorDescription, false)
                );

                // Same per-cell style handling as the header row, without shading.
                if (!string.IsNullOrEmpty(TableStyle))
                {
                    Word.TableStyle objTableStyle = new Word.TableStyle() { Val = TableStyle };
                    TableStyle1 = new Word.TableStyle() { Val = TableStyle };
                    tableCellProperties.Append(objTableStyle);
                    tableCellProperties1.Append(TableStyle1);

                    if (tablecell.TableCellProperties == null)
                    {
                        tablecell.TableCellProperties = new TableCellProperties();
                    }
                    if (tablecell1.TableCellProperties == null)
                    {
                        tablecell1.TableCellProperties = new TableCellProperties();
                    }

                    tablecell.TableCellProperties.Append(tableCellProperties);
                    tablecell1.TableCellProperties.Append(tableCellProperties1);

                }
                tablerow.Append(tablecell);
                tablerow.Append(tablecell1);

                // Rows accumulate in the open table, which reaches the document only when its
                // group closes.
                table.Append(tablerow);
                #endregion 3. Existing Row - OBS Details

                // Marks that the open group now holds a row and must be flushed.
                blCount = true;
            }

            // The last group has no following scale change, so it is flushed here the same way;
            // with an empty input list blCount is still false and nothing is inserted.
            if (blCount == true)
            {
                xelement.Parent.InsertBeforeSelf(table);
                para.Append(run);
                xelement.Parent.InsertBeforeSelf(para);
                blCount = false;

                // intBaserecord holds the last group's scale, so only that scale's intStatus 1
                // records feed the final pyramid.
                LstExecutionRiskFactorCalculationScaleValueWisePerScale = LstExecutionRiskFactorCalculationScaleValueWise.Where(cond => cond.intStatus == 1 && Convert.ToString(cond.dbScale) == intBaserecord).ToList();
                if (LstExecutionRiskFactorCalculationScaleValueWisePerScale.Count > 0)
                {
                    CheckListExecutionDrawPramid(xelement, LstExecutionRiskFactorCalculationScaleValueWisePerScale);
                }

            }

        }
        #endregion 12.1. CheckList Execution Scale Pyramid Printing

        #endregion 12. CheckList Execution Scale Pyramid

    }
}
