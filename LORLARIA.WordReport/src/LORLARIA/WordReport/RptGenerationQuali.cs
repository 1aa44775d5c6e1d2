/*
 * Produces the data and style choices used to build checklist reports in Word. One method converts
 * a template into a .docx copy and checks it for a DETAILREPORT bookmark. Two methods map a
 * nesting depth to a heading or verification style. The rest work on a flat list of checklist rows
 * linked by parent ids. They score each top-level group for a chart, pick out the groups whose
 * answers all carry an int.MaxValue scale id, and reduce the rows to a report of matching answers,
 * ordered as each level followed by its question and answer pairs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using static WELMERIA.MSWord.StyleSource;
using WELMERIA.Utilities;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using LORLARIA.WordReport.DataSource;
using WELMERIA.MSWord;
using Word = Microsoft.Office.Interop.Word;
using A = DocumentFormat.OpenXml.Drawing;


namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        #region Verification & Detail Report Generation

        List<ReportHeadingNumber> ReportHeading;
        /// <summary>
        /// Static, so a single counter is shared by every instance and every report built in the
        /// process.
        /// </summary>
        public static long tblcount = 1;

        public static long Chunkid = 1;


        public bool DetailBookmarkExistChecking(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pProjectObjectId, string pVersionId)
        {
            string sourceFile, destFile;
            string[] filename = pTemplateName.Split('.');
            destFile = Utilities.GetFileType(Utilities.FileType.MainReport, false) + Convert.ToString(pProjectId) + "\\" + pProjectObjectId + "\\";
            sourceFile = Utilities.GetFileType(Utilities.FileType.Template, false) + Convert.ToString(pTemplateId) + "_@" + pTemplateName;
            destFile = Utilities.GetFileType(destFile) + Convert.ToString(pTemplateId) + "_@" + filename[0] + ".docx";
            // The converted copy is written at destFile and is what gets opened below, so the
            // bookmark is searched in the converted file, not in the template.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(sourceFile, destFile);
            using (WordprocessingDocument newDoc = WordprocessingDocument.Open(destFile, true))
            {
                Document document = newDoc.MainDocumentPart.Document;
                OpenXmlElement Bookmark = Utilities.GetBookmarkPlace(newDoc, "DETAILREPORT");
                newDoc.Close();
                if (Bookmark == null)
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Function to Assign Heading 
        /// </summary>
        /// <param name="levelCount">Level Count</param>
        /// <returns>Returns style type</returns>
        public StyleType AssignHeading(int levelCount)
        {
            // Depths 1 to 9 map to Heading1 to Heading9. Any other value, including 0, negatives
            // or 10, stays Normal.
            StyleType styleType = StyleType.Normal;
            switch (levelCount)
            {
                case 1:
                    styleType = StyleType.Heading1;
                    break;
                case 2:
                    styleType = StyleType.Heading2;
                    break;
                case 3:
                    styleType = StyleType.Heading3;
                    break;
                case 4:
                    styleType = StyleType.Heading4;
                    break;
                case 5:
                    styleType = StyleType.Heading5;
                    break;
                case 6:
                    styleType = StyleType.Heading6;
                    break;
                case 7:
                    styleType = StyleType.Heading7;
                    break;
                case 8:
                    styleType = StyleType.Heading8;
                    break;
                case 9:
                    styleType = StyleType.Heading9;
                    break;
            }
            return styleType;
        }

        /// <summary>
        /// Function to Assign Verification Heading 
        /// </summary>
        /// <param name="levelCount">Level Count</param>
        /// <returns>Returns style type</returns>
        public StyleType AssignVerificationHeading(int levelCount)
        {
            // Only depths 1 to 4 have verification styles. Every other value, including 5 and
            // above, stays Normal.
            StyleType styleType = StyleType.Normal;
            switch (levelCount)
            {
                case 1:
                    styleType = StyleType.Verifylevel1;
                    break;
                case 2:
                    styleType = StyleType.Verifylevel2;
                    break;
                case 3:
                    styleType = StyleType.Verifylevel3;
                    break;
                case 4:
                    styleType = StyleType.Verifylevel4;
                    break;
            }
            return styleType;
        }



        #region Method For Graph

        /// <summary>
        /// Calculate Answer and Max Answer Value For Graph
        /// </summary>
        /// <param name="lstExecution">Contains List Of BLExecution Items</param>
        public List<GraphData> ChartCalculation(List<BLCheckListExecution> lstExecution)
        {
            Logger.TraceLog("Start - Chart Data Calculation", "");
            // The scale maximum comes from the first row, so the list must not be empty. This read
            // sits outside the try block, so a failure here reaches the caller.
            int maxanswervalue = lstExecution[0].dbMaxScaleCount;
            Logger.TraceLog("Start - Chart Data Calculation - MaxAnswerValue: " + maxanswervalue.ToString(), "");
            List<BLCheckListExecution> level1 = new List<BLCheckListExecution>();
            // Top-level groups are rows of type "L" with no parent id.
            level1 = lstExecution.Where(a => a.dbLevelType == "L" && a.dbParentId == null).ToList();
            List<GraphData> graphDataList = new List<GraphData>();
            try
            {
                if (level1 != null)
                    Logger.TraceLog(level1.Count.ToString(), "");
                foreach (BLCheckListExecution data in level1)
                {
                    GraphData graphData = new GraphData();
                    List<BLCheckListExecution> lstlevel = new List<BLCheckListExecution>();

                    graphData.LevelName = data.dbDescription;
                    Logger.TraceLog(graphData.LevelName.ToString(), string.Empty);
                    // A row belongs to the group when the group's id is one of the colon-separated
                    // entries in its dbParentIDs. For example, "3:10:42" matches group 10. Only
                    // answer ("A") and question ("Q") rows are kept.
                    lstlevel = lstExecution.Where(a => (a.dbLevelType == "A" || a.dbLevelType == "Q") && (a.dbParentIDs != null && a.dbParentIDs.Split(':').Contains(data.dbID_PI_ChecklistConfiguration.Value.ToString()))).ToList();
                    int questioncnt = lstlevel.Where(a => a.dbLevelType == "Q").Count();
                    int ansnullcnt = lstlevel.Where(a => a.dbLevelType == "A" && a.dbScaleID.Value == int.MaxValue).Count();
                    int anscnt = lstlevel.Where(a => a.dbLevelType == "A").Count();
                    // A group is skipped when it has answers and every one of them has scale id
                    // int.MaxValue. GetYesNoLevelExecution keeps exactly those groups. A group
                    // with no answers still gets an entry.
                    if (!(ansnullcnt > 0 && ansnullcnt == anscnt))
                    {
                        graphData.AnswersCount = lstlevel.Where(a => (a.dbLevelType == "A") && (a.dbScale != -1)).Sum(b => b.dbScale).Value;
                        int matchcnt = lstlevel.Count(a => (a.dbLevelType == "A") && (a.dbScale == -1));
                        // For example, 5 questions, 1 answer scaled -1 and a scale maximum of 4
                        // give (5-1)*4 = 16. An answer sum of 10 then gives 10/16 = 0.625.
                        graphData.MaxAnswersCount = ((questioncnt - matchcnt) * maxanswervalue);
                        double a1 = (double)graphData.AnswersCount / (double)graphData.MaxAnswersCount;
                        // Double division by a zero maximum gives NaN or infinity rather than
                        // throwing, so the ratio is reset to 0 here.
                        if (graphData.AnswersCount == 0 || graphData.MaxAnswersCount == 0)
                        {
                            a1 = 0;
                        }
                        graphData.percentage = a1;
                        graphDataList.Add(graphData);

                    }
                }
                Logger.TraceLog("End - Chart Data Calculation", "");
            }
            catch (Exception e)
            {
                Logger.TraceLog("Error in Chart Calculation", string.Empty);
                Utilities.writeErrorLog(e, "Chart Calculations Error");
            }
            return graphDataList;
        }

        #endregion

        /// <summary>
        /// Here Select only checklist with at least one yes/no level for features in checklist
        /// </summary>
        public List<BLCheckListExecution> GetYesNoLevelExecution(List<BLCheckListExecution> lstExecution)
        {
            // Returns every descendant row, of any level type, of each top-level group whose
            // answers all carry scale id int.MaxValue. The group rows themselves are added only if
            // their own dbParentIDs lists their id.
            List<BLCheckListExecution> yesNoQuestionList = new List<BLCheckListExecution>();

            foreach (BLCheckListExecution level1 in lstExecution.Where(a => a.dbLevelType == "L" && a.dbParentId == null).ToList())
            {
                List<BLCheckListExecution> lstlevel = new List<BLCheckListExecution>();
                List<BLCheckListExecution> lstTempLevel = new List<BLCheckListExecution>();
                // Unlike the list below, this one keeps descendants of all types, and it is what
                // gets returned. The answer and question list is used only for the test.
                lstTempLevel = lstExecution.Where(a => a.dbParentIDs != null && a.dbParentIDs.Split(':').Contains(level1.dbID_PI_ChecklistConfiguration.Value.ToString())).ToList();
                lstlevel = lstExecution.Where(a => (a.dbLevelType == "A" || a.dbLevelType == "Q") && (a.dbParentIDs != null && a.dbParentIDs.Split(':').Contains(level1.dbID_PI_ChecklistConfiguration.Value.ToString()))).ToList();
                int ansnullcnt = lstlevel.Where(a => a.dbLevelType == "A" && a.dbScaleID.Value == int.MaxValue).Count();
                int anscnt = lstlevel.Where(a => a.dbLevelType == "A").Count();
                if (ansnullcnt > 0 && ansnullcnt == anscnt)
                {
                    yesNoQuestionList.AddRange(lstTempLevel);
                }
            }
            return yesNoQuestionList;
        }

        /// <summary>
        /// Builds the report in three passes over lstExecution. First it keeps matching answers and
        /// prunes what they no longer support. Then it copies each answer onto its question.
        /// Finally it reorders the rows as each level followed by its questions and their answers.
        /// Scale values to match come from lstExecutionTemp, not from lstExecution.
        /// </summary>
        public List<BLCheckListExecution> GetNegativeAnswerReportResult(List<BLCheckListExecution> lstExecution, List<BLCheckListExecution> lstExecutionTemp)
        {
            List<BLCheckListExecution> lstNegExecution = new List<BLCheckListExecution>();
            List<int?> scaleVal = new List<int?>();
            List<long?> parentids = new List<long?>();
            //Take distinct scale values having Opposite color type=false;
            scaleVal = lstExecutionTemp.Where(a => a.dbColorType == false && a.dbScale != -1).Select(b => b.dbScale).Distinct().ToList();

            // Non-answer rows are always kept at first. An answer is kept only if its scale is in
            // scaleVal, it has display text and its scale is not -1.
            foreach (BLCheckListExecution data in lstExecution)
            {
                if (data.dbLevelType == "A")
                {
                    //Add answers valuesbelongs to scalevalues having Opposite color type=false; --Start

                    if (scaleVal.Contains(data.dbScale) && !string.IsNullOrEmpty(data.dbScaleDisplayText) && data.dbScale != -1)
                        lstNegExecution.Add(data);
                    //Add answers valuesbelongs to scalevalues having Opposite color type=false; --End
                    else
                    {
                        //Remove the parent question if there is no negative answer for the feature
                        BLCheckListExecution blcheck = lstNegExecution.Where(a => a.dbLevelType == "Q" && a.dbID_PI_ChecklistConfiguration == data.dbParentId).FirstOrDefault();
                        if (blcheck != null)
                        {
                            // The removed question's parent is remembered so that the ancestors
                            // left without children can be pruned below.
                            parentids.Add(blcheck.dbParentId);
                            lstNegExecution.Remove(blcheck);
                        }
                        //end
                    }
                }
                else
                    lstNegExecution.Add(data);
            }
            //Recursively remove the parent lavels if suppose the feature level has some questions associated with the negative level
            parentids = parentids.Distinct().ToList();
            // Walks upward from each remembered parent. A node is removed while none of its
            // remaining rows list it as parent, and the walk then moves to that node's parent. It
            // stops at the first ancestor that still has children or is absent. For example, if
            // feature F loses its only question, F is removed, and then its group is checked the
            // same way.
            foreach (long? id in parentids)
            {
                long? parentid = id;
                bool flag = true;
                while (flag)
                {
                    if (lstNegExecution.Where(a => a.dbParentId == parentid).ToList().Count == 0)
                    {
                        BLCheckListExecution blexecution = lstNegExecution.Where(a => a.dbID_PI_ChecklistConfiguration == parentid).FirstOrDefault();
                        if (blexecution != null)
                        {
                            parentid = blexecution.dbParentId;
                            lstNegExecution.Remove(blexecution);
                        }
                        else
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        flag = false;
                    }
                }
            }
            lstExecution = lstNegExecution;
            // Gives each question the description of its first answer's executed answer set, and
            // that answer's scale, which QuestionLevel later sorts by.
            foreach (var data in lstExecution)
            {
                if (data.dbLevelType == "Q")
                {
                    BLCheckListExecution answerObj = lstExecution.Where(a => a.dbParentId == data.dbID_PI_ChecklistConfiguration).FirstOrDefault();
                    string _AnswerObservation = string.Empty;
                    if (answerObj != null)
                    {
                        BLAnswerSet AnswerSet = answerObj.LstAnswerSet.Where(a => a.dbIsexecuted).FirstOrDefault();
                        data.dbAnswerObservation = AnswerSet.dbDescription;
                        data.dbScale = answerObj.dbScale;
                    }
                }
            }
            lstNegExecution = new List<BLCheckListExecution>();

            // Returns the first answer row under the given question, or null if there is none.
            Func<long?, BLCheckListExecution> AnswerLevel = (long? id) =>
              {
                  return lstExecution.Where(a => a.dbParentId == id && a.dbLevelType == "A").FirstOrDefault();
              };
            //Selecting only question is one checklist per feature----Start
            Func<long?, List<BLCheckListExecution>> QuestionLevel = (long? id) =>
              {
                  List<BLCheckListExecution> lstQueNegExecution = new List<BLCheckListExecution>();
                  List<BLCheckListExecution> lstQue = lstExecution.Where(a => a.dbParentId == id && a.dbLevelType == "Q").OrderBy(b => b.dbScale).ToList();
                  string negobs = "";
                  foreach (BLCheckListExecution que in lstQue)
                  {
                      string ans = que.dbAnswerObservation;
                      if (negobs == que.dbAnswerObservation)
                      {
                          que.dbAnswerObservation = string.Empty;
                      }
                      lstQueNegExecution.Add(que);
                      lstQueNegExecution.Add(AnswerLevel(que.dbID_PI_ChecklistConfiguration));
                      negobs = ans;

                  }
                  return lstQueNegExecution;
              };
            //--End

            foreach (BLCheckListExecution data in lstExecution)
            {
                if (data.dbLevelType == "L")
                {

                    lstNegExecution.Add(data);
                    lstNegExecution.AddRange(QuestionLevel(data.dbID_PI_ChecklistConfiguration));
                }
            }
            lstExecution = lstNegExecution;
            return lstExecution;
        }
        #endregion
    }
}
