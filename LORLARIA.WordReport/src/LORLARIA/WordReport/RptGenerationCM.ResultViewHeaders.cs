/*
 * Builds a three-column Word table of risk classification bands from a list of result headers,
 * then inserts it into the document just before the parent of the given element. A header with
 * dbSno 1 adds a numbered caption row that spans all three columns and advances the class-level
 * table counter. Every other header adds a row with a checkbox-state cell, a range cell and a
 * description cell. When colouring is on, dbSno 2 to 5 choose a fill for the range and description
 * cells. Rows keep the order of the input list, and the table style is written into the table
 * properties only after every row is appended.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using M = DocumentFormat.OpenXml.Math;
using System.Collections.Generic;
using LORLARIA.TranslationLayer;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Linq;
using LORLARIA.WordReport.DataSource;
using WELMERIA.Utilities;
using System.Configuration;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        #region Global Variable
        #endregion

        #region Get the Risk Result Page Master function


        /// <summary>
        /// Risk Result Page data Generation Functionality Based on Master Setting
        /// </summary>
        /// <param name="xelement"></param>
        /// <param name="LstHeaderDescription"></param>
        /// <param name="p_ColorApply"></param>
        /// <param name="p_totsize"></param>
        /// <param name="p_Fistcolsize"></param>
        /// <param name="p_SecColsize"></param>
        /// <param name="p_ThirdColsize"></param>
        public static void CalculationHeaderDescriptionForResultView(OpenXmlElement xelement, List<BLExecutionResultHeader> LstHeaderDescription, bool p_ColorApply, string p_totsize, string p_Fistcolsize, string p_SecColsize, string p_ThirdColsize)
        {
                // Widths are strings in Dxa units, twentieths of a point, so a p_totsize of "9000"
                // gives 9000 / 1440 = 6.25 inches; the fixed layout keeps Word from resizing
                // columns to fit their content.
                Table table = new Table(
                                              new TableProperties(
                                                   new TableWidth
                                                     {
                                                         Width=p_totsize ,
                                                         Type=TableWidthUnitValues.Dxa
                                                     } ,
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
                                                          }
                                                      ),
                                                        new TableLayout
                                                            {
                                                                Type = TableLayoutValues.Fixed
                                                            },
                                                      new TableLook
                                                      {
                                                          Val = "04A0"
                                                      }
                                                 )
                                         );

                // These first instances are only starting values; each loop pass replaces the row,
                // the shadings and the no-wrap element before using them.
                TableRow tblRow = new TableRow();
                Shading shade = new Shading();
                Shading blackshad = new Shading();
                TableCellProperties tblCellProp = new TableCellProperties();
                NoWrap noWrap = new NoWrap();
                TableCell DtblCel;
                // The style id is resolved once and reused for the final table style, so every row
                // shares the same look.
                string tablestylename1 = WELMERIA.MSWord.StyleSource.GetTableStyleId("TableCalculation4");



                TableCellProperties tblCellPropmerge;
                TableProperties tblheaderProp;
                // Each header adds at most one row, so the table has at most as many rows as the
                // list has entries.
                foreach (BLExecutionResultHeader header in LstHeaderDescription)
                {
                    // An empty colour means no shading is appended, and the same value is passed
                    // on to the text builder for both text cells.
                    string showheadercolor = string.Empty;
                    // A new row per header keeps cells from piling up across rows, since the row
                    // is appended to the table at the end of each branch.
                    tblRow = new TableRow();
                   // This default cell is replaced for body rows; on a caption row it is never
                   // appended.
                   WELMERIA.MSWord.TableCell objTCell2  = new WELMERIA.MSWord.TableCell() ;
                   
                    // dbSno 1 marks the caption; its row carries no range, description or checkbox
                    // cell.
                    if (header.dbSno == 1)
                    {
                        TableProperties tblheaderPropm = new TableProperties(new TableStyle
                        {
                            Val = tablestylename1
                        });
                        tblheaderProp = tblheaderPropm;
                        // tblcount lives outside this method, so numbering continues across calls:
                        // if it held 2, the caption reads "Tabela 3 - Classificação do risco". Two
                        // headers with dbSno 1 give two caption rows and raise the counter by two.
                        ++tblcount;
                        tblRow = new TableRow();
                        DtblCel = new TableCell((OpenXmlElement)RptGenerationCM.getTextObsHeaderSpecial("Tabela " + tblcount.ToString() + " - Classificação do risco", false, false));
                        // A span of 3 matches the three cells of each body row, so the caption
                        // stretches across the full table width.
                        GridSpan gridSpan = new GridSpan()
                        {
                            Val = (Int32Value)3
                        };
                        tblCellPropmerge = new TableCellProperties(new OpenXmlElement[1] { (OpenXmlElement)gridSpan });
                        noWrap = new NoWrap();
                        tblCellPropmerge.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) noWrap
                        });
                        // Prepending places the cell properties before the paragraph, since
                        // WordprocessingML expects tcPr as the first child of a cell.
                        DtblCel.PrependChild<TableCellProperties>(tblCellPropmerge);
                        tblRow.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) DtblCel
                        });
                        table.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) tblRow
                        });
                    }
                    else                                                     
                    {
                        // The first-column cell uses the first column width and is centred both as
                        // a cell and as a paragraph.
                        WELMERIA.MSWord.TableCellProperties DCells = new WELMERIA.MSWord.TableCellProperties();
                        DCells.Width = p_Fistcolsize;
                        DCells.TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center;
                        WELMERIA.MSWord.ParagraphProperties paragraphProperties = new WELMERIA.MSWord.ParagraphProperties();
                        paragraphProperties.CheckBoxControl = false;
                        paragraphProperties.TextAlignment = WELMERIA.MSWord.Formatting.Alignment.Center;
                        // The checkbox state shown in this cell follows dbIsSelected for the
                        // header.
                        paragraphProperties.CheckBoxState = header.dbIsSelected ? true : false;
                        DCells.ParagraphProperties = paragraphProperties;
                        WELMERIA.MSWord.TableCellProperties DCellsTableCellProper = DCells;
                        DCellsTableCellProper.TableCellAlignment = WELMERIA.MSWord.Formatting.Alignment.Center;
                        // The cell is built with empty text, so it shows only what its paragraph
                        // properties produce.
                        objTCell2 = new WELMERIA.MSWord.TableCell(string.Empty, DCellsTableCellProper);

                    }
                    // With colouring off, showheadercolor stays empty and every body row is left
                    // unshaded.
                    if (p_ColorApply)
                    {
                        // New shading objects are made on each pass because the SDK throws when an
                        // element that already sits in the tree is appended again.
                        shade = new Shading();
                        blackshad = new Shading();
                        if (header.dbSno == 2)
                        {
                            // dbSno 2 fills both text cells with ff0000; the two shadings are
                            // separate objects with the same values, one for each cell.
                            showheadercolor = "ff0000";
                            shade = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ff0000"
                            };
                            blackshad = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ff0000"
                            };
                        }
                        else if (header.dbSno == 3)
                        {
                            // dbSno 3 uses ffc000 for both cells.
                            showheadercolor = "ffc000";
                            shade = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ffc000"
                            };
                            blackshad = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ffc000"
                            };
                        }
                        else if (header.dbSno == 4)
                        {
                            // dbSno 4 uses ffff00 for both cells.
                            showheadercolor = "ffff00";
                            shade = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ffff00"
                            };
                            blackshad = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "ffff00"
                            };                            
                        }
                        else if (header.dbSno == 5)
                        {
                            // dbSno 5 uses 008000; any other dbSno leaves the colour empty even
                            // when colouring is on.
                            showheadercolor = "008000";
                            shade = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "008000"
                            };

                            blackshad = new Shading()
                            {
                                Val = (EnumValue<ShadingPatternValues>)ShadingPatternValues.Clear,
                                Color = (StringValue)"auto",
                                Fill = "008000"
                            };                            
                        }
                    }
                    // Every header other than the caption becomes a body row of exactly three
                    // cells.
                    if (header.dbSno != 1)
                    {
                        TableProperties tblBodyProp = new TableProperties(new TableStyle
                        {
                            Val = tablestylename1
                        });
                        TableCellProperties tablePropertiesb = new TableCellProperties(new TableCellWidth()
                        {
                            Width = p_SecColsize,
                            Type = TableWidthUnitValues.Dxa
                        });
                        // Padding an empty string gives ten spaces, so a range "0-5" becomes "0-5"
                        // followed by ten spaces. Inside this branch dbSno is never 1, so both
                        // flags passed here are false.
                        DtblCel = new TableCell((OpenXmlElement)getTextObsDetails(header.dbRange + "".PadLeft(10), header.dbSno == 1L ? true : false, header.dbSno == 1L ? true : false, false, showheadercolor));
                        TableCellProperties tableProperties = new TableCellProperties(new TableCellWidth()
                        {
                            Width = p_ThirdColsize,
                            Type = TableWidthUnitValues.Dxa
                        });
                        // The description cell gets the same ten-space padding and the same flags
                        // as the range cell.
                        TableCell DtblCell = new TableCell((OpenXmlElement)getTextObsDetails(header.dbDescription + "".PadLeft(10), header.dbSno == 1L ? true : false, header.dbSno == 1L ? true : false, false, showheadercolor));
                        // The range cell takes the second-column width and the description cell
                        // takes the third, and any shading is appended to these same property
                        // objects.
                        tblCellProp = tablePropertiesb;
                        tblCellPropmerge = tableProperties;
                        noWrap = new NoWrap();
                        // Shading, and no-wrap on the range cell, are added only when a colour was
                        // chosen. Uncoloured rows keep plain cells that may wrap.
                        if (!string.IsNullOrEmpty(showheadercolor))
                        {
                            tblCellProp.Append(new OpenXmlElement[1]
                            {
                        (OpenXmlElement) shade
                            });
                            tblCellProp.Append(new OpenXmlElement[1]
                            {
                        (OpenXmlElement) noWrap
                            });
                            tblCellPropmerge.Append(new OpenXmlElement[1]
                            {
                        (OpenXmlElement) blackshad
                            });
                        }
                        // Both property sets are prepended so that each sits before its cell's
                        // paragraph, as the schema requires.
                        DtblCel.PrependChild<TableCellProperties>(tblCellProp);
                        DtblCell.PrependChild<TableCellProperties>(tblCellPropmerge);
                        // The order of these appends sets the column order: checkbox, range,
                        // description. This matches the first, second and third widths.
                        tblRow.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) objTCell2
                        });
                        tblRow.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) DtblCel
                        });
                        tblRow.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) DtblCell
                        });
                        table.Append(new OpenXmlElement[1]
                        {
                      (OpenXmlElement) tblRow
                        });
                    }
                }
                // The table style is set once in the table properties after all rows. This happens
                // even when the list is empty, so an empty list still inserts a table with no rows.
                tblheaderProp = new TableProperties();
                // The style is added only after all rows exist, and it is added even when the list
                // held no captions.
                TableStyle tableStyle = new TableStyle()
                {
                    Val = tablestylename1
                };
                // The TableProperties created with the table is reused. Prepending puts tblStyle
                // ahead of width, borders, layout and look, which is the position the schema gives
                // it.
                table.GetFirstChild<TableProperties>().PrependChild<TableStyle>(tableStyle);
                // The table lands just before the parent of xelement, so xelement must already sit
                // in the document tree under a parent. Without a parent, this dereference fails.
                xelement.Parent.InsertBeforeSelf<Table>(table);
                table = (Table)null;
        }
        #endregion

    }
}
