/*
 * Works out chart data from flat checklist execution rows and checks whether a report built from a
 * template carries a DETAILREPORT bookmark. Rows are told apart by dbLevelType: top-level "L" rows
 * act as sections, and "A" rows are answers that point to their sections through a colon-separated
 * dbParentIDs list. ChartCalculation turns these into bar-chart series, one per answer scale ID
 * with one value per section. PieChartCalculation makes one slice per scale ID across all
 * sections. Both chart methods catch their own exceptions, log them and return whatever they had
 * built by then. AssignHeading maps an outline depth to a heading style.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using LORLARIA.WordReport.DataSource;
using WELMERIA.Utilities;
using DocumentFormat.OpenXml.Presentation;
using PageOrientationValues = DocumentFormat.OpenXml.Wordprocessing.PageOrientationValues;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Office2013.Excel;
using System.CodeDom;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Drawing.Charts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using MSWord = Microsoft.Office.Interop.Word;
using System.Data;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationElevator : AutoTableGeneration
    {

        List<ReportHeadingNumber> ReportHeading;
        public static long tblcount = 0;
        public static long tblGraffcount = 0;
        public static long Chunkid = 0;

        /// <summary>
        /// Converts the template into the file at the path from Utilities.GetReport, so that file
        /// is written as a side effect. It then opens the file and returns true only if a
        /// DETAILREPORT bookmark is found in it.
        /// </summary>
        public bool DetailBookmarkExistChecking(int pProjectId, int pTemplateId, string pTemplateName, bool MainReport, int pChecklistExecutionId, string pVersionId)
        {
            string[] urlsplit = pTemplateName.Split(Convert.ToChar("."));
            string docurl = Utilities.GetReport(pProjectId, pChecklistExecutionId, pTemplateId, pTemplateName, pVersionId);
            TemplateConverter.ConvertDOTXtoDOCX.Convert(Utilities.GetTemplate(pTemplateId, pVersionId, pTemplateName), docurl);
            using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(docurl, true))
            {
                DocumentFormat.OpenXml.Wordprocessing.Document doc = wordDoc.MainDocumentPart.Document;
                OpenXmlElement BookmarkMain = Utilities.GetBookmarkPlace(wordDoc, "DETAILREPORT");
                wordDoc.Close();
                if (BookmarkMain == null)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Depths 1 to 9 map to Heading1 to Heading9. Any other value, such as 0, a negative number
        /// or 10, falls back to Normal.
        /// </summary>
        public StyleSource.StyleType AssignHeading(int levelCount)
        {
            StyleSource.StyleType tmpStyleType = StyleSource.StyleType.Normal;
            switch (levelCount)
            {
                case 1:
                    tmpStyleType = StyleSource.StyleType.Heading1;
                    break;
                case 2:
                    tmpStyleType = StyleSource.StyleType.Heading2;
                    break;
                case 3:
                    tmpStyleType = StyleSource.StyleType.Heading3;
                    break;
                case 4:
                    tmpStyleType = StyleSource.StyleType.Heading4;
                    break;
                case 5:
                    tmpStyleType = StyleSource.StyleType.Heading5;
                    break;
                case 6:
                    tmpStyleType = StyleSource.StyleType.Heading6;
                    break;
                case 7:
                    tmpStyleType = StyleSource.StyleType.Heading7;
                    break;
                case 8:
                    tmpStyleType = StyleSource.StyleType.Heading8;
                    break;
                case 9:
                    tmpStyleType = StyleSource.StyleType.Heading9;
                    break;
                default:
                    break;
            }

            return tmpStyleType;
        }
        #region ELEVATOR
        /// <summary>
        /// Builds one ElevatorChartResult per distinct answer scale ID, each holding one ResultData
        /// per top-level section.
        /// </summary>
        public List<ElevatorChartResult> ChartCalculation(List<LORLARIA.WordReport.DataSource.BLCheckListExecution> lstExecution)
        {
            Logger.TraceLog("Start - Chart Data Calculation", "");
            // Distinct answer scale values, leaving out -1, sorted in ascending order; here they
            // serve only to log the maximum. These steps run before the try block, so any
            // exception they throw reaches the caller.
            List<int?> lstScale = new List<int?>();
            lstScale =
             (from a in lstExecution
              where a.dbLevelType == "A" && a.dbScale != -1
              select a.dbScale
                    ).Distinct().ToList();
            lstScale = (from a in lstScale orderby a select a).ToList();
            int maxAnswerValue = 0;
            // With no qualifying answers the logged maximum stays 0.
            if (lstScale != null && lstScale.Count > 0)
                maxAnswerValue = lstScale.Max().Value;

            Logger.TraceLog("Start - Chart Data Calculation - MaxAnswerValue: " + maxAnswerValue.ToString(), "");
            List<LORLARIA.WordReport.DataSource.BLCheckListExecution> lstLevel = new List<LORLARIA.WordReport.DataSource.BLCheckListExecution>();
            // Top-level "L" rows with no dbParentId are the sections, and their order sets the
            // order of points in every series.
            lstLevel = lstExecution.Where(a => a.dbLevelType == "L" && a.dbParentId == null).ToList();

            List<GraphData> lstResult = new List<GraphData>();
            List<ElevatorChartResult> result = new List<ElevatorChartResult>();
            List<ChartDatas> chartdatas = new List<ChartDatas>();
            try
            {
                if (lstLevel != null)
                    Logger.TraceLog(lstLevel.Count.ToString(), "");

                foreach (var obj in lstLevel)
                {
                    GraphData graphData = new GraphData();
                    List<LORLARIA.WordReport.DataSource.BLCheckListExecution> lstAnswers = new List<LORLARIA.WordReport.DataSource.BLCheckListExecution>();
                    graphData.LevelName = obj.dbDescription;
                    Logger.TraceLog(graphData.LevelName.ToString(), string.Empty);
                    // Matching splits dbParentIDs on ':' and compares whole tokens, so "12:45"
                    // matches section 45 but not section 4. Question rows are gathered here too,
                    // but only "A" rows go into the chart data.
                    lstAnswers = lstExecution.Where(a => (a.dbLevelType == "A" || a.dbLevelType == "Q") && (a.dbParentIDs != null && a.dbParentIDs.Split(Convert.ToChar(":")).Contains(obj.dbID_PI_ChecklistConfiguration.Value.ToString()))).ToList();
                    int icount = lstAnswers.Where(a => a.dbLevelType == "A" && a.dbScaleID.Value == int.MaxValue).Count();
                    int acount = lstAnswers.Where(a => a.dbLevelType == "A").Count();
                    // A section is skipped only when it has answers and every one of them has
                    // scale ID int.MaxValue. Three such answers: skipped. Two int.MaxValue answers
                    // plus one other: all three are kept, int.MaxValue ones included. A section
                    // with no answers adds nothing either way.
                    if ((icount <= 0 || icount != acount))
                    {
                        var chartDatas = (from a in lstAnswers
                                          where a.dbLevelType == "A"
                                          select new ChartDatas
                                          {
                                              AnswerName = a.dbDescription,
                                              dbScaleID = a.dbScaleID.Value,
                                              dbScaleValue = a.dbScale.Value,
                                              LevelID = obj.dbID_PI_ChecklistConfiguration.Value,
                                              LevelName = obj.dbDescription
                                          }).ToList();
                        chartdatas.AddRange(chartDatas);
                    }
                }

                // One series per distinct dbScaleID, in the order each ID first appears, named
                // after the first answer that carries that ID.
                var anss = (from a in chartdatas
                            group a by a.dbScaleID
                                into b
                            select new { dbScaleID = b.FirstOrDefault().dbScaleID, ans = b.FirstOrDefault().AnswerName }).ToList();
                foreach (var obj in anss)
                {
                    ElevatorChartResult ecr = new ElevatorChartResult();
                    ecr.AnswerName = obj.ans;
                    ecr.datas = new List<ResultData>();
                    // Every top-level section gets a point, including skipped ones, which get 0.
                    foreach (var levelobj in lstLevel)
                    {
                        ResultData rd = new ResultData();
                        rd.LevelName = levelobj.dbDescription;
                        // This sums scale values rather than counting rows. Two answers with scale
                        // ID 2 and values 3 and 4 in one section give 7.
                        rd.AnswerCount = chartdatas.Where(b => b.LevelID == levelobj.dbID_PI_ChecklistConfiguration && b.dbScaleID == obj.dbScaleID).Sum(b => b.dbScaleValue);
                        ecr.datas.Add(rd);
                    }
                    result.Add(ecr);
                }
                Logger.TraceLog("End - Chart Data Calculation", "");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error in Chart Calculation", string.Empty);
                Utilities.writeErrorLog(ex, "Chart Calculations Error");
            }
            // After an exception this holds only the series added before the failure, so it may be
            // empty or partial.
            return result;
        }

        /// <summary>
        /// Each slice's AnswerCount sums the dbScale values in its group, and its name comes from
        /// the group's first row. For example, two answers sharing a scale ID with scale 3 each
        /// give one slice of 6.
        /// </summary>
        public List<PieChartData> PieChartCalculation(List<BLCheckListExecution> lstExecution)
        {
            Logger.TraceLog("Start - Pie Chart Data Calculation", "");
            List<PieChartData> plst = new List<PieChartData>();
            try
            {
                // Unlike the bar chart, this groups across all sections and drops every
                // int.MaxValue answer, whatever else its section holds. A null dbScale or
                // dbScaleID on an answer row throws, and the method then returns an empty list.
                plst = (from a in lstExecution
                        where a.dbLevelType == "A" && a.dbScaleID.Value != Int32.MaxValue
                        group a by a.dbScaleID into b
                        select new PieChartData { AnswerCount = b.Sum(c => c.dbScale.Value), AnswerName = b.FirstOrDefault().dbDescription }).ToList();
                Logger.TraceLog("End - Pie Chart Data Calculation", "");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error in  Pie Chart Calculation", string.Empty);
                Utilities.writeErrorLog(ex, "Pie Chart Calculations Error");
            }
            return plst;
        }

        #endregion ELEVATOR
    }
}
