/*
 * Adds nothing to the report generator; defines a holder pairing an answer name with its count.
 */
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using Microsoft.Office.Interop.Word;

namespace LORLARIA.WordReport
{
public partial class RptGenerationDefault : AutoTableGeneration
{
}
public class ChartCalculation
{
    public string AnswerName { get; set; }
    /// <summary>
    /// The count is a string, so it must be parsed before any arithmetic.
    /// </summary>
    public string AnswerCount { get; set; }
}
}
