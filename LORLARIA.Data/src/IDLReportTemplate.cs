/*
 * Adds to the CH_tblRelatorioTemplate repository a client-scoped paged listing with a report type
 * filter, insert and update, lookup and delete by id, a duplicate check by description and a
 * default check.
 */
using LORLARIA.Entity;

using System.Collections.Generic;

namespace LORLARIA.Data
{
    public interface IDLReportTemplate : IRepository<CH_tblRelatorioTemplate>
    {
        List<ReportTemplate> GetAllClientReportTemplate(int clientId, string searchReportType, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(CH_tblRelatorioTemplate objReportTemplate);
        long UpdateData(CH_tblRelatorioTemplate objReportTemplate);
        CH_tblRelatorioTemplate GetClientReportTemplateByID(long ID);
        void DeleteClientReportTemplate(long ID);
        int CheckReportTemplateDuplicate(string Desc, long ID);
        /// <summary>
        /// checklistId is nullable, while the template type, id and product id must be given. The
        /// result is a bool.
        /// </summary>
        bool GetReportTemplateTypeDefault(string templateType, int id, int productId, int? checklistId);
    }
}
