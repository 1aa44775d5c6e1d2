/*
 * Builds Word tables as Open XML elements by subclassing the SDK's table type, so the caller gets
 * a table whose properties element is already filled in. The constructors either take a width,
 * border size and optional colour directly, or read a TableProperties settings object that
 * SetProperties turns into one table-properties element. In the constructors that take settings,
 * that element is appended before any row, and Text adds rows after it. The settings class shares
 * its name with the SDK's table-properties type, so the SDK type is written fully qualified
 * wherever it is meant.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System;

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Width strings given to every constructor are written with type Dxa, twentieths of a point,
    /// so "5000" gives 250 points. Border sizes are in eighths of a point, so a size of 4 draws a
    /// half-point line. Both constructors that take a border size draw single outer lines and inset
    /// inside lines, with a fixed layout and the same look value.
    /// </summary>
    public class Table : DocumentFormat.OpenXml.Wordprocessing.Table
    {
        /// <summary>
        /// Constructor to create a Table
        /// </summary>
        public Table(string width): base ( 
            new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                                new TableWidth()
                                    {
                                        Width = width,
                                        Type = TableWidthUnitValues.Dxa
                                    }
                                )
                            )
        { 
        }
        /// <summary>
        /// Constructor to create a Table with specified child Elements
        /// </summary>
        public Table(params OpenXmlElement[] childElements) : base(childElements) 
        { 

        }
        
        /// <summary>
        /// Constructor to create a table with set width and borders
        /// </summary>
        public Table(string width, UInt32Value borderSize) : base (
            new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                            new TableWidth()
                                {
                                    Width = width, 
                                    Type = TableWidthUnitValues.Dxa
                                },
                            new TableBorders(
                                    new TopBorder()
                                        {
                                            Val = new EnumValue<BorderValues>(BorderValues.Single), 
                                            Size = borderSize, 
                                            Space = 0U
                                            },
                                    new LeftBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Single),
                                                Size=borderSize,
                                                Space=0U
                                            },
                                    new BottomBorder()
                                            {
                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                Size = borderSize,
                                                Space = 0U
                                            },
                                    new RightBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Single),
                                                Size=borderSize,
                                                Space=0U
                                            },
                                    new InsideHorizontalBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Inset),
                                                Size=borderSize,
                                                Space=0U
                                            },
                                    new InsideVerticalBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Inset),
                                                Size=borderSize,
                                                Space=0U
                                            }),
                                    new TableLayout()
                                            {
                                                Type = TableLayoutValues.Fixed
                                            },
                                    new TableLook()
                                            {
                                                Val="04A0"
                                            }))
        {
        }

        /// <summary>
        /// Constructor to create a table with set width and borders with specified border color
        /// </summary>
        public Table(string width, UInt32Value borderSize, string color) : base (
            new DocumentFormat.OpenXml.Wordprocessing.TableProperties(
                            new TableWidth()
                                {
                                    Width = width, 
                                    Type = TableWidthUnitValues.Dxa
                                },
                            new TableBorders(
                                    new TopBorder()
                                        {
                                            Val = new EnumValue<BorderValues>(BorderValues.Single), 
                                            Size = borderSize, 
                                            Space = 0U,
                                            Color = color
                                            },
                                    new LeftBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Single),
                                                Size=borderSize,
                                                Space=0U,
                                                Color = color
                                            },
                                    new BottomBorder()
                                            {
                                                Val = new EnumValue<BorderValues>(BorderValues.Single),
                                                Size = borderSize,
                                                Space = 0U,
                                                Color = color
                                            },
                                    new RightBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Single),
                                                Size=borderSize,
                                                Space=0U,
                                                Color = color
                                            },
                                    new InsideHorizontalBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Inset),
                                                Size=borderSize,
                                                Space=0U,
                                                Color = color
                                            },
                                    new InsideVerticalBorder()
                                            {
                                                Val=new EnumValue<BorderValues>(BorderValues.Inset),
                                                Size=borderSize,
                                                Space=0U,
                                                Color = color
                                            }),
                                    new TableLayout()
                                            {
                                                Type = TableLayoutValues.Fixed
                                            },
                                    new TableLook()
                                            {
                                                Val="04A0"
                                            }))
        {
        }
        /// <summary>
        /// This method adds a simple text to the table
        /// </summary>
        public void Text(string value, bool bold)
        {
            // The row is built from the text and bold flag and appended after whatever the table
            // already holds, so on a table built from settings it lands after the properties
            // element and any earlier rows.
            TableRow row = new TableRow(value, bold);
            base.Append(row);
        }
        /// <summary>
        /// Constructor to create a table with the specified properties
        /// </summary>
        public Table(TableProperties tableProperties)
        {
            // This runs after the parameterless base constructor, so the element built by
            // SetProperties becomes the table's first and only child. A null settings object
            // throws on the first property read.
            SetProperties(tableProperties);
        }
        
        /// <summary>
        /// Constructor to create a table with specified value and properties
        /// </summary>
        public Table(string value,TableProperties tableProperties)
        {
            // Properties are appended before the row because the schema puts the properties
            // element ahead of the rows inside a table; swapping these two calls would put the row
            // first.
            SetProperties(tableProperties);
            // The row takes its formatting from the settings object's TableRowProperties, which
            // the settings constructor sets to a fresh instance.
            TableRow row = new TableRow(value, tableProperties.TableRowProperties);
            base.Append(row);
        }
        /// <summary>
        /// Translates the settings object into one SDK table-properties element. Children are
        /// appended in the order the schema's sequence for that element expects: width,
        /// justification, borders, shading, layout, look. A new setting must therefore be inserted
        /// at its schema position, not simply added at the end.
        /// </summary>
        private void SetProperties(TableProperties properties)
        {
            DocumentFormat.OpenXml.Wordprocessing.TableProperties tblProperties = new DocumentFormat.OpenXml.Wordprocessing.TableProperties();
            TableBorders tableBorders;
            // An empty Width, the settings default, writes no width element; any other string is
            // written as a Dxa count.
            if (properties.Width != string.Empty)
            {
                TableWidth tableWidth = new TableWidth()
                {
                    Width = properties.Width,
                    Type = TableWidthUnitValues.Dxa
                };
                tblProperties.Append(tableWidth);
            }

            /////** Table Alignment **/
            if (properties.TableAlignment != Formatting.Alignment.None)
            {
                // Only Center produces a justification element; any other alignment that is not
                // None passes the outer test but writes nothing.
                if (properties.TableAlignment == Formatting.Alignment.Center)
                {
                    TableJustification justification = new TableJustification()
                    {
                        Val = TableRowAlignmentValues.Center
                    };
                    tblProperties.Append(justification);
                }
            }
            // The settings border values are cast into the SDK's enum wrapper. With the default of
            // None for both outer and inside values, all six borders are still written but draw no
            // line.
            tableBorders = new TableBorders();
            // Colour and size are fixed here rather than taken from the settings: a fixed hex
            // colour and size 2, which in eighths of a point is a quarter-point line.
            TopBorder topBorder = new TopBorder()
                {
                    Val = (EnumValue<BorderValues>)properties.TableBorderValue, 
                    Color = "000080",
                    Size = 2, 
                    Space = 0
                };
            LeftBorder leftBorder = new LeftBorder()
                {
                    Val = (EnumValue<BorderValues>)properties.TableBorderValue,
                    Color = "000080",
                    Size = 2,
                    Space = 0
                };
            BottomBorder bottomBorder = new BottomBorder()
                {
                    Val = (EnumValue<BorderValues>)properties.TableBorderValue,
                    Color = "000080",
                    Size = 2,
                    Space = 0
                };
            RightBorder rightBorder = new RightBorder()
                {
                    Val = (EnumValue<BorderValues>)properties.TableBorderValue,
                    Color = "000080",
                    Size = 2,
                    Space = 0
                };
            // The outer borders go in top, left, bottom, right order, followed by the two inside
            // borders, matching the sequence the schema requires inside the borders element.
            tableBorders.Append(topBorder);
            tableBorders.Append(leftBorder);
            tableBorders.Append(bottomBorder);
            tableBorders.Append(rightBorder);

            // Inside lines use the separate TableInsideBorderValue, so a table can have an outer
            // frame with no inner grid, or the reverse.
            InsideHorizontalBorder insideHorizontalBorder = new InsideHorizontalBorder()
            {
                Val = (EnumValue<BorderValues>)properties.TableInsideBorderValue,
                Color = "000080",
                Size = 2,
                Space = 0
            };
            InsideVerticalBorder insideVerticalBorder = new InsideVerticalBorder()
            {
                Val = (EnumValue<BorderValues>)properties.TableInsideBorderValue,
                Color = "000080",
                Size = 2,
                Space = 0
            };
            tableBorders.Append(insideHorizontalBorder);
            tableBorders.Append(insideVerticalBorder);

            // The border group is placed after width and justification and before shading, keeping
            // schema order.
            tblProperties.Append(tableBorders);

            // An empty FillColor, the default, writes no shading element, so the table gets no
            // background fill.
            if (properties.FillColor != string.Empty)
            {
                // Only the explicit hex Fill is written, so the requested colour is shown as given.
                Shading shading = new Shading()
                    {
                        Val=ShadingPatternValues.Clear,
                        Color="auto",
                        Fill=properties.FillColor
                    };
                tblProperties.Append(shading);
            }
            // A fixed layout makes column widths follow the widths written in the markup rather
            // than the cell contents.
            TableLayout tableLayout = new TableLayout()
            {
                Type= TableLayoutValues.Fixed
            };
            tblProperties.Append(tableLayout);

            // This is the same look value the width-and-border constructors write, so tables built
            // either way share that setting.
            TableLook tableLook = new TableLook()
                {
                    Val="04A0"
                };
            tblProperties.Append(tableLook);
            // The finished element is appended after anything already on the table; in both
            // callers that is nothing, so it becomes the first child.
            base.Append(tblProperties);
        }
        
    }
    /// <summary>
    /// A plain settings object read by Table's properties-based constructors. Inside this
    /// namespace, an unqualified TableProperties resolves to this class rather than the SDK type.
    /// </summary>
    public class TableProperties
    {
        /// <summary>
        /// With these defaults, SetProperties adds only borders, layout and look. Empty Width and
        /// FillColor skip the width and shading elements, None alignment skips justification, and
        /// None border values give borders that draw nothing.
        /// </summary>
        public TableProperties()
        {
            FillColor = string.Empty;
            Width = string.Empty;
            WrapText = true;
            // A fresh row-properties object keeps TableRowProperties non-null until a caller
            // replaces it.
            TableRowProperties = new TableRowProperties();
            ParagraphProperties = new ParagraphProperties();
            TableAlignment = Formatting.Alignment.None;
            TableBorderValue = BorderValues.None;
            TableInsideBorderValue = BorderValues.None;
            TableLayoutValues = TableLayoutValues.Autofit;
        }
        /// <summary>
        /// Width is given in twentieths of a point as a decimal string; for example, "2880" is 144
        /// points, or two inches.
        /// </summary>
        public string Width { get; set; }
        public int GridSpanValue { get; set; }
        public ParagraphProperties ParagraphProperties { get; set; }
        /// <summary>
        /// FillColor is a StringValue, so a plain string such as the constructor's string.Empty
        /// assigns to it by implicit conversion.
        /// </summary>
        public StringValue FillColor { get; set; }
        public Formatting.Alignment TableAlignment { get; set; }
        public TableRowProperties TableRowProperties { get; set; }
        public bool WrapText { get; set; }
        /// <summary>
        /// This is the style for the four outer edges; TableInsideBorderValue below sets the inside
        /// horizontal and vertical lines.
        /// </summary>
        public BorderValues TableBorderValue { get; set; }
        public BorderValues TableInsideBorderValue { get; set; }
        public TableLayoutValues TableLayoutValues { get; set; } 
    }
}
