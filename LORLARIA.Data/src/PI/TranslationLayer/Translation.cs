namespace PI.TranslationLayer
{
    /// <summary>
    /// The translation layer under the name that the files with "using PI.TranslationLayer;"
    /// call: the same lookups as LORLARIA.TranslationLayer.Translation.
    /// </summary>
    public class Translation : LORLARIA.TranslationLayer.Translation
    {
    }
}
