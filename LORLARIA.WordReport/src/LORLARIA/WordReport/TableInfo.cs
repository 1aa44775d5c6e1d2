/*
 * Describes the cells of a Word report table as lists of TableCells, in left-to-right order: two
 * header rows, and one content row for each element record. GetHeaderFirstRowInfo gives the column
 * titles. Two of those titles carry merge counts and widths that match the finer cells
 * GetHeaderSecondRowInfo puts beneath them. The second row also marks the chosen classification
 * with an X. GetContentInfo fills one data row from a BLGetElementsForMappping record. All three
 * add the corrective-measure column only when MainRelatorioId is 1 or 2, and the ANC column only
 * when it is 2, so the same id must reach every call for the rows to line up.
 */
using System;
using System.Collections.Generic;
using LORLARIA.WordReport.DataSource;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// Has only static builders and keeps no fields, so every call builds and returns a new list.
    /// </summary>
    public class TableInfo
    {
        /// <summary>
        /// Returns 11 cells when MainRelatorioId is 2, 10 when it is 1 and 9 for any other id. The
        /// optional columns come after CLASSIFICAÇÃO, so the first eight positions never move.
        /// </summary>
        public static List<TableCells> GetHeaderFirstRowInfo(int MainRelatorioId, int ClassificationNumber)
        {
            List<TableCells> tableCells = new List<TableCells>();

            TableCells tCell = new TableCells();

            //1
            tCell.Text = "ELEMENTO";
            // Only this first title cell is given a Height. The other cells of the row leave it at
            // whatever TableCells defaults to.
            tCell.Width = 1200f;
            tCell.FontSize = 20;
            tCell.Height = 465f;
            tCell.IsHeader = true;
            // Every first-row title uses this same fill string. Only the five score cells of the
            // second row use a different value.
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);


            tCell = new TableCells();

            //2
            tCell.Text = "ANÁLISE";
            tCell.Width = 2000f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();


            //3
            tCell.Text = "NA";
            tCell.Width = 400f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();


            //5
            tCell.Text = "C";
            tCell.Width = 400f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();


            //6
            tCell.Text = "NC";
            tCell.Width = 400f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();



            // 7
            tCell.Text = "Grau da anomalia";
            // The width of 2600 equals the 750 + 770 + 1080 of the Baixo, Médio and Elevado cells
            // in the second row, and MergeCount 3 matches those three cells.
            tCell.Width = 2600f;
            tCell.FontSize = 20;
            tCell.MergeCount = 3;
            tCell.IsCellMerge = true;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);


            tCell = new TableCells();


            // 11
            tCell.Text = "OBSERVAÇÕES";
            tCell.Width = 2000f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);


            tCell = new TableCells();

            //4

            tCell.Text = "CLASSIFICAÇÃO";
            // The width of 2000 equals the five 400-wide score cells of the second row, and
            // MergeCount 5 matches their number. Because this title comes after OBSERVAÇÕES, the
            // second row must place its blank 2000 cell before the score cells.
            tCell.Width = 2000f;
            tCell.IsCellMerge = true;
            tCell.MergeCount = 5;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";

            tableCells.Add(tCell);


            tCell = new TableCells();



            // MEDIDA CORRECTIVA appears for ids 1 and 2 only. The second-row and content builders
            // test the same two ids.
            if (MainRelatorioId == 2 || MainRelatorioId == 1)
            {
                //4
                tCell.Text = "MEDIDA CORRECTIVA";
                tCell.Width = 3000f;
                tCell.IsHeader = true;
                tCell.FontSize = 20;
                tCell.ShadeFill = "C0C0C0";
                tableCells.Add(tCell);

                tCell = new TableCells();
            }



            // If the branch above was skipped, tCell is still the unused instance created before
            // it, so the photo column fills that instance.
            tCell.Text = "Nº FOTO";
            tCell.Width = 900f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();
            // The ANC column is added only for id 2. For other ids, the instance created just
            // before is simply dropped.
            if (MainRelatorioId == 2)
            {
                tCell.Text = "ANC";
                tCell.Width = 600f;
                tCell.FontSize = 20;
                tCell.IsHeader = true;
                tCell.ShadeFill = "C0C0C0";
                tableCells.Add(tCell);
            }

            return tableCells;
        }


        /// <summary>
        /// Returns 17 cells for id 2, 16 for id 1 and 15 otherwise. It has more entries than the
        /// first row because merged titles there sit over several cells here.
        /// </summary>
        public static List<TableCells> GetHeaderSecondRowInfo(int MainRelatorioId, int ClassificationNumber)
        {
            List<TableCells> tableCells = new List<TableCells>();
            TableCells tCell = new TableCells();

            //1
            tCell.Text = "";
            // The first five cells are blank and keep the widths of the ELEMENTO, ANÁLISE, NA, C
            // and NC titles, so the cells after them stay under the right titles.
            tCell.Width = 1200f;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tCell.FontSize = 20;
            tableCells.Add(tCell);

            tCell = new TableCells();

            //2
            tCell.Text = "";
            tCell.Width = 2000f;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tCell.FontSize = 20;
            tableCells.Add(tCell);

            tCell = new TableCells();
            //3
            tCell.Text = "";
            tCell.Width = 400f;
            tCell.IsHeader = true;
            tCell.FontSize = 20;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();
            //5
            tCell.Text = "";
            tCell.Width = 400f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();
            //6
            tCell.Text = "";
            tCell.Width = 400f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();
            //------------------------------Grau de anomalia 

            //7
            tCell.Text = "Baixo";
            // Baixo, Médio and Elevado are the three sub-cells under "Grau da anomalia", and their
            // widths add up to its 2600.
            tCell.Width = 750f;
            tCell.MergeCount = 3;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.Text = "Médio";
            tCell.Width = 770f;
            tCell.IsHeader = true;
            tCell.FontSize = 20;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.Text = "Elevado";
            tCell.Width = 1080f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();


            //-------------------------------Score


            tCell.Text = "";
            // This blank cell has the same 2000 width as OBSERVAÇÕES and sits beneath it, ahead of
            // the five score cells that fall under CLASSIFICAÇÃO.
            tCell.MergeCount = 2;
            tCell.Width = 2000f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";

            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.MergeCount = 2;
            tCell.Width = 400f;
            tCell.FontSize = 20;
            // Each of the five score cells shows its own digit unless it equals
            // ClassificationNumber, in which case it shows X. For example, 3 gives "1", "2", "X",
            // "4", "5". A value outside 1 to 5, such as 0, leaves all five digits and no X.
            if (ClassificationNumber == 1)
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "1";
            }

            tCell.IsHeader = true;
            // The score cells use "clear" instead of the header fill, so they stand apart from the
            // rest of the shaded header.
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.MergeCount = 2;
            tCell.Width = 400f;
            tCell.FontSize = 20;
            if (ClassificationNumber == 2)
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "2";
            }
            tCell.IsHeader = true;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.MergeCount = 2;
            tCell.Width = 400f;
            tCell.FontSize = 20;
            if (ClassificationNumber == 3)
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "3";
            }
            tCell.IsHeader = true;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);


            tCell = new TableCells();

            tCell.MergeCount = 2;
            tCell.Width = 400f;
            tCell.FontSize = 20;
            if (ClassificationNumber == 4)
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "4";
            }
            tCell.IsHeader = true;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            tCell.MergeCount = 2;
            tCell.Width = 400f;
            tCell.FontSize = 20;
            if (ClassificationNumber == 5)
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "5";
            }
            tCell.IsHeader = true;

            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);
            tCell = new TableCells();




            // The blank cell under MEDIDA CORRECTIVA must follow the same id test as the first
            // row, or every later cell would shift one column.
            if (MainRelatorioId == 2 || MainRelatorioId == 1)
            {
                //MedidaCorrectiva

                tCell.Text = "";
                tCell.Width = 3000f;
                tCell.FontSize = 20;
                tCell.IsHeader = true;
                tCell.ShadeFill = "C0C0C0";

                tableCells.Add(tCell);

                tCell = new TableCells();

            }


            //FotoreferenCiasNo

            tCell.Text = "";
            // A blank cell under Nº FOTO, always present, with the same 900 width.
            tCell.Width = 900f;
            tCell.FontSize = 20;
            tCell.IsHeader = true;
            tCell.ShadeFill = "C0C0C0";
            tableCells.Add(tCell);

            tCell = new TableCells();

            // A blank cell under ANC, added only for id 2 to match the first row.
            if (MainRelatorioId == 2)
            {
                //ANCApplicableYN

                tCell.Text = "";
                tCell.Width = 600;
                tCell.FontSize = 20;
                tCell.IsHeader = true;
                tCell.ShadeFill = "C0C0C0";
                tableCells.Add(tCell);
            }
            return tableCells;
        }


        /// <summary>
        /// Builds one data row for an element. Description, parameter, diagnostic, measures and
        /// photo texts that are null become empty strings. Returns 12 cells for id 2, 11 for id 1
        /// and 10 otherwise. ClassificationNumber is taken but not read here.
        /// </summary>
        public static List<TableCells> GetContentInfo(BLGetElementsForMappping ElementData, int MainRelatorioId, int ClassificationNumber, bool isRowMerge, int elementCount)
        {
            List<TableCells> tableCells = new List<TableCells>();
           
            TableCells tCell = new TableCells();
         
            //1
            tCell.Text = (ElementData.dbElementDescription == null) ? string.Empty : ElementData.dbElementDescription;
            tCell.Width = 1200f;
            // The element description uses font size 28, while every other content cell uses 20.
            tCell.FontSize = 28;
            // When isRowMerge is set, the element description cell spans elementCount rows, so the
            // caller passes the number of rows that share this element.
            tCell.IsRowMerge = isRowMerge;
            tCell.IsHeader = false;
            tCell.RowMergeCount = elementCount;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);
          
            tCell = new TableCells();
            //2
            tCell.Text = (ElementData.dbParameterDescription == null) ? string.Empty : ElementData.dbParameterDescription;
            tCell.Width = 2000f;
            tCell.FontSize = 20;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            // The next three cells mark the NA, C and NC columns from the trimmed
            // dbDiagniosticoType: "A", "C" and "N" respectively. For example, " N " trims to "N"
            // and gives blank, blank, X. Unlike the text fields, this value is not checked for
            // null, so a null value throws NullReferenceException on Trim.
            tCell = new TableCells();
            //3
            if (ElementData.dbDiagniosticoType.Trim() == "A")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }

            tCell.FontSize = 20;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tCell.Width = 400f;
            tableCells.Add(tCell);

            tCell = new TableCells();



            //5
            if (ElementData.dbDiagniosticoType.Trim() == "C")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }

            tCell.FontSize = 20;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tCell.Width = 400f;
            tableCells.Add(tCell);

            tCell = new TableCells();


            //6
            if (ElementData.dbDiagniosticoType.Trim() == "N")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }
            tCell.FontSize = 20;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tCell.Width = 400f;
            tableCells.Add(tCell);

            // The three anomaly-level cells compare dbNCLevel with "B", "M" and "E" exactly,
            // without trimming. A null value or any other value leaves all three blank, and at
            // most one can be X.
            tCell = new TableCells();

            //-----------------Anomalia Grau

            //7
            if (ElementData.dbNCLevel == "B")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }
            tCell.FontSize = 20;
            tCell.Width = 400f;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            if (ElementData.dbNCLevel == "M")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }
            tCell.FontSize = 20;
            tCell.Width = 400f;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            if (ElementData.dbNCLevel == "E")
            {
                tCell.Text = "X";
            }
            else
            {
                tCell.Text = "";
            }
            tCell.FontSize = 20;
            tCell.Width = 400f;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();

            // The diagnostic description spans six cells at width 4000. That equals the second-row
            // blank 2000 cell plus the five 400 score cells, so it fills the space under
            // OBSERVAÇÕES and CLASSIFICAÇÃO.
            tCell.Text = (ElementData.dbDiagonisticDescription == null) ? string.Empty : ElementData.dbDiagonisticDescription;
            tCell.IsCellMerge = true;
            tCell.MergeCount = 6;
            tCell.FontSize = 20;
            tCell.Width = 4000f;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();



            // The measures text is added only for ids 1 and 2, matching the MEDIDA CORRECTIVA
            // header. When it is skipped, the photo cell reuses the fresh instance.
            if (MainRelatorioId == 2 || MainRelatorioId == 1)
            {
                tCell.Text = (ElementData.dbMedidasDescription == null) ? string.Empty : ElementData.dbMedidasDescription;
                tCell.Width = 3000f;
                tCell.FontSize = 20;
                tCell.IsHeader = false;
                tCell.ShadeFill = "clear";
                tableCells.Add(tCell);

                tCell = new TableCells();
            }




            // The photo cell holds dbPhoto as text, an empty string when null, with the same 900
            // width as the Nº FOTO header.
            tCell.Text = (ElementData.dbPhoto == null) ? string.Empty : ElementData.dbPhoto;
            tCell.Width = 900f;
            tCell.FontSize = 20;
            tCell.IsHeader = false;
            tCell.ShadeFill = "clear";
            tableCells.Add(tCell);

            tCell = new TableCells();
            if (MainRelatorioId == 2)
            {
                // dbANC is a boolean here, so the cell is X when it is true and blank otherwise,
                // and no null case arises.
                if (ElementData.dbANC)
                {
                    tCell.Text = "X";
                }
                else
                {
                    tCell.Text = "";
                }
                tCell.IsHeader = false;
                tCell.ShadeFill = "clear";
                tCell.FontSize = 20;
                tCell.Width = 600;
                tableCells.Add(tCell);
            }

            return tableCells;
        }

}
}
