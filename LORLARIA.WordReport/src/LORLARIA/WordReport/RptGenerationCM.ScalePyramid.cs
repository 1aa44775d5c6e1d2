/*
 * Writes each scale's ranked risk-factor table into a Word document, followed by a pyramid drawing
 * for that scale. Records are grouped into consecutive runs whose scale matches in string form.
 * When a new run starts, the previous run's detail table is written out first, then a caption
 * table, a titled detail table and its column header row are built. Every element is inserted
 * before the parent of the given anchor element, so output appears in the order of insertion. The
 * class-level tblcount counter numbers the table titles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using WELMERIA.Utilities;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using WELMERIA;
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
       /// Walks the list once, adding one numbered row per record to the open detail table.
       /// Example: scales A, A, B give rows 1 and 2 under A; at B the A table and the A pyramid are
       /// written; after the loop the B table (row 1) and its pyramid follow. An empty list inserts
       /// nothing.
       /// </summary>
       public static void CheckListExecutionScalePyramidPrinting(OpenXmlElement xelement,List<BLCheckListExecution> LstExecutionRiskFactorCalculationScaleValueWise)
       {
           // String form of the scale of the run being built; a change in this value starts a new
           // group.
           string intBaserecord = string.Empty;
           // Set once the current detail table holds at least one record row that has not yet been
           // inserted into the document.
           Boolean CountFlag = false;
           // Rank of the current record within its run; reset to zero when a run starts.
           int NextRecord = 0;
           List<BLCheckListExecution> LstRiskContext = new List<BLCheckListExecution>();

           Paragraph MainPara = new Paragraph();
           Run run = new Run();
           Table table_Main = new Table();
           TableRow tr1 = new TableRow();
           TableCell tc1 = new TableCell();
           TableCell tc2 = new TableCell();

           TableCellProperties tableCellProperties1;
           TableCellProperties tableCellProperties2;
           tableCellProperties1 = new TableCellProperties();
           tableCellProperties2 = new TableCellProperties();

           // Looked up once for all tables; when it is empty, no style elements are added to the
           // cells.
           string TableStyleID = StyleSource.GetTableStyleId("TableScale");
           TableStyle tableStyle1;

           foreach (BLCheckListExecution objScale in LstExecutionRiskFactorCalculationScaleValueWise)
           {
               // Grouping only compares each record with the previous run, so an unsorted list can
               // split one scale into several runs.
               if (intBaserecord != Convert.ToString(objScale.dbScale))
               {
                   if (CountFlag == true)
                   {
                       // Writes out the previous run before starting the new one. These elements
                       // now belong to the document, which is why fresh ones are created below.
                       xelement.Parent.InsertBeforeSelf(table_Main);
                       MainPara.Append(run);
                       xelement.Parent.InsertBeforeSelf(MainPara);
                       table_Main = null;
                       MainPara = null;
                       run = null;
                       tr1 = null;
                       CountFlag = false;
                       // Uses intBaserecord before it is reassigned, so it selects the previous
                       // scale. It takes every record with that scale from the whole list, not
                       // just the consecutive run.
                       LstRiskContext = LstExecutionRiskFactorCalculationScaleValueWise.Where(qq => Convert.ToString(qq.dbScale) == intBaserecord).ToList();
                       if(LstRiskContext.Count>0)
                       {
                           CheckListExecutionDrawPramid(xelement, LstRiskContext);
                       }
                   }

                   // Caption table, about 9500 twentieths of a point wide, showing the scale's
                   // name above the ranking table.
                   MainPara = new Paragraph();

                   table_Main = new Table(
                       new TableProperties(new TableWidth() { Width = "9500", Type = TableWidthUnitValues.Dxa }));
                   run = new Run();

                   tr1 = new TableRow();
                   tc1 = new TableCell(
                           new TableCellProperties(new 
                               TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }), 
                           getTextLevel(" "));

                   tr1.Append(tc1);
                   tr1 = new TableRow();

                   string strFactor = string.Empty;
                    // Uses the display text when one is set, otherwise the scale description.
                    if (string.IsNullOrEmpty(objScale.dbScaleDisplayText) == true)
                    {
                        strFactor = objScale.dbScaleDescription;
                    }
                    else
                    {
                        strFactor = objScale.dbScaleDisplayText;
                    }
                   tc1 = new TableCell(
                           new TableCellProperties(new
                               TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                           getTextParaMeterHeader(strFactor,false,false));

                   tr1.Append(tc1);

                   table_Main.Append(tr1);

                   // The caption table is inserted at once, followed by an empty paragraph that
                   // separates it from the detail table.
                   xelement.Parent.InsertBeforeSelf(table_Main);
                   MainPara.Append(run);
                   xelement.Parent.InsertBeforeSelf(MainPara);

                   //--- Detail Data --------
                   MainPara = new Paragraph();

                   // Detail table. Its 8000 width equals the two column widths, 2000 for the rank
                   // and 6000 for the description. Fixed layout keeps those widths.
                   table_Main = new Table(
                           new TableProperties(
                               new TableWidth() { Width = "8000", Type = TableWidthUnitValues.Dxa },
                               new TableBorders(
                                   new TopBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                   new LeftBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                   new BottomBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                   new RightBorder { Val = new EnumValue<BorderValues>(BorderValues.Single), Size = 2, Space = 0 },
                                   new InsideHorizontalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 },
                                   new InsideVerticalBorder { Val = new EnumValue<BorderValues>(BorderValues.Inset), Size = 2, Space = 0 }),
                               new TableLayout() { Type = TableLayoutValues.Fixed },
                               new TableLook() { Val = "04A0" })
                       );

                   run = new Run();

                   tr1 = new TableRow();
                   // One increment per scale run, so consecutive runs get consecutive table
                   // numbers in their titles.
                   tblcount = tblcount + 1;
                   tc1 = new TableCell(getTextObsHeaderSpecial("Tabela "+ tblcount+ " - REPRESENTATIVIDADE DOS FACTORES DE RISCO EM SITUAÇÕES CRÍTICAS", false, false));
                   GridSpan gridSpan1;
                   // The title cell spans both detail columns and does not wrap.
                   gridSpan1 = new GridSpan() { Val = 2 };
                   tableCellProperties1 = new TableCellProperties();
                   NoWrap noWrap = new NoWrap();
                   TableCellVerticalAlignment tableCellVerticalAlignment = new TableCellVerticalAlignment() { Val = TableVerticalAlignmentValues.Center };
                   tableCellProperties1.Append(gridSpan1);
                   tableCellProperties1.Append(noWrap);
                   tableCellProperties1.Append(tableCellVerticalAlignment);
                   tc1.PrependChild(tableCellProperties1);

                   tr1.Append(tc1);

                   // When TableStyleID is empty this still adds a style element with an empty
                   // value, to the table's own properties.
                   tableStyle1 = new TableStyle() { Val = TableStyleID };

                   // Sets the style on the table itself, so the check on it in the per-record loop
                   // finds it already set.
                   table_Main.GetFirstChild<TableProperties>().TableStyle = tableStyle1;
                   table_Main.Append(tr1);

                   tr1 = new TableRow();
                   tableCellProperties1 = new TableCellProperties();
                   tableCellProperties2 = new TableCellProperties();
                   tc1 = new TableCell(
                           new TableCellProperties(new
                               TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa }),
                           getTextParaMeterHeader("Ranking",true,true));

                   tc2 = new TableCell(
                           new TableCellProperties(new
                               TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa }),
                           getTextParaMeterHeader("Descrição",true,true));

                   // Style elements are added to the header cells only when a style id was found.
                   if (!string.IsNullOrEmpty(TableStyleID))
                   {
                       tableStyle1 = new TableStyle() { Val = TableStyleID };
                       TableStyle tableStyle2;
                       tableStyle2 = new TableStyle() { Val = TableStyleID };

                       tableCellProperties1.Append(tableStyle1);
                       tableCellProperties2.Append(tableStyle2);
                       if (tc1.TableCellProperties == null)
                       {
                           tc1.TableCellProperties = new TableCellProperties();
                       }
                       if (tc2.TableCellProperties == null)
                       {
                           tc2.TableCellProperties = new TableCellProperties();
                       }
                       tc1.TableCellProperties.Append(tableCellProperties1);
                       tc2.TableCellProperties.Append(tableCellProperties2);

                   }

                   tr1.Append(tc1);
                   tr1.Append(tc2);

                   table_Main.Append(tr1);

                   // Records the new run's scale only after the previous run has been written out
                   // and its pyramid drawn.
                   intBaserecord = Convert.ToString(objScale.dbScale);
                   NextRecord = 0;
               }

               // Incremented before use, so the first record of a run is ranked 1.
               NextRecord = NextRecord + 1;

               tr1 = new TableRow();

               tableCellProperties1 = new TableCellProperties();
               tableCellProperties2 = new TableCellProperties();


               // The rank text carries a trailing space, for example "1 ".
               tc1 = new TableCell(
                       new TableCellProperties(new TableCellWidth() { Width = "2000", Type = TableWidthUnitValues.Dxa })
                       , getTextObsDetails(NextRecord + " ", false, true)
                   );
               tc2 = new TableCell(
                       new TableCellProperties(new TableCellWidth() { Width = "6000", Type = TableWidthUnitValues.Dxa })
                       , getTextObsDetails(objScale.dbID_RiskFactorDescription, false, false)
                   );
               // Same per-cell styling as the header row, skipped when no style id was found.
               if (!string.IsNullOrEmpty(TableStyleID))
               {
                   tableStyle1 = new TableStyle() { Val = TableStyleID };
                   TableStyle tableStyle2;
                   tableStyle2 = new TableStyle() { Val = TableStyleID };

                   tableCellProperties1.Append(tableStyle1);
                   tableCellProperties2.Append(tableStyle2);
                   if (tc1.TableCellProperties == null)
                   {
                       tc1.TableCellProperties = new TableCellProperties();
                   }
                   if (tc2.TableCellProperties == null)
                   {
                       tc2.TableCellProperties = new TableCellProperties();
                   }
                   tc1.TableCellProperties.Append(tableCellProperties1);
                   tc2.TableCellProperties.Append(tableCellProperties2);

               }


               tr1.Append(tc1);
               tr1.Append(tc2);

               tableStyle1 = new TableStyle() { Val = TableStyleID };

               TableProperties tableProperties2 = table_Main.GetFirstChild<TableProperties>();
               // Keeps any style already on the table. A new one is applied only if none exists.
               if (tableProperties2.TableStyle == null)
               {
                   tableProperties2.TableStyle = tableStyle1;
               }
               table_Main.Append(tr1);

               // Marks the open table as holding rows, so the next scale change or the end of the
               // loop writes it out.
               CountFlag = true;
           }
           // Writes out the last run, which no later scale change can trigger.
           if (CountFlag == true)
           {
               xelement.Parent.InsertBeforeSelf(table_Main);
               MainPara.Append(run);
               xelement.Parent.InsertBeforeSelf(MainPara);
               CountFlag = false;

               // intBaserecord still holds the last run's scale, so its pyramid is drawn from all
               // records with that scale.
               LstRiskContext = LstExecutionRiskFactorCalculationScaleValueWise.Where(qq => Convert.ToString(qq.dbScale) == intBaserecord).ToList();
               if (LstRiskContext.Count > 0)
               {
                   CheckListExecutionDrawPramid(xelement, LstRiskContext);
               }
           }
       }
    }
}
