using System.Collections.Generic;
using LORLARIA.Entity;
using System.Transactions;
using System.Linq;
using CH.Business;

namespace LORLARIA.Data
{
    /// <summary>
    /// Every member returns an empty value or does nothing, so callers get no data from this class.
    /// </summary>
    public class DLKPIConfiguration : IDLKPIConfiguration
    {
        #region Get File Processed Details
        /// <summary>
        /// Description: Get the file processed details
        /// </summary>
        /// <param name="kpiname"></param>
        /// <param name="kpiID"></param>
        /// <param name="typeOfProcess"></param>
        /// <returns>int</returns>
        public int GetFileProcessedDetails(string kpiname, int kpiID, string typeOfProcess)
        {
            // Always 0, whatever the arguments.
            return 0;
        }
        #endregion

        #region Get FileProcessing
        /// <summary>
        /// Description: Get File Processing
        /// </summary>
        /// <returns>List<FileProcessing></returns>
        public List<FileProcessing> GetFileProcessing()
        {
            // Returns a new empty list and never null, so callers can enumerate the result without
            // a null check.
            return new List<FileProcessing>();
        }
        #endregion

        #region Get File Types Based On KPI
        /// <summary>
        /// Description: Get File Types Based On KPI
        /// </summary>
        /// <param name="kpiId"></param>
        /// <returns>List<Lookup></returns>
        public List<Lookup> GetFileTypesBasedOnKPI(int kpiId)
        {
            // Returns an empty list for any kpiId.
            return new List<Lookup>();
        }
        #endregion

        #region Delete File Processing Details
        /// <summary>
        /// Description: Delete File Processing Details
        /// </summary>
        /// <param name="ID"></param>
        private void DeleteFileProcessingDetails(long ID)
        {
        }
        #endregion

        #region Get File Headers
        /// <summary>
        /// Description: Get File Headers
        /// </summary>
        /// <param name="kpiId"></param>
        /// <param name="fileTypeDescription"></param>
        /// <returns>string</returns>
        public string GetFileHeaders(int kpiId, string fileTypeDescription)
        {
            // Returns string.Empty, never null.
            return string.Empty;
        }
        #endregion

        #region GetKPIMappingTable
        /// <summary>
        /// Description: Gets the KPI Mapping Table
        /// </summary>
        /// <returns>List<KPIMapping></returns>
        public List<KpiMapping> GetKPIMappingTable()
        {
            // Returns a new empty list on every call.
            return new List<KpiMapping>();
        }
        #endregion

        #region KPIMapping
        /// <summary>
        /// Description: KPI Mapping
        /// </summary>
        /// <param name="fileid"></param>
        /// <param name="kpiid"></param>
        /// <returns>string</returns>
        public string KPIMapping(long fileid, string kpiid)
        {
            // Returns an empty string for any fileid and kpiid.
            return "";
        }
        #endregion

        #region Get KPI Mapping
        /// <summary>
        /// Description: Get KPI Mapping
        /// </summary>
        /// <param name="filetypes"></param>
        /// <param name="kpiid"></param>
        /// <returns>string</returns>
        public string GetKPIMapping(long filetypes, string kpiid)
        {
            // Returns an empty string for any input.
            return "";
        }
        #endregion

        #region Edit KPI Mapping Table
        /// <summary>
        /// Description: Edit KPI Mapping Table
        /// </summary>
        /// <param name="id"></param>
        /// <param name="kpiname"></param>
        /// <returns>string</returns>
        public string EditKPIMappingTable(string id, string kpiname)
        {
            // Returns an empty string; no mapping is changed.
            return "";
        }
        #endregion

        #region Delete KPI Mapping Table
        /// <summary>
        /// Description: Delete KPI Mapping Table
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string DeleteKPIMappingTable(string id)
        {
            // Returns an empty string; nothing is deleted.
            return "";
        }
        #endregion

        /// <summary>
        /// Description: Gets Report Column
        /// </summary>
        /// <param name="KPIID"></param>
        /// <param name="languageId"></param>
        /// <returns></returns>
        public List<ReportColumn> GetReportColumn(int KPIID, int languageId)
        {
            // Returns an empty list whatever the KPI and language.
            return new List<ReportColumn>();
        }

        #region EditReportColumn
        /// <summary>
        /// Description: Edit Report Column
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dispColName"></param>
        /// <param name="colOrder"></param>
        /// <param name="filter"></param>
        /// <param name="aggregator"></param>
        /// <param name="summarize"></param>
        /// <param name="kpiid"></param>
        /// <param name="excolord"></param>
        /// <param name="languageid"></param>
        /// <returns>string</returns>
        public string EditReportColumn(string id, string dispColName, string colOrder, bool filter, bool aggregator, bool summarize, string kpiid, string excolord, int languageid)
        {
            // Returns an empty string; none of the flags or values are stored.
            return "";
        }
        #endregion

        #region GetStoreTableData
        /// <summary>
        /// Description: Gets the Store Table Data
        /// </summary>
        /// <param name="FileTypeID"></param>
        /// <returns></returns>
        public List<Store> GetStoreTableData(string FileTypeID)
        {
            // FileTypeID is taken as a string; the result is always an empty list.
            return new List<Store>();
        }
        #endregion

        #region EditStoreMappingTable
        /// <summary>
        /// Description: Edit Store Mapping Table
        /// </summary>
        /// <param name="id"></param>
        /// <param name="importname"></param>
        /// <returns></returns>
        public string EditStoreMappingTable(string id, string importname)
        {
            // Returns an empty string; no mapping is changed.
            return "";
        }
        #endregion
    }
}
