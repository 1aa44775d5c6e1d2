/*
 * Serves validity date settings and calendar schedule replacements through IDLValidityDateSetting.
 * Stored single-letter codes are turned into translated labels via the inherited
 * GetTranslationString. The paging method either lets the data layer page or fetches everything
 * and filters and pages in memory, depending on the search text. Saves go straight to the data
 * layer; updates load the stored record and copy the editable fields onto it.
 */
using CH.Business;
using LORLARIA.Data;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Business
{
   
    public class BLValidityDateSetting : BaseBusiness
    {
        /// <summary>
        /// Created in the constructor; every method delegates to it.
        /// </summary>
        private readonly IDLValidityDateSetting _dlValidity;
        public BLValidityDateSetting()
        {
            _dlValidity = new DLValidityDateSetting();
        }
        /// <summary>
        /// Returns one page of settings with InspectionResult and IntervalType replaced by
        /// translated labels. RecordCount is the total before paging.
        /// </summary>
        public List<Entity.ValidityDateSetting> GetPagingValiditySetting(string Search, int jtStartIndex, int jtPageSize, int clientId, int languageId, int verticalId, string jtSorting, int CheckListID, ref long RecordCount)
        {
            // With a search text all rows are fetched so the filter below can set RecordCount and
            // the page boundaries; otherwise the data layer pages and counts.
            bool isSearching = Search.Trim() != string.Empty;
            var results = _dlValidity.GetPagingValiditySetting(Search, isSearching ? 0 : jtStartIndex, isSearching ? int.MaxValue : jtPageSize, jtSorting, CheckListID, ref RecordCount);
            
            // Labels are fetched once per call rather than once per row.
            string pass = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultApproved", "Approved");
            string pending = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultPending", "Pending");
            string fail = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultFailed", "Failed");
            string year = GetTranslationString(clientId, verticalId, languageId, "lbl_Year", "Year");
            string month = GetTranslationString(clientId, verticalId, languageId, "lbl_Month", "Month");
            string day = GetTranslationString(clientId, verticalId, languageId, "lbl_Day", "Day");

            // A, P and F map to the approved, pending and failed labels; any other code, including
            // null, becomes an empty string.
            results.ForEach(x=> x.InspectionResult = x.InspectionResult == "A" ? pass : (x.InspectionResult == "P" ? pending : (x.InspectionResult == "F" ? fail : "")));
            // Y and M map to the year and month labels; every other value, including null, gets
            // the day label.
            results.ForEach(x => x.IntervalType = x.IntervalType == "Y" ? year : (x.IntervalType == "M" ? month : day));
            if (Search.Trim() != string.Empty)
            {
                // Filtering runs after translation, so the search matches the displayed labels;
                // "pend" finds rows shown as Pending when the label is English. Text fields are
                // compared lower-cased, and Interval is matched in its string form.
                results = results.Where(x => x.ObjectType.ToLower().Contains(Search.ToLower()) ||
                                             x.InspectionResult.ToLower().Contains(Search.ToLower()) ||
                                             x.IntervalType.ToLower().Contains(Search.ToLower()) ||
                                             x.Interval.ToString().Contains(Search)).ToList();
                RecordCount = results.Count;
                // Example: 25 matches with jtStartIndex 10 and jtPageSize 10 set RecordCount to 25
                // and return the matches at positions 10 to 19.
                results = results.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
            
            return results;
        }
        /// <summary>
        /// Returns the data layer's list as it comes, with codes untranslated.
        /// </summary>
        public List<ValidityDateSetting> GetAllValiditySetting(int CheckListID)
        {
            return _dlValidity.GetAllValiditySetting(CheckListID);
        }
        /// <summary>
        /// Copies the stored record field by field; codes stay untranslated.
        /// </summary>
        public LORLARIA.Entity.ValidityDateSetting GetValiditySettingByID(long ID)
        {
            var record = _dlValidity.GetValiditySettingByID(ID);
            return new Entity.ValidityDateSetting()
            {
                ID=record.ID,
                ID_CH_tblMastServiceType=record.ID_CH_tblMastServiceType,
                ID_CH_tblMastNatureza=record.ID_CH_tblMastNatureza,
                InspectionResult=record.InspectionResult,
                IntervalType=record.IntervalType,
                Interval=record.Interval,
                IsReInspection=record.IsReInspection,
                IsCloseInspection=record.IsCloseInspection,
                CreatorUserId=record.CreatorUserId,
                CreationDate=record.CreationDate,
                ModifiedUserId=record.ModifiedUserId,
                ModifiedDate=record.ModifiedDate,
                ObjectValidityIntervals=record.ObjectValidityIntervals,
                ValidityRemindDays=record.ValidityRemindDays
                
            };
        }
        /// <summary>
        /// Adds the setting and returns its ID as it stands after Add. On an entity validation
        /// failure, each failing entity and property is written to the console, and the exception
        /// is rethrown with its stack intact.
        /// </summary>
        public long SaveValidityDateSetting(LORLARIA.Data.PI_ValidityDateSetting Setting)
        {
            try
            {
                _dlValidity.Add(Setting);
                return Setting.ID;
            }
            catch (System.Data.Entity.Validation.DbEntityValidationException ex)
            {
                foreach (var entityValidationErrors in ex.EntityValidationErrors)
                {
                    Console.WriteLine("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:",
                        entityValidationErrors.Entry.Entity.GetType().Name, entityValidationErrors.Entry.State);

                    foreach (var validationError in entityValidationErrors.ValidationErrors)
                    {
                        Console.WriteLine("- Property: \"{0}\", Error: \"{1}\"",
                            validationError.PropertyName, validationError.ErrorMessage);
                    }
                }
                throw;
            }
        }
        /// <summary>
        /// Loads the stored record and copies the editable fields onto it. ID_CH_tblMastServiceType
        /// and the creator fields keep their stored values. Returns the caller's ID.
        /// </summary>
        public long UpdateValidityDateSetting(LORLARIA.Data.PI_ValidityDateSetting Setting)
        {
            var record = _dlValidity.GetValiditySettingByID(Setting.ID);
            record.ID_CH_tblMastNatureza = Setting.ID_CH_tblMastNatureza;
            record.InspectionResult = Setting.InspectionResult;
            record.IntervalType = Setting.IntervalType;
            record.Interval = Setting.Interval;
            record.IsReInspection = Setting.IsReInspection;
            record.IsCloseInspection = Setting.IsCloseInspection;
            record.ModifiedDate = Setting.ModifiedDate;
            record.ModifiedUserId = Setting.ModifiedUserId;
            record.ObjectValidityIntervals = Setting.ObjectValidityIntervals;
            record.ValidityRemindDays = Setting.ValidityRemindDays;
            _dlValidity.Update(record);
            return Setting.ID;
        }
        public bool DeleteValiditySetting(long ID)
        {
            try
            {
                PI_ValidityDateSetting validity = _dlValidity.GetValiditySettingByID(ID);

                // Remove takes a collection, so the single record is wrapped in an array.
                _dlValidity.Remove(new[] { validity });
                return true;
            }
            catch (System.ServiceModel.Web.WebFaultException<ExceptionContainer> webException)
            {
                throw webException;
            }
            catch (System.Exception exception)
            {
                throw ExceptionContainer.PIException(exception, "DeleteValiditySetting");
            }
        }
        public bool CheckAlreadyExists(long Id, int CheckListID,int ObjectId,string InspectionResult)
        {
            return _dlValidity.CheckAlreadyExists(Id, CheckListID,ObjectId,InspectionResult);
        }
        #region Calendar
        /// <summary>
        /// Maps the user's replacement schedules for the date range, then translates
        /// InspectionResult codes the same way the paging method does. clientId, languageId and
        /// verticalId only select the labels.
        /// </summary>
        public List<ScheduleReplacement> GetSchedules(int clientId, int languageId, int verticalId, string UserId, DateTime StartDate, DateTime EndDate)
        {
             
            List<ScheduleReplacement> lstSchedule = _dlValidity.GetAllSchedulesForReplacement(UserId, StartDate, EndDate).Select(
            r => new ScheduleReplacement
            {
                ObjectID = r.ID,
                ProductID = r.ID_CH_tblPLSEQDetGlob,
                ObjectTypeDesc = r.ObjectType,
                ScheduleID = r.ScheduleID,
                ScheduleCode = r.ScheduleCode,
                AssetNumber = r.AssetNumber1,
                ParentObject = r.ParentObject,
                InspectionResult = r.InspectionResult,
                StartTime = r.StartTime,
                EndTime = r.EndTime,
            }).ToList();
            
            string pass = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultApproved", "Approved");
            string pending = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultPending", "Pending");
            string fail = GetTranslationString(clientId, verticalId, languageId, "lbl_ResultFailed", "Failed");

            lstSchedule.ForEach(x => x.InspectionResult = x.InspectionResult == "A" ? pass : (x.InspectionResult == "P" ? pending : (x.InspectionResult == "F" ? fail : "")));

            return lstSchedule;        
        }

        /// <summary>
        /// Passes the new start and end times straight to the data layer and returns its result.
        /// </summary>
        public bool UpdateSchedule(int scheduleId, DateTime startTime, DateTime endTime)
        {
            return _dlValidity.UpdateSchedule(scheduleId, startTime, endTime);
        }
        #endregion
    }
}
