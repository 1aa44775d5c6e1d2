/*
 * Checks the HTML drop-down an observation column makes from its list values: the selected option
 * for a given value, and an empty string for a column made with no values.
 */
using System.Collections.Generic;
using LORLARIA.Entity;
using Xunit;

namespace LORLARIA.Tests
{
    public class EntityTests
    {
        [Fact]
        public void ObservationColumnRendersItsValuesAsADropDown()
        {
            var column = new ObservationColumns { ColumnID = "c1", ListValues = new List<string> { "A", "B" } };
            // A blank option comes before the listed values, and ColumnID becomes the tag
            // attribute.
            Assert.Equal("<select style='width:120px !important' class='form-control' tag='c1'><option> </option><option>A</option><option>B</option></select>", column.ListHtml);
            Assert.Contains("<option selected>B</option>", column.ListHtmlSetValue("B"));
            Assert.Equal(string.Empty, new ObservationColumns().ListHtml);
        }
    }
}
