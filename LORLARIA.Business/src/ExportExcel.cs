using System.Data;
using OfficeOpenXml;

namespace LORLARIA.Business
{
    /// <summary>
    /// Excel workbooks of a data table: one sheet with the table at A1, in the table style the
    /// other exports use.
    /// </summary>
    public class ExportExcel
    {
        /// <summary>
        /// The sheet is named after title, cut to Excel's 31 characters. The rows only, as the
        /// callers put their own header row first; with printHeaders, a header row of the column
        /// names above them.
        /// </summary>
        public ExcelPackage ExportToExcelFromDataTable(string title, DataTable dataTable, bool printHeaders = false)
        {
            ExcelPackage package = new ExcelPackage();
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add(SheetName(title));
            Load(sheet, "A1", dataTable, printHeaders);
            return package;
        }

        /// <summary>
        /// As ExportToExcelFromDataTable, with the heading in bold in A1, the sub heading (when
        /// given) in A2, and the table below them with a header row of the column names.
        /// </summary>
        public ExcelPackage ExportToExcelFromDataTableWithHeading(string heading, DataTable dataTable, string subHeading)
        {
            ExcelPackage package = new ExcelPackage();
            ExcelWorksheet sheet = package.Workbook.Worksheets.Add(SheetName(heading));
            sheet.Cells["A1"].Value = heading;
            sheet.Cells["A1"].Style.Font.Bold = true;
            if (!string.IsNullOrEmpty(subHeading))
                sheet.Cells["A2"].Value = subHeading;
            Load(sheet, "A3", dataTable, true);
            return package;
        }

        /// <summary>
        /// The responses sheet that the inspection response import reads back: the last table of
        /// the set (the response table, whose first row repeats the column codes, so that below the
        /// header row of the column names the codes stand in row 2) on one sheet named title. The
        /// format flag selects nothing here.
        /// </summary>
        public ExcelPackage ExportToExcelInspectionResponses(string title, DataSet dataSet, bool isProInspectorFormat)
        {
            return ExportToExcelFromDataTable(title, dataSet.Tables[dataSet.Tables.Count - 1], true);
        }

        private static string SheetName(string title)
        {
            string name = string.IsNullOrEmpty(title) ? "Sheet1" : title;
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }

        private static void Load(ExcelWorksheet sheet, string cell, DataTable dataTable, bool printHeaders)
        {
            sheet.Cells[cell].LoadFromDataTable(dataTable, printHeaders, OfficeOpenXml.Table.TableStyles.Medium1);
            if (sheet.Dimension != null)
                sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
        }
    }
}
