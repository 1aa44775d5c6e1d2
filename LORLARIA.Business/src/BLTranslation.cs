using LORLARIA.Business;

namespace CH.Business
{
    /// <summary>
    /// Translated text for a key in the language, vertical and client of the current session.
    /// </summary>
    public static class BLTranslation
    {
        public static string GetString(string key, string defaultValue)
        {
            return BaseBusiness.GetTranslationString(key, defaultValue);
        }
    }
}
