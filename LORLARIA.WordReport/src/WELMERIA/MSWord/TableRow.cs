/*
 * Builds table rows that each hold one text cell. The cell comes from either a bold flag or a
 * TableRowProperties object, which creates its own TableCellProperties so callers can set them
 * directly.
 */
#region Namespace and dependencies

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

#endregion

namespace WELMERIA.MSWord
{
    public class TableRow : DocumentFormat.OpenXml.Wordprocessing.TableRow
    {
        public TableRow()
        {

        }

        public TableRow(string value, bool bold)
        {
            TableCell tablecell = new TableCell(value, bold);
            Append(tablecell);
        }

        /// <summary>
        /// Only the nested cell properties are read, and the whole text goes into a single cell.
        /// </summary>
        public TableRow(string value, TableRowProperties properties)
        {
            TableCell tableCell = new TableCell(value, properties.TableCellProperties);
            Append(tableCell);
        }
    }

    public class TableRowProperties
    {
        public TableRowProperties()
        {
            TableCellProperties = new TableCellProperties();
        }

        public TableCellProperties TableCellProperties { get; set; }
    }
}
