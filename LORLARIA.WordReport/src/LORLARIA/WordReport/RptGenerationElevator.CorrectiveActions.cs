/*
 * Builds a two-column Word table of corrective-action recommendations and inserts it into an
 * existing document tree. The table has a fixed layout 9500 twips wide. Its first row is a caption
 * cell spanning both columns, numbered from the class-wide tblcount counter. Next comes a styled
 * header row with a 1000-wide number column and an 8500-wide description column, then one row per
 * list entry. Each entry row pairs the report year plus a running serial with the entry's
 * description text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.WordReport.DataSource;
using static LORLARIA.WordReport.RptGeneration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {
        /// <summary>
        /// The list must not be null, since the foreach would throw on it. An empty list still
        /// yields a table with only the caption and header rows. Each call increments the shared
        /// static tblcount, so table numbers keep rising across calls that build other tables in
        /// the same run.
        /// </summary>
        public static void CheckListExecutionCorrectiveList(DocumentFormat.OpenXml.OpenXmlElement xelement, List<BLCorrectiveActions> LstExecutionCorrectiveList, string p_ReportCreationyear)
        {
            // Starts at 1 and grows by one per entry row, so rows read "year - 1", "year - 2" and
            // so on, in list order.
            int analyticEvaluationSerialNo = 1;
            // Widths are in Dxa (twentieths of a point). The 9500 total matches the 1000 + 8500
            // column widths set on each cell. The fixed layout makes Word keep those widths
            // instead of auto-fitting to content.
            DocumentFormat.OpenXml.Wordprocessing.Table tblCE = new DocumentFormat.OpenXml.Wordprocessing.Table(
              new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                  new DocumentFormat.OpenXml.Wordprocessing.TableWidth() { Width = "9500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa },
                  new DocumentFormat.OpenXml.Wordprocessing.TableBorders(
                      new DocumentFormat.OpenXml.Wordprocessing.TopBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Size = 2, Space = 0 },
                      new DocumentFormat.OpenXml.Wordprocessing.LeftBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Size = 2, Space = 0 },
                      new DocumentFormat.OpenXml.Wordprocessing.BottomBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Size = 2, Space = 0 },
                      new DocumentFormat.OpenXml.Wordprocessing.RightBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single, Size = 2, Space = 0 },
                      new DocumentFormat.OpenXml.Wordprocessing.InsideHorizontalBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset, Size = 2, Space = 0 },
                      new DocumentFormat.OpenXml.Wordprocessing.InsideVerticalBorder() { Val = DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset, Size = 2, Space = 0 }),
                      new DocumentFormat.OpenXml.Wordprocessing.TableLayout() { Type = DocumentFormat.OpenXml.Wordprocessing.TableLayoutValues.Fixed },
                      new DocumentFormat.OpenXml.Wordprocessing.TableLook() { Val = "04A0" }
                   )
            );

            //Table name 
            DocumentFormat.OpenXml.Wordprocessing.TableRow tbleTNC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            // Incremented before the caption is built, so the caption shows the new value. If
            // tblcount is 4 before the call, the caption reads "Tabela 5 - Recomendações".
            RptGenerationElevator.tblcount = RptGenerationElevator.tblcount + 1L;
            DocumentFormat.OpenXml.Wordprocessing.TableRow tblNameRow = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

            DocumentFormat.OpenXml.Wordprocessing.TableCell tblNameCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                (DocumentFormat.OpenXml.Wordprocessing.Paragraph)getTextObsHeaderSpecial(
                    "Tabela " + RptGenerationElevator.tblcount.ToString() + " - " + "Recomendações"
                , false, false)
            );
            // The caption row holds a single cell, so a span of 2 stretches it across both columns
            // of the rows below.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan tblgridspan = new DocumentFormat.OpenXml.Wordprocessing.GridSpan() { Val = 2 };
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tblGridProperty = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            // The style helper's result replaces the properties object created on the line above,
            // so only the helper's output gets the span, no-wrap and alignment set on it.
            tblGridProperty = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            if (tblNameCell.TableCellProperties == null)
                tblNameCell.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.NoWrap wrp = new DocumentFormat.OpenXml.Wordprocessing.NoWrap();
            DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment tablealign = new DocumentFormat.OpenXml.Wordprocessing.TableCellVerticalAlignment()
            {
                Val = DocumentFormat.OpenXml.Wordprocessing.TableVerticalAlignmentValues.Center
            };
            tblGridProperty.GridSpan = tblgridspan;
            tblGridProperty.NoWrap = wrp;
            tblGridProperty.TableCellVerticalAlignment = tablealign;
            // The styled properties replace the ones set up above when the cell had none, so the
            // cell holds a single properties element.
            tblNameCell.TableCellProperties = tblGridProperty;
            tblNameRow.Append(tblNameCell);
            tblCE.Append(tblNameRow);

            //Table Header
            tbleTNC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tblDescriptionProperty = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            //First column                
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties propertytestNameHeader1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
            new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1000", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa });
            // "".PadLeft(10) is ten spaces, so the label becomes "Número" followed by ten trailing
            // spaces. The width properties are prepended so they sit as the cell's first child,
            // ahead of the paragraph.
            tblNameCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                getTextParaMeterHeader("Número" + "".PadLeft(10), true, true, true));
            tblNameCell.PrependChild(propertytestNameHeader1);

            //Second Column
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties propertytestNameHeader = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
                new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "8500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa });
            tbleTNC.Append(tblNameCell);
            DocumentFormat.OpenXml.Wordprocessing.TableCell tblDescriptionCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextParaMeterHeader("Recomendações " + "".PadLeft(10), true, true, true));
            tblDescriptionCell.PrependChild(propertytestNameHeader);

            //Add tblGridProperty
            tblGridProperty = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            tblGridProperty = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);
            tblDescriptionProperty = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            tblDescriptionProperty = WELMERIA.MSWord.StyleSource.ApplyTableCellProperties(WELMERIA.MSWord.StyleSource.StyleType.TableHeader);

            // The cells already got a TableCellProperties element holding their width through
            // PrependChild. These checks therefore find an existing element, and the style
            // children below are appended after the width inside it.
            if (tblDescriptionCell.TableCellProperties == null)
                tblDescriptionCell.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            if (tblNameCell.TableCellProperties == null)
                tblNameCell.TableCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            // Each header cell gets the header style settings copied into its existing
            // TableCellProperties element.
            tblNameCell.TableCellProperties.Append(tblGridProperty.ChildElements.Select(e => e.CloneNode(true)));
            // Each child is deep-cloned because an Open XML element can have only one parent.
            // Appending the helper's own children, which already belong to its properties object,
            // would throw instead of moving them.
            tblDescriptionCell.TableCellProperties.Append(tblDescriptionProperty.ChildElements.Select(e => e.CloneNode(true)));
            tbleTNC.Append(tblDescriptionCell);
            tblCE.Append(tbleTNC);

            #region Actions
            // Entry rows get widths only, with none of the header styling applied to the two
            // header cells.
            foreach (BLCorrectiveActions LstCorrectiveList in LstExecutionCorrectiveList)
            {
                tbleTNC = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

                // A fresh properties object is built for every row, because an element already
                // placed in an earlier row's cell cannot be attached to another cell.
                propertytestNameHeader1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
                new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "1000", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa });
                // With a year string Y and serial 2, the cell text is "Y - 2" followed by ten
                // spaces. The bool flags passed here differ from the description cell's in the
                // second position only.
                tblNameCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                            getTextObsDetails(
                            p_ReportCreationyear + " - " + analyticEvaluationSerialNo + "".PadLeft(10), false, true, false, ""));
                tblNameCell.PrependChild(propertytestNameHeader1);

                //Second Column
                propertytestNameHeader = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth() { Width = "8500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa });
                tbleTNC.Append(tblNameCell);
                // In C#, concatenating a null string yields an empty one. A null description
                // therefore produces a cell with only the ten padding spaces rather than an
                // exception.
                tblNameCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(LstCorrectiveList.dbCorrectiveDescription + "".PadLeft(10), false, false, false, ""));
                tblNameCell.PrependChild(propertytestNameHeader);

                // Incremented only after both cells of the row are built, so the number and
                // description in one row share the same serial.
                analyticEvaluationSerialNo = analyticEvaluationSerialNo + 1;

                tbleTNC.Append(tblNameCell);
                tblCE.Append(tbleTNC);
            }
            #endregion

            //End of Table
            // The table itself is what gets inserted into the document.

            // The table goes before xelement's parent, not before xelement itself, so the
            // caller must pass an element that has a parent; with none, Parent is null and this
            // call throws.
            xelement.Parent.InsertBeforeSelf(tblCE);


            // After insertion the table is reachable through the document tree. Clearing this
            // local only drops the method's own reference, and the inserted table is left in
            // place.
            tblCE = null;
        }
    }
}
