using System;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.TranslationLayer.DataLayer;

namespace LORLARIA.TranslationLayer.DataLayer
{
    /// <summary>
    /// Stores translation texts (the Translation table).
    /// </summary>
    public interface IDLTranslation
    {
        long AddData(int userId, int verticalId, int languageId, int clientId, string key, string value, bool isIPad, string uiType);
    }
}

namespace PI.TranslationLayer.DataLayer
{
    public class DLTranslation : IDLTranslation
    {
        /// <summary>
        /// Adds the text of a key for the vertical, language, client, device and UI type; a key
        /// that is there already keeps its text. Returns the row's id.
        /// </summary>
        public long AddData(int userId, int verticalId, int languageId, int clientId, string key, string value, bool isIPad, string uiType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var row = db.Translations.FirstOrDefault(a => a.Key == key && a.ID_Verticals == verticalId && a.ID_Languages == languageId
                    && a.ClientID == clientId && a.IsIPad == isIPad && a.UI_Type == uiType);
                if (row == null)
                {
                    row = new LORLARIA.Data.Translation
                    {
                        ID_Verticals = verticalId,
                        ID_Languages = languageId,
                        ClientID = clientId,
                        Key = key,
                        Value = value,
                        IsIPad = isIPad,
                        UI_Type = uiType,
                        CREATEDUSER = userId,
                        CREATIONDATE = DateTime.Now
                    };
                    db.Translations.Add(row);
                    db.SaveChanges();
                }
                return row.ID;
            }
        }
    }
}
