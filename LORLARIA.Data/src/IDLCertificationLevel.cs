/*
 * Repository contract for certification levels. It covers lookup by id, a paged, sortable client
 * listing with a ref record count, insert and update, and an existence check on id, description
 * and client.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Collections.Generic;
using System.Data.Common;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLCertificationLevel : IRepository<PI_CertificationLevel>
    {
        PI_CertificationLevel GetCertificationLevelbyID(long ID);
        List<PI_CertificationLevel> GetAllCertificationLevelPaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        long InsertData(PI_CertificationLevel objCertification);
        long UpdateData(PI_CertificationLevel objCertification);
        int CheckCertificationLevelExists(long id, string description, int clientId);
        /// <summary>
        /// Returns bool?, so callers must handle a null result as well as true and false.
        /// </summary>
        bool? CheckExtendedDescriptionMandatoryForLevel(long levelId);
    }
}
