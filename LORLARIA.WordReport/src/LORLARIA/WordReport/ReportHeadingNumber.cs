namespace LORLARIA.WordReport
{
    /// <summary>
    /// Heading numbers of a report; each generator starts a new list of them per document.
    /// </summary>
    public class ReportHeadingNumber
    {
    }
}
