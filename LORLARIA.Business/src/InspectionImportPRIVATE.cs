using System;
using System.Data;
using System.IO;
using System.Linq;
using LORLARIA.Business;
using LORLARIA.Data;
using OfficeOpenXml;

namespace CH.Business
{
    /// <summary>
    /// Shared steps of the spreadsheet imports: the file code check, the file name check and the
    /// writing of each row's upload status back into the uploaded workbook.
    /// </summary>
    public class InspectionImportPRIVATE
    {
        public InspectionImportPRIVATE()
        {
        }

        /// <summary>
        /// Counts the imports already stored under this file code, including the "code-N" records
        /// of earlier rejected attempts. A positive count sets msgUpload to the translated message.
        /// </summary>
        public int ImportFileExist(string filename, ref string msgUpload)
        {
            int count;
            string code = (filename ?? string.Empty).Trim();
            string prefix = code + "-";
            using (pidevEntities db = new pidevEntities())
            {
                count = db.PI_INSP_IMPORT.Count(a => a.FileCode == code || a.FileCode.StartsWith(prefix));
            }
            if (count > 0)
            {
                msgUpload = BaseBusiness.GetTranslationString("msg_ImportFileNameAlreadyExist", "Imported File name already exists. Please use another name");
            }
            return count;
        }

        /// <summary>
        /// A file code must be a usable file name, and every row that carries a FileName must carry
        /// this code.
        /// </summary>
        public bool ValidFileFormat(string filename, DataTable xlData)
        {
            if (string.IsNullOrWhiteSpace(filename) || filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return false;
            }
            if (xlData != null && xlData.Columns.Contains("FileName"))
            {
                foreach (DataRow row in xlData.Rows)
                {
                    string rowFile = Convert.ToString(row["FileName"]);
                    if (!string.IsNullOrEmpty(rowFile) && !string.Equals(rowFile.Trim(), filename.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the status columns (the last two columns of the table) into the first sheet of
        /// the workbook, right after its used columns.
        /// </summary>
        public void WriteXLDate(string filePath, DataTable xlData)
        {
            WriteXLDate(filePath, xlData, 0);
        }

        /// <summary>
        /// Writes the status columns (the last two columns of the table) into the first sheet of
        /// the workbook, after the template's fixed columns and after any used column. Row 1 gets
        /// the column names; table row N goes to sheet row N + 2.
        /// </summary>
        public void WriteXLDate(string filePath, DataTable xlData, int columns)
        {
            if (xlData == null || xlData.Columns.Count == 0)
            {
                return;
            }
            FileInfo file = new FileInfo(filePath);
            using (ExcelPackage package = new ExcelPackage(file))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets.Count > 0 ? package.Workbook.Worksheets[1] : package.Workbook.Worksheets.Add("Sheet1");
                int lastColumn = sheet.Dimension != null ? sheet.Dimension.End.Column : 0;
                int startColumn = Math.Max(columns, lastColumn) + 1;
                int firstStatus = Math.Max(0, xlData.Columns.Count - 2);

                for (int c = firstStatus; c < xlData.Columns.Count; c++)
                {
                    int sheetColumn = startColumn + (c - firstStatus);
                    sheet.Cells[1, sheetColumn].Value = xlData.Columns[c].ColumnName;
                    sheet.Cells[1, sheetColumn].Style.Font.Bold = true;
                    for (int r = 0; r < xlData.Rows.Count; r++)
                    {
                        object value = xlData.Rows[r][c];
                        sheet.Cells[r + 2, sheetColumn].Value = value == DBNull.Value ? null : Convert.ToString(value);
                    }
                }
                package.Save();
            }
        }
    }
}
