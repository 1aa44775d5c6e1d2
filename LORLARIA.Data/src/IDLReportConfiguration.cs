/*
 * Adds to the PI_ClientReportsConfig repository a client-scoped paged listing, insert and update,
 * lookup and delete by id, two duplicate checks and a list of report formats.
 */
using LORLARIA.Entity;
using System.Collections.Generic;
namespace LORLARIA.Data
{
    public interface IDLReportConfiguration : IRepository<PI_ClientReportsConfig>
    {
        List<ReportConfiguration> GetAllClientReportConfig(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        long InsertData(PI_ClientReportsConfig objReportConfig);
        long UpdateData(PI_ClientReportsConfig objReportConfig);
        PI_ClientReportsConfig GetClientReportConfigByID(long ID);
        void DeleteClientReportConfig(long ID);
        int CheckDuplicateRecords(long ID, long reportFormatId, long? productId, long? checklistId, int clientId);
        List<ReportFormat> GetReportFormats();
        /// <summary>
        /// Its parameters match CheckDuplicateRecords without reportFormatId. productId and
        /// checklistId are nullable in both.
        /// </summary>
        int CheckDuplicateRecordsForDefault(long ID, long? productId, long? checklistId, int clientId);
    }
}
