using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.WordReport;

namespace CH.Business.CHReports
{
    /// <summary>
    /// Reads the answers of the checklist questions of one execution for the Word reports.
    /// </summary>
    public class ReportGeneration
    {
        /// <summary>
        /// The code of the report format (ReportFormats.ReportFormatCode) that the client of the
        /// schedule has as default for the checklist of its latest execution; failing that, for
        /// its product; failing that, for no product and no checklist. 0 when there is none.
        /// </summary>
        public int GetReportType(int scheduleId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var execution = db.PI_ChecklistExecution.Where(a => a.AgendamentorId_CH_tblAgendamentor == scheduleId).OrderByDescending(a => a.ID).FirstOrDefault();
                if (execution == null)
                {
                    return 0;
                }
                int checklistId = execution.ServiceTypeID_CH_tblMastServiceType;
                int projectId = execution.ProjectID_CH_tblProjectBasics;
                int? clientId = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId).Select(a => a.ClientId).FirstOrDefault();
                int? productId = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == checklistId).Select(a => a.PIServiceTypeId).FirstOrDefault();
                var formatCode = (from RC in db.PI_ClientReportsConfig
                                  join RF in db.ReportFormats on RC.ID_ReportFormats equals RF.ID
                                  where RC.ClientID == clientId && RC.IsDefault == true
                                     && (RC.ServiceTypeId_CH_tblMastserviceType == checklistId
                                         || (RC.ServiceTypeId_CH_tblMastserviceType == null && (RC.PIServiceTypeId_PI_TblMasterServiceType == productId || RC.PIServiceTypeId_PI_TblMasterServiceType == null)))
                                  orderby (RC.ServiceTypeId_CH_tblMastserviceType == checklistId) descending, (RC.PIServiceTypeId_PI_TblMasterServiceType == productId) descending, RC.ID
                                  select RF.ReportFormatCode).FirstOrDefault();
                return formatCode.GetValueOrDefault();
            }
        }

        /// <summary>
        /// True when the format fills a Word template (ReportFormatType "T"); an unknown format
        /// counts as a Word report.
        /// </summary>
        public bool IsWordReport(int formatCode)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var format = db.ReportFormats.Where(a => a.ReportFormatCode == formatCode).Select(a => a.ReportFormatType).FirstOrDefault();
                return format == null || format == "T";
            }
        }

        /// <summary>
        /// The code of the report format (ReportFormats.ReportFormatCode) that the project's
        /// client has as default; a default set for no product and no checklist is preferred. 0
        /// when the client has none.
        /// </summary>
        public int GetProjectReportType(int projectId)
        {
            using (pidevEntities db = new pidevEntities())
            {
                int? clientId = db.CH_tblProjectBasics.Where(a => a.ProjectId == projectId).Select(a => a.ClientId).FirstOrDefault();
                var formatCode = (from RC in db.PI_ClientReportsConfig
                                  join RF in db.ReportFormats on RC.ID_ReportFormats equals RF.ID
                                  where RC.ClientID == clientId && RC.IsDefault == true
                                  orderby (RC.PIServiceTypeId_PI_TblMasterServiceType == null && RC.ServiceTypeId_CH_tblMastserviceType == null) descending, RC.ID
                                  select RF.ReportFormatCode).FirstOrDefault();
                return formatCode.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The answers of the question, in sort order, each with what the execution recorded for
        /// it (the first detail row). A non-empty answer type list keeps only answers of those
        /// types.
        /// </summary>
        public List<ReportDatasourceAnswers> GetAnswerDetails(pidevEntities dbContext, long questionId, long executionId, List<int> lstAnswerType)
        {
            List<ReportDatasourceAnswers> answers = new List<ReportDatasourceAnswers>();
            foreach (PI_ChecklistConfiguration answer in GetAnswers(dbContext, questionId, lstAnswerType))
            {
                long answerId = answer.ID;
                PI_ChecklistExecutionDetails detail = dbContext.PI_ChecklistExecutionDetails
                    .Where(a => a.ID_PI_ChecklistExecution == executionId && a.ID_PI_ChecklistConfiguration == answerId)
                    .OrderBy(a => a.ID).FirstOrDefault();
                answers.Add(GetAnswer(dbContext, answer, detail));
            }
            return answers;
        }

        /// <summary>
        /// As GetAnswerDetails, but an answer given for several inspection assets appears once per
        /// asset, with the asset's id.
        /// </summary>
        public List<ReportDatasourceAnswers> GetAssetAnswerDetails(pidevEntities dbContext, long questionId, long executionId, List<int> lstAnswerType)
        {
            List<ReportDatasourceAnswers> answers = new List<ReportDatasourceAnswers>();
            foreach (PI_ChecklistConfiguration answer in GetAnswers(dbContext, questionId, lstAnswerType))
            {
                long answerId = answer.ID;
                List<PI_ChecklistExecutionDetails> details = dbContext.PI_ChecklistExecutionDetails
                    .Where(a => a.ID_PI_ChecklistExecution == executionId && a.ID_PI_ChecklistConfiguration == answerId)
                    .OrderBy(a => a.ID).ToList();
                if (details.Count == 0)
                {
                    answers.Add(GetAnswer(dbContext, answer, null));
                }
                foreach (PI_ChecklistExecutionDetails detail in details)
                {
                    answers.Add(GetAnswer(dbContext, answer, detail));
                }
            }
            return answers;
        }

        /// <summary>
        /// Copies the collected answers to the form the report writers read.
        /// </summary>
        public List<ReportDataAnswers> CopyAnswerToReportDatasource(List<ReportDatasourceAnswers> answers)
        {
            return answers.Select(a => new ReportDataAnswers
            {
                Description = a.dbDescription,
                Observation = a.dbObservation,
                FormulaDescription = a.dbFormulaDescription,
                FormulaResultValue = a.dbFormulaResultValue,
                IsExecuted = a.dbIsexecuted,
                IsFreeText = a.dbIsfreeText,
                isDynamicAnswer = a.dbIsDynamicAnswer,
                Scale = a.dbScale,
                DynamicDescription = a.dbDynamicDescription,
                Images = a.dbImages ?? new Dictionary<string, string>(),
                InspectionAssetID = a.dbInspectionAssetID
            }).ToList();
        }

        private List<PI_ChecklistConfiguration> GetAnswers(pidevEntities dbContext, long questionId, List<int> lstAnswerType)
        {
            var answers = dbContext.PI_ChecklistConfiguration.Where(a => a.ParentId == questionId && a.Type == "A");
            if (lstAnswerType != null && lstAnswerType.Count > 0)
            {
                answers = answers.Where(a => a.TypeID_PI_TblMastTypes != null && lstAnswerType.Contains(a.TypeID_PI_TblMastTypes.Value));
            }
            return answers.OrderBy(a => a.SortOrder).ToList();
        }

        private ReportDatasourceAnswers GetAnswer(pidevEntities dbContext, PI_ChecklistConfiguration answer, PI_ChecklistExecutionDetails detail)
        {
            ReportDatasourceAnswers result = new ReportDatasourceAnswers
            {
                dbDescription = answer.Description,
                dbIsfreeText = answer.IsFreeText.GetValueOrDefault(),
                dbIsDynamicAnswer = answer.Is_DynamicAnswer,
                dbIsexecuted = detail != null,
                dbImages = new Dictionary<string, string>()
            };
            if (detail != null)
            {
                long detailId = detail.ID;
                result.dbObservation = detail.Observations;
                result.dbFormulaDescription = detail.FormulaDescription;
                result.dbFormulaResultValue = detail.FormulaResultValue;
                result.dbScale = detail.Scale;
                result.dbInspectionAssetID = detail.ID_PI_InspectionAssets.GetValueOrDefault();
                foreach (PI_CheckListExecutionImages image in dbContext.PI_CheckListExecutionImages.Where(a => a.ID_PI_ChecklistExecutionDetails == detailId).OrderBy(a => a.ID).ToList())
                {
                    if (!string.IsNullOrEmpty(image.ImageName) && !result.dbImages.ContainsKey(image.ImageName))
                    {
                        result.dbImages.Add(image.ImageName, image.ObservationText);
                    }
                }
            }
            return result;
        }
    }
}
