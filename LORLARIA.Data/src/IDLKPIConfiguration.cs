/*
 * Declares a KPI configuration contract that, unlike the other interfaces in this set, does not
 * extend IRepository. It groups reads of file processing, file types and headers with edit and
 * delete calls for KPI mappings, report columns and store mappings.
 */
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLKPIConfiguration 
    {
        System.Collections.Generic.List<LORLARIA.Entity.FileProcessing> GetFileProcessing() ;
        int GetFileProcessedDetails(string kpiname, int kpiID, string typeOfProcess) ;
        System.Collections.Generic.List<LORLARIA.Entity.Lookup> GetFileTypesBasedOnKPI(int kpiId);
        string GetFileHeaders(int kpiId,string fileTypeDescription);

        //KPI Configuration
        List<LORLARIA.Entity.KpiMapping> GetKPIMappingTable()  ;
        /// <summary>
        /// The file type is passed as a long but the KPI id as a string, unlike the int kpiId the
        /// methods above take.
        /// </summary>
        string GetKPIMapping(long filetypes, string kpiid); 
        string EditKPIMappingTable(string id, string kpiname);
        string DeleteKPIMappingTable(string id);

        //Screen
        List<LORLARIA.Entity.ReportColumn> GetReportColumn(int KPIID, int languageId);
        /// <summary>
        /// Most arguments, including the id, column order and KPI id, are passed as strings, and
        /// the result is a string, not a status flag.
        /// </summary>
        string EditReportColumn(string id, string dispColName, string colOrder, bool filter, bool aggregator, bool summarize, string kpiid, string excolord, int languageid);

        //Screen-table
        System.Collections.Generic.List<LORLARIA.Entity.Store> GetStoreTableData(string FileTypeID);
        string EditStoreMappingTable(string id, string importname);
}
}
