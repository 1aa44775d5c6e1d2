/*
 * Inspection import batch holding the file's code, name, path and status, counts of total,
 * successful, failed and repeated inspections, a Deleted flag and creation stamps. Nullable keys
 * name the client, agendamentor, entity, language, vertical, job runner and two service types. Six
 * virtual navigations sit beside these keys.
 */
namespace LORLARIA.Data
{
    using System;
    using System.Collections.Generic;
    
    public partial class PI_INSP_IMPORT
    {
        public long ID { get; set; }
        public Nullable<int> AgendamentorId_CH_tblAgendamentor { get; set; }
        public Nullable<int> ClientID_CH_tblClientBasic { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        /// <summary>
        /// A non-nullable int, while CreatedDate is nullable, so a new batch has user 0 and a null
        /// date.
        /// </summary>
        public int CreatedUserId { get; set; }
        public Nullable<bool> Deleted { get; set; }
        public string FileCode { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileStatus { get; set; }
        public Nullable<long> ID_Languages { get; set; }
        public Nullable<long> ID_PI_Entity { get; set; }
        public Nullable<long> ID_PI_JOBRunner { get; set; }
        public Nullable<long> ID_Verticals { get; set; }
        /// <summary>
        /// The counters are nullable and independent; nothing here makes Insp_Success_Count plus
        /// Insp_Error_Count equal Totla_Inspection.
        /// </summary>
        public Nullable<int> Insp_Error_Count { get; set; }
        public Nullable<int> Insp_Success_Count { get; set; }
        public Nullable<int> PIServiceTypeId_PI_tblMasterserviceType { get; set; }
        public Nullable<int> Re_Insp_Count { get; set; }
        public Nullable<int> ServiceTypeId_CH_tblMastserviceType { get; set; }
        public Nullable<int> Totla_Inspection { get; set; }
    
        public virtual CH_tblClientBasic CH_tblClientBasic { get; set; }
        public virtual CH_tblMastserviceType CH_tblMastserviceType { get; set; }
        public virtual Language Language { get; set; }
        public virtual PI_Entity PI_Entity { get; set; }
        public virtual PI_TblMasterServiceType PI_TblMasterServiceType { get; set; }
        public virtual Vertical Vertical { get; set; }
    }
}
