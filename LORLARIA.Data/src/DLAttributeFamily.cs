using LORLARIA.Entity;
using System.Linq;
namespace LORLARIA.Data
{
    public class DLAttributeFamily : Repository<ATTRIBUTESFAMILY>, IDLAttributeFamily
    {
        /// <summary>
        /// The client's family of the type in the vertical: the one with attributesFamilyId, or,
        /// when that is 0, the one not flagged IsDynamicUI, as GetAttributesDetails chooses it.
        /// Null when none matches. The language and object group choose no other family.
        /// </summary>
        public ATTRIBUTESFAMILY GetAttributeFamilySettings(int ClientID, long languageId, long VerticalID, string Type, long attributesFamilyId, int objectGroupID)
        {
            using (var covDataContext = new pidevEntities())
            {
                return covDataContext.ATTRIBUTESFAMILies.Where(a => a.ID_CLIENTBASIC == ClientID && a.ID_VERTICALS == VerticalID && a.TYPE == Type
                    && (a.ID == attributesFamilyId || ((a.IsDynamicUI == null || a.IsDynamicUI == false) && attributesFamilyId == 0))).FirstOrDefault();
            }
        }

        public long GetAttributefamilyID(int clientId, long verticalId, string Description)
        {
            using (var covDataContext = new pidevEntities())
            {
                // FirstOrDefault on a long yields 0 when no family matches all three values, so
                // callers must treat 0 as not found.
                return covDataContext.ATTRIBUTESFAMILies.Where(a => a.ATT_FAM_DESC_S == Description && a.ID_CLIENTBASIC == clientId && a.ID_VERTICALS == verticalId).Select(a => a.ID).FirstOrDefault();
            }
        }
    }
}
