using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    /// <summary>
    /// Validity-interval rules per checklist, object type and inspection result, and the schedule
    /// calendar on which inspections are moved.
    /// </summary>
    public class DLValidityDateSetting : Repository<PI_ValidityDateSetting>, IDLValidityDateSetting
    {
        /// <summary>
        /// One page of the checklist's rules with their object type, ordered by object type;
        /// RecordCount is the number of rules of the checklist. The search is applied by the
        /// caller on the translated texts.
        /// </summary>
        public List<LORLARIA.Entity.ValidityDateSetting> GetPagingValiditySetting(string Search, int jtStartIndex, int jtPageSize, string jtSorting, int CheckListID, ref long RecordCount)
        {
            List<LORLARIA.Entity.ValidityDateSetting> settings = GetAllValiditySetting(CheckListID);
            switch ((jtSorting ?? string.Empty).ToUpper())
            {
                case "OBJECTTYPE DESC":
                    settings = settings.OrderByDescending(a => a.ObjectType).ToList();
                    break;
                case "INSPECTIONRESULT ASC":
                    settings = settings.OrderBy(a => a.InspectionResult).ToList();
                    break;
                case "INSPECTIONRESULT DESC":
                    settings = settings.OrderByDescending(a => a.InspectionResult).ToList();
                    break;
                case "INTERVAL ASC":
                    settings = settings.OrderBy(a => a.Interval).ToList();
                    break;
                case "INTERVAL DESC":
                    settings = settings.OrderByDescending(a => a.Interval).ToList();
                    break;
                default:
                    settings = settings.OrderBy(a => a.ObjectType).ToList();
                    break;
            }
            RecordCount = settings.Count();
            return settings.Skip(jtStartIndex).Take(jtPageSize).ToList();
        }

        /// <summary>
        /// Every rule of the checklist with the description of its object type.
        /// </summary>
        public List<LORLARIA.Entity.ValidityDateSetting> GetAllValiditySetting(int CheckListID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return (from VS in context.PI_ValidityDateSetting
                        join NT in context.CH_tblMastNatureza on VS.ID_CH_tblMastNatureza equals (int?)NT.NaturezaId into NTJ
                        from NT in NTJ.DefaultIfEmpty()
                        where VS.ID_CH_tblMastServiceType == CheckListID
                        select new LORLARIA.Entity.ValidityDateSetting
                        {
                            ID = VS.ID,
                            ID_CH_tblMastServiceType = VS.ID_CH_tblMastServiceType,
                            ID_CH_tblMastNatureza = VS.ID_CH_tblMastNatureza,
                            ObjectType = NT.Description,
                            InspectionResult = VS.InspectionResult,
                            IntervalType = VS.IntervalType,
                            Interval = VS.Interval,
                            IsReInspection = VS.IsReInspection,
                            IsCloseInspection = VS.IsCloseInspection,
                            CreatorUserId = VS.CreatorUserId,
                            CreationDate = VS.CreationDate,
                            ModifiedUserId = VS.ModifiedUserId,
                            ModifiedDate = VS.ModifiedDate,
                            ObjectValidityIntervals = VS.ObjectValidityIntervals,
                            ValidityRemindDays = VS.ValidityRemindDays
                        }).ToList();
            }
        }

        /// <summary>
        /// The rule with this id; null when there is none.
        /// </summary>
        public PI_ValidityDateSetting GetValiditySettingByID(long ID)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ValidityDateSetting.Where(a => a.ID == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// True when another rule (not Id) already covers the checklist, object type and result.
        /// </summary>
        public bool CheckAlreadyExists(long Id, int CheckListID, int ObjectId, string InspectionResult)
        {
            using (pidevEntities context = new pidevEntities())
            {
                return context.PI_ValidityDateSetting.Any(a => a.ID != Id && a.ID_CH_tblMastServiceType == CheckListID && a.ID_CH_tblMastNatureza == ObjectId && a.InspectionResult == InspectionResult);
            }
        }

        /// <summary>
        /// The rule for the checklist, object type and result of an inspection; null when none
        /// applies.
        /// </summary>
        public LORLARIA.Entity.ValidityDateSetting GetValiditySettingBySchedule(int CheckListID, int ObjectId, string InspectionResult)
        {
            return GetAllValiditySetting(CheckListID).Where(a => a.ID_CH_tblMastNatureza == ObjectId && a.InspectionResult == InspectionResult).FirstOrDefault();
        }

        /// <summary>
        /// The inspections of the inspectors in UserId (ids separated by commas) that start between
        /// StartDate and EndDate, with their object, product and result.
        /// </summary>
        public List<GetAllSchedulesForReplacement_Result> GetAllSchedulesForReplacement(string UserId, DateTime StartDate, DateTime EndDate)
        {
            List<int?> userIds = (UserId ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => (int?)Convert.ToInt32(a.Trim())).ToList();
            using (pidevEntities context = new pidevEntities())
            {
                return (from AG in context.CH_tblAgendamentor
                        join PO in context.CH_tblProjectObjects on AG.ProjectObjectId equals PO.ProjectObjectId
                        join PB in context.CH_tblProjectBasics on AG.ProjectId equals (int?)PB.ProjectId
                        join ES in context.PI_Establishment on PO.EstablishmentID equals (long?)ES.ID
                        join NT in context.CH_tblMastNatureza on ES.NaturezaId_CH_tblMastNatureza equals (int?)NT.NaturezaId into NTJ
                        from NT in NTJ.DefaultIfEmpty()
                        where userIds.Contains(AG.TechnicoId) && AG.StartTime >= StartDate && AG.StartTime <= EndDate
                        orderby AG.StartTime
                        select new GetAllSchedulesForReplacement_Result
                        {
                            ID = ES.ID,
                            ID_CH_tblPLSEQDetGlob = PB.PIServiceTypeID,
                            ObjectType = NT.Description,
                            ScheduleID = AG.AgendamentorId,
                            ScheduleCode = AG.Code,
                            AssetNumber1 = ES.AssetNumber,
                            ParentObject = ES.ParentEstablishmentName,
                            InspectionResult = context.PI_ChecklistExecution.Where(CE => CE.AgendamentorId_CH_tblAgendamentor == AG.AgendamentorId).Select(CE => CE.Result).FirstOrDefault(),
                            StartTime = AG.StartTime,
                            EndTime = AG.EndTime
                        }).ToList();
            }
        }

        /// <summary>
        /// Moves an inspection to new start and end times; false when the schedule does not exist.
        /// </summary>
        public bool UpdateSchedule(int scheduleId, DateTime startTime, DateTime endTime)
        {
            using (pidevEntities context = new pidevEntities())
            {
                CH_tblAgendamentor schedule = context.CH_tblAgendamentor.Where(a => a.AgendamentorId == scheduleId).FirstOrDefault();
                if (schedule == null)
                {
                    return false;
                }
                schedule.StartTime = startTime;
                schedule.EndTime = endTime;
                context.SaveChanges();
                return true;
            }
        }
    }
}
