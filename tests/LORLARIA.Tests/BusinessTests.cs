using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;
using CH.Business;
using OfficeOpenXml;
using LORLARIA.Business;
using Xunit;

namespace LORLARIA.Tests
{
    public class BusinessTests
    {
        public class Row
        {
            public long ID { get; set; }
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void DataTableRowsBecomeObjectsByColumnName()
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(string));
            table.Rows.Add(7, "Lift", "3");
            table.Rows.Add(DBNull.Value, "Door", "x");

            var rows = table.DataTableToList<Row>();

            Assert.Equal(2, rows.Count);
            Assert.Equal(7L, rows[0].ID);
            Assert.Equal("Lift", rows[0].Name);
            Assert.Equal(3, rows[0].Count);
            // A cell that can't be converted keeps the property's default and the row is kept.
            Assert.Equal(0L, rows[1].ID);
            Assert.Equal("Door", rows[1].Name);
            Assert.Equal(0, rows[1].Count);
            Assert.Empty(((DataTable)null).DataTableToList<Row>());
        }

        [Fact]
        public void ChecklistExportWritesATranslatedHeaderRowAndEveryRowToExcel()
        {
            var table = new DataTable();
            table.Columns.Add("Question", typeof(string));
            table.Columns.Add("Weight", typeof(int));
            table.Rows.Add("Door closes", 2);
            table.Rows.Add("Alarm rings", 5);

            string path = new BLV3ExportExcel().ExportChecklist(table);
            try
            {
                using (var package = new ExcelPackage(new FileInfo(path)))
                {
                    var sheet = package.Workbook.Worksheets.First();
                    // Row 1 is the header row, which without a translation for a column holds the
                    // column's name; the rows follow it in order, and nothing else.
                    Assert.Equal(3, sheet.Dimension.End.Row);
                    Assert.Equal("Question", sheet.Cells[1, 1].Text);
                    Assert.Equal("Weight", sheet.Cells[1, 2].Text);
                    Assert.Equal("Door closes", sheet.Cells[2, 1].Text);
                    Assert.Equal("2", sheet.Cells[2, 2].Text);
                    Assert.Equal("Alarm rings", sheet.Cells[3, 1].Text);
                    Assert.Equal("5", sheet.Cells[3, 2].Text);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFailedDataCallReachesTheServiceCallerAsAFaultNamingTheMethod()
        {
            long count = 0;
            var fault = Assert.Throws<WebFaultException<ExceptionContainer>>(() => new BLBrand().GetAllBrandPaging(1, "", 0, 0, 10, "Description ASC", ref count));
            Assert.Equal("GetAllBrandPaging", fault.Detail.Method);
            Assert.False(string.IsNullOrEmpty(fault.Detail.Message));
            Assert.Equal(HttpStatusCode.InternalServerError, fault.StatusCode);
        }
    }
}
