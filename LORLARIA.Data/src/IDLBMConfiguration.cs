/*
 * Contract for the BM_Configuration record: a parameterless read, plus insert and update that each
 * return a long.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Data.Common;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLBMConfiguration : IRepository<BM_Configuration>
    {
        BM_Configuration GetConfigurationValues();
        long InsertData(BM_Configuration objConfigValues);
        long UpdateData(BM_Configuration objConfigValues);
        
    }
}
