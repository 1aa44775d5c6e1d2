using System;
using System.Linq;
using LORLARIA.Data;

namespace LORLARIA.TranslationLayer
{
    /// <summary>
    /// Returns the text for a translation key in a vertical and language, read from the
    /// Translations table. A client's own text wins over the common one (no ClientID); where the
    /// key has no text, or the table cannot be read, the caller's default text comes back.
    /// </summary>
    public class Translation
    {
        /// <summary>
        /// The text for the key in the default vertical and language, for any client.
        /// </summary>
        public static string GetString(string key, string defaultValue)
        {
            return GetString(0, GetVerticalId(), GetLanguageId(), key, defaultValue);
        }

        /// <summary>
        /// The text for the key in the given vertical and language; a client id above zero
        /// prefers that client's own text.
        /// </summary>
        public static string GetString(long clientId, long verticalId, long languageId, string key, string defaultValue)
        {
            if (string.IsNullOrEmpty(key))
            {
                return defaultValue;
            }
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    var texts = context.Translations.Where(a => a.Key == key && a.ID_Verticals == verticalId && a.ID_Languages == languageId
                        && (a.ClientID == null || a.ClientID == clientId)).Select(a => new { a.ClientID, a.Value }).ToList();
                    var text = texts.OrderByDescending(a => a.ClientID.HasValue).FirstOrDefault();
                    return text != null && !string.IsNullOrEmpty(text.Value) ? text.Value : defaultValue;
                }
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The id of the default language (IsDefault), or 0 when none is marked.
        /// </summary>
        public static long GetLanguageId()
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    return context.Languages.Where(a => a.IsDefault).Select(a => a.ID).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The id of the default vertical (IsDefault), or 0 when none is marked.
        /// </summary>
        public static long GetVerticalId()
        {
            try
            {
                using (pidevEntities context = new pidevEntities())
                {
                    return context.Verticals.Where(a => a.IsDefault == true).Select(a => a.ID).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
