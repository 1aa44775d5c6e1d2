/*
 * Generates the PDF reports (checklist, property audit, gas, and HTML conversion) and checks their
 * text by parsing each page's content stream with iTextSharp. Run switches the working folder to a
 * fresh temp folder and creates the report folder there. It then runs the job and reads back the
 * PDF whose path the job returns. Finally it restores the working folder and deletes the temp one.
 * Row, Answers, Item and Answer build the data sources. For the checklist that is flat
 * BLCheckListExecution rows linked by parent ids; for the other reports it is ReportData items
 * holding their answers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using LORLARIA.WordReport;
using LORLARIA.WordReport.DataSource;
using Xunit;

// The report jobs write below the working folder (no DocumentFileLocation here) and read shared
// static data sources, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORLARIA.Tests
{
    public class ReportPdfTests
    {
        // Runs the job with a new folder under the temp path as the working folder and returns the
        // lines of text the PDF shows (one per text-showing operator).
        private static string Run(Func<string> job)
        {
            // GetRandomFileName gives each run its own folder, so runs share no files.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string current = Environment.CurrentDirectory;
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            try
            {
                // The report folder is named with backslashes; Mono (MONO_IOMAP) maps them when it
                // opens files, but doesn't make folders.
                string pdfFolder = Utilities.GetFileType(Utilities.FileType.MainReportPDF);
                Directory.CreateDirectory(pdfFolder.Replace('\\', Path.DirectorySeparatorChar));
                var text = new StringBuilder();
                // job() returns the PDF's path. The bytes are read whole, so the file is not held
                // open when the folder is deleted.
                using (var reader = new PdfReader(File.ReadAllBytes(job())))
                {
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                    {
                        // Parse fills operands with an operator's operands followed by the
                        // operator itself, and returns an empty list at the end of the stream.
                        var parser = new PdfContentParser(new PrTokeniser(reader.GetPageContent(page)));
                        var operands = new List<PdfObject>();
                        while (parser.Parse(operands).Count > 0)
                        {
                            // Tj shows one string, recorded here as one line of text.
                            if (operands.Last().ToString() == "Tj")
                                text.AppendLine(((PdfString)operands[0]).ToUnicodeString());
                            // Do draws an XObject, recorded as an image marker.
                            if (operands.Last().ToString() == "Do")
                                text.AppendLine("<image>");
                        }
                    }
                }
                return text.ToString();
            }
            finally
            {
                // The working folder is moved back first, so the folder being deleted is not the
                // current one.
                Environment.CurrentDirectory = current;
                Directory.Delete(folder, true);
            }
        }

        private static BLCheckListExecution Row(string type, long id, long? parent, string parents, string text)
        {
            // dbParentIDs is the chain of ancestor ids joined by colons, for example "1:2" for
            // question 2 under level 1.
            return new BLCheckListExecution { dbLevelType = type, dbID_PI_ChecklistConfiguration = id, dbParentId = parent, dbParentIDs = parents, dbDescription = text };
        }

        /// <summary>
        /// Stamps each answer with the question id as its parent and gives it an empty image list,
        /// then wraps the answers in an "A" row pointing at that question.
        /// </summary>
        private static BLCheckListExecution Answers(long question, params BLAnswerSet[] answers)
        {
            foreach (var answer in answers)
            {
                answer.dbParentID = question;
                answer.LstImages = new List<BlExeImages>();
            }
            return new BLCheckListExecution { dbLevelType = "A", dbParentId = question, LstAnswerSet = answers.ToList() };
        }

        /// <summary>
        /// Every answer gets an empty image dictionary so callers can add pictures later. All items
        /// use heading level 1.
        /// </summary>
        private static ReportData Item(string type, string text, params ReportDataAnswers[] answers)
        {
            foreach (var answer in answers)
                answer.Images = new Dictionary<string, string>();
            return new ReportData { LevelType = type, Description = text, HeadingLevel = 1, Answers = answers.ToList() };
        }

        private static ReportDataAnswers Answer(string text, bool executed)
        {
            return new ReportDataAnswers { Description = text, IsExecuted = executed };
        }

        [Fact]
        public void ChecklistPdfPrintsLevelsQuestionsExecutedAnswersCommentsAndRecommendations()
        {
            // The checklist PDF reads this static list, so it is filled before the job runs.
            ReportDataSources.ReportGenration_CheckListExecutionData = new List<BLCheckListExecution>
            {
                Row("L", 1, null, "1", "Hygiene"),
                Row("Q", 2, 1, "1:2", "Fridge is cold"),
                Answers(2, new BLAnswerSet { dbAnswerID = 1, dbDescription = "Yes", dbIsexecuted = true }, new BLAnswerSet { dbAnswerID = 2, dbDescription = "Never", dbIsexecuted = false }),
                Row("Q", 3, 1, "1:3", "Floor is clean"),
                Answers(3, new BLAnswerSet { dbAnswerID = 3, dbDescription = "Partly", dbIsexecuted = true, dbAnswerDescription = "Stains by the door" }),
            };
            var details = new ClientDetails
            {
                ReportFileName = "checklist", ChecklistName = "Kitchen audit", EntityName = "Bistro", InspectionCode = "INS-1", Observation = "Good overall",
                Recomendations = new List<string> { "Fix the tap", "Paint the wall" },
                criticalQuestions = new List<QuestionAnwers> { new QuestionAnwers { Questiondesc = "Fridge is cold" } }, nonCriticalQuestions = new List<QuestionAnwers>(),
            };

            string text = Run(() => new WelmeriaPDFGenerate().PDFGenerate(new List<ClientDetails> { details }));

            // Recommendations print with a leading dash, and the inspection code prints after
            // "Ref: ". The comment "Stains by the door" prints for its executed answer.
            foreach (string expected in new[] { "Kitchen audit", "Ref: INS-1", "Hygiene", "Fridge is cold", "Yes", "Floor is clean", "Partly", "Stains by the door", "Good overall", "-Fix the tap", "-Paint the wall" })
                Assert.Contains(expected, text);
            // "Never" is the one answer not executed, so it must not print.
            Assert.DoesNotContain("Never", text);
        }

        [Fact]
        public void PropertyAuditPdfPrintsTheTimeFrequencyAndEachSectionHeadingBeforeItsAnsweredQuestions()
        {
            var client = new ClientDetails
            {
                ReportFileName = "audit", InspectionCode = "PA-2", GasType = "Monthly", Recomendations = new List<string> { "Seal the roof", "Clean gutters" },
                ProcessInspectionDate = new DateTime(2024, 3, 5), ProcessInspectionTime = new DateTime(2024, 3, 5, 14, 5, 0),
            };
            // PropertyAudit takes the client details in its constructor and the items through
            // ReportDatasource; Create returns the PDF path.
            var report = new PropertyAudit(client)
            {
                ReportDatasource = new List<ReportData>
                {
                    Item("L", "Roof"),
                    Item("Q", "Gutters", Answer("Clear", true)),
                    Item("L", "Walls"),
                    Item("Q", "Cracks", Answer("Wide", false)),
                    Item("Q", "Paint", Answer("Peeling", true), Answer("Faded", true)),
                }
            };

            string text = Run(report.Create);

            // Only the time of day prints, 14:05 from 14:05:00, and GasType prints under the label
            // Frequency.
            Assert.Contains("Inspection Time : 14:05", text);
            Assert.Contains("Frequency : Monthly", text);
            Assert.Contains("-Clean gutters", text);
            // The heading of a section whose first question has no executed answer still comes
            // before its answered questions; the unanswered question is left out.
            Assert.InRange(text.IndexOf("Walls"), text.IndexOf("Clear"), text.IndexOf("Paint"));
            Assert.Contains("Faded", text);
            Assert.DoesNotContain("Cracks", text);
        }

        /// <summary>Runs the gas report in an application domain whose configuration sets DocumentFileLocation, where its answers' photos are.</summary>
        public class GasHost : MarshalByRefObject
        {
            /// <summary>
            /// Writes both photos into Images/Execution of the folder that is this domain's
            /// DocumentFileLocation, before the report reads them.
            /// </summary>
            public string Generate(string folder)
            {
                Directory.CreateDirectory(Path.Combine(folder, "Images", "Execution"));
                foreach (string name in new[] { "lit.png", "flame.png" })
                    File.WriteAllBytes(Path.Combine(folder, "Images", "Execution", name), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
                // The test expects dbResult "A" to print as "Inspecção Aprovado". Both appliances
                // must print with their brand, model and type.
                var data = new DataSourceforGasReport
                {
                    dbScheduleCode = "G-7", dbResult = "A",
                    dbCriticalQuestions = new List<QuestionAnswerDetails>(), dbNonCriticalQuestions = new List<QuestionAnswerDetails>(),
                    dbApplianceList = { new Appliance { ApplianceName = "Boiler", Brand = "Vulcano", Model = "V-10", Type = "Wall" }, new Appliance { ApplianceName = "Cooker", Brand = "Teka", Model = "CK-20", Type = "Hob" } },
                    dbRecommendations = new List<Recommendations> { new Recommendations { GroupName = "Safety", RecommendationName = new List<string> { "Fit a detector", "Clean the flue" } } },
                };
                // Two executed answers with one photo each, so the test can count the photos under
                // this question.
                var burner = Item("Q", "Burner", Answer("Lit", true), Answer("Blue flame", true));
                burner.Answers[0].Images.Add("lit.png", "");
                burner.Answers[1].Images.Add("flame.png", "");
                // Air inlet has one answer that is not executed; only "Clear" should follow its
                // question.
                var report = new GasPDFReport(data)
                {
                    ReportDatasource = new List<ReportData>
                    {
                        Item("L", "Ventilation"),
                        Item("Q", "Air inlet", Answer("Blocked", false), Answer("Clear", true)),
                        Item("Q", "Flue", Answer("Sealed", true)),
                        burner,
                    }
                };
                // Run executes inside this domain, and the PDF text comes back as a single string.
                return Run(report.Create);
            }
        }

        [Fact]
        public void GasPdfPrintsEveryApplianceTheExecutedAnswerAndRecommendations()
        {
            string folder = ReportTests.TempFolder();
            AppDomain domain;
            var host = ReportTests.InDomainWithDocumentFileLocation<GasHost>(folder, out domain);
            try
            {
                string text = host.Generate(folder);

                // "Nº : " is followed by the schedule code.
                foreach (string expected in new[] { "Nº : G-7", "Inspecção Aprovado", "V-10", "Cooker", "CK-20", "Hob", "-Fit a detector", "-Clean the flue", "Ventilation", "Air inlet : Clear", "Flue : Sealed" })
                    Assert.Contains(expected, text);
                // Each answer's photo is shown once, not again after every later answer.
                string burner = text.Substring(text.IndexOf("Burner"), text.IndexOf("Assinaturas") - text.IndexOf("Burner"));
                // The text from "Burner" up to "Assinaturas" must hold exactly two image lines,
                // one per photo.
                Assert.Equal(2, burner.Split('\n').Count(line => line.Trim() == "<image>"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void HtmlIsConvertedToAPdfOfItsText()
        {
            // The test expects the paragraph text and each list item text to appear in the PDF.
            string text = Run(() => new WelmeriaPDFGenerate().ConvertHTMLtoPDF("<p>Boiler room</p><ul><li>Valve checked</li><li>Flue swept</li></ul>", "notes"));

            Assert.Contains("Boiler room", text);
            Assert.Contains("Valve checked", text);
            Assert.Contains("Flue swept", text);
        }
    }
}
