/*
 * Declares the data-layer contract for CH_tblMastCountry records, where ids are int and insert and
 * update return int.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLCountry : IRepository<CH_tblMastCountry>
    {
        CH_tblMastCountry GetCountrybyID(int ID);
        List<CH_tblMastCountry> GetAllCountriesPaging(int ClientID, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        int InsertData(CH_tblMastCountry objCountry);
        int UpdateData(CH_tblMastCountry objCountry);
        void DeleteCountry(int ID);
        /// <summary>
        /// The duplicate check is scoped by client id as well as the record id and description.
        /// </summary>
        int CheckDuplicateRecords(int ClientID,int ID, string Description);
        int CheckDependencyRecords(int ID);
        /// <summary>
        /// Looks up a country id from a description within one client.
        /// </summary>
        int GetCountryIdbyDescription(string description, int clientId);
    }
}
