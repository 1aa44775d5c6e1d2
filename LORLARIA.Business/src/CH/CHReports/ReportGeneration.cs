using System;
using System.Collections.Generic;
using System.Linq;
using LORLARIA.Data;
using LORLARIA.WordReport;
using WELMERIA.MSWord;
using DataSource = LORLARIA.WordReport.DataSource;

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

        /// <summary>
        /// The Word report of the execution with the score of every chosen answer beside it
        /// (WordReportRework with PrintScore), filled in a copy of the template; the placeholders
        /// (datasources, the custom fields of the execution) are then written and, for PDF
        /// output, the copy is converted. Returns the path of the file made. reportGenerationId,
        /// verticalId and languageId are not read: the datasources come filled.
        /// </summary>
        public string GenerateReportWithScore(int projectId, int templateId, string templateName, long executionId, long reportGenerationId, string version, string fileName, string docVersion, List<PlaceholdersParam> datasources, string reportOutputFormat, int verticalId, int languageId)
        {
            return GenerateWordReport(projectId, templateId, templateName, executionId, version, fileName, docVersion, datasources, reportOutputFormat, true);
        }

        /// <summary>
        /// The Word report of the execution in a copy of the template (WordReportRework), with the
        /// placeholders written (SPFT.Report) and, for PDF output or none given, converted to PDF.
        /// </summary>
        internal string GenerateWordReport(int projectId, int templateId, string templateName, long executionId, string version, string fileName, string docVersion, List<PlaceholdersParam> datasources, string reportOutputFormat, bool printScore)
        {
            string templatePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, version, templateName);
            string reportPath = LORLARIA.WordReport.Utilities.GetReport(projectId, executionId, templateId, string.IsNullOrEmpty(fileName) ? templateName : fileName, version, docVersion);
            TemplateConverter.ConvertDOTXtoDOCX.Convert(templatePath, reportPath);

            WordReportRework report = new WordReportRework
            {
                ReportFile = reportPath,
                ReportDatasource = GetReportData(executionId),
                PrintScore = printScore
            };
            report.GenerateReport();

            return FillPlaceholders(reportPath, datasources, reportOutputFormat);
        }

        /// <summary>
        /// Writes the placeholders into the report file and, for PDF output (or none given),
        /// converts it. Returns the path of the file made.
        /// </summary>
        internal static string FillPlaceholders(string reportPath, List<PlaceholdersParam> datasources, string reportOutputFormat)
        {
            LORLARIA.WordReport.SPFT.Report oDoc = new LORLARIA.WordReport.SPFT.Report(datasources ?? new List<PlaceholdersParam>());
            oDoc.ReportFilePath = reportPath;
            oDoc.PDF = string.IsNullOrEmpty(reportOutputFormat) || reportOutputFormat == CH.Business.SPFTReportGeneration.ReportOutputType.PDF.ToString();
            oDoc.Generate(string.Empty);
            return oDoc.ReportFilePath;
        }

        /// <summary>
        /// The header data of the PDF reports for the execution of the report generation record:
        /// entity, checklist, schedule code, technician, dates, result, score, recommendations and
        /// the negative answers of critical and other questions. Null when the record has no
        /// execution. The PDF file is named reportFileName, else after the record's file id (or
        /// id) and version.
        /// </summary>
        public static List<ClientDetails> GetPDfClientdetails(int reportGenerationId, int formatType, string reportFileName)
        {
            using (pidevEntities db = new pidevEntities())
            {
                var record = db.PI_ReportGeneration.FirstOrDefault(a => a.ID == reportGenerationId);
                var execution = record == null ? null : db.PI_ChecklistExecution.FirstOrDefault(a => a.ID == record.ID_PI_ChecklistExecution);
                if (execution == null)
                {
                    return null;
                }
                long executionId = execution.ID;
                int projectId = execution.ProjectID_CH_tblProjectBasics;
                int checklistId = execution.ServiceTypeID_CH_tblMastServiceType;
                var project = db.CH_tblProjectBasics.FirstOrDefault(a => a.ProjectId == projectId);
                var schedule = db.CH_tblAgendamentor.FirstOrDefault(a => a.AgendamentorId == execution.AgendamentorId_CH_tblAgendamentor);
                long? entityId = project == null ? null : project.EntityId_PI_Entity;
                var entity = db.PI_Entity.FirstOrDefault(a => a.ID == entityId);
                int? technicoId = schedule == null ? null : schedule.TechnicoId;

                // Negative answers: the executed answer is the one the question names as its
                // negative answer.
                var negatives = (from D in db.PI_ChecklistExecutionDetails
                                 join A in db.PI_ChecklistConfiguration on D.ID_PI_ChecklistConfiguration equals A.ID
                                 join Q in db.PI_ChecklistConfiguration on A.ParentId equals Q.ID
                                 where D.ID_PI_ChecklistExecution == executionId && Q.ID_PI_ChecklistConfiguration_Negative == A.ID
                                 select new { Critical = Q.Is_Critical == true, Question = Q.Description, Answer = A.Description }).ToList();
                var responseTypes = (from D in db.PI_ChecklistExecutionDetails
                                     join A in db.PI_ChecklistConfiguration on D.ID_PI_ChecklistConfiguration equals A.ID
                                     join T in db.PI_TblMastTypes on A.TypeID_PI_TblMastTypes equals T.TypeId
                                     where D.ID_PI_ChecklistExecution == executionId
                                     group T by T.Description into G
                                     select new ResponceType { ResponceTypeDesc = G.Key, ResponceCount = G.Count() }).ToList();

                ClientDetails details = new ClientDetails
                {
                    ClientId = project == null ? 0 : project.ClientId.GetValueOrDefault(),
                    EntityName = entity == null ? (project == null ? null : project.ProjectName) : entity.Name,
                    Address = entity == null ? (project == null ? null : project.Address) : entity.Address,
                    PostalCode = entity == null ? (project == null ? null : project.CodigoPostal) : entity.PostalCode,
                    Localide = entity == null ? (project == null ? null : project.Localidade) : entity.Location,
                    Telephone = entity == null ? null : entity.Telephone,
                    Email = entity == null ? null : entity.Email,
                    InspectionCode = schedule == null ? null : (schedule.Code ?? schedule.ReferenceNumber),
                    ChecklistName = db.CH_tblMastserviceType.Where(a => a.ServiceTypeId == checklistId).Select(a => a.ServiceType).FirstOrDefault(),
                    TechnicoId = technicoId.GetValueOrDefault(),
                    Technicianname = db.CH_tblEmployeeBasics.Where(a => a.EmployeeId == technicoId).Select(a => a.EmployeeName).FirstOrDefault(),
                    Observation = execution.Observations,
                    InspectionCompletedate = execution.EndDate,
                    ProcessInspectionDate = execution.InspectionDate ?? execution.StartDate,
                    ProcessInspectionTime = execution.StartDate,
                    Recomendations = db.PI_ExecutionRecommendation.Where(a => a.ID_PI_ChecklistExecution == executionId).OrderBy(a => a.ID).Select(a => a.CorrectiveAction).ToList(),
                    criticalQuestions = negatives.Where(a => a.Critical).Select(a => new QuestionAnwers { Questiondesc = a.Question, Answersdesc = a.Answer }).ToList(),
                    nonCriticalQuestions = negatives.Where(a => !a.Critical).Select(a => new QuestionAnwers { Questiondesc = a.Question, Answersdesc = a.Answer }).ToList(),
                    ScaleValue = execution.Score.GetValueOrDefault(),
                    TotalscaleValue = execution.TotalScore.GetValueOrDefault(),
                    ScalePercentage = Convert.ToDouble(execution.ScorePercentage.GetValueOrDefault()),
                    InsepctionResult = execution.ResultDisplayText ?? execution.Result,
                    ResponceTypeCount = responseTypes,
                    pformatype = formatType,
                    // The signature images are <execution id>.png and CUS_<execution id>.png.
                    RequrenteImage = Convert.ToString(executionId),
                    technicoImage = Convert.ToString(executionId),
                    clientName = project == null ? null : project.ClientInformation,
                    ReportFileName = !string.IsNullOrEmpty(reportFileName) ? reportFileName : (record.FileID ?? "Report_" + record.ID) + "_V" + record.VersionNumber
                };
                details.CriticalCount = details.criticalQuestions.Count;
                details.ExecutedCriticalNegativeCount = details.criticalQuestions.Count;
                details.ExecutedNonCriticalNegativeCount = details.nonCriticalQuestions.Count;
                return new List<ClientDetails> { details };
            }
        }

        /// <summary>
        /// Loads the checklist of the execution, in report order, into the data the PDF report
        /// reads (ReportDataSources.ReportGenration_CheckListExecutionData): a row per level and
        /// question, and after each question a row ("A") with its answers and what the execution
        /// recorded for them. processCode and reprocess are not read: nothing in the report part
        /// selects on them.
        /// </summary>
        public static void GetCheckListExecutionProcessdatas(long executionId, int templateId, int? projectServiceId, long reportGenerationId, string processCode, bool reprocess)
        {
            List<DataSource.BLCheckListExecution> rows = new List<DataSource.BLCheckListExecution>();
            ReportGeneration reportGeneration = new ReportGeneration();
            using (pidevEntities db = new pidevEntities())
            {
                foreach (PI_ChecklistConfiguration item in new CH.Business.BLCheckListConfig().GetChecklistConfigurationListbyExecutionID(executionId))
                {
                    reportGeneration.AddProcessData(db, executionId, item, rows);
                }
            }
            DataSource.ReportDataSources.ReportGenration_CheckListExecutionData = rows;
        }

        private void AddProcessData(pidevEntities db, long executionId, PI_ChecklistConfiguration item, List<DataSource.BLCheckListExecution> rows)
        {
            rows.Add(new DataSource.BLCheckListExecution
            {
                dbCheckListExecutionid = executionId,
                IsExportToReport = true,
                dbID_PI_ChecklistConfiguration = item.ID,
                dbDescription = item.Description,
                dbAltDescription = item.AlternateText,
                dbOrderId = Convert.ToInt32(item.SortOrder.GetValueOrDefault()),
                dbPrintOrderId = Convert.ToString(item.SortOrder),
                dbLevelType = item.Type,
                dbHideinReport = item.HideInReportGen.GetValueOrDefault(),
                dbIsparent = item.HasChild.GetValueOrDefault(),
                dbParentId = item.ParentId,
                dbParentIDs = item.ParentIDs,
                IsCritical = item.Is_Critical,
                IsDynamic_Answers = item.Is_DynamicAnswer,
                LstAnswerSet = new List<DataSource.BLAnswerSet>()
            });
            if (item.Type == "Q")
            {
                long questionId = item.ID;
                List<DataSource.BLAnswerSet> answerSet = new List<DataSource.BLAnswerSet>();
                foreach (PI_ChecklistConfiguration answer in GetAnswers(db, questionId, null))
                {
                    long answerId = answer.ID;
                    PI_ChecklistExecutionDetails detail = db.PI_ChecklistExecutionDetails
                        .Where(a => a.ID_PI_ChecklistExecution == executionId && a.ID_PI_ChecklistConfiguration == answerId)
                        .OrderBy(a => a.ID).FirstOrDefault();
                    long detailId = detail == null ? 0 : detail.ID;
                    answerSet.Add(new DataSource.BLAnswerSet
                    {
                        dbAnswerID = answerId,
                        dbParentID = questionId,
                        dbOrderId = answer.SortOrder.GetValueOrDefault(),
                        dbDescription = answer.Description ?? string.Empty,
                        dbAlternateDescription = answer.AlternateText,
                        dbQuestionCaption = item.Description,
                        dbIsexecuted = detail != null,
                        dbIsfreeText = answer.IsFreeText.GetValueOrDefault(),
                        dbAnswerDescription = detail == null ? null : detail.Observations,
                        dbBookMarkName = answer.BookMarkName,
                        LstImages = detail == null ? new List<DataSource.BlExeImages>() : db.PI_CheckListExecutionImages.Where(a => a.ID_PI_ChecklistExecutionDetails == detailId).OrderBy(a => a.ID).ToList()
                            .Select(a => new DataSource.BlExeImages { dbID = a.ID, dbID_PI_ChecklistExecutionDetails = detailId, dbImageName = a.ImageName, dbObservationText = a.ObservationText }).ToList()
                    });
                }
                rows.Add(new DataSource.BLCheckListExecution
                {
                    dbCheckListExecutionid = executionId,
                    IsExportToReport = true,
                    dbLevelType = "A",
                    dbHideinReport = item.HideInReportGen.GetValueOrDefault(),
                    dbParentId = questionId,
                    dbParentIDs = item.ParentIDs,
                    IsCritical = item.Is_Critical,
                    LstAnswerSet = answerSet
                });
            }
            if (item.HasChild == true && item.Type == "L")
            {
                long parentId = item.ID;
                foreach (PI_ChecklistConfiguration child in db.PI_ChecklistConfiguration.Where(a => a.ParentId == parentId && a.Type != "A").OrderBy(a => a.SortOrder).ToList())
                {
                    AddProcessData(db, executionId, child, rows);
                }
            }
        }

        /// <summary>
        /// The PDF report of the execution (WelmeriaPDFGenerate) over the rows that
        /// GetCheckListExecutionProcessdatas loaded; printScore takes the layout with the score
        /// and the count of each response type.
        /// </summary>
        public string GenerateDefaultReport(int executionId, ClientDetails clientDetails, bool printScore)
        {
            if (printScore)
            {
                clientDetails.pformatype = LORLARIA.Business.BLReport.REPORT_FORMAT_PDF_2;
            }
            return new WelmeriaPDFGenerate().PDFGenerate(new List<ClientDetails> { clientDetails });
        }

        /// <summary>
        /// The property audit PDF (PropertyAudit) of the execution: the front page from the client
        /// details, then its levels, questions and answers.
        /// </summary>
        public string GeneratePDFPropertyAudit(int executionId, ClientDetails clientDetails)
        {
            PropertyAudit report = new PropertyAudit(clientDetails);
            report.ReportDatasource = GetReportData(executionId);
            return report.Create();
        }

        /// <summary>
        /// The levels and questions of the execution's checklist, in report order, each question
        /// with its answers (and their bookmarks); HeadingLevel is the depth in the tree.
        /// </summary>
        internal List<ReportData> GetReportData(long executionId)
        {
            List<ReportData> reportData = new List<ReportData>();
            using (pidevEntities db = new pidevEntities())
            {
                foreach (PI_ChecklistConfiguration item in new CH.Business.BLCheckListConfig().GetChecklistConfigurationListbyExecutionID(executionId))
                {
                    AddReportData(db, executionId, item, 1, reportData);
                }
            }
            return reportData;
        }

        private void AddReportData(pidevEntities db, long executionId, PI_ChecklistConfiguration item, int levelCount, List<ReportData> reportData)
        {
            List<ReportDataAnswers> answers = new List<ReportDataAnswers>();
            if (item.Type == "Q")
            {
                List<PI_ChecklistConfiguration> configuration = GetAnswers(db, item.ID, null);
                answers = CopyAnswerToReportDatasource(GetAnswerDetails(db, item.ID, executionId, null));
                for (int i = 0; i < answers.Count; i++)
                {
                    answers[i].BookMark = configuration[i].BookMarkName;
                }
            }
            reportData.Add(new ReportData
            {
                ID = item.ID,
                ParentID = item.ParentId,
                Description = item.Description,
                AlternateDescription = item.AlternateText,
                LevelType = item.Type,
                SortOrder = Convert.ToInt32(item.SortOrder.GetValueOrDefault()),
                HideInReport = item.HideInReportGen.GetValueOrDefault(),
                HeadingLevel = levelCount,
                IsCritical = item.Is_Critical.GetValueOrDefault(),
                isMultipleAnswers = item.MultipleAnswers.GetValueOrDefault(),
                Answers = answers
            });
            if (item.HasChild == true && item.Type == "L")
            {
                long parentId = item.ID;
                foreach (PI_ChecklistConfiguration child in db.PI_ChecklistConfiguration.Where(a => a.ParentId == parentId && a.Type != "A").OrderBy(a => a.SortOrder).ToList())
                {
                    AddReportData(db, executionId, child, levelCount + 1, reportData);
                }
            }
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
