/*
 * Reads and adds checklists in CH_tblMastserviceType. Each method opens and disposes its own
 * pidevEntities context, so calls share no state and can run in any order. GetServiceType maps a
 * row into this type, turning null flags into false and the service level string into its first
 * character. InsertServiceTypes turns that character back into a one-letter string. GetCarga and
 * GetCargaByExecutionId read only the weight; the second reaches the checklist from a schedule
 * through its project service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;

namespace LORLARIA.Business
{
    /// <summary>
    /// A checklist (service type, CH_tblMastserviceType) with the lookups the business files make
    /// on it; the report data source type holds its common fields.
    /// </summary>
    public class BLServiceTypes : LORLARIA.WordReport.DataSource.BLServiceTypes
    {
        /// <summary>
        /// Nullable columns are copied as they are, so null stays distinct from false. The plain
        /// bools take false when their column is null, through GetValueOrDefault in GetServiceType.
        /// </summary>
        public bool? dbIsCompanyHistory { get; set; }
        public int? dbPIServiceTypeId { get; set; }
        public bool dbcloneInspection { get; set; }
        public bool dbActive { get; set; }
        public bool dbIsTemplate { get; set; }
        public decimal? dbWeightage { get; set; }

        /// <summary>
        /// The weight (Carga) of the checklist; 0 when there is no such checklist.
        /// </summary>
        public static decimal GetCarga(long serviceId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // Carga is not cast to a nullable type here, so when no row matches,
                // FirstOrDefault gives the decimal default, 0.
                return db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == serviceId).Select(a => a.Carga).FirstOrDefault();
            }
        }

        public static List<BLServiceTypes> GetServiceType(int serviceTypeId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // ToList runs the query first, so the mapping, which indexes a string, happens in
                // memory. An unknown id gives an empty list. For example, a ServiceLevel of "Gold"
                // becomes 'G', while null or "" becomes a space.
                return db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == serviceTypeId).ToList().Select(a => new BLServiceTypes
                {
                    dbServiceTypeId = a.ServiceTypeId,
                    dbServiceType = a.ServiceType,
                    dbCarga = a.Carga,
                    dbServiceLevel = string.IsNullOrEmpty(a.ServiceLevel) ? ' ' : a.ServiceLevel[0],
                    dbExcelMacroPath = a.ExcelMacroPath,
                    dbIsParametersRequired = a.IsParametersRequired.GetValueOrDefault(),
                    dbIsCompanyHistory = a.IsCompanyHistory,
                    dbPIServiceTypeId = a.PIServiceTypeId,
                    dbcloneInspection = a.CloneInspection.GetValueOrDefault(),
                    dbActive = a.Active.GetValueOrDefault(),
                    dbIsTemplate = a.IsTemplate.GetValueOrDefault(),
                    dbWeightage = a.Weightage
                }).ToList();
            }
        }

        /// <summary>
        /// Adds the checklist and returns its id.
        /// </summary>
        public static int InsertServiceTypes(BLServiceTypes serviceType)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // ServiceLevel is stored as the single character of dbServiceLevel, so a level
                // read back as a space from an empty column is written as " ".
                CH_tblMastserviceType row = new CH_tblMastserviceType
                {
                    ServiceType = serviceType.dbServiceType,
                    Carga = serviceType.dbCarga,
                    ServiceLevel = serviceType.dbServiceLevel.ToString(),
                    ExcelMacroPath = serviceType.dbExcelMacroPath,
                    IsParametersRequired = serviceType.dbIsParametersRequired,
                    IsCompanyHistory = serviceType.dbIsCompanyHistory,
                    PIServiceTypeId = serviceType.dbPIServiceTypeId,
                    CloneInspection = serviceType.dbcloneInspection,
                    Active = serviceType.dbActive,
                    IsTemplate = serviceType.dbIsTemplate,
                    CreatedDate = DateTime.Now
                };
                db.CH_tblMastserviceType.Add(row);
                db.SaveChanges();
                // SaveChanges fills in the key the database generated, and that key is returned
                // here.
                return row.ServiceTypeId;
            }
        }

        /// <summary>
        /// The weight of the checklist of a schedule; null when the schedule has no service.
        /// </summary>
        public decimal? GetCargaByExecutionId(long scheduleId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                // The cast to decimal? makes FirstOrDefault yield null rather than 0 when the
                // schedule, its project service or its checklist is not found.
                return (from a in db.CH_tblAgendamentor
                        join s in db.CH_tblProjectServices on a.ProjectServiceId equals s.ProjectServiceId
                        join t in db.CH_tblMastserviceType on s.ServiceId equals t.ServiceTypeId
                        where a.AgendamentorId == scheduleId
                        select (decimal?)t.Carga).FirstOrDefault();
            }
        }
    }
}
