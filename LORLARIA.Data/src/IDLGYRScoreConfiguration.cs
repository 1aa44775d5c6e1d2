/*
 * Declares the repository over PI_DORBEBEXReportConfiguration with a read by id, a paged list, a
 * duplicate check, and insert and update calls. The paged list returns
 * PI_DORBEBEXScoreConfiguration, not the repository's own entity type.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLGYRScoreConfiguration:  IRepository<PI_DORBEBEXReportConfiguration>
    {
        PI_DORBEBEXReportConfiguration GetDORBEBEXScoreConfigurationbyID(long ID);

        /// <summary>
        /// RecordCount is passed by ref, so the caller's variable must be assigned before the call
        /// and can be overwritten by the implementation.
        /// </summary>
        List<LORLARIA.Entity.PI_DORBEBEXScoreConfiguration> GetAllDORBEBEXScoreConfigurationPaging(long businessVerticalId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);

        int CheckDuplicateRecords(long ID, int ScoreConfigurationType, int comparsionType, double? value1, double? value2);

        long InsertData(PI_DORBEBEXReportConfiguration objStatus);

        long UpdateData(PI_DORBEBEXReportConfiguration objStatus);
    }
}
