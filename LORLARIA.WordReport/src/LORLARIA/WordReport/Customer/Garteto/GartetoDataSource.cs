/*
 * Plain data holders carrying a report's inputs (a DataSet, grouped image maps, string test
 * results and ReportData records), with no logic of their own.
 */
using System.Collections.Generic;
using System.Data;
using WELMERIA.Utilities;

namespace LORLARIA.WordReport.Customer.Garteto
{
    public class GartetoDataSource
    {
        /// <summary>
        /// Uncategorized DataSet
        /// </summary>
        public DataSet ReportDatasource { get; set; }

        public List<RepeatQuestions> ReportImages { get; set; }

        public Dictionary<string, string> TestResult { get; set; }

        public List<ReportData> ReportInspectionDatasource { get; set; }

    }

    public class RepeatQuestions
    {
        public string Descripton { get; set; }

        /// <summary>
        /// Second level of image grouping: each Categories entry pairs a description with its own
        /// string-to-string images map.
        /// </summary>
        public List<Categories> Categories { get; set; }

    }

    public class Categories
    {      
        public string Descripton { get; set; }

        public Dictionary<string, string> images { get; set; }
    }
}
