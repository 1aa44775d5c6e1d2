/*
 * Contract for citizen card details keyed by device id: read the stored record, or save one and
 * report success as a bool.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using LORLARIA.Entity;
using System.Data.Common;
using System.Data.SqlClient;
using System.Transactions;

namespace LORLARIA.Data
{
    public interface IDLCardDetails : IRepository<tblPT_CitizenCardDetails>
    {
        tblPT_CitizenCardDetails GetCardDetails(string DeviceID);
        bool SaveCardDetails(tblPT_CitizenCardDetails objCardData);
    }
}
