/*
 * Builds Word or PDF inspection reports. Each report generator converts a template into a report
 * file and walks the checklist configuration tree for an execution, filling the shared
 * ReportDatasourceList. It hands that flat list to a layout class (WordReportRework,
 * NewReportFormat or AssetsReport), then passes the file to GenerateDynamicDatasource to fill
 * bookmarks, images, repeated-question blocks and task tables. Entries reach the list only through
 * AddItemToList, in document order, so the tree walkers decide both what appears and in what
 * sequence. Heading depth travels as levelCount, which AddItemToList stores in dbOrderId and the
 * generators read back as HeadingLevel. Contract asset letters take a separate path: placeholders
 * come from a contract table and the output is a PDF whose URL is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using WELMERIA.MSWord;
using LORLARIA.WordReport;
using CH.Business;
using LORLARIA.Entity;
using ReportTemplate = LORLARIA.Entity.ReportTemplate;
using System.Linq;
using System.ServiceModel.Web;
namespace LORLARIA.Business
{
    public class BLPIReportGeneration : BaseBusiness
    {
        /// <summary>
        /// Flat, ordered list of headings and questions for the report being built. Every generator
        /// replaces it at the start, AddItemToList appends to it, and GetNewNextLevel also moves
        /// entries within it. Because it is instance state, one instance must build only one report
        /// at a time.
        /// </summary>
        List<CH.Business.ReportDatasource> ReportDatasourceList;

        /// <summary>
        /// Builds the report that shows only questions with an executed answer. Its tree walk is
        /// GetNewNextLevel, which adds a section heading only when something beneath it qualifies.
        /// Unlike GenerateReportTableFormat, the top-level configuration items are not added up
        /// front, so a root with nothing executed below it leaves no trace in the document.
        /// </summary>
        public string GenerateReportNewFormat(int clientId, int languageId,
            int verticalId, int projectId, long executionId,
            long attributeFamilyId, int templateId, string templateName,
            long reportGenerationId, string version, int scheduleId, string filename = "", string docVersion = "", string reportOutputType = "", string answerTypeIds = "")
        {

            try
            {

                // A fresh list per run, so entries from an earlier run on this instance are
                // dropped.
                ReportDatasourceList = new List<ReportDatasource>();
                int levelCount = 1;
                string serverReportFilePath = string.Empty;
                string serverTemplateFilePath = string.Empty;
                var objSPFTReportGeneration = new SPFTReportGeneration();

                serverTemplateFilePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, version, templateName);

                string serverTemplateFileName = templateName;

                List<int> listAnswerType = new List<int>();

                if (!string.IsNullOrEmpty(answerTypeIds))
                {
                    // Turns a comma list into answer type ids, e.g. "3,7" gives [3, 7]. An empty
                    // or non-numeric part such as "3,,7" makes int.Parse throw, and the generic
                    // catch below wraps that. With no ids the list stays empty and is passed on as
                    // is to the answer lookups.
                    listAnswerType = answerTypeIds.Split(',').Select(int.Parse).ToList();
                }

                if (!String.IsNullOrEmpty(filename))
                {
                    // A non-empty filename replaces the template name as the name used to build
                    // the report file path.
                    serverTemplateFileName = filename;
                }

                serverReportFilePath = LORLARIA.WordReport.Utilities.GetReport(projectId, executionId, templateId, serverTemplateFileName, version, docVersion);

                // The template is converted into the report path first; the layout classes and
                // GenerateDynamicDatasource all work on that file afterwards.
                TemplateConverter.ConvertDOTXtoDOCX.Convert(serverTemplateFilePath, serverReportFilePath);

                // Each configuration item returned here is a root for the tree walk below.
                var lstConfiguration = new BLCheckListConfig().GetChecklistConfigurationListbyExecutionID(executionId);

                CH.Business.CHReports.ReportGeneration objRptGen = new CH.Business.CHReports.ReportGeneration();
                LORLARIA.Data.pidevEntities dataContext = new LORLARIA.Data.pidevEntities();

                foreach (var item in lstConfiguration)
                {
                    // Roots are handled at levelCount 1, so their direct children come out at
                    // level 2.
                    GetNewNextLevel(dataContext, executionId, item.ID, levelCount, listAnswerType);
                }


                // Maps each collected entry to ReportData in list order. HeadingLevel comes from
                // dbOrderId, which AddItemToList fills with the depth rather than the sort order.
                WordReportRework WRFC = new WordReportRework()
                {
                    ReportFile = serverReportFilePath,
                    ReportDatasource = ReportDatasourceList.Select(a => new ReportData
                    {
                        ID = a.dbID,
                        ParentID = a.dbParentId,
                        Description = a.dbLevelDescription,
                        AlternateDescription = a.dbAltDescription,
                        HeadingLevel = Convert.ToInt32(a.dbOrderId),
                        HideInReport = a.dbHideInReportGen,
                        IsCritical = a.dbIs_Critical.GetValueOrDefault(),
                        LevelType = a.dbLevelType,
                        Answers = objRptGen.CopyAnswerToReportDatasource(a.Answers)

                    }).ToList()
                };

                // Both layout steps run on the report file, in this order, before the placeholder
                // pass in GenerateDynamicDatasource opens it.
                WRFC.GenerateReport();
                WRFC.GenerateDocumentReport();

                return GenerateDynamicDatasource(clientId, languageId, verticalId, projectId, executionId, attributeFamilyId, templateId, serverReportFilePath, reportOutputType, scheduleId);

            }
            catch (WebFaultException<ExceptionContainer>)
            {
                // Faults already wrapped as WebFaultException<ExceptionContainer> pass through
                // unchanged, so they are not wrapped a second time; any other exception is wrapped
                // with the method name.
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateReportNewFormat");
            }
        }

        /// <summary> 
        /// Method to generate report in table format
        /// </summary>
        public string GenerateReportTableFormat(int clientId, int languageId,
            int verticalId, int projectId, long executionId,
            long attributeFamilyId, int templateId, string templateName,
            long reportGenerationId, string version, int scheduleId, string filename = "", string docVersion = "", string reportOutputType = "", string answerTypeIds = "")
        {

            try
            {

                ReportDatasourceList = new List<ReportDatasource>();
                int levelCount = 1;
                string serverReportFilePath = string.Empty;
                string serverTemplateFilePath = string.Empty;
                var objSPFTReportGeneration = new SPFTReportGeneration();

                serverTemplateFilePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, version, templateName);

                string serverTemplateFileName = templateName;

                List<int> listAnswerType = new List<int>();

                if (!string.IsNullOrEmpty(answerTypeIds))
                {
                    listAnswerType = answerTypeIds.Split(',').Select(int.Parse).ToList();
                }

                if (!String.IsNullOrEmpty(filename))
                {
                    serverTemplateFileName = filename;
                }

                serverReportFilePath = LORLARIA.WordReport.Utilities.GetReport(projectId, executionId, templateId, serverTemplateFileName, version, docVersion);

                TemplateConverter.ConvertDOTXtoDOCX.Convert(serverTemplateFilePath, serverReportFilePath);

                var lstConfiguration = new BLCheckListConfig().GetChecklistConfigurationListbyExecutionID(executionId);

                CH.Business.CHReports.ReportGeneration objRptGen = new CH.Business.CHReports.ReportGeneration();
                LORLARIA.Data.pidevEntities dataContext = new LORLARIA.Data.pidevEntities();

                foreach (var item in lstConfiguration)
                {
                    // The root is added before its children are walked, so its heading precedes
                    // them in the list.
                    AddItemToList(item, new List<ReportDatasourceAnswers>(), levelCount);
                    GetNextLevel(dataContext, executionId, item.ID, levelCount, listAnswerType);
                }

                // Unlike the other layouts, this one also receives isMultipleAnswers, with a null
                // MultipleAnswers read as false.
                NewReportFormat NRF = new NewReportFormat()
                {
                    ReportFile = serverReportFilePath,
                    ReportDatasource = ReportDatasourceList.Select(a => new ReportData
                    {
                        ID = a.dbID,
                        ParentID = a.dbParentId,
                        Description = a.dbLevelDescription,
                        AlternateDescription = a.dbAltDescription,
                        HeadingLevel = Convert.ToInt32(a.dbOrderId),
                        HideInReport = a.dbHideInReportGen,
                        IsCritical = a.dbIs_Critical.GetValueOrDefault(),
                        LevelType = a.dbLevelType,
                        Answers = objRptGen.CopyAnswerToReportDatasource(a.Answers),
                        isMultipleAnswers = a.dbMultipleAnswers.GetValueOrDefault(false)
                    }).ToList()
                };



                // This layout takes client, vertical and language ids in that order, which differs
                // from the parameter order of this method.
                NRF.GenerateReport(clientId, verticalId, languageId);
                NRF.GenerateDocumentReport();

                return GenerateDynamicDatasource(clientId, languageId, verticalId, projectId, executionId, attributeFamilyId, templateId, serverReportFilePath, reportOutputType, scheduleId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateReportTableFormat");
            }
        }


        /// <summary>
        /// Fill the checklist data to Report Datasource and Answer Datasource
        /// </summary>
        public void AddItemToList(LORLARIA.Data.PI_ChecklistConfiguration item, List<CH.Business.ReportDatasourceAnswers> listAnswerSet, int levelCount)
        {
            // Appends one entry at the end of ReportDatasourceList; the order of calls is the
            // order of entries in the report.
            CH.Business.ReportDatasource newListItem = new CH.Business.ReportDatasource();
            newListItem.dbLevelDescription = item.Description;
            newListItem.dbLevelType = Convert.ToString(item.Type);
            newListItem.dbOrderId = item.SortOrder;
            newListItem.dbParentId = item.ParentId;
            newListItem.dbParentIDs = item.ParentIDs;
            // A null HideInReportGen counts as false.
            newListItem.dbHideInReportGen = item.HideInReportGen.GetValueOrDefault();
            // Overwrites the SortOrder set a few lines above, so dbOrderId ends up holding the
            // depth (levelCount), which the generators turn into HeadingLevel. Sort order affects
            // the report only through the order in which callers add items.
            newListItem.dbOrderId = levelCount;
            newListItem.dbAltDescription = item.AlternateText;
            newListItem.dbID = item.ID;
            newListItem.dbIs_Critical = item.Is_Critical;
            // The list is stored as given; callers pass a new list for each item.
            newListItem.Answers = listAnswerSet;
            newListItem.dbMultipleAnswers = item.MultipleAnswers;
            this.ReportDatasourceList.Add(newListItem);
        }

        //Description: Build answer as well as non-answer expandable sections
        private void GetNextLevel(LORLARIA.Data.pidevEntities dbContext, long executionID, long parentId, int levelCount, List<int> lstAnswerType)
        {
            levelCount = levelCount + 1;
            List<CH.Business.ReportDatasourceAnswers> answers;
            {
                // ToList loads the children before the loop issues further queries on the same
                // context, including those of the nested calls.
                foreach (var item in dbContext.PI_ChecklistConfiguration.Where(a => a.ParentId == parentId).OrderBy(a => a.SortOrder).ToList())
                {
                    answers = new List<CH.Business.ReportDatasourceAnswers>();

                    // Only 'Q' items get answers; other items keep an empty list. A 'Q' item is
                    // never walked into, even with HasChild set.
                    if (item.Type == "Q")
                    {
                        answers = new CH.Business.CHReports.ReportGeneration().GetAnswerDetails(dbContext, item.ID, executionID, lstAnswerType);
                    }

                    AddItemToList(item, answers, levelCount);

                    if (item.HasChild == true
                        && item.Type == "L")
                    {
                        GetNextLevel(dbContext, executionID, item.ID, levelCount, lstAnswerType);
                    }
                }
            }
        }

        /// <summary>
        /// Same walk and level rules as GetNextLevel, but answers come from GetAssetAnswerDetails,
        /// for the assets report.
        /// </summary>
        private void GetAssetNextLevel(LORLARIA.Data.pidevEntities dbContext, long executionID, long parentId, int levelCount, List<int> lstAnswerType)
        {
            levelCount = levelCount + 1;
            List<CH.Business.ReportDatasourceAnswers> answers;
            {
                foreach (var item in dbContext.PI_ChecklistConfiguration.Where(a => a.ParentId == parentId).OrderBy(a => a.SortOrder).ToList())
                {
                    answers = new List<CH.Business.ReportDatasourceAnswers>();

                    if (item.Type == "Q")
                    {
                        answers = new CH.Business.CHReports.ReportGeneration().GetAssetAnswerDetails(dbContext, item.ID, executionID, lstAnswerType);
                    }

                    AddItemToList(item, answers, levelCount);

                    if (item.HasChild == true
                        && item.Type == "L")
                    {
                        GetAssetNextLevel(dbContext, executionID, item.ID, levelCount, lstAnswerType);
                    }
                }
            }
        }

        /// <summary>
        /// Walk used by GenerateReportNewFormat. A question is added only when GetAnswerDetails
        /// returns at least one answer with dbIsexecuted set, and a heading only when an added
        /// question or nested entry sits under it. Nested sections are walked before the current
        /// item is checked, and the heading is moved in front of their entries afterwards.
        /// </summary>
        private void GetNewNextLevel(LORLARIA.Data.pidevEntities dbContext, long executionID, long parentId, int levelCount, List<int> lstAnswerType)
        {
            // This records the last parent heading emitted in this call. Every item here shares
            // the same ParentId, so the heading is added at most once per call, just before the
            // first question that qualifies or the first entries of a nested section.
            long _levelparentId = 0;
            levelCount = levelCount + 1;
            List<CH.Business.ReportDatasourceAnswers> answers;
            foreach (var item in dbContext.PI_ChecklistConfiguration.Where(a => a.ParentId == parentId).OrderBy(a => a.SortOrder).ToList())
            {
                answers = new List<CH.Business.ReportDatasourceAnswers>();

                // The recursion runs before the current item is looked at. When a nested 'L' child
                // adds entries and this call's heading is not in yet, the heading is put in ahead
                // of them, at the level the question path below would give it.
                if (item.HasChild == true)
                {
                    if (item.Type.ToString() == "L")
                    {
                        // Marks where entries from the nested walk begin, so the heading can be
                        // slid in front of them.
                        int _nestedStart = ReportDatasourceList.Count;

                        GetNewNextLevel(dbContext, executionID, item.ID, levelCount, lstAnswerType);
                        if (ReportDatasourceList.Count > _nestedStart && _levelparentId != parentId)
                        {
                            _levelparentId = parentId;
                            // Worked example: root T (no ParentId) holds section S, whose question
                            // is executed. The nested call adds S at level 2 and the question at
                            // 3. Here T is appended at level 1 and moved from the end to
                            // _nestedStart, giving T, S, question.
                            var _section = dbContext.PI_ChecklistConfiguration.Where(a => a.ID == parentId).FirstOrDefault();
                            // An 'L' section that has a parent takes levelCount - 1, one above the
                            // items of this call; any other section is placed at level 1.
                            AddItemToList(_section, new List<CH.Business.ReportDatasourceAnswers>(), _section.Type.ToString() == "L" && _section.ParentId != null ? levelCount - 1 : 1);
                            // Insert puts the just-appended heading at _nestedStart and RemoveAt
                            // drops the copy left at the end, so the list grows by exactly one
                            // entry.
                            ReportDatasourceList.Insert(_nestedStart, ReportDatasourceList[ReportDatasourceList.Count - 1]);
                            ReportDatasourceList.RemoveAt(ReportDatasourceList.Count - 1);
                        }
                    }

                }


                if (item.Type.ToString() == "Q")
                {
                    answers = new CH.Business.CHReports.ReportGeneration().GetAnswerDetails(dbContext, item.ID, executionID, lstAnswerType);
                }

                // The Exists check means a question with no executed answer leaves no entry at
                // all.
                if (item.Type.ToString() == "Q" && answers != null)
                {
                    if (answers.Exists(e => e.dbIsexecuted))
                    {
                        if (item.ParentId != null)
                        {
                            // Every item in this call shares the same ParentId, so this is the
                            // same record that the nested branch fetches, and _levelparentId keeps
                            // the two paths from adding it twice.
                            var _parent = dbContext.PI_ChecklistConfiguration.Where(a => a.ID == item.ParentId).OrderBy(a => a.SortOrder).FirstOrDefault();

                            // Same level rule as the nested case: an 'L' parent with its own
                            // parent sits one level above the question, otherwise at level 1. E.g.
                            // with levelCount 3, the parent goes in at 2 and the question at 3.
                            if (_parent.Type.ToString() == "L" && _parent.ParentId != null)
                            {
                                if (_levelparentId != _parent.ID)
                                {
                                    _levelparentId = _parent.ID;
                                    AddItemToList(_parent, new List<CH.Business.ReportDatasourceAnswers>(), levelCount - 1);
                                }
                            }
                            else
                            {
                                if (_levelparentId != _parent.ID)
                                {
                                    _levelparentId = _parent.ID;
                                    AddItemToList(_parent, new List<CH.Business.ReportDatasourceAnswers>(), 1);

                                }
                            }
                        }
                        // A question whose ParentId is null is added without any heading.
                        AddItemToList(item, answers, levelCount);
                    }
                }
            }
        }


        /// <summary>
        /// Maps the execution's inspection assets to the WordReport asset type used by
        /// AssetsReport; a null ProducerID becomes 0.
        /// </summary>
        private List<InspectionAssetDetails> GetInspectionAssetDetails(long executionId)
        {
            return new BLInspectionAssets().GetInspectionAssetsbyExecutionId(executionId).Select(a => new LORLARIA.WordReport.InspectionAssetDetails
            {
                AssetCategoryID = a.ID_PI_AssetCategory,
                AssetCode = a.AssetCode,
                AssetDescription = a.AssetDescription,
                AssetSealType = a.AssetSealType,
                AssetID = a.ID_PI_AssetMaster,
                InspectionAssetID = a.ID,
                BrandDescription = a.BrandDescription,
                BrandID = a.BrandID,
                CategoryDescription = a.AssetCategoryDescription,
                ProducerDescription = a.ProducerDescription,
                ProducerID = a.ProducerID.GetValueOrDefault(),
                Result = a.ResultDisplayText,
                AssetLicenseNumber = a.AssetLicenseNumber,
                CertificationLevel = a.CertificationLevel,
            }).ToList();
        }

        /// <summary>
        /// Generate Assets Report
        /// </summary>
        public string GenerateAssetsReport(int clientId, int languageId,
            int verticalId, int projectId, long executionId,
            long attributeFamilyId, int templateId, string templateName,
            long reportGenerationId, string version, int scheduleId, string filename = "", string docVersion = "", string reportOutputType = "", string answerTypeIds = "")
        {
            try
            {
                ReportDatasourceList = new List<ReportDatasource>();
                int levelCount = 1;
                string serverReportFilePath = string.Empty;
                string serverTemplateFilePath = string.Empty;
                var objSPFTReportGeneration = new SPFTReportGeneration();

                serverTemplateFilePath = LORLARIA.WordReport.Utilities.GetTemplate(templateId, version, templateName);

                string serverTemplateFileName = templateName;

                List<int> listAnswerType = new List<int>();

                if (!string.IsNullOrEmpty(answerTypeIds))
                {
                    listAnswerType = answerTypeIds.Split(',').Select(int.Parse).ToList();
                }

                if (!string.IsNullOrEmpty(filename))
                {
                    serverTemplateFileName = filename;
                }

                serverReportFilePath = LORLARIA.WordReport.Utilities.GetReport(projectId, executionId, templateId, serverTemplateFileName, version, docVersion);

                TemplateConverter.ConvertDOTXtoDOCX.Convert(serverTemplateFilePath, serverReportFilePath);

                var lstConfiguration = new BLCheckListConfig().GetChecklistConfigurationListbyExecutionID(executionId);
                CH.Business.CHReports.ReportGeneration objRptGen = new CH.Business.CHReports.ReportGeneration();
                LORLARIA.Data.pidevEntities dataContext = new LORLARIA.Data.pidevEntities();

                foreach (var item in lstConfiguration)
                {
                    AddItemToList(item, new List<ReportDatasourceAnswers>(), levelCount);
                    GetAssetNextLevel(dataContext, executionId, item.ID, levelCount, listAnswerType);
                }

                AssetsReport AR = new AssetsReport()
                {
                    ReportFile = serverReportFilePath,
                    ReportDatasource = ReportDatasourceList.Select(a => new ReportData
                    {
                        ID = a.dbID,
                        ParentID = a.dbParentId,
                        Description = a.dbLevelDescription,
                        AlternateDescription = a.dbAltDescription,
                        HeadingLevel = Convert.ToInt32(a.dbOrderId),
                        HideInReport = a.dbHideInReportGen,
                        IsCritical = a.dbIs_Critical.GetValueOrDefault(),
                        LevelType = a.dbLevelType,
                        Answers = objRptGen.CopyAnswerToReportDatasource(a.Answers)
                    }).ToList(),
                    lstInspectionAssetDetails = GetInspectionAssetDetails(executionId)
                };

                AR.GenerateReport();
                AR.GenerateDocumentReport();

                return GenerateDynamicDatasource(clientId, languageId, verticalId, projectId, executionId, attributeFamilyId, templateId, serverReportFilePath, reportOutputType, scheduleId);
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateAssetsReport");
            }
        }

        /// <summary>
        /// Generate letters for "Contract Assets"
        /// </summary>
        public string GenerateContractAssetLetters(int clientId, int verticalId, int languageId, long contractAssetId, int reportTemplateId, string assetLicenseNumber)
        {
            try
            {
                ReportDatasourceList = new List<ReportDatasource>();
                string serverReportFilePath = string.Empty;
                string serverTemplateFilePath = string.Empty;
                var objSPFTReportGeneration = new SPFTReportGeneration();

                ReportTemplate reportTemplateDetails = new BLReportTemplate().GetClientReportTemplateByID(reportTemplateId);
                long version = new BLReportTemplateVersion().GetVersionIdByReportTemplateId(reportTemplateId);

                // The version lookup runs before this check; a missing template ends with a
                // translated message thrown through PIException.
                if (reportTemplateDetails == null)
                {
                    throw ExceptionContainer.PIException(GetTranslationString(clientId, verticalId, languageId, "Msg_ConfugureNotificationLetterTemplate", "Please configure notification letter template"), "GenerateContractAssetLetters");
                }

                serverTemplateFilePath = LORLARIA.WordReport.Utilities.GetTemplate(reportTemplateId, version.ToString(), reportTemplateDetails.RelatorioTemplate);

                serverReportFilePath = LORLARIA.WordReport.Utilities.GetContractReportPath(assetLicenseNumber, reportTemplateDetails.RelatorioTemplate);

                TemplateConverter.ConvertDOTXtoDOCX.Convert(serverTemplateFilePath, serverReportFilePath);

                // Placeholders are built before the document object exists; an unknown contract
                // asset gives an empty list, so no placeholder gets text.
                LORLARIA.WordReport.SPFT.Report oDoc = new LORLARIA.WordReport.SPFT.Report(GetContractPlaceholderValues(contractAssetId, reportTemplateId));

                oDoc.ReportFilePath = serverReportFilePath;
                oDoc.PDF = true;
                string strDefaultValue = "";

                strDefaultValue = reportTemplateDetails.DefaultBookMarkValue;

                // A template without a default bookmark value falls back to the translated label,
                // with "N/A" passed as its fallback text.
                if (strDefaultValue == null || strDefaultValue == string.Empty)
                {
                    strDefaultValue = GetTranslationString(clientId, verticalId, languageId, "lbl_DefaultPrintValue", "N/A");
                }
                string strPDFPath = string.Empty;
                // Errors during generation or cleanup are logged and passed on, so no URL of a
                // letter that was not made is returned.
                try
                {
                    if (oDoc.Generate(strDefaultValue))
                    {
                        // After a successful run the Word file is removed. The path is lowercased
                        // and ".pdf" is swapped for ".docx", so "Out\L1.docx" is checked as
                        // "out\l1.docx".
                        string docFilePAth = serverReportFilePath.ToLower().Replace(".pdf", ".docx");
                        if (System.IO.File.Exists(docFilePAth))
                        {
                            System.IO.File.Delete(docFilePAth);
                        }

                    }
                }
                catch (Exception ex)
                {
                    WELMERIA.Utilities.Logger.TraceLog("GenerateContractAssetLetters" + ex.Message, "");
                    throw;
                }

                // The URL is made from the lowercased path with ".docx" swapped for ".pdf", e.g.
                // "Out\L1.docx" gives "out\l1.pdf".
                return new BLReportGeneration().GetFileURL(serverReportFilePath.ToLower().Replace(".docx", ".pdf"));
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateReportAssets");
            }
        }


        /// <summary>
        /// Get Contract Placeholder values for report template mapping
        /// </summary>
        public List<PlaceholdersParam> GetContractPlaceholderValues(long contractAssetId, int reportTemplateId)
        {
            // Reads the whole contract placeholder table, then keeps the row whose
            // hdnContractAssetID equals contractAssetId; with no such row the result is an empty
            // list.
            DataTable dtData = new SPFTReportGeneration().GetContractPlaceHolderValues();
            System.Data.DataRow drData = dtData.AsEnumerable().Where(r => r.Field<long>("hdnContractAssetID") == contractAssetId).FirstOrDefault();
            List<ReportMapping> lstRepMapping = new BLReportMapping().GetReportMappingBasedOnReportTemplateID(reportTemplateId);

            List<PlaceholdersParam> lsPlaceholders = new List<PlaceholdersParam>();
            if (drData != null)
            {
                // Each mapping of the template yields one placeholder named by its ControlName, so
                // the result has as many entries as there are mappings.
                foreach (ReportMapping rm in lstRepMapping)
                {
                    PlaceholdersParam Placeholders = new PlaceholdersParam();
                    Placeholders.Name = rm.ControlName;
                    // The column check runs first, so a FieldName that is not a column never
                    // reaches the row indexer, which would throw. Such a field, or a cell that is
                    // null, DBNull or empty, gives empty text.
                    if (dtData.Columns.Contains(Convert.ToString(rm.FieldName)) == true && !String.IsNullOrEmpty(Convert.ToString(drData[rm.FieldName])))
                    {
                        Placeholders.Text = Convert.ToString(drData[rm.FieldName]);
                    }
                    else
                    {
                        Placeholders.Text = string.Empty;
                    }
                    lsPlaceholders.Add(Placeholders);
                }
            }
            return lsPlaceholders;
        }

        /// <summary>
        /// Fills bookmarks and placeholders in the report file at strReportPath. It returns the
        /// path of the file made on success and an empty string when generation reports failure.
        /// </summary>
        private string GenerateDynamicDatasource(int clientId, int languageId, int verticalId, int projectId, long executionId, long attributeFamilyId, int templateId, string strReportPath, string reportOutputType, int scheduleId)
        {
            try
            {
                // Placeholders are gathered from several sources in turn, then one SPFT.Report
                // pass fills them all. Repeated-question blocks and task images are written into
                // the file directly before that pass.
                var objBLReportGenerationV3 = new BLReportGenerationV3();
                List<PlaceholdersParam> lsPlaceholders = new List<PlaceholdersParam>();
                PlaceholdersParam Placeholders = new PlaceholdersParam();
                string strDefaultValue = "";
                string _executionId = "";
                List<LORLARIA.Data.CH_tblTemplateMapingItem> lstRelatorioReportTemplateMaping = new List<LORLARIA.Data.CH_tblTemplateMapingItem>();
                // Each mapping item links a ControlName in the template to a FieldName column of
                // the mapping data source.
                lstRelatorioReportTemplateMaping = CH.Data.DLProjectRelatorio.GetTemplateMappingItemforRelatorio(templateId).ToList();

                _executionId = executionId.ToString();
                DataTable dtData = objBLReportGenerationV3.GetReportMappingDataSource(clientId, languageId, verticalId, projectId, _executionId, attributeFamilyId);

                DataColumnCollection dtCol = dtData.Columns;

                foreach (LORLARIA.Data.CH_tblTemplateMapingItem reportMaping in lstRelatorioReportTemplateMaping)
                {
                    // Only the first row of the mapping data source is read. A mapping whose
                    // column is absent adds nothing, and when the table has no rows no mapping
                    // adds anything.
                    if (dtData.Rows.Count > 0 && dtCol.Contains(reportMaping.FieldName))
                    {
                        Placeholders = new PlaceholdersParam();
                        Placeholders.Name = reportMaping.ControlName;
                        if (String.IsNullOrEmpty(Convert.ToString(dtData.Rows[0][reportMaping.FieldName])))
                        {
                            Placeholders.Text = strDefaultValue;
                        }
                        else
                        {
                            Placeholders.Text = Convert.ToString(dtData.Rows[0][reportMaping.FieldName]);
                        }

                        lsPlaceholders.Add(Placeholders);
                    }
                }

                // Bookmark rows of the execution: a row without BookMarkName is skipped, and a
                // null BookmarkValue takes the default value.
                dtData = objBLReportGenerationV3.GetReportExecutionDataSource(projectId, _executionId);

                if (dtData != null)
                {
                    foreach (DataRow row in dtData.Rows)
                    {
                        if (row["BookMarkName"] != DBNull.Value)
                        {
                            Placeholders = new PlaceholdersParam();
                            Placeholders.Name = Convert.ToString(row["BookMarkName"]);
                            if (row["BookmarkValue"] != DBNull.Value)
                            {

                                Placeholders.Text = Convert.ToString(row["BookmarkValue"]);
                            }
                            else
                            {
                                Placeholders.Text = strDefaultValue;
                            }

                            lsPlaceholders.Add(Placeholders);
                        }
                    }
                }

                //Add Image Data
                if (executionId > 0)
                {
                    Placeholders = new PlaceholdersParam();
                    Placeholders.Name = "InspectorImage";
                    Placeholders.Text = Convert.ToString(executionId) + ".png";
                    Placeholders.IsImage = true;
                    lsPlaceholders.Add(Placeholders);


                    Placeholders = new PlaceholdersParam();
                    Placeholders.Name = "DistributorImage";
                    Placeholders.Text = "DIS_" + Convert.ToString(executionId) + ".png";
                    Placeholders.IsImage = true;
                    lsPlaceholders.Add(Placeholders);

                    Placeholders = new PlaceholdersParam();
                    Placeholders.Name = "ClientImage";
                    Placeholders.Text = "CUS_" + Convert.ToString(executionId) + ".png";
                    Placeholders.IsImage = true;
                    lsPlaceholders.Add(Placeholders);
                }

                dtData = objBLReportGenerationV3.GetRepeateQuestionBookmarks(projectId, _executionId);
                // From here on, executionId holds each row's value. It and the other row values
                // are reset for every row, so a DBNull column gives 0 or empty rather than the
                // previous row's value.
                executionId = 0;
                long questionId = 0;
                string strBookmarkName = "";
                foreach (DataRow row in dtData.Rows)
                {
                    executionId = 0;
                    questionId = 0;
                    strBookmarkName = "";
                    if (row["ExecutionId"] != DBNull.Value)
                    {
                        executionId = Convert.ToInt64(row["ExecutionId"]);
                    }
                    if (row["QuestionId"] != DBNull.Value)
                    {
                        questionId = Convert.ToInt64(row["QuestionId"]);
                    }
                    if (row["BookMarkName"] != DBNull.Value)
                    {
                        strBookmarkName = Convert.ToString(row["BookMarkName"]);
                    }
                    // Rows with DBNull ids query with 0.
                    DataSet clar = objBLReportGenerationV3.GetRepeateQuestionDataSource(executionId, questionId);

                    NewReportFormat NRF = new NewReportFormat();
                    // A block is written into strReportPath only when the first table has rows and
                    // a bookmark name is present.
                    if (clar != null && clar.Tables[0].Rows.Count > 0 && !string.IsNullOrEmpty(strBookmarkName))
                    {
                        NRF.GenerateRepeateQuestionDataWithImages(clientId, verticalId, languageId, clar, strReportPath, strBookmarkName);
                    }

                }

                // Implementation to add task data placeholders to report
                if (IsEnabledModule(clientId, Modules.TaskManager))
                {
                    TaskManager.Task objTask = new TaskManager.Task();
                    DataSet dsTasks = new DataSet();
                    long busineesVerticalId = new BLBusinessVerticals().GetBusinessVerticalId(clientId, verticalId);
                    dsTasks = objTask.GetAllTaskforReport(scheduleId, busineesVerticalId, clientId, verticalId, languageId);

                    if (dsTasks != null)
                    {
                        Placeholders = new PlaceholdersParam();
                        Placeholders.Name = "[#TaskDetails#]";
                        // The first task table becomes [#TaskDetails#] and, if present, the second
                        // becomes [#TaskStatusCount#]; both are full-width tables in style
                        // Custom1.
                        Placeholders.Table = dsTasks.Tables[0];
                        Placeholders.Table_Width = PlaceholdersParam.TablesWidth.Percent100;
                        Placeholders.Text = "";
                        Placeholders.IsTable = true;
                        Placeholders.StyleName = "Custom1";
                        lsPlaceholders.Add(Placeholders);

                        if (dsTasks.Tables.Count > 1)
                        {
                            Placeholders = new PlaceholdersParam();
                            Placeholders.Name = "[#TaskStatusCount#]";
                            Placeholders.Table = dsTasks.Tables[1];
                            Placeholders.Table_Width = PlaceholdersParam.TablesWidth.Percent100;
                            Placeholders.Text = "";
                            Placeholders.IsTable = true;
                            Placeholders.StyleName = "Custom1";
                            lsPlaceholders.Add(Placeholders);
                        }
                    }

                    // Task images go straight into the report file rather than through the
                    // placeholder list, with 0 passed as the last argument.
                    dsTasks = objTask.GetAllTaskforReportWithImages(scheduleId, busineesVerticalId, clientId, verticalId, languageId, 0);
                    if (dsTasks != null && dsTasks.Tables[0].Rows.Count > 0)
                    {
                        NewReportFormat NRF = new NewReportFormat();
                        NRF.GenerateTaskReportWithImages(clientId, verticalId, languageId, dsTasks, strReportPath);
                    }
                }

                LORLARIA.WordReport.SPFT.Report oDoc = new LORLARIA.WordReport.SPFT.Report(lsPlaceholders);
                oDoc.ReportFilePath = strReportPath;

                // PDF is the default: an empty reportOutputType or the PDF enum name sets PDF to
                // true, and any other value sets it to false.
                if (string.IsNullOrEmpty(reportOutputType) || reportOutputType == SPFTReportGeneration.ReportOutputType.PDF.ToString())
                {
                    oDoc.PDF = true;
                }
                else
                {
                    oDoc.PDF = false;
                }

                if (oDoc.Generate(strDefaultValue))
                {
                    return oDoc.ReportFilePath;
                }

                return string.Empty;
            }
            catch (WebFaultException<ExceptionContainer>)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GenerateDynamicDatasource");
            }
        }
    }
}
