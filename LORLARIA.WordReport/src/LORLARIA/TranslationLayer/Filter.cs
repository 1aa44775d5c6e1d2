namespace LORLARIA.TranslationLayer
{
    /// <summary>
    /// A filter of the report's translation-layer queries. RptGenerationCM declares a list of
    /// them that it leaves unset (null), so the class carries no members.
    /// </summary>
    public class Filter
    {
    }
}
