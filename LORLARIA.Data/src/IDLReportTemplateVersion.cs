/*
 * Adds to the CH_tblRelatorioTemplateVersion repository a delete and two lookups keyed by a report
 * template id, plus insert and update that return a long.
 */
using CH.Business;
using LORLARIA.Entity;


namespace LORLARIA.Data
{
    public interface IDLReportTemplateVersion : IRepository<CH_tblRelatorioTemplateVersion>
    {
        bool DeleteReportTemplateVersion(int reportTemplateID);

        CH_tblRelatorioTemplateVersion GetClientReportTemplateVersionByID(int reportTemplateID);

        /// <summary>
        /// Returns the whole version entity, not only an id.
        /// </summary>
        CH_tblRelatorioTemplateVersion GetVersionIdByReportTemplateId(int reportTemplateID);

        long InsertData(CH_tblRelatorioTemplateVersion objTemplateVersion);

        long UpdateData(CH_tblRelatorioTemplateVersion objTemplateVersion);
    }
}
