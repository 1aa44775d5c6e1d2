using System;
using System.Data;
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
    }
}
