/*
 * Completes the inspection of a set of assets on one schedule and checks their default answers.
 * CompleteAssetInspections loads the schedule once. For each inspection asset it compares answered
 * mandatory questions with the service's list, stamps the end date when all are answered, and
 * gathers the outstanding mandatory, critical and non-critical questions. It resolves a result of
 * A, F or P, which is written back only while the schedule has no closed date. Failure counts
 * across assets pick one overall errorCode, and the inspection is marked completed only when no
 * asset failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CH.Business;
using LORLARIA.Entity;
using PI.TranslationLayer;
using PI.Utilities;

namespace LORLARIA.Business
{
    public class CompleteInspectionAssets : BaseBusiness
    {
        /// <summary>
        /// Returns one entry per id, in input order; an id with no asset yields an entry carrying
        /// only InspectionAssetId. errorCode is overwritten at the end. inspectionCompleteInfo
        /// changes only when completion runs and returns a non-null result. An empty id list counts
        /// as no failures, so the inspection is still marked completed.
        /// </summary>
        public List<AssetExecutionInfo> CompleteAssetInspections(int userId, int scheduleId, List<long> lstInspectionAssetIds, ref InspectionCompleteInfo inspectionCompleteInfo, int clientId,ref string errorCode)
        {
            List<AssetExecutionInfo> questionsList = new List<AssetExecutionInfo>();
            Schedule Schedule = new BLSchedule().GetSchedulebyId(scheduleId,clientId);           
                       
            string Result = string.Empty;
            string ResultDisplayText = string.Empty;

            // errCount counts assets whose end date could not be set; ackErrCount counts assets
            // with unanswered mandatory questions.
            int errCount = 0;
            int ackErrCount = 0;
         

            foreach (long inspectionAssetId in lstInspectionAssetIds)
            {
                AssetExecutionInfo assetExecutionInfo = new AssetExecutionInfo();
                InspectionAssets assets = new BLInspectionAssets().GetInspectionAssetbyId(inspectionAssetId);

                string ErrCode = string.Empty;
                assetExecutionInfo.InspectionAssetId = inspectionAssetId;

                if (assets != null && assets.ID > 0)
                {
                    List<Lookup> mandatoryQuestions = new List<Lookup>();
                    List<Lookup> nonCriticalQuestions = new List<Lookup>();
                    List<Lookup> criticalQuestions = new List<Lookup>();
                    assetExecutionInfo.QuestionsList = new List<Lookup>();
                    List<LookupData> lstMandatoryQuestions = new BLCheckListExecution().GetMandatoryQuestions(Schedule.ProjectServiceData.ServiceId);

                    // Inspection Date
                    if ((assets.InspectionDate ?? GetCurrentDateTime()) != DateTime.MinValue)
                    {
                        assetExecutionInfo.InspectionDate = assets.InspectionDate ?? GetCurrentDateTime();
                    }

                    assetExecutionInfo.Observation = string.Empty;

                    List<LookupData> executedMandatoryQuestions = new BLCheckListExecution().GetExecutedAssetMandatoryQuestions(scheduleId, inspectionAssetId);

                    // This compares counts, not ids. Example: 4 mandatory questions and 4 executed
                    // ones count as complete.
                    if (executedMandatoryQuestions.Count >= lstMandatoryQuestions.Count)//All Mandatory Questions Answered
                    {
                        if (new BLInspectionAssets().UpdateInspectionAssetEndDate(inspectionAssetId) > 0)
                        {
                            ErrCode = ((Int32)SecurityErrors.None).ToString();
                        }
                        else
                        {
                            errCount += 1;
                            ErrCode = ((Int32)SecurityErrors.InspectionDateNotSetInPreception).ToString();
                        }

                        // Emptied so that a completed asset contributes no mandatory questions to
                        // QuestionsList.
                        lstMandatoryQuestions = new List<LookupData>();//Set Mandatory questions to zero
                    }
                    else//Unanswered Mandatory Questions are there
                    {
                        ackErrCount += 1;
                        // Keeps only the mandatory questions whose ID is not among the executed
                        // ones. Example: mandatory {1, 2, 3} and executed {2} leave 1 and 3 as
                        // outstanding.
                        lstMandatoryQuestions = lstMandatoryQuestions.Where(a => !(executedMandatoryQuestions.Any(c => c.ID == a.ID))).ToList();
                        ErrCode = ((Int32)SecurityErrors.CheckListNotCompleted).ToString();
                    }

                    mandatoryQuestions = lstMandatoryQuestions.Select(a => new Lookup()
                    {
                        Value = a.ID,
                        Description = a.Description,
                        Type = a.Type
                    }).ToList();

                    // QuestionsList ends up holding the outstanding mandatory questions first,
                    // then the critical ones, then the non-critical ones.
                    assetExecutionInfo.QuestionsList.AddRange(mandatoryQuestions);

                    nonCriticalQuestions = new BLCheckListExecution().GetCriticalQuestions(scheduleId, inspectionAssetId).Select(a => new Lookup()
                    {
                        Value = a.ID,
                        Description = a.Description,
                        Type = a.Type
                    }).ToList();

                    assetExecutionInfo.ExecutedQuestionCount = new BLCheckListExecution().GetExecutedQuestionsCount(scheduleId, inspectionAssetId);
                    assetExecutionInfo.ExecutedNonCriticalNegativeCount = new BLCheckListExecution().GetNonCriticalQuestions(scheduleId, inspectionAssetId).Count();
                    assetExecutionInfo.ExecutedCriticalNegativeCount = new BLCheckListExecution().GetCriticalQuestions(scheduleId, inspectionAssetId).Count();

                    criticalQuestions = new BLCheckListExecution().GetCriticalQuestions(scheduleId, inspectionAssetId).Select(a => new Lookup()
                    {
                        Value = a.ID,
                        Description = a.Description,
                        Type = a.Type
                    }).ToList();

                    assetExecutionInfo.QuestionsList.AddRange(criticalQuestions);

                    nonCriticalQuestions = new BLCheckListExecution().GetNonCriticalQuestions(scheduleId, inspectionAssetId).Select(a => new Lookup()
                    {
                        Value = a.ID,
                        Description = a.Description,
                        Type = a.Type
                    }).ToList();

                    assetExecutionInfo.QuestionsList.AddRange(nonCriticalQuestions);

                    InspectionStatistics InspectionResultDetails = new InspectionStatistics();
                    InspectionResult inspectionAssetResultdetails = new InspectionResult();
                    BLCheckListExecution.InspectionResult resultStatus;

                    // For an open schedule the result is recomputed. A null outcome leaves Result
                    // empty, which the branch below turns into Pending.
                    if (Schedule.ClosedDate == null)
                    {
                    
                        Result = string.Empty;
                        ResultDisplayText = string.Empty;
                        inspectionAssetResultdetails = InspectionResultDetails.ProcessInspectionAssetResult(scheduleId, inspectionAssetId);
                        if (inspectionAssetResultdetails != null)
                        {
                            Result = inspectionAssetResultdetails.Result;
                            ResultDisplayText = inspectionAssetResultdetails.DisplayText;                           
                        }

                    }
                    else
                    {
                        // For a closed schedule, Result is the asset's stored result.
                        Result = assets.SystemResult;
                        ResultDisplayText = assets.ResultDisplayText;                       
                    }

                    
                    // Any value other than "A" or "F", including an empty string, becomes "P", so
                    // only those three letters are saved and reported.
                    if (Result == "A")
                    {
                        resultStatus = BLCheckListExecution.InspectionResult.Approved;
                        assetExecutionInfo.SystemResult = "Approved";
                    }
                    else if (Result == "F")
                    {
                        resultStatus = BLCheckListExecution.InspectionResult.Fail;
                        assetExecutionInfo.SystemResult = "Fail";
                    }
                    else
                    {
                        Result = "P";
                        resultStatus = BLCheckListExecution.InspectionResult.Pending;
                        assetExecutionInfo.SystemResult = "Pending";
                    }

                    // Only open schedules get a new display text and a stored result. The same
                    // letter is written as both the general and the internal result.
                    if (Schedule.ClosedDate == null)
                    {
                        assetExecutionInfo.ResultDisplayText = new BLCheckListExecution().GetAssetResultDisplayText(scheduleId, Result, resultStatus, ResultDisplayText, ref errorCode);
                        new BLInspectionAssets().UpdateInspectionAssetResult(inspectionAssetId, Result, Result, assetExecutionInfo.ResultDisplayText);//General Result and Internal Result nw are the same
                    }
                                      
                    // Each asset's code is the int value of a SecurityErrors member, as a string.
                    assetExecutionInfo.errorCode = ErrCode;
                }

                questionsList.Add(assetExecutionInfo);
            }

            // The end-date failure takes precedence: one asset with no end date and another with
            // open questions still yield InspectionDateNotSetInPreception.
            if(errCount>0)
            {
                errorCode = ((Int32)SecurityErrors.InspectionDateNotSetInPreception).ToString();

            }
            else if(ackErrCount>0)
            {
                errorCode = ((Int32)SecurityErrors.CheckListNotCompleted).ToString();

            }
            else
            {
                errorCode = ((Int32)SecurityErrors.None).ToString();

                string attachmentErrorCode = string.Empty;
                // Completion is called with nulls, false and 0. Its attachment error code goes
                // into a local that is not returned.
                InspectionCompleteInfo completeInfo = new BLCheckListExecution().InspectionCompleted(userId, scheduleId, null, null, ref attachmentErrorCode, false, 0);
                if (completeInfo != null)
                {
                    inspectionCompleteInfo = completeInfo;
                }

            }

            return questionsList;
        }

        /// <summary>
        /// For each asset, lists the service's default-answer questions that have no executed
        /// answer yet. errorCode is DefaultAnswerNotCompleted when any asset has one outstanding,
        /// and None otherwise, including for an empty id list.
        /// </summary>
        public List<AssetDefaultAnswersInfo> ValidateInspectionAssetDefaultAnswers(int scheduleId, List<long> lstInspectionAssetIds, int clientId, ref string errorCode)
        {
            Schedule Schedule = new BLSchedule().GetSchedulebyId(scheduleId, clientId);
            List<AssetDefaultAnswersInfo> defaultAnwers = new List<AssetDefaultAnswersInfo>();

            int errCount = 0;
            int defaultQuesAns = 0;

            foreach (long inspectionAssetId in lstInspectionAssetIds)
            {
                AssetDefaultAnswersInfo defAnswAssetInfo = new AssetDefaultAnswersInfo();
                List<DefaultAnswersLookup> defaultAnswersLists = new List<DefaultAnswersLookup>();

                defAnswAssetInfo.InspectionAssetId = inspectionAssetId;

                List<LookupData> lstDefaultAnswers = new BLCheckListExecution().GetDefaultQuestionAnswers(Schedule.ProjectServiceData.ServiceId);
                List<LookupData> executedDefaultQuestions = new BLCheckListExecution().GetExecutedDefaultQuestionAnswers(scheduleId, inspectionAssetId);

                // A count comparison, as in CompleteAssetInspections: as many executed answers as
                // defaults means the asset's list is left empty.
                if (executedDefaultQuestions.Count >= lstDefaultAnswers.Count)//All Default Questions Answered
                {
                    errCount += 1;
                    defaultAnswersLists = new List<DefaultAnswersLookup>();//Set Default Answers to zero
                }
                else//Unanswered Default Answers Questions
                {
                    defaultQuesAns += 1;
                    // Example: defaults {5, 6} with 5 executed gives one entry for 6, carrying its
                    // ID_DefaultAnswer as ID_DefaultAnswers.
                    defaultAnswersLists = lstDefaultAnswers.Where(a => !(executedDefaultQuestions.Any(c => c.ID == a.ID))).Select(a => new DefaultAnswersLookup()
                    {
                        Value = a.ID,
                        Description = a.Description,
                        Type = a.Type,
                        ID_DefaultAnswers = a.ID_DefaultAnswer,
                    }).ToList();
                }

                defAnswAssetInfo.questionsList = defaultAnswersLists;

                defaultAnwers.Add(defAnswAssetInfo);
            }

            
            if (defaultQuesAns > 0)
            {
                errorCode = ((Int32)SecurityErrors.DefaultAnswerNotCompleted).ToString();
            }            
            else
            {
                errorCode = ((Int32)SecurityErrors.None).ToString();
            }

            return defaultAnwers;
        }

       
    }
}
