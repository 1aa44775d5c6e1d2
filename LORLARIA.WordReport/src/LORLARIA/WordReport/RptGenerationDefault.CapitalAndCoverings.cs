/*
 * Builds a two-column coverage table from a list of coverage entries and inserts it just before
 * the parent of a marker element in an Open XML document. A title row spans both columns, then
 * each list entry adds one row with its description on the left and its value on the right. The
 * table has single outer borders, inset inner borders, a fixed layout and the table style found
 * for "TableCapitals". Unlike the recommendations and results tables, it does not raise the shared
 * tblcount, so its title carries no "Tabela N" number and later tables keep their numbering.
 */
using System;
using System.Collections.Generic;


//Word reference
using Word = Microsoft.Office.Interop.Word;
using static LORLARIA.WordReport.RptGeneration;



namespace LORLARIA.WordReport
{
    public partial class RptGenerationDefault  : AutoTableGeneration
    {

        /// <summary>
        /// Rows appear in the same order as LstCoveringValues, and each call inserts one new table,
        /// so calling it twice for the same marker leaves two tables stacked before that marker's
        /// parent.
        /// </summary>
        public static void CapitalAndCoverings(DocumentFormat.OpenXml.OpenXmlElement xelement, 
            List<LORLARIA.WordReport.DataSource.BLCoverageValues> LstCoveringValues)
        {
            // Width is in dxa (twentieths of a point): 5500 dxa is 275 pt, about 3.8 inches, and
            // equals the two data columns, 4000 + 1500.
            DocumentFormat.OpenXml.Wordprocessing.Table newTable = new DocumentFormat.OpenXml.Wordprocessing.Table(
              new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
               new DocumentFormat.OpenXml.Wordprocessing.TableWidth()
               { Width = "5500", Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa }

                 //Set up borders for the table (next line)
               , new DocumentFormat.OpenXml.Wordprocessing.TableBorders(
                 new DocumentFormat.OpenXml.Wordprocessing.TopBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single),
                     Size = 2,
                     Space = 0
                 },
                 new DocumentFormat.OpenXml.Wordprocessing.LeftBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single),
                     Size = 2,
                     Space = 0
                 },
                 new DocumentFormat.OpenXml.Wordprocessing.BottomBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single),
                     Size = 2,
                     Space = 0
                 },
                 new DocumentFormat.OpenXml.Wordprocessing.RightBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single),
                     Size = 2,
                     Space = 0
                 },
                 new DocumentFormat.OpenXml.Wordprocessing.InsideHorizontalBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset),
                     Size = 2,
                     Space = 0
                 },
                 new DocumentFormat.OpenXml.Wordprocessing.InsideVerticalBorder()
                 {
                     Val = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Wordprocessing.BorderValues>(DocumentFormat.OpenXml.Wordprocessing.BorderValues.Inset),
                     Size = 2,
                     Space = 0
                 }),
                new DocumentFormat.OpenXml.Wordprocessing.TableLayout()
                   { Type = DocumentFormat.OpenXml.Wordprocessing.TableLayoutValues.Fixed },
                new DocumentFormat.OpenXml.Wordprocessing.TableLook()
                {
                    Val = "04A0"
                }
               )
           );

            // The style id is looked up by name; the table-level style below is added even for an
            // empty or null result.
            string myStyleId = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCapitals");

            DocumentFormat.OpenXml.Wordprocessing.TableStyle myTableStyle = null, myTableStyle1 = null;

            // PrependChild makes the style the first child of the table properties, ahead of the
            // width, borders, layout and look added in the constructor, which is the position the
            // WordprocessingML schema gives tblStyle. The assignment inside the call also keeps a
            // reference to the same element in myTableStyle.
            newTable.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>().PrependChild(myTableStyle = new DocumentFormat.OpenXml.Wordprocessing.TableStyle()
            {
                Val = myStyleId

            });



            // Create a row
            DocumentFormat.OpenXml.Wordprocessing.TableRow tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

            // The title goes through the same header helper, with both flags false, as the
            // recommendations and results titles.
            DocumentFormat.OpenXml.Wordprocessing.TableCell mainCell = new DocumentFormat.OpenXml.Wordprocessing.TableCell(
                getTextObsHeaderSpecial("Coberturas e capitais", false, false));

            // The header spans both data columns so the title runs across the full table width.
            DocumentFormat.OpenXml.Wordprocessing.GridSpan gridSpan1 = new DocumentFormat.OpenXml.Wordprocessing.GridSpan()
            {
                Val = 2
            };

            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tblCellProperties = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tblCellProperties1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            // Only the span is set on the title cell. It gets no width, no-wrap or vertical
            // centring, so its width comes from the two columns below it.
            tblCellProperties.Append(gridSpan1);



            // The properties are prepended because a cell's tcPr must come before its paragraph
            // content, and the constructor has already added the paragraph.
            mainCell.PrependChild(tblCellProperties);


            tr.Append(mainCell);
            // The title row is appended before the loop, so it is always the first row, even when
            // no coverage rows follow.
            newTable.Append(tr);



            // A null list throws here; an empty list leaves a table holding only the header row.
            foreach (LORLARIA.WordReport.DataSource.BLCoverageValues item in LstCoveringValues)
            {

                tr = new DocumentFormat.OpenXml.Wordprocessing.TableRow();

                // A null description concatenates as empty, so the cell then holds only the ten
                // padding spaces.
                DocumentFormat.OpenXml.Wordprocessing.TableCell
                 tc1 =
                    new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(item.dbCoverageDescription + "".PadLeft(10), false, false, false, ""));

                // The 4000 dxa description column plus the 1500 dxa value column make up the 5500
                // dxa table width.
                tc1.PrependChild(
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(

                    new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth()
                        {
                            Width = "4000",
                            Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa
                        })
                    );

                // The value cell is the only call in this file that passes true as
                // getTextObsDetails' fourth argument; the description cell passes false.
                DocumentFormat.OpenXml.Wordprocessing.TableCell
                tc2 =
                    new DocumentFormat.OpenXml.Wordprocessing.TableCell(getTextObsDetails(item.dbCoverageValue.ToString() + "".PadLeft(10), false, false, true, ""));

                // The width properties are prepended here as well, so they sit ahead of the
                // paragraph that the constructor already placed in the cell.
                tc2.PrependChild(
                    new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties(

                   new DocumentFormat.OpenXml.Wordprocessing.TableCellWidth()
                        {
                            Width = "1500",
                            Type = DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa
                        })
                    );


                tr.Append(tc1);
                tr.Append(tc2);
                // Every entry adds exactly one row, so a list of n entries gives n + 1 rows
                // counting the title, for example 3 entries give 4 rows.
                newTable.Append(tr);


            }


            // The table itself is the node placed into the document.

            // The table goes in before the marker's parent, not the marker itself, so the marker
            // must have a parent; a null Parent throws here.
            xelement.Parent.InsertBeforeSelf(newTable);


            // The document tree now holds the table, so clearing this local does not take it out
            // of the report.
            newTable = null;

        }


    }
}
