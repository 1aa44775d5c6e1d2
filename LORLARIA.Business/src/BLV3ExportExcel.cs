/*
 * Turns report data into Excel workbooks and writes each one to a new GUID-named .xlsx file,
 * returning that file's full path. Most methods copy a source DataTable into an all-string table
 * whose first row carries header text. They leave out hdn_ or LTE_ columns, format amounts in the
 * client's culture and pass the result to ExportExcel to lay out the sheet. The matrix, score,
 * dashboard and chart exports instead place cells, merged headers, fills and styled tables
 * directly on an EPPlus worksheet. The methods share no state except getPath, which GetPath
 * overwrites, and most failures are rethrown wrapped by ExceptionContainer.PIException with the
 * method's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using System.Data;
using LORLARIA.Entity;
using System.IO;
using System.Web;
using System.Web.Services;
using PI.TranslationLayer;
using CH.Business;
using LORLARIA.WordReport;
using OfficeOpenXml.Style;
using System.Drawing;
using System.Globalization;
using System.ServiceModel.Web;
namespace LORLARIA.Business
{
    /// <summary>
    /// Every export ends the same way: it serialises the package with GetAsByteArray, writes the
    /// bytes to a freshly named file and returns the path. Nothing in this class deletes those
    /// files afterwards. The only instance field is getPath, and only one export reads the folder
    /// through it.
    /// </summary>
    public class BLV3ExportExcel : BaseBusiness
    {
        /// <summary>
        /// Holds the folder from the latest GetPath call and starts empty. Among the exports, only
        /// the table-only ExportInspectionReport reaches it through GetPath; the other methods call
        /// Path.GetTempPath themselves.
        /// </summary>
        private string getPath = "";

        /// <summary>
        /// Returns the system temp folder and also stores it in the getPath field.
        /// </summary>
        public string GetPath()
        {
            // Path.GetTempPath returns a folder path that ends in a directory separator, which is
            // why callers append a file name straight onto the result without adding one.
            getPath = Path.GetTempPath();
            return getPath;
        }

        /// <summary>
        /// Fetches the survey report and turns it into a string table whose row 0 holds translated
        /// headers, with CL_ headers naming a service type and its weight. It then writes the sheet
        /// through ExportExcel to the temp folder. clientId serves both the EntityName header and
        /// the number culture, while verticalid and languageid serve only the EntityName header.
        /// The remaining arguments go straight to BLReports as filters.
        /// </summary>
        public string ExportPesquisaReport(int clientId, int verticalid, int languageid, int userId, DateTime StartDate, DateTime EndDate, long entityId, long objectId, long TechnicoID, long ProductID, long RegionID, long ChecklistID, string ChecklistFilterids)
        {
            try
            {
                DataTable dsdt = new DataTable();
                // dt is the sheet-ready table. Its columns repeat the source columns in source
                // order minus the hdn_ ones, so looking up a visible source column's name in dt
                // gives the matching output column.
                DataTable dt = new DataTable();
                // The filters reach BLReports unchanged, and any filtering of rows happens there.
                // This method only checks how many rows come back.
                dsdt = new BLReports().ExportPesquisaReport(userId, StartDate, EndDate, entityId, objectId, TechnicoID, ProductID, RegionID, ChecklistID, ChecklistFilterids);
                // An empty result stops the export with a translated "No Records Found" fault. The
                // catch below rethrows that fault as is instead of wrapping it a second time.
                if (dsdt.Rows.Count < 1)
                {
                    throw ExceptionContainer.PIException(Translation.GetString("lbl_NoRecordsFound", "No Records Found"), "ExportPesquisaReport");
                }
                // Every output column is typed string so the translated header row and the
                // formatted values can share the same cells. hdn_ columns are left out of the
                // sheet.
                foreach (DataColumn column in dsdt.Columns)
                {
                    if (!column.ColumnName.Contains("hdn_"))
                    {
                        dt.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                    }
                }
                // The header is written as the first data row. The exporter therefore gets a table
                // whose row 0 already holds the display titles.
                DataRow dr = dt.NewRow();

                foreach (DataColumn column in dsdt.Columns)
                {
                    // Only the four named columns and the CL_ columns get header text. Any other
                    // visible column keeps DBNull in this row and reaches the exporter with no
                    // header value, so a newly added report column needs a case here if it should
                    // have a title.
                    switch (column.ColumnName)
                    {
                        case "EntityName":
                            // This is the only header in the method that uses the client, vertical
                            // and language overload of Translation.GetString. The others call the
                            // two-argument form with a key and a fallback.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString(clientId, verticalid, languageid, "lbl_EntityTitle", "Empresa");
                            break;
                        case "QR_Percentage":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ReportQR_Percentage", "Final");
                            break;
                        case "GA":
                            // GA and GPV are not translated: the header text is the column name
                            // itself in every language.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = "GA";
                            break;
                        case "GPV":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = "GPV";
                            break;
                        case "Name":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ObjectName", "Loja");
                            break;
                        default:
                            if (column.ColumnName.Contains("CL_"))
                            {
                                string fieldValue = string.Empty;
                                // Takes the text between the first and second underscore as the
                                // service-type id. "CL_12" gives 12; text that is not a number
                                // throws a FormatException, which the catch wraps.
                                int serviceTypeId = Convert.ToInt32(column.ColumnName.Split('_')[1]);
                                List<BLServiceTypes> lstService = new List<BLServiceTypes>();
                                // Runs one lookup per CL_ column. An id with no matching service
                                // leaves fieldValue empty, and the header cell then holds an empty
                                // string rather than DBNull.
                                lstService = BLServiceTypes.GetServiceType(serviceTypeId);
                                if (lstService.Count > 0)
                                {
                                    // Only the last service in the list survives, written as
                                    // "Name(weight)". An empty list leaves the header cell as an
                                    // empty string.
                                    foreach (var service in lstService)
                                    {
                                        fieldValue = service.dbServiceType + "(" + service.dbWeightage.ToString() + ")";
                                    }
                                }
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = fieldValue;
                            }
                            break;
                    }
                }
                dt.Rows.Add(dr);
                // This check is always true here because an empty result has already thrown above.
                if (dsdt.Rows.Count > 0)
                {
                    // Each source row yields one output row appended after the header, so a result
                    // of n rows gives a table of n + 1 rows.
                    foreach (DataRow row in dsdt.Rows)
                    {
                        dr = dt.NewRow();
                        foreach (DataColumn column in dsdt.Columns)
                        {
                            // hdn_ columns have no column in the sheet and are left out. The
                            // numeric columns are CL_, FixedValue, VariableValue, Commission and
                            // QR_Percentage.
                            if (!column.ColumnName.Contains("hdn_") && (column.ColumnName.Contains("CL_") || column.ColumnName == "FixedValue" || column.ColumnName == "VariableValue" || column.ColumnName == "Commission" || column.ColumnName == "QR_Percentage"))
                            {
                                // "{0:n}" gives a grouped number with two decimals in the client's
                                // culture. For example, 1234.5 becomes "1,234.50" under en-US and
                                // "1.234,50" under pt-PT. An unknown culture name makes the
                                // CultureInfo constructor throw.
                                string Data = String.Format(new CultureInfo(GetCultureSetting(clientId)), "{0:n}", row[column.ColumnName]);
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = Data;
                            }
                            else if (!column.ColumnName.Contains("hdn_"))
                            {
                                // Non-numeric visible columns are copied as they come and stored
                                // by the string-typed column. A DBNull source value stays DBNull
                                // rather than turning into text.
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                }
                // ExportExcel receives the sheet name and the finished table with its titles in
                // row 0. The sheet layout itself is built inside ExportExcel.
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Pesquisa de Relatórios report", dt);
                // A fresh GUID per call gives every export its own file name, so exports writing
                // at the same time to the shared temp folder do not overwrite one another.
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                // The workbook is serialised to a byte array first and then written in one call,
                // so a failure during serialisation leaves no file behind.
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                // A fault already built by ExceptionContainer, such as the no-records fault above,
                // leaves as it is, so the caller sees its translated message and not a wrapped
                // one. This catch must come before the general one, because C# rejects a specific
                // catch placed after a more general catch.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportPesquisaReport");
            }
        }

        /// <summary>
        /// Builds a flat sheet with fixed columns. Each commission row becomes a variable line and
        /// a fixed line, stamped with the quarter-end date, today's date, a status and a
        /// classifier. The file goes to the Export folder, and the batch reported by the query is
        /// then updated with the file's name. month feeds the report query first and is overwritten
        /// only afterwards.
        /// </summary>
        public string ExportMonthlyCommissionReport(int userId, long budgetid, int year, int month, int clusterId, int objectId,int quarter, string commissionPlan)
        {
            try
            {
                DataTable dsdt = new DataTable();
                DataTable dt = new DataTable();
                long batchId = 0;
                //Get data to export
                dsdt = new BLReports().GetMonthlyCommissionReport(userId, budgetid, year, month, clusterId, objectId, quarter, commissionPlan, true, ref batchId);

                // The output columns are fixed and do not follow the source layout, which is read
                // by column name instead. All output columns are string-typed, so the decimal
                // amounts added below are stored as text.
                dt.Columns.AddRange(new DataColumn[] {
                                                        new DataColumn("POR",typeof(string)),
                                                        new DataColumn("Commission",typeof(string)),
                                                        new DataColumn("EXTERNAL_VALUE",typeof(string)),
                                                        new DataColumn("EFFECTIVE_PERIOD_DT",typeof(string)),
                                                        new DataColumn("EXTRACT_DT",typeof(string)),
                                                        new DataColumn("STATUS",typeof(string)),
                                                        new DataColumn("ENTITY_CLASSIFIER", typeof(string))
                                                    });

                //Adding header
                dt.Rows.Add(
                    Translation.GetString("lbl_POR","POR").ToUpper(),
                    Translation.GetString("lbl_Commission", "Commission").ToUpper(),
                    Translation.GetString("lbl_EXTERNAL_VALUE", "EXTERNAL_VALUE").ToUpper(),
                    Translation.GetString("lbl_EFFECTIVE_PERIOD_DT", "EFFECTIVE_PERIOD_DT").ToUpper(),
                    Translation.GetString("lbl_EXTRACT_DT", "EXTRACT_DT").ToUpper(),
                    Translation.GetString("lbl_ExportStatus", "STATUS").ToUpper(),
                    Translation.GetString("lbl_ENTITY_CLASSIFIER", "ENTITY_CLASSIFIER").ToUpper()
                     );

                // Every exported line carries this same status and classifier, and nothing in the
                // method changes them per row.
                string status = "P";
                string classifier = "OFFICE-GSM";
                // DateTime.Now.Date is today's local date at midnight, so a configured format that
                // also shows the time prints zeros for the time part.
                DateTime extractDate = DateTime.Now.Date;
                // A requested month of 1, 2 or 3 moves the year forward by one before the quarter
                // date is built. For example, month 2 with year Y gives an effective date in year
                // Y+1. Months 4 to 12 keep the year.
                if (month < 4)
                {
                    year++;
                }
                // The month argument is overwritten here, so the sheet name built later uses
                // quarter * 3, not the month that was passed in. Quarter 4 gives 12.
                month = quarter * 3;

                // Quarter's last day: quarter must be 1 to 4, else the DateTime constructor
                // throws. Quarter 2 gives month 6; the first of June plus one month is 1 July, and
                // the line after steps back one day to 30 June. The result is always the last day
                // of the quarter's final month.
                DateTime StartDateOneYr = new DateTime(year, month, 1).AddMonths(1);
                DateTime EndDateOneYr = StartDateOneYr.AddDays(-1); 
                // The format is read from application settings on every call, so a changed setting
                // applies from the next export on.
                string dateFormat = System.Configuration.ConfigurationManager.AppSettings.Get("DateFormat");
                // The configured date format has its slashes turned into hyphens before use, so
                // "dd/MM/yyyy" becomes "dd-MM-yyyy". If the setting is missing, Replace is called
                // on null and the error is wrapped by the catch below.
                dateFormat = dateFormat.Replace("/", "-");
                // The setting is spliced into a composite format string, so "dd-MM-yyyy" yields
                // "{0:dd-MM-yyyy}". Formatting uses the current thread culture, which matters only
                // for culture-dependent parts such as month names.
                string extractDt = string.Format("{0:"+ dateFormat + "}", extractDate);
                string effectiveDt = string.Format("{0:"+ dateFormat + "}", EndDateOneYr);

                // Each source row becomes two output rows, variable first and fixed second. Both
                // carry the same POR, period-end date, extract date, status "P" and classifier. A
                // source with n rows yields 2n + 1 rows, counting the header.
                foreach (DataRow row in dsdt.Rows)
                {
                    // Source columns are read by name, so hdn_POR, FixedValue and Commission must
                    // be in the report result. A DBNull POR becomes an empty string, but DBNull in
                    // either amount makes Convert.ToDecimal throw InvalidCastException, which the
                    // catch wraps.
                    string por = Convert.ToString(row["hdn_POR"]);
                    decimal fixedValue = Convert.ToDecimal(row["FixedValue"]);
                    decimal variable = Convert.ToDecimal(row["Commission"]);
                    // Commission holds the total, so the variable part is the total minus the
                    // fixed part. Commission 150 with FixedValue 100 gives 50. A total below the
                    // fixed value gives a negative amount.
                    variable = variable - fixedValue;
                    //Adding variable field
                    dt.Rows.Add(
                        por,
                        Translation.GetString("lbl_ExportVariableField", "RD_VARV"),
                        variable,
                        effectiveDt,
                        extractDt,
                        status,
                        classifier
                        );
                    //Adding Fixed field
                    dt.Rows.Add(
                        por,
                        Translation.GetString("lbl_ExportFixedField", "RD_FIXA"),
                        fixedValue,
                        effectiveDt,
                        extractDt,
                        status,
                        classifier
                        );
                }

                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Callidus" + year + month, dt);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                // Unlike the other exports, this file goes to the folder the Export file type
                // resolves to, not the system temp folder.
                string filePath = LORLARIA.WordReport.Utilities.GetFileType(LORLARIA.WordReport.Utilities.FileType.Export, false) + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);

                BLBudgetPlans blBudgetPlans = new BLBudgetPlans();
                // The batch is updated only after the file is written, so a failed write leaves
                // the batch untouched. Only the bare file name is stored, not the full path.
                // batchId is the value the report call filled through its ref argument.
                blBudgetPlans.UpdateERPIntegrateStatus(batchId, excelFileName);
                // Returns the full path inside the Export folder, so the caller can open the file
                // directly.
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportMonthlyCommissionReport");
            }
        }

        /// <summary>
        /// Follows the survey export's shape, with three differences. hdn_POR, hdn_IDPOS and
        /// hdn_CommAVG stay visible under their own headers, CL_ headers come from the Assessments
        /// lookup, and an empty result is not rejected. calculate and insert are only passed
        /// through to GetCommissionReport.
        /// </summary>
        public string ExportCommissionReport(int clientId, int userId, int year, int quarter, int clusterId, int objectId, int productId, int checklistId, string commissionPlanName, bool calculate, bool insert)
        {
            try
            {
                DataTable dsdt = new DataTable();
                DataTable dt = new DataTable();
                //Get data to export
                dsdt = new BLReports().GetCommissionReport(userId, year, quarter, clusterId, objectId, productId, checklistId, commissionPlanName, calculate, insert);

                // Known columns and all non-hdn_ columns get a string column in the same order as
                // the source. Only hdn_POR, hdn_IDPOS and hdn_CommAVG survive among hdn_ columns.
                foreach (DataColumn column in dsdt.Columns)
                {
                    // Every case adds a string column under the source name. The switch therefore
                    // changes the outcome only for the three hdn_ names, which the default branch
                    // would otherwise drop.
                    switch (column.ColumnName)
                    {
                        case "Name":
                            dt.Columns.Add(new DataColumn("Name", typeof(string)));
                            break;
                        case "hdn_POR":
                            dt.Columns.Add(new DataColumn("hdn_POR", typeof(string)));
                            break;
                        case "hdn_IDPOS":
                            dt.Columns.Add(new DataColumn("hdn_IDPOS", typeof(string)));
                            break;
                        case "EntityName":
                            dt.Columns.Add(new DataColumn("EntityName", typeof(string)));
                            break;
                        case "ClusterName":
                            dt.Columns.Add(new DataColumn("ClusterName", typeof(string)));
                            break;
                        case "FixedValue":
                            dt.Columns.Add(new DataColumn("FixedValue", typeof(string)));
                            break;
                        case "VariableValue":
                            dt.Columns.Add(new DataColumn("VariableValue", typeof(string)));
                            break;
                        case "hdn_CommAVG":
                            dt.Columns.Add(new DataColumn("hdn_CommAVG", typeof(string)));
                            break;
                        case "Commission":
                            dt.Columns.Add(new DataColumn("Commission", typeof(string)));
                            break;
                        case "QR_Percentage":
                            dt.Columns.Add(new DataColumn("QR_Percentage", typeof(string)));
                            break;
                        default:
                            if (!column.ColumnName.Contains("hdn_"))
                            {
                                dt.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                            }
                            break;
                    }

                }
                // As in the survey export, the header row gets text only for the named cases and
                // for CL_ columns. Other visible columns keep DBNull in this row.
                DataRow dr = dt.NewRow();

                foreach (DataColumn column in dsdt.Columns)
                {
                    switch (column.ColumnName)
                    {
                        case "Name":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ObjectName", "Loja");
                            break;
                        case "hdn_POR":
                            // The three kept hdn_ columns get readable titles here, so their
                            // internal names never show as headers in the sheet.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_POR", "POR");
                            break;
                        case "hdn_IDPOS":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_IDPOS", "ID POS");
                            break;
                        case "EntityName":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_EntityTitle", "Empresa");
                            break;
                        case "ClusterName":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_Cluster", "Cluster");
                            break;
                        case "FixedValue":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ClusterFixedValue", "V1");
                            break;
                        case "VariableValue":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ClusterVariableValue", "V2");
                            break;
                        case "hdn_CommAVG":
                            // This header combines two translations, for example "V2 * QR
                            // Percentage", describing the hdn_CommAVG value.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ClusterVariableValue", "V2") + " * " + Translation.GetString("lbl_QR_Percentage", "QR Percentage");
                            break;
                        case "Commission":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_Commission", "Commission");
                            break;
                        case "QR_Percentage":
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_QR_Percentage", "QR Percentage");
                            break;
                        default:
                            if (column.ColumnName.Contains("CL_"))
                            {
                                // The CL_ suffix is read as a service-type id and looked up as an
                                // Assessments lookup item. Its description becomes the column
                                // header.
                                int serviceTypeId = Convert.ToInt32(column.ColumnName.Split('_')[1]);
                                // lookupItemId is filled by reference by GetLookUpItemDescription
                                // and is not read afterwards.
                                int lookupItemId = 0;
                                // The returned description is written as the header directly.
                                // Unlike the survey export's service-type header, no weight is
                                // appended.
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = new BLLookup().GetLookUpItemDescription(clientId, 0, 0, Lookup.LookupTypes.Assessments, serviceTypeId, ref lookupItemId);
                            }
                            break;
                    }
                }
                dt.Rows.Add(dr);
                // With an empty result this block is skipped, and the sheet holds only the header
                // row, since nothing earlier in this method checks for zero rows.
                if (dsdt.Rows.Count > 0)
                {
                    foreach (DataRow row in dsdt.Rows)
                    {
                        dr = dt.NewRow();
                        foreach (DataColumn column in dsdt.Columns)
                        {
                            // && binds tighter than ||, so hdn_CommAVG is
                            // number-formatted despite its hdn_ prefix. The other numeric columns
                            // must not be hdn_.
                            if (!column.ColumnName.Contains("hdn_") && (column.ColumnName.Contains("CL_") || column.ColumnName == "FixedValue" || column.ColumnName == "VariableValue" || column.ColumnName == "Commission" || column.ColumnName == "QR_Percentage") || column.ColumnName == "hdn_CommAVG")
                            {
                                // GetCultureSetting runs and a new CultureInfo is built once per
                                // numeric cell. A DBNull amount formats as an empty string,
                                // because DBNull is not IFormattable and the n format is then
                                // ignored.
                                string Data = String.Format(new CultureInfo(GetCultureSetting(clientId)), "{0:n}", row[column.ColumnName]);
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = Data;
                            }
                            else if (column.ColumnName.Contains("hdn_POR") || column.ColumnName.Contains("hdn_IDPOS"))
                            {
                                // POR and IDPOS are copied without number formatting, so even
                                // numeric values get no grouping separators or decimals.
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                            }
                            else if (!column.ColumnName.Contains("hdn_"))
                            {
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                }

                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Commission report", dt);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportCommissionReport");
            }
        }

        /// <summary>
        /// Works on table 1 of the caller's set. It builds a string copy without hdn_ and LTE_
        /// columns and with a header row of raw names, swaps the copy into the set, and passes the
        /// whole set with the format flag to ExportToExcelInspectionResponses. clientId, languageId
        /// and verticalId serve only the sheet-name translation.
        /// </summary>
        public string ExportInspectionResponses(DataSet dsData, int clientId, int languageId, int verticalId,bool IsProInspectorFormate)
        {
            try
            {
                DataTable dtData = new DataTable();
                // Works on the second table of the set; index 1 must exist, or this throws before
                // anything is written.
                DataTable dt = dsData.Tables[1];
                foreach (DataColumn column in dt.Columns)
                {
                    // Both hdn_ and LTE_ columns are left out of the sheet. The same test must be
                    // used in all three loops, or a column lookup returns null.
                    if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                    {
                        dtData.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                    }
                }
                DataRow dr = dtData.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                    {
                        // Headers here are the raw column names, with no translation.
                        dr[dr.Table.Columns[column.ColumnName].Ordinal] = column.ColumnName;
                    }
                }
                dtData.Rows.Add(dr);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each source row becomes one string row after the header, so n source
                        // rows give n + 1 rows in the copy.
                        dr = dtData.NewRow();                        
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                            {
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                            }
                        }
                        dtData.Rows.Add(dr);
                    }
                }

                // The caller's DataSet is changed: the original table at index 1 is removed and
                // the string copy is appended at the end. With more than two tables, the copy ends
                // up after them rather than back at index 1.
                dsData.Tables.RemoveAt(1);
                dsData.Tables.Add(dtData);
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelInspectionResponses(Translation.GetString(clientId, verticalId, languageId, "lbl_ExcelSheetNameImportInspection", "Inspection List"), dsData, IsProInspectorFormate);
                string excelname = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelname;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportInspectionReport");
            }
        }

        /// <summary>
        /// Builds a string copy of the visible columns with a translated header row and exports it
        /// under a fixed sheet name. The caller's table is only read here, whereas
        /// ExportInspectionResponses edits the caller's DataSet.
        /// </summary>
        public string ExportInspectionReport(DataTable dt, int clientId, int languageId, int verticalId)
        {
            try
            {
                // The copy's columns are string-typed and keep source order, minus the hdn_ and
                // LTE_ ones.
                DataTable dtData = new DataTable();
                foreach (DataColumn column in dt.Columns)
                {
                    if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                    {
                        dtData.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                    }
                }
                DataRow dr = dtData.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                    {
                        // Only names made of ASCII letters, digits and spaces are looked up under
                        // "lbl_" + name, with the name itself as the fallback. Names with any
                        // other character, such as "%" or an accent, are shown as they are.
                        if (System.Text.RegularExpressions.Regex.IsMatch(column.ColumnName, "^[a-zA-Z0-9 ]+$"))
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString(clientId, verticalId, languageId, "lbl_" + column.ColumnName, column.ColumnName);
                        else
                        {
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = column.ColumnName;
                        }
                    }
                }
                dtData.Rows.Add(dr);
                // Zero source rows still produce a file, holding only the header row.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        dr = dtData.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                            {
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                            }
                        }
                        dtData.Rows.Add(dr);
                    }
                }
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Data List", dtData);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportInspectionReport");
            }
        }

        /// <summary>
        /// Draws a conformity matrix directly onto a worksheet. Description, Critical and overall
        /// percentage take columns 1 to 3, then each SC_ column gets its own column from column 4,
        /// grouped under merged top headers with categories and percentages below. Data rows come
        /// from hdn_Order 3 and are styled by hdn_Type and by whether they have a parent.
        /// translations must hold questionbg and SheetName.
        /// </summary>
        public string ExportNonConformitiesReport(DataTable dt, bool isNonConformity, Dictionary<string, string> translations)
        {
            try
            {
                List<string> rowTypes = new List<string>();
                bool ShowNCRecords = true;
                // translations must hold "questionbg" as an HTML colour such as "#336699"; a
                // missing key throws KeyNotFoundException before any sheet work begins.
                Color qsfontColor = ColorTranslator.FromHtml(translations["questionbg"]);
                // Needs more than three rows: rows 0 to 2 are header rows and the data rows
                // follow. A null table or three rows or fewer skips the export and returns an
                // empty string.
                if (dt?.Rows.Count > 3)
                {
                    // Row 0 holds the top group name for each SC_ column, row 1 the category and
                    // row 2 the percentage shown in sheet row 3.
                    var headerrow = dt.Rows[0];
                    var categoryRow = dt.Rows[1];
                    var headerrow1 = dt.Rows[2];
                    // Only rows with hdn_Order 3 are written. hdn_Order must be an int column. If
                    // no row matches, CopyToDataTable throws InvalidOperationException, which the
                    // catch wraps.
                    var dataTableleft = dt.AsEnumerable().Where(r => r.Field<int>("hdn_Order") == 3).CopyToDataTable();

                    // The top-header list matches names that start with SC_, while the data loops
                    // for top-level and L rows match any name containing SC_. Column names must
                    // therefore carry SC_ only as a prefix for the group spans and the data cells
                    // to line up.
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (col.ColumnName.StartsWith("SC_"))
                            rowTypes.Add(headerrow[col.ColumnName].ToString());
                    }
                    // If the table has no SC_ column, the list stays empty, so no group headers
                    // are merged and only the fixed columns appear.
                    List<Object> myList = new List<Object>();
                    if (rowTypes.Count > 0)
                    {
                        // SC_ columns are counted per top-header text in order of first
                        // appearance. The merged spans below assume that columns of one group sit
                        // next to each other. Headers A, A, B give A over columns 4 to 5 and B
                        // over column 6.
                        var chartData = rowTypes.GroupBy(g => g)
                            .Select(s => new { columnName = s.Key, Count = s.Count() })
                            .ToList();
                        myList = chartData.ToList<object>();
                    }
                    // The package is disposed when the block ends, after its bytes have been
                    // written; returning from inside the block still triggers the disposal.
                    using (ExcelPackage package = new ExcelPackage())
                    {
                        package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";
                        // Add Sheet
                        ExcelWorksheet sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);
                        if (myList != null)
                        {
                            // Despite its name, row counts columns here. Group headers start at
                            // column 4, right after the three fixed columns, and move right by
                            // each group's width.
                            int row = 4;
                            int headerCellCount = 0;
                            //Data
                            foreach (var bm in myList)
                            {
                                // End column = group count + start column - 1. Starting at column
                                // 4 with a count of 3, the span covers columns 4 to 6, and the
                                // next group starts at 7.
                                headerCellCount = Convert.ToInt16(bm.GetType().GetProperty("Count").GetValue(bm, null)) + row - 1;

                                using (ExcelRange headerCellstop = sheet.Cells[1, row, 1, headerCellCount])
                                {
                                    headerCellstop.Merge = true;
                                    headerCellstop.Style.Font.Bold = true;
                                    headerCellstop.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCellstop.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    // The groups are anonymous objects held as object, so their
                                    // columnName and Count properties are read by reflection.
                                    // Renaming either property in the Select above breaks these
                                    // lookups at runtime, not at compile time.
                                    headerCellstop.Value = bm.GetType().GetProperty("columnName").GetValue(bm, null);
                                }
                                row = headerCellCount + 1;
                            }
                        } 
                        // Report Header Rows 1 and 2
                        int col2 = 4;
                        // The fixed headers are written only if the source has a column whose name
                        // contains Description, Critical or lbl_OverallPercentage. Their text is
                        // fixed English and is not looked up in translations.
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName.Contains("Description"))
                            {
                                // The Description, Critical and Overall Percentage headers are
                                // placed at fixed columns 1 to 3. Columns 1 and 2 are merged down
                                // through row 3; column 3 is merged through row 2, with its
                                // percentage in row 3.
                                using (ExcelRange headerCelltop1 = sheet.Cells[1, 1, 3, 1])
                                {
                                    headerCelltop1.Merge = true;
                                    headerCelltop1.Style.Font.Bold = true;
                                    headerCelltop1.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCelltop1.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCelltop1.Value = "Description";
                                }
                            }
                            if (col.ColumnName.Contains("Critical"))
                            {
                                using (ExcelRange headerCelltop2 = sheet.Cells[1, 2, 3, 2])
                                {
                                    headerCelltop2.Merge = true;
                                    headerCelltop2.Style.Font.Bold = true;
                                    headerCelltop2.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCelltop2.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCelltop2.Value = "Critical";
                                    headerCelltop2.Style.TextRotation = 90;
                                }
                            }
                            if (col.ColumnName.Contains("lbl_OverallPercentage"))
                            {
                                using (ExcelRange headerCelltop3 = sheet.Cells[1, 3, 2, 3])
                                {
                                    headerCelltop3.Merge = true;
                                    headerCelltop3.Style.Font.Bold = true;
                                    headerCelltop3.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCelltop3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCelltop3.Value = "Overall Percentage";
                                    headerCelltop3.Style.TextRotation = 90;
                                }
                            }
                            // Category headers go in row 2, one per SC_ column, from column 4
                            // onward and in column order.
                            if (col.ColumnName.StartsWith("SC_"))
                            {
                                // Row 2 gets one category cell per SC_ column, rotated 90 degrees.
                                // Its text is that column's value in source row 1.
                                using (ExcelRange headerCell = sheet.Cells[2, col2, 2, col2])
                                {
                                    headerCell.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCell.Value = categoryRow[col.ColumnName].ToString();
                                    headerCell.Style.Font.Bold = true;
                                    headerCell.Style.TextRotation = 90;
                                }
                                col2 = col2 + 1;
                            }
                        }
                        // Report Header Row 3
                        int col3 = 3;
                        // Row 3 starts at column 3, so the overall percentage falls under its own
                        // header and the SC_ percentages follow from column 4. This lines up only
                        // if the lbl_OverallPercentage column comes before every SC_ column in the
                        // source.
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName.Contains("lbl_OverallPercentage") || col.ColumnName.StartsWith("SC_"))
                            { 
                                // A blank value prints "0%", while a filled one prints the value
                                // plus " %". So "75" becomes "75 %" with a space, and the blank
                                // case has no space.
                                if (string.IsNullOrEmpty(headerrow1[col.ColumnName].ToString()))
                                {
                                    using (ExcelRange headerCelltop = sheet.Cells[3, col3, 3, col3])
                                    {
                                        headerCelltop.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCelltop.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCelltop.Style.Font.Bold = true;
                                        headerCelltop.Value = "0%";
                                    }
                                    col3 = col3 + 1;
                                }
                                else
                                {
                                    using (ExcelRange headerCelltop = sheet.Cells[3, col3, 3, col3])
                                    {
                                        headerCelltop.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCelltop.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCelltop.Style.Font.Bold = true;
                                        headerCelltop.Value = headerrow1[col.ColumnName].ToString() + " %";
                                    }
                                    col3 = col3 + 1;
                                }
                            }
                        }
                        // Report Details
                        int row3 = 4;
                        // Each filtered row takes the next sheet row from row 4 onward. The three
                        // tests below are not exclusive, so one source row can be written by more
                        // than one of them.
                        foreach (DataRow rowLeft in dataTableleft.Rows)
                        {
                            
                            // A null or blank hdn_ParentId marks a top-level row. DBNull converts
                            // to an empty string, so a database null counts as blank.
                            bool isDblSingOrSubSql = rowLeft["hdn_ParentId"] != null && rowLeft["hdn_ParentId"].ToString() != "" ? false : true;
                            // hdn_Type, Description, Critical and lbl_OverallPercentage must exist
                            // in the filtered table, or the column indexer throws
                            // ArgumentException.
                            string rowType = rowLeft["hdn_Type"].ToString();
                            string colleft1 = rowLeft["Description"].ToString();
                            string colleft2 = rowLeft["Critical"].ToString();
                            string colleft3 = rowLeft["lbl_OverallPercentage"].ToString().Trim();
                            bool showNcRecord = true;
                            // A blank overall percentage is shown as "0 %". Any other value gets "
                            // %" appended.
                            if (colleft3 != null && colleft3.Trim() != "")
                            {
                                colleft3 =  colleft3 + " %";
                            }
                            else
                            {
                                colleft3 = "0 %";
                            }
                            if (ShowNCRecords && string.IsNullOrEmpty(colleft3))
                            {
                                showNcRecord = false;
                            }
                            // Top-level rows and child rows of type "L" are written the same way:
                            // raw SC_ values, with the whole sheet row filled in the question
                            // colour and white text.
                            if (isDblSingOrSubSql && showNcRecord)
                            {
                                // Each value goes through its own single-cell range; the using
                                // blocks only scope the range objects.
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    if (col.ColumnName.Contains("SC_"))
                                    {
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            // Values are stored as their ToString text, so numbers
                                            // land in the sheet as text cells and DBNull becomes
                                            // an empty string.
                                            rowData.Value = rowLeft[col.ColumnName].ToString();
                                        }
                                        col4 = col4 + 1;

                                        // The style is set on the whole sheet row, not just these
                                        // cells, so the fill reaches past the last data column.
                                        sheet.Row(row3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                                        sheet.Row(row3).Style.Fill.BackgroundColor.SetColor(qsfontColor);
                                        sheet.Row(row3).Style.Font.Color.SetColor(System.Drawing.Color.White);
                                    }
                                }
                            }
                            // A child row whose type is neither L nor Q matches none of the tests,
                            // so its sheet row stays empty.
                            if (!isDblSingOrSubSql && rowType == "L" && showNcRecord)
                            {
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    if (col.ColumnName.Contains("SC_"))
                                    {
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            rowData.Value = rowLeft[col.ColumnName].ToString();
                                        }
                                        col4 = col4 + 1;

                                        sheet.Row(row3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                                        sheet.Row(row3).Style.Fill.BackgroundColor.SetColor(qsfontColor);
                                        sheet.Row(row3).Style.Font.Color.SetColor(System.Drawing.Color.White);
                                    }
                                }
                            }
                            // Rows of type "Q" are written whether or not they have a parent. They
                            // are not filled, so they keep the default background.
                            if (rowType == "Q" && showNcRecord)
                            {
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    if (col.ColumnName.StartsWith("SC_"))
                                    {
                                        var conformity = "";
                                        // The blank test runs on the text form, so a DBNull value
                                        // counts as blank and its cell stays empty.
                                        if (rowLeft[col.ColumnName].ToString() != "")
                                        {
                                            // A value of 1 shows as "C"; any other number shows as
                                            // "NC" in red; a blank cell stays empty. Text that is
                                            // not numeric makes Convert.ToInt16 throw.
                                            conformity = (Convert.ToInt16(rowLeft[col.ColumnName]) == 1) ? "C" : "NC";
                                        }
                                        if (conformity == "NC")
                                        {
                                            // Only NC cells get their own red font; C and blank
                                            // cells keep whatever font the row already has.
                                            using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                            {
                                                rowData.Value = conformity;
                                                rowData.Style.Font.Color.SetColor(System.Drawing.Color.Red);
                                            }
                                        }
                                        else
                                        {
                                            using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                            {
                                                rowData.Value = conformity;
                                            }
                                        }
                                        col4 = col4 + 1;

                                    }
                                }
                            }
                            // row3 advances for every data row, so a row that matches none of the
                            // three cases leaves a blank line in the sheet.
                            row3 = row3 + 1;
                        }
                        // The three header rows get a light grey fill after the data is written.
                        // This overrides any fill set on rows 1 to 3.
                        sheet.Row(1).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(2).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(1).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        sheet.Row(2).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        sheet.Row(3).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        // Columns are auto-fitted across the used range. Headers are always
                        // written, so Dimension is set.
                        sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                        string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                        string filePath = Path.GetTempPath() + excelFileName;
                        byte[] bin = package.GetAsByteArray();
                        File.WriteAllBytes(filePath, bin);
                        return filePath;
                    }
                }
                // Reached when the table is null or has three rows or fewer. No file is written,
                // and the caller receives an empty string instead of a path.
                return "";
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportNonConformitiesReport");
            }
        }

        /// <summary>
        /// Copies every column as a string, with headers translated under "lbl_ImpC" + column name
        /// and the name as fallback.
        /// </summary>
        public string ExportChecklist(DataTable dt)
        {
            try
            {
                DataTable dtData = new DataTable();
                foreach (DataColumn column in dt.Columns)
                {
                    dtData.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                }
                DataRow dr = dtData.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_ImpC" + column.ColumnName, column.ColumnName);
                }
                dtData.Rows.Add(dr);
                // Zero rows still give a file that holds only the translated header row.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        dr = dtData.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            // Nothing is filtered here: hdn_ columns, if present, are copied and
                            // shown like any other column.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                        }
                        dtData.Rows.Add(dr);
                    }
                }
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Export Checklist", dtData);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportChecklist");
            }
        }

        /// <summary>
        /// Same layout as the checklist export, with headers looked up under "lbl_EXPCONT" + column
        /// name.
        /// </summary>
        public string ExportContracts(DataTable dt)
        {
            try
            {
                DataTable dtData = new DataTable();
                foreach (DataColumn column in dt.Columns)
                {
                    dtData.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                }
                DataRow dr = dtData.NewRow();
                foreach (DataColumn column in dt.Columns)
                {
                    dr[dr.Table.Columns[column.ColumnName].Ordinal] = Translation.GetString("lbl_EXPCONT" + column.ColumnName, column.ColumnName);
                }
                dtData.Rows.Add(dr);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        dr = dtData.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            // As in the checklist export, every column is copied, hdn_ ones
                            // included, under a header looked up per column name.
                            dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                        }
                        dtData.Rows.Add(dr);
                    }
                }
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Export Contracts", dtData);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportContracts");
            }
        }

        /// <summary>
        /// Writes the table as passed, under a header row of its column names, with no translation
        /// and no column filtering.
        /// </summary>
        public string ExportEntityRegistration(DataTable dt)
        {
            try
            {
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTable("Export Contracts", dt, true);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportEntityRegistration");
            }
        }

        /// <summary>
        /// Three blocks sit side by side: service provider in columns 1 to 4, manager contract in 6
        /// to 11 and inspector in 13 to 16. Columns 5 and 12 are left as gaps. Each block has a
        /// three-row header, and its data starts at row 4.
        /// </summary>
        public string GenerateTop10ScoreReport(DataTable SrcProvider, DataTable ManagerContract, DataTable Inspector, Dictionary<string, string> translations)
        {
            try
            {
                ExcelPackage package = new ExcelPackage();

                // Add Metadata
                package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";

                // Add Sheet
                var sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);

                System.Drawing.Color whitebg = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                System.Drawing.Color greybg = System.Drawing.ColorTranslator.FromHtml("#e3e3e3");
                System.Drawing.Color redbg = System.Drawing.ColorTranslator.FromHtml("#e3e3e3");

                // Header Column 1
                using (ExcelRange headerCellBOne = sheet.Cells[1, 1, 1, 4])
                {
                    headerCellBOne.Merge = true;
                    headerCellBOne.Style.Font.Bold = true;
                    headerCellBOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBOne.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    // Every header key used in this method must be in translations. A missing key
                    // throws KeyNotFoundException, which the catch wraps, and no file is written.
                    headerCellBOne.Value = translations["ServiceProvider"];       //"SERVICE PROVIDER";
                }
                // The Name header is merged down rows 2 and 3 of column 1. That leaves columns 2
                // to 4 for the Replies heading in row 2 and its three sub-headers in row 3.
                using (ExcelRange headerCellBTwo = sheet.Cells[2, 1, 3, 1])
                {
                    headerCellBTwo.Merge = true;
                    headerCellBTwo.Style.Font.Bold = true;
                    headerCellBTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBTwo.AutoFitColumns();
                    headerCellBTwo.Value = translations["Name"];                        //"NAME";
                }

                using (ExcelRange headerCellBOneSub = sheet.Cells[2, 2, 2, 4])
                {
                    headerCellBOneSub.Merge = true;
                    headerCellBOneSub.Style.Font.Bold = true;
                    headerCellBOneSub.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBOneSub.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBOneSub.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBOneSub.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBOneSub.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBOneSub.Value = translations["Replies"];                //"REPLIES";
                }
                using (ExcelRange headerCellBTwoSub = sheet.Cells[3, 2, 3, 2])
                {
                    headerCellBTwoSub.Merge = true;
                    headerCellBTwoSub.Style.Font.Bold = true;
                    headerCellBTwoSub.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBTwoSub.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBTwoSub.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBTwoSub.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBTwoSub.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBTwoSub.Value = translations["Rpt_C"];                       //"Com C";
                }
                using (ExcelRange headerCellBThreeSub = sheet.Cells[3, 3, 3, 3])
                {
                    headerCellBThreeSub.Merge = true;
                    headerCellBThreeSub.Style.Font.Bold = true;
                    headerCellBThreeSub.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBThreeSub.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBThreeSub.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBThreeSub.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBThreeSub.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBThreeSub.Value = translations["Rpt_NC"];                    //"Com NC";
                }
                using (ExcelRange headerCellBFourSub = sheet.Cells[3, 4, 3, 4])
                {
                    headerCellBFourSub.Merge = true;
                    headerCellBFourSub.Style.Font.Bold = true;
                    headerCellBFourSub.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBFourSub.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBFourSub.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBFourSub.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBFourSub.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBFourSub.Value = translations["Rpt_Per"];                   //"%";
                }

                // The manager block spans columns 6 to 11: Name, three reply columns, then a
                // two-column non-conformity group for the closed count and its percentage.
                using (ExcelRange headerCellBMOne = sheet.Cells[1, 6, 1, 11])
                {
                    headerCellBMOne.Merge = true;
                    headerCellBMOne.Style.Font.Bold = true;
                    headerCellBMOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBMOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBMOne.Style.Fill.BackgroundColor.SetColor(redbg);
                    headerCellBMOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBMOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBMOne.Value = translations["ManagerContract"];             //"MANAGER CONTRACT";
                }
                using (ExcelRange headerCellBMTwo = sheet.Cells[2, 6, 3, 6])
                {
                    headerCellBMTwo.Merge = true;
                    headerCellBMTwo.Style.Font.Bold = true;
                    headerCellBMTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellBMTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellBMTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellBMTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellBMTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellBMTwo.AutoFitColumns();
                    headerCellBMTwo.Value = translations["Name"];                        //"NAME";
                }

                using (ExcelRange headerCellMMOne = sheet.Cells[2, 7, 2, 9])
                {
                    headerCellMMOne.Merge = true;
                    headerCellMMOne.Style.Font.Bold = true;
                    headerCellMMOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMMOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMMOne.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMMOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMMOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMMOne.Value = translations["Replies"];                      //"REPLIES";
                }
                using (ExcelRange headerCellMMTwo = sheet.Cells[3, 7, 3, 7])
                {
                    headerCellMMTwo.Merge = true;
                    headerCellMMTwo.Style.Font.Bold = true;
                    headerCellMMTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMMTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMMTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMMTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMMTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMMTwo.Value = translations["Rpt_C"];                       //"Com C";
                }
                using (ExcelRange headerCellMThree = sheet.Cells[3, 8, 3, 8])
                {
                    headerCellMThree.Merge = true;
                    headerCellMThree.Style.Font.Bold = true;
                    headerCellMThree.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMThree.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMThree.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMThree.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMThree.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMThree.Value = translations["Rpt_NC"];                    //"Com NC";
                }
                using (ExcelRange headerCellMFour = sheet.Cells[3, 9, 3, 9])
                {
                    headerCellMFour.Merge = true;
                    headerCellMFour.Style.Font.Bold = true;
                    headerCellMFour.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMFour.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMFour.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMFour.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMFour.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMFour.Value = translations["Rpt_Per"];                   //"%";
                }

                using (ExcelRange headerCellMFMOne = sheet.Cells[2, 10, 2, 11])
                {
                    headerCellMFMOne.Merge = true;
                    headerCellMFMOne.Style.Font.Bold = true;
                    headerCellMFMOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMFMOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMFMOne.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMFMOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMFMOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMFMOne.AutoFitColumns();
                    headerCellMFMOne.Value = translations["NonConformance"];           //"NON CONFORMITIES";
                }
                using (ExcelRange headerCellMFMTwo = sheet.Cells[3, 10, 3, 10])
                {
                    headerCellMFMTwo.Merge = true;
                    headerCellMFMTwo.Style.Font.Bold = true;
                    headerCellMFMTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMFMTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMFMTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMFMTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMFMTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMFMTwo.Value = translations["Fechadas"];               //"CLOSED";
                }
                using (ExcelRange headerCellMFMThree = sheet.Cells[3, 11, 3, 11])
                {
                    headerCellMFMThree.Merge = true;
                    headerCellMFMThree.Style.Font.Bold = true;
                    headerCellMFMThree.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellMFMThree.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellMFMThree.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellMFMThree.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellMFMThree.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellMFMThree.Value = translations["Rpt_Per"];                  //"%";
                }

                // The inspector block repeats the service-provider layout, shifted to columns 13
                // to 16.
                using (ExcelRange headerCellEMOne = sheet.Cells[1, 13, 1, 16])
                {
                    headerCellEMOne.Merge = true;
                    headerCellEMOne.Style.Font.Bold = true;
                    headerCellEMOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEMOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEMOne.Style.Fill.BackgroundColor.SetColor(redbg);
                    headerCellEMOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEMOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEMOne.Value = translations["Inspector"];
                }
                using (ExcelRange headerCellEMTwo = sheet.Cells[2, 13, 3, 13])
                {
                    headerCellEMTwo.Merge = true;
                    headerCellEMTwo.Style.Font.Bold = true;
                    headerCellEMTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEMTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEMTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellEMTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEMTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEMTwo.AutoFitColumns();
                    headerCellEMTwo.Value = translations["Name"];                                //"NAME";
                }

                using (ExcelRange headerCellEMOne = sheet.Cells[2, 14, 2, 16])
                {
                    headerCellEMOne.Merge = true;
                    headerCellEMOne.Style.Font.Bold = true;
                    headerCellEMOne.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEMOne.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEMOne.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellEMOne.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEMOne.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEMOne.Value = translations["Replies"];                      //"REPLIES";
                }
                using (ExcelRange headerCellEMTwo = sheet.Cells[3, 14, 3, 14])
                {
                    headerCellEMTwo.Merge = true;
                    headerCellEMTwo.Style.Font.Bold = true;
                    headerCellEMTwo.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEMTwo.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEMTwo.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellEMTwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEMTwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEMTwo.Value = translations["Rpt_C"];                           //"Com C";
                }
                using (ExcelRange headerCellEThree = sheet.Cells[3, 15, 3, 15])
                {
                    headerCellEThree.Merge = true;
                    headerCellEThree.Style.Font.Bold = true;
                    headerCellEThree.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEThree.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEThree.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellEThree.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEThree.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEThree.Value = translations["Rpt_NC"];                        //"Com NC";
                }
                using (ExcelRange headerCellEFour = sheet.Cells[3, 16, 3, 16])
                {
                    headerCellEFour.Merge = true;
                    headerCellEFour.Style.Font.Bold = true;
                    headerCellEFour.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                    headerCellEFour.Style.Fill.PatternType = ExcelFillStyle.Solid;
                    headerCellEFour.Style.Fill.BackgroundColor.SetColor(greybg);
                    headerCellEFour.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                    headerCellEFour.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    headerCellEFour.Value = translations["Rpt_Per"];                      //"%";
                }

                // Report Details
                int row = 4;
                // Data values are read by position: the first four columns of each source table go
                // under Name, C, NC and %.
                foreach (DataRow rowBOne in SrcProvider.Rows)
                {
                    // Borders are drawn cell by cell, so only rows that hold data are boxed, and
                    // each block's borders end at its own last row.
                    using (ExcelRange rowData = sheet.Cells[row, 1])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        // Every value is written as ToString text, so DBNull gives an empty string
                        // and numbers are stored as text.
                        rowData.Value = rowBOne[0].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 2])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBOne[1].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 3])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBOne[2].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 4])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBOne[3].ToString();
                    }

                    row = row + 1;
                }
               
                // Row is reset so each block starts at row 4 on its own. Blocks of different
                // lengths leave the shorter ones ending early.
                row = 4;
                // ManagerContract rows need at least seven columns, since indexes 0 to 3, 5 and 6
                // are read. Fewer columns make the index throw IndexOutOfRangeException.
                foreach (DataRow rowBTwo in ManagerContract.Rows)
                {
                    using (ExcelRange rowData = sheet.Cells[row, 6])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[0].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 7])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[1].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 8])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[2].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 9])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[3].ToString();
                    }
                    // Closed count and percentage come from source columns 5 and 6. Column 4 of
                    // ManagerContract is not written, so the source must keep that column order.
                    using (ExcelRange rowData = sheet.Cells[row, 10])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[5].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 11])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBTwo[6].ToString();
                    }
                    row = row + 1;
                }

                row = 4;
                // Inspector rows, like service-provider rows, need at least four columns; fewer
                // make the index throw IndexOutOfRangeException.
                foreach (DataRow rowBThree in Inspector.Rows)
                {
                    using (ExcelRange rowData = sheet.Cells[row, 13])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBThree[0].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 14])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBThree[1].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 15])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBThree[2].ToString();
                    }
                    using (ExcelRange rowData = sheet.Cells[row, 16])
                    {
                        rowData.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        rowData.Value = rowBThree[3].ToString();
                    }
                    row = row + 1;
                }
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                string filePath = Path.GetTempPath() + excelFileName;
                byte[] bin = package.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateTop10ScoreReport");
            }
        }

        /// <summary>
        /// Loads the chart points into a styled table at A1, replaces the two header texts with
        /// translated labels and turns on a totals row that sums the second column. Errors are
        /// rethrown without wrapping.
        /// </summary>
        public string ExportDashboardChartData(List<ChartData> chartData, Dictionary<string, string> translations)
        {
            try
            {
                // The package is disposed at the end of the block, after the file has been
                // written.
                using (ExcelPackage package = new ExcelPackage())
                {
                    package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";
                    // Add Sheet
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);
                    // Loading with a table style creates a table with a header row, so the
                    // workbook's first table is this one. The A1 and B1 header texts are replaced
                    // after the load with translated labels.
                    sheet.Cells["A1"].LoadFromCollection(chartData, true, OfficeOpenXml.Table.TableStyles.Medium1);
                    sheet.Cells["A1"].Value = translations["GroupBy"];
                    sheet.Cells["B1"].Value = translations["PedidosCount"];
                    // Tables[0] is the table that LoadFromCollection has just created, since the
                    // new sheet has no other table.
                    var table = sheet.Tables[0];
                    table.ShowTotal = true;
                    table.ShowFilter = false;
                    // The totals row shows a translated label in the first column and a sum of the
                    // second. ChartData must therefore expose two public properties, the second
                    // numeric.
                    table.Columns[0].TotalsRowLabel = translations["TotalPedidos"];
                    // The totals row sums the second column, the one headed by the translated
                    // count label.
                    table.Columns[1].TotalsRowFunction = OfficeOpenXml.Table.RowFunctions.Sum;
                    sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                    string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                    string filePath = Path.GetTempPath() + excelFileName;
                    byte[] bin = package.GetAsByteArray();
                    File.WriteAllBytes(filePath, bin);
                    return filePath;
                }
            }
            catch (Exception ex)
            {
                // Errors leave unwrapped, unlike most exports in this class, which wrap them in
                // PIException.
                throw ex;
            }
        }

        /// <summary>
        /// Loads a table into a styled sheet at A1 with no totals row or filter buttons, after
        /// removing hdn_ columns from the caller's own table. After the call, the caller's table no
        /// longer has those columns.
        /// </summary>
        public string ExportObjectResult(DataTable ObjectResult, Dictionary<string, string> translations)
        {
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    //remove columns that start with "hdn_"
                    foreach (DataColumn dc in ObjectResult.Columns.Cast<DataColumn>().ToList())
                    {
                        // The columns were first copied into a list, so removing them from the
                        // collection does not disturb the loop. A column that a constraint or
                        // expression depends on cannot be removed, and Remove then throws
                        // ArgumentException.
                        if (dc.ColumnName.StartsWith("hdn_"))
                            ObjectResult.Columns.Remove(dc.ColumnName);
                    }
                    package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";
                    // Add Sheet
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);
                    // The table is created at A1 with a header row taken from the column names.
                    // Tables[0] is that table.
                    sheet.Cells["A1"].LoadFromDataTable(ObjectResult, true, OfficeOpenXml.Table.TableStyles.Medium1);
                    var table = sheet.Tables[0];
                    // No totals row and no filter buttons here, whereas the dashboard export shows
                    // a totals row.
                    table.ShowTotal = false;
                    table.ShowFilter = false;
                    sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                    string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                    string filePath = Path.GetTempPath() + excelFileName;
                    byte[] bin = package.GetAsByteArray();
                    File.WriteAllBytes(filePath, bin);
                    return filePath;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes three merged title bands in row 1 and loads four small tables of Field and value
        /// pairs from row 2. It then turns off their headers, filters and totals and hides row 2.
        /// Which block an item lands in depends only on its position in lstChart.
        /// </summary>
        public string ExportGARLALINComercial(List<GARLALINChart> lstChart, Dictionary<string, string> translations)
        {
            try
            {
                using (ExcelPackage package = new ExcelPackage())
                {
                    package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";
                    // Add Sheet
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);
                    // The bands cover columns 1 to 5, 7 to 8 and 10 to 11; columns 6 and 9 stay
                    // empty between them.
                    using (ExcelRange headerCell = sheet.Cells[1, 1, 1, 5])
                    {
                        headerCell.Merge = true;
                        headerCell.Style.Font.Bold = true;
                        headerCell.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        headerCell.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        headerCell.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                        headerCell.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        headerCell.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerCell.Value = "NÃO CONFORMIDADES";
                    }

                    using (ExcelRange headerCell2 = sheet.Cells[1, 7, 1, 8])
                    {
                        headerCell2.Merge = true;
                        headerCell2.Style.Font.Bold = true;
                        headerCell2.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        headerCell2.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        headerCell2.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                        headerCell2.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        headerCell2.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerCell2.Value = "Pontuação das Não Conformidades";
                    }

                    using (ExcelRange headerCell3 = sheet.Cells[1, 10, 1, 11])
                    {
                        headerCell3.Merge = true;
                        headerCell3.Style.Font.Bold = true;
                        headerCell3.Style.Border.BorderAround(ExcelBorderStyle.Thin, Color.Black);
                        headerCell3.Style.Fill.PatternType = ExcelFillStyle.Solid;
                        headerCell3.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
                        headerCell3.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                        headerCell3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                        headerCell3.Value = "RACIOS DE NÃO CONFORMIDADES";
                    }

                    //add values to each block
                    var lstFirstGrp = new List<GARLALINChart>();
                    // Needs at least 12 items, split 2, 3, 2 and 5 across blocks at A2, D2, G2 and
                    // J2. A shorter list throws ArgumentOutOfRangeException.
                    lstFirstGrp.Add(new GARLALINChart() { Field = lstChart[0].Field, value = lstChart[0].value });
                    lstFirstGrp.Add(new GARLALINChart() { Field = lstChart[1].Field, value = lstChart[1].value });

                    // Each load creates a new table, so the four tables become Tables[0] to
                    // Tables[3] in load order, which the edits below rely on.
                    sheet.Cells["A2"].LoadFromCollection(lstFirstGrp, true, OfficeOpenXml.Table.TableStyles.Medium1);

                    var lstTable2 = new List<GARLALINChart>();
                    // Items 2 to 4 of lstChart form the block at D2.
                    lstTable2.Add(new GARLALINChart() { Field = lstChart[2].Field, value = lstChart[2].value });
                    lstTable2.Add(new GARLALINChart() { Field = lstChart[3].Field, value = lstChart[3].value });
                    lstTable2.Add(new GARLALINChart() { Field = lstChart[4].Field, value = lstChart[4].value });

                    sheet.Cells["D2"].LoadFromCollection(lstTable2, true, OfficeOpenXml.Table.TableStyles.Medium1);

                    var lstTable3 = new List<GARLALINChart>();
                    // Items 5 and 6 of lstChart form the block at G2.
                    lstTable3.Add(new GARLALINChart() { Field = lstChart[5].Field, value = lstChart[5].value });
                    lstTable3.Add(new GARLALINChart() { Field = lstChart[6].Field, value = lstChart[6].value });
                    sheet.Cells["G2"].LoadFromCollection(lstTable3, true, OfficeOpenXml.Table.TableStyles.Medium1);

                    var lstTable4 = new List<GARLALINChart>();
                    // Items 7 to 11 form the block at J2. Items past index 11 are not exported.
                    lstTable4.Add(new GARLALINChart() { Field = lstChart[7].Field, value = lstChart[7].value });
                    lstTable4.Add(new GARLALINChart() { Field = lstChart[8].Field, value = lstChart[8].value });
                    lstTable4.Add(new GARLALINChart() { Field = lstChart[9].Field, value = lstChart[9].value });
                    lstTable4.Add(new GARLALINChart() { Field = lstChart[10].Field, value = lstChart[10].value });
                    lstTable4.Add(new GARLALINChart() { Field = lstChart[11].Field, value = lstChart[11].value });

                    sheet.Cells["J2"].LoadFromCollection(lstTable4, true, OfficeOpenXml.Table.TableStyles.Medium1);

                    // edit tables
                    var table = sheet.Tables[0];
                    // The same three switches are applied to each of the four tables in turn.
                    table.ShowTotal = false;
                    table.ShowHeader = false;
                    table.ShowFilter = false;

                    var table1 = sheet.Tables[1];
                    table1.ShowTotal = false;
                    table1.ShowHeader = false;
                    table1.ShowFilter = false;

                    var table2 = sheet.Tables[2];
                    table2.ShowTotal = false;
                    table2.ShowHeader = false;
                    table2.ShowFilter = false;

                    var table3 = sheet.Tables[3];
                    table3.ShowTotal = false;
                    table3.ShowHeader = false;
                    table3.ShowFilter = false;

                    //Hide row
                    sheet.Row(2).Hidden = true;

                    sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                    string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                    string filePath = Path.GetTempPath() + excelFileName;
                    byte[] bin = package.GetAsByteArray();
                    File.WriteAllBytes(filePath, bin);
                    return filePath;
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown unwrapped.
                throw ex;
            }           
        }

        /// <summary>
        /// Per-object variant of the conformity matrix. _ES_ columns, from column 4 on, are grouped
        /// under rotated top headers. P_ES_ columns give each group's percentage in row 2, and row
        /// 3 labels every _ES_ column. Unlike ExportNonConformitiesReport, the fixed headers are
        /// translated, ShowNCRecords comes from the caller, and errors are rethrown unwrapped.
        /// </summary>
        public string ExportNonConformitiesObject(DataTable dt, bool ShowNCRecords, Dictionary<string, string> translations)
        {
            try
            {
                // Same row layout as the non-conformity report: rows 0 to 2 are headers, and only
                // hdn_Order 3 rows become data. Three rows or fewer returns an empty string.
                if (dt?.Rows.Count > 3)
                {
                    // The colour key is read only after the row-count check passes, so a short
                    // table returns an empty string without touching translations.
                    Color qsfontColor = ColorTranslator.FromHtml(translations["questionbg"]);
                    List<string> rowTypes = new List<string>();
                    // Here source row 1 supplies percentages, not categories: it feeds the overall
                    // and group percentages, while source row 2 gives the labels of sheet row 3.
                    var headerrow = dt.Rows[0];
                    var categoryRow = dt.Rows[1];
                    var headerrow1 = dt.Rows[2];
                    // hdn_Order must be an int column with at least one value of 3, or Field or
                    // CopyToDataTable throws.
                    var dataTableleft = dt.AsEnumerable().Where(r => r.Field<int>("hdn_Order") == 3).CopyToDataTable();
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Every column whose name contains "_ES_" counts toward its top group.
                        // This includes the P_ES_ columns, so each group's span covers its P_ES_
                        // column as well.
                        if (col.ColumnName.Contains("_ES_"))
                            rowTypes.Add(headerrow[col.ColumnName].ToString());
                    }

                    List<Object> myList = new List<Object>();
                    if (rowTypes.Count > 0)
                    {
                        var chartData = rowTypes.GroupBy(g => g)
                            .Select(s => new { columnName = s.Key, Count = s.Count() })
                            .ToList();
                        myList = chartData.ToList<object>();
                    }

                    // The package is disposed when the block ends, after the file has been
                    // written.
                    using (ExcelPackage package = new ExcelPackage())
                    {
                        package.Workbook.Properties.Company = "WELMERIA Information System India Pvt. Ltd.,";
                        // Add Sheet
                        ExcelWorksheet sheet = package.Workbook.Worksheets.Add(translations["SheetName"]);
                        // Header Column 1
                        using (ExcelRange headerCelltop1 = sheet.Cells[1, 1, 3, 1])
                        {
                            headerCelltop1.Merge = true;
                            headerCelltop1.Style.Font.Bold = true;
                            headerCelltop1.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                            headerCelltop1.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                            // Description, Crítico and OverallPercentage are read from
                            // translations, so all three keys must be present.
                            headerCelltop1.Value = translations["Description"];
                        }
                        using (ExcelRange headerCelltop2 = sheet.Cells[1, 2, 3, 2])
                        {
                            headerCelltop2.Merge = true;
                            headerCelltop2.Style.Font.Bold = true;
                            headerCelltop2.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                            headerCelltop2.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                            headerCelltop2.Style.TextRotation = 90;
                            headerCelltop2.Value = translations["Crítico"];
                        }
                        // Column 3 holds its title only in row 1 here; rows 2 and 3 of that column
                        // are merged below for the overall percentage.
                        using (ExcelRange headerCelltop3 = sheet.Cells[1, 3, 1, 3])
                        {
                            headerCelltop3.Merge = true;
                            headerCelltop3.Style.Font.Bold = true;
                            headerCelltop3.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                            headerCelltop3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                            headerCelltop3.Style.TextRotation = 90;
                            headerCelltop3.Value = translations["OverallPercentage"];
                        }
                        if (myList != null)
                        {
                            int row = 4;
                            int headerCellCount = 0;
                            //Data
                            foreach (var bm in myList)
                            {
                                // End column = count + start - 1. A group of 4 starting at column
                                // 4 ends at column 7, and the next group begins at 8.
                                headerCellCount = Convert.ToInt16(bm.GetType().GetProperty("Count").GetValue(bm, null)) + row - 1;

                                // Group headers are merged across row 1 and rotated 90 degrees.
                                // Row 1 is later set to a height of 100 so the text fits.
                                using (ExcelRange headerCellstop = sheet.Cells[1, row, 1, headerCellCount])
                                {
                                    headerCellstop.Merge = true;
                                    headerCellstop.Style.Font.Bold = true;
                                    headerCellstop.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCellstop.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCellstop.Style.TextRotation = 90;
                                    headerCellstop.Value = bm.GetType().GetProperty("columnName").GetValue(bm, null);
                                }
                                row = headerCellCount + 1;
                            }
                        } 
                        // Only the lbl_OverallPercentage column takes this branch. Without such a
                        // column, rows 2 and 3 of column 3 stay empty.
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName.Contains("lbl_OverallPercentage"))
                            { 
                                // The overall-percentage header reads from row 1 of the source
                                // here, while the other report reads it from row 2. A blank value
                                // shows as a bare "%".
                                if (string.IsNullOrEmpty(categoryRow[col.ColumnName].ToString().Trim()))
                                {
                                    using (ExcelRange headerCelltop3 = sheet.Cells[2, 3, 3, 3])
                                    {
                                        headerCelltop3.Merge = true;
                                        headerCelltop3.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCelltop3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCelltop3.Style.Font.Bold = true;
                                        headerCelltop3.Value = "%";
                                    }
                                }
                                else
                                {
                                    using (ExcelRange headerCelltop3 = sheet.Cells[2, 3, 3, 3])
                                    {
                                        headerCelltop3.Merge = true;
                                        headerCelltop3.Style.Font.Bold = true;
                                        headerCelltop3.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCelltop3.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCelltop3.Value = categoryRow[col.ColumnName].ToString() + " %";
                                    }
                                }
                            }
                        }
                        // Report Header Row 2
                        int colPercent = 4;
                        // colPercent advances by whole groups. P_ES_ columns must therefore appear
                        // in the same order in which their groups first appear in the header row,
                        // with one P_ES_ column per group.
                        int colPercentEnd = 0;
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName.StartsWith("P_ES_"))
                            {
                                // storename is the group's top-header text from source row 0. It
                                // is used to find how many columns the group spans.
                                string storename = headerrow[col.ColumnName].ToString();
                                // Looks up the group by its top-header text. P_ES_ names also
                                // contain "_ES_", so this header was counted above and the lookup
                                // always finds a group.
                                object group = myList.FirstOrDefault(x => (string)x.GetType().GetProperty("columnName").GetValue(x, null) == storename);
                                int groupCount = Convert.ToInt16(group.GetType().GetProperty("Count").GetValue(group, null));
                                // With colPercent 4 and a group of 3, the merge covers columns 4
                                // to 6, and the next group begins at column 7.
                                colPercentEnd = colPercent + groupCount - 1;
                                // A blank group percentage prints "0%"; a filled one prints the
                                // value plus " %".
                                if (string.IsNullOrEmpty(categoryRow[col.ColumnName].ToString().Trim()))
                                {
                                    using (ExcelRange headerCellPercent = sheet.Cells[2, colPercent, 2, colPercentEnd])
                                    {
                                        headerCellPercent.Merge = true;
                                        headerCellPercent.Style.Font.Bold = true;
                                        headerCellPercent.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCellPercent.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCellPercent.Value = "0%";
                                    }
                                }
                                else
                                {
                                    using (ExcelRange headerCellPercent = sheet.Cells[2, colPercent, 2, colPercentEnd])
                                    {
                                        headerCellPercent.Merge = true;
                                        headerCellPercent.Style.Font.Bold = true;
                                        headerCellPercent.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                        headerCellPercent.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                        headerCellPercent.Value = categoryRow[col.ColumnName].ToString() + " %";
                                    }
                                }
                                colPercent = colPercent + groupCount;
                            }
                        }
                        // Report Header Row 3
                        int colheaderOne = 4;
                        // Row 3 gets one label per _ES_ column, read from source row 2 and placed
                        // from column 4 on, so the labels line up under the group spans above.
                        foreach (DataColumn col in dt.Columns)
                        {
                            if (col.ColumnName.Contains("_ES_"))
                            {
                                using (ExcelRange headerCelllasttwo = sheet.Cells[3, colheaderOne, 3, colheaderOne])
                                {
                                    headerCelllasttwo.Style.Font.Bold = true;
                                    headerCelllasttwo.Style.VerticalAlignment = ExcelVerticalAlignment.Center;
                                    headerCelllasttwo.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                                    headerCelllasttwo.Value = headerrow1[col.ColumnName].ToString();
                                }
                                colheaderOne = colheaderOne + 1;
                            }
                        }
                        // Report Details
                        int row3 = 4;
                        foreach (DataRow rowLeft in dataTableleft.Rows)
                        {
                            bool isDblSingOrSubSql = rowLeft["hdn_ParentId"] != null && rowLeft["hdn_ParentId"].ToString() != "" ? false : true;
                            string rowType = rowLeft["hdn_Type"].ToString();
                            string colleft1 = rowLeft["Description"].ToString();
                            string colleft2 = rowLeft["Critical"].ToString();
                            string colleft3 = rowLeft["lbl_OverallPercentage"].ToString().Trim();
                            bool showNcRecord = true;
                            if (colleft3 != null && colleft3.Trim() != "")
                            {
                                // Here "%" is added without a space, so "80" becomes "80%", while
                                // _ES_ values on top-level rows get " %".
                                colleft3 =  colleft3 + "%";
                            }
                            else
                            {
                                colleft3 = "0%";
                            }

                            if (ShowNCRecords && string.IsNullOrEmpty(colleft3))
                            {
                                showNcRecord = false;
                            }

                            if (isDblSingOrSubSql && showNcRecord)
                            {
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    if (col.ColumnName.Contains("_ES_"))
                                    {
                                        // Top-level rows write text with " %" added, so "60" shows
                                        // as "60 %" and the cell holds a string.
                                        string qs = rowLeft[col.ColumnName].ToString();
                                        // Top-level rows get " %" added to every non-blank _ES_
                                        // value; blank values stay blank.
                                        qs = qs != null && qs.Trim() != "" ? qs + " %" : qs;
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            rowData.Value = qs;
                                        }
                                        col4 = col4 + 1;

                                        // Fill and font are set on the whole row again for each
                                        // _ES_ column, and each repeat sets the same values.
                                        sheet.Row(row3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                                        sheet.Row(row3).Style.Fill.BackgroundColor.SetColor(qsfontColor);
                                        sheet.Row(row3).Style.Font.Color.SetColor(System.Drawing.Color.White);
                                    }
                                }
                            }
                            if (!isDblSingOrSubSql && rowType == "L" && showNcRecord)
                            {
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    if (col.ColumnName.Contains("_ES_"))
                                    {
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            // L rows write the raw cell value, so numbers keep
                                            // their type instead of becoming text.
                                            rowData.Value = rowLeft[col.ColumnName];
                                        }
                                        col4 = col4 + 1;
                                    }
                                }
                                // Child "L" rows are filled once after the loop, not once per
                                // column. The result is the same as for top-level rows.
                                sheet.Row(row3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                                sheet.Row(row3).Style.Fill.BackgroundColor.SetColor(qsfontColor);
                                sheet.Row(row3).Style.Font.Color.SetColor(System.Drawing.Color.White);
                            }
                            // A top-level row of type Q passes this test too, so its _ES_ cells
                            // are rewritten. P_ES_ values lose the space before "%" and blank ones
                            // become "0%", while other _ES_ values lose the " %" suffix and are
                            // written raw.
                            if (rowType == "Q" && showNcRecord)
                            {
                                using (ExcelRange rowData = sheet.Cells[row3, 1, row3, 1])
                                {
                                    rowData.Value = colleft1;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 2, row3, 2])
                                {
                                    rowData.Value = colleft2;
                                }
                                using (ExcelRange rowData = sheet.Cells[row3, 3, row3, 3])
                                {
                                    rowData.Value = colleft3;
                                }
                                int col4 = 4;
                                foreach (DataColumn col in dt.Columns)
                                {
                                    // P_ES_ must be tested before _ES_, since every P_ES_ name
                                    // also matches "_ES_". Percentages get "%", and a blank one
                                    // shows "0%". Other _ES_ values are copied raw.
                                    if (col.ColumnName.Contains("P_ES_"))
                                    {
                                        // A blank or DBNull percentage prints "0%"; any other
                                        // value gets "%" appended with no space.
                                        string cal = rowLeft[col.ColumnName].ToString();
                                        if (cal != null && cal.Trim() != "")
                                        {
                                            cal = cal + "%";
                                        }
                                        else
                                        {
                                            cal = "0%";
                                        }
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            rowData.Value = cal;
                                        }
                                        col4 = col4 + 1;
                                    }
                                    else if (col.ColumnName.Contains("_ES_"))
                                    {
                                        using (ExcelRange rowData = sheet.Cells[row3, col4, row3, col4])
                                        {
                                            // Other _ES_ values on Q rows are written raw, with no
                                            // mapping to C or NC as in the other matrix export.
                                            rowData.Value = rowLeft[col.ColumnName];
                                        }
                                        col4 = col4 + 1;
                                    }
                                }
                            }
                            row3 = row3 + 1;
                        }
                        // Height 100 leaves room for the rotated group names in row 1.
                        sheet.Row(1).Height = 100;
                        // Rows 1 to 3 are filled grey after the data is written, so this replaces
                        // any earlier fill on those rows.
                        sheet.Row(1).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(2).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(3).Style.Fill.PatternType = ExcelFillStyle.Solid;
                        sheet.Row(1).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        sheet.Row(2).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        sheet.Row(3).Style.Fill.BackgroundColor.SetColor(System.Drawing.Color.LightGray);
                        sheet.Cells[sheet.Dimension.Address].AutoFitColumns();
                        string excelFileNameOk = Guid.NewGuid().ToString() + ".xlsx";
                        string filePathok = Path.GetTempPath() + excelFileNameOk;
                        byte[] binok = package.GetAsByteArray();
                        File.WriteAllBytes(filePathok, binok);
                        return filePathok;
                    }
                }
                // A null table, or one with three rows or fewer, produces no file and an empty
                // string.
                return "";
            }
            catch (Exception ex)
            {
                // Errors are rethrown unwrapped.
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the overload above, there is no header row in the data. Titles come from the
        /// exporter's heading call, and the file path is built through GetPath.
        /// </summary>
        public string ExportInspectionReport(DataTable dt)
        {
            try
            {
                DataTable dtData = new DataTable();
                foreach (DataColumn column in dt.Columns)
                {
                    // hdn_ and LTE_ columns are dropped, as in the other overload.
                    if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                    {
                        dtData.Columns.Add(new DataColumn(column.ColumnName, typeof(string)));
                    }
                }
                // With zero source rows, dtData keeps its columns but has no rows at all, since
                // this overload adds no header row of its own.
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        DataRow dr = dtData.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (!column.ColumnName.Contains("hdn_") && !column.ColumnName.Contains("LTE_"))
                            {
                                // The DataRow indexer returns DBNull for a database null, so that
                                // value is copied as is.
                                if(row[column.ColumnName] != null)
                                dr[dr.Table.Columns[column.ColumnName].Ordinal] = row[column.ColumnName];
                                else
                                    dr[dr.Table.Columns[column.ColumnName].Ordinal] ="null";
                            }
                        }
                        // Each source row becomes exactly one output row, and no header row comes
                        // before them.
                        dtData.Rows.Add(dr);
                    }
                }
                //Export to excel
                ExcelPackage excel = new ExportExcel().ExportToExcelFromDataTableWithHeading("Data List", dtData, null);
                string excelFileName = Guid.NewGuid().ToString() + ".xlsx";
                // GetPath also records the temp folder in getPath before the file name is
                // appended.
                string filePath =  GetPath() + excelFileName;
                byte[] bin = excel.GetAsByteArray();
                File.WriteAllBytes(filePath, bin);
                return filePath;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "ExportInspectionReport");
            }
        }
    }
}
