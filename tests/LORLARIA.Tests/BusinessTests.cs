/*
 * Tests the business layer from outside. It covers mapping DataTable rows onto objects, password
 * hashing round trips, Excel and Word report output, and how failing data calls reach the caller
 * as WebFaultException<ExceptionContainer>. Tests that need a configuration setting run through a
 * MarshalByRefObject host created in a second AppDomain by the ReportTests helpers, which return
 * the domain through an out argument. Each such test unloads that domain and deletes its temp
 * folder in a finally block. The two ACT tests share WithActService: it serves HTTP on a free
 * loopback port, records each query it receives, and hands the host and that list to the test
 * body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.ServiceModel.Web;
using CH.Business;
using DocumentFormat.OpenXml.Packaging;
using OfficeOpenXml;
using LORLARIA.Business;
using LORLARIA.Entity;
using LORLARIA.WordReport;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

namespace LORLARIA.Tests
{
    public class BusinessTests
    {
        /// <summary>
        /// Target type for DataTableToList. Its property names match the table's column names, but
        /// some of its types differ from the column types, so the test exercises conversion and not
        /// just copying.
        /// </summary>
        public class Row
        {
            public long ID { get; set; }
            public string Name { get; set; }
            public int Count { get; set; }
            /// <summary>
            /// Nullable, so the test can check that a DBNull cell maps to null and not to 0.
            /// </summary>
            public int? Score { get; set; }
        }

        [Fact]
        public void DataTableRowsBecomeObjectsByColumnName()
        {
            // Column types are chosen to differ from Row's: ID is int here but long on Row, and
            // Count is string here but int on Row.
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Count", typeof(string));
            table.Columns.Add("Score", typeof(int));
            table.Rows.Add(7, "Lift", "3", 5);
            // The second row has a DBNull ID and Score, plus a Count text "x" that can't be read
            // as a number.
            table.Rows.Add(DBNull.Value, "Door", "x", DBNull.Value);

            // One object per row is expected, filled by matching column names to property names.
            var rows = table.DataTableToList<Row>();

            Assert.Equal(2, rows.Count);
            Assert.Equal(7L, rows[0].ID);
            Assert.Equal("Lift", rows[0].Name);
            // The string "3" from a string column ends up in the int property as 3.
            Assert.Equal(3, rows[0].Count);
            Assert.Equal(5, rows[0].Score);
            // A cell that can't be converted keeps the property's default and the row is kept.
            Assert.Equal(0L, rows[1].ID);
            Assert.Equal("Door", rows[1].Name);
            Assert.Equal(0, rows[1].Count);
            Assert.Null(rows[1].Score);
            // A null table gives an empty list rather than throwing.
            Assert.Empty(((DataTable)null).DataTableToList<Row>());
        }

        [Fact]
        public void APasswordOfAUserWithAShortIdAndNameVerifiesAndAWrongOneDoesNot()
        {
            // With an empty fourth argument the call produces a stored value; the test takes that
            // value's last character as a marker to pass back on later calls.
            string stored = LORLARIA.Security.Encrypt.cryptData("Secret1", "5", "ana", string.Empty);
            string marker = stored.Substring(stored.Length - 1, 1);

            // The same password, id "5", name "ana" and marker must reproduce the stored string
            // exactly. The short id and name are the case the test name calls out.
            Assert.Equal(stored, LORLARIA.Security.Encrypt.cryptData("Secret1", "5", "ana", marker));
            Assert.NotEqual(stored, LORLARIA.Security.Encrypt.cryptData("Secret2", "5", "ana", marker));
        }

        [Fact]
        public void ChecklistExportWritesATranslatedHeaderRowAndEveryRowToExcel()
        {
            var table = new DataTable();
            table.Columns.Add("Question", typeof(string));
            table.Columns.Add("Weight", typeof(int));
            table.Rows.Add("Door closes", 2);
            table.Rows.Add("Alarm rings", 5);

            // ExportChecklist returns the path of the file it wrote. The file is reopened with
            // EPPlus and deleted in finally, so a failed assertion still removes it.
            string path = new BLV3ExportExcel().ExportChecklist(table);
            try
            {
                using (var package = new ExcelPackage(new FileInfo(path)))
                {
                    // Only the first worksheet is read.
                    var sheet = package.Workbook.Worksheets.First();
                    // Row 1 is the header row, which without a translation for a column holds the
                    // column's name; the rows follow it in order, and nothing else.
                    Assert.Equal(3, sheet.Dimension.End.Row);
                    Assert.Equal("Question", sheet.Cells[1, 1].Text);
                    Assert.Equal("Weight", sheet.Cells[1, 2].Text);
                    Assert.Equal("Door closes", sheet.Cells[2, 1].Text);
                    // Cells.Text is the displayed text, so the int 2 compares as "2".
                    Assert.Equal("2", sheet.Cells[2, 2].Text);
                    Assert.Equal("Alarm rings", sheet.Cells[3, 1].Text);
                    Assert.Equal("5", sheet.Cells[3, 2].Text);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Runs the table-format report in an application domain whose configuration sets DocumentFileLocation.</summary>
        public class TableReportHost : MarshalByRefObject
        {
            /// <summary>
            /// Builds a data source of one level heading and three questions, then runs
            /// NewReportFormat on the given .docx. It runs in the other domain so the report reads
            /// DocumentFileLocation from that domain's configuration.
            /// </summary>
            public void Generate(string reportFile)
            {
                var readings = new DataTable();
                readings.Columns.Add("Floor");
                readings.Columns.Add("Reading");
                readings.Rows.Add("1", "0.4");
                readings.Rows.Add("2", "0.7");
                // Every answer is executed and starts with its own empty image dictionary, so
                // pictures can be added to one answer only.
                Func<string, string, ReportDataAnswers> answer = (text, observation) =>
                    new ReportDataAnswers { Description = text, Observation = observation, IsExecuted = true, Images = new Dictionary<string, string>() };
                var door = answer("Yes", null);
                // The door answer carries a DataTable; the test expects it printed as a separate
                // table right after the door question's table.
                door.DynamicDescription = readings;
                var alarm = answer("No", "Faint");
                // A missing picture is passed over; the three after it fill one row and start another.
                alarm.Images.Add("gone.png", "");
                // Keys are image file names. The test writes alarm, alarm2 and alarm3 into
                // Images/Execution of the report folder but leaves gone.png absent.
                alarm.Images.Add("alarm.png", "Bell");
                alarm.Images.Add("alarm2.png", "");
                alarm.Images.Add("alarm3.png", "");
                new NewReportFormat
                {
                    // The report is written into this existing file, which the test reopens
                    // afterwards.
                    ReportFile = reportFile,
                    ReportDatasource = new List<ReportData>
                    {
                        new ReportData { LevelType = "L", HeadingLevel = 1, Description = "Lift" },
                        new ReportData { LevelType = "Q", Description = "Door closes", Answers = new List<ReportDataAnswers> { door } },
                        new ReportData { LevelType = "Q", Description = "Alarm rings", Answers = new List<ReportDataAnswers> { alarm } },
                        new ReportData { LevelType = "Q", Description = "Light works", Answers = new List<ReportDataAnswers> { answer("Yes", null) } },
                    }
                }.GenerateReport(1, 1, 1);
            }
        }

        [Fact]
        public void TableReportPrintsTheDynamicTableAndImagesOfAnAnswerAfterItsQuestion()
        {
            // The trailing separator lets later paths be built by plain concatenation.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // The report looks for answer pictures in Images/Execution below the folder that the
            // host's domain gets as DocumentFileLocation.
            Directory.CreateDirectory(folder + "Images/Execution");
            // Two pixels wide and one high.
            byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAYAAAD0In+KAAAADklEQVR4nGP4z8DwH4QBEfcD/ePF9e8AAAAASUVORK5CYII=");
            // Only three of the alarm's four image keys get files.
            foreach (string name in new[] { "alarm", "alarm2", "alarm3" })
                File.WriteAllBytes(folder + "Images/Execution/" + name + ".png", png);
            string report = folder + "report.docx";
            // A minimal template for the report to open: one paragraph holding the
            // CONTEUDOPRINCIPAL bookmark, plus Normal and Heading1 paragraph styles.
            using (var document = WordprocessingDocument.Create(report, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                main.Document = new W.Document(new W.Body(new W.Paragraph(new W.BookmarkStart { Name = "CONTEUDOPRINCIPAL", Id = "1" }, new W.BookmarkEnd { Id = "1" })));
                main.AddNewPart<StyleDefinitionsPart>().Styles = new W.Styles(
                    new W.Style { Type = W.StyleValues.Paragraph, StyleId = "Normal", Default = true },
                    new W.Style { Type = W.StyleValues.Paragraph, StyleId = "Heading1" });
            }
            // The using block above has already closed the template, so the file is saved and free
            // before the other domain writes to it.
            AppDomain domain;
            // The host object lives in the new domain. Calls on it cross the domain boundary
            // because TableReportHost derives from MarshalByRefObject.
            var host = ReportTests.InDomainWithDocumentFileLocation<TableReportHost>(folder, out domain);
            try
            {
                host.Generate(report);
                // Opened read-only, after the report has been written.
                using (var document = WordprocessingDocument.Open(report, false))
                {
                    // Each block of the body: a table as its rows, a paragraph with a picture as
                    // "image", any other paragraph as its text. The picture's table stands inside
                    // a paragraph, as WordReportRework prints it, so it is read as markup.
                    var blocks = document.MainDocumentPart.Document.Body.Elements().Select(e => e is W.Table
                        ? string.Join("|", e.Elements<W.TableRow>().Select(r => string.Join(",", r.Elements<W.TableCell>().Select(c => c.InnerText))))
                        : e.OuterXml.Contains("<w:drawing") ? "image" : e.InnerText).Where(b => b != "").ToList();
                    // Empty blocks were filtered out, so only real content counts. The door's
                    // dynamic table follows its question's table, and the alarm's three existing
                    // pictures give two "image" blocks.
                    Assert.Equal(new[]
                    {
                        "Lift",
                        "Question,Answer,Observation|Door closes,Yes,",
                        "Floor,Reading|1,0.4|2,0.7",
                        "Question,Answer,Observation|Alarm rings,No,Faint",
                        "image",
                        "image",
                        "Question,Answer,Observation|Light works,Yes,",
                    }, blocks);
                    // A small picture keeps its own shape: 10500 EMU a pixel, wider than high.
                    Assert.Contains("<wp:extent cx=\"21000\" cy=\"10500\"", document.MainDocumentPart.Document.Body.OuterXml);
                    // Takes the first r:embed relationship id in the body. The part it names must
                    // hold as many bytes as the PNG written, so the picture is embedded at its
                    // full size.
                    string picture = System.Text.RegularExpressions.Regex.Match(document.MainDocumentPart.Document.Body.OuterXml, "r:embed=\"([^\"]+)\"").Groups[1].Value;
                    using (var stream = document.MainDocumentPart.GetPartById(picture).GetStream())
                    {
                        Assert.Equal(png.Length, stream.Length);
                    }
                }
            }
            finally
            {
                // The domain is unloaded before its folder is deleted, and in finally, so cleanup
                // happens even when an assertion fails.
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AFailedDataCallReachesTheServiceCallerAsAFaultNamingTheMethod()
        {
            long count = 0;
            // With no reachable database the call is expected to throw
            // WebFaultException<ExceptionContainer>, carrying the method name and a non-empty
            // message in Detail.
            var fault = Assert.Throws<WebFaultException<ExceptionContainer>>(() => new BLBrand().GetAllBrandPaging(1, "", 0, 0, 10, "Description ASC", ref count));
            Assert.Equal("GetAllBrandPaging", fault.Detail.Method);
            Assert.False(string.IsNullOrEmpty(fault.Detail.Message));
            // The status sent to the service caller is 500.
            Assert.Equal(HttpStatusCode.InternalServerError, fault.StatusCode);
        }

        /// <summary>Writes a re-inspection's validity date in an application domain whose DateFormat is given.</summary>
        public class ScheduleHost : MarshalByRefObject
        {
            /// <summary>
            /// Returns null if CreateReInspection completes, otherwise the Method recorded in the
            /// fault's detail. Only that string crosses back to the test's domain.
            /// </summary>
            public string ValidityDateFault(DateTime validityDate)
            {
                try
                {
                    new BLSchedule().CreateReInspection(1, 1, validityDate, null, null, null, 1, 1, "", false, false, "new", 1);
                    return null;
                }
                catch (WebFaultException<ExceptionContainer> fault)
                {
                    return fault.Detail.Method;
                }
            }
        }

        [Fact]
        public void AValidityDateAfterTheTwelfthReachesItsSaveUnderAMonthFirstDateFormat()
        {
            string folder = ReportTests.TempFolder();
            AppDomain domain;
            // Written month first, the date reads 01/25/2024; read day first, 25 is no month.
            // Reaching SaveObjectValidityDate therefore shows the date was parsed with the
            // configured format.
            var host = ReportTests.InDomainWithSetting<ScheduleHost>("DateFormat", "MM/dd/yyyy", folder, out domain);
            try
            {
                // With no database here, the save of the parsed date is the step that fails.
                Assert.Equal("SaveObjectValidityDate", host.ValidityDateFault(new DateTime(2024, 1, 25)));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Saves a formula for a question not saved yet, in an application domain whose DocumentFileLocation is set.</summary>
        public class ChecklistHost : MarshalByRefObject
        {
            /// <summary>
            /// Returns only the base exception's type name, so nothing but a string has to cross
            /// back to the calling domain.
            /// </summary>
            public string FormulaFault()
            {
                // ID = 0 gives a question with no saved row.
                var fault = Record.Exception(() => new BLChecklistConfiguration().SaveFormula(1, 1, 1, 1, new ChecklistConfiguration { ID = 0 }));
                return fault.GetBaseException().GetType().Name;
            }
        }

        [Fact]
        public void AFormulaOfAQuestionNotSavedYetReachesItsSave()
        {
            string folder = ReportTests.TempFolder();
            AppDomain domain;
            var host = ReportTests.InDomainWithDocumentFileLocation<ChecklistHost>(folder, out domain);
            try
            {
                // The defaults of a new question stand in for its row; with no database here, the save fails.
                Assert.Equal("SqlException", host.FormulaFault());
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Runs the calls to the external inspection (ACT) service in an application domain whose ACTServiceURL is given.</summary>
        public class ActHost : MarshalByRefObject
        {
            /// <summary>
            /// Returns each lookup as "Description=Value" so a plain string array crosses the
            /// domain boundary.
            /// </summary>
            public string[] Lookups(Lookup.LookupTypes type, string parentId)
            {
                long count = 0;
                return new BLACTEntity().GetAllLookUpItems(1, 1, 1, type, parentId, "", 10, 0, ref count).Select(l => l.Description + "=" + l.Value).ToArray();
            }

            /// <summary>
            /// Calls both list methods with the same filter and returns the two counts each one
            /// wrote through its ref argument.
            /// </summary>
            public long[] ListCounts(string filter)
            {
                long projects = 0, projectObjects = 0;
                new BLACTProject().GetAllProject(1, 1, 1, filter, 10, 0, ref projects);
                new BLACTProjectObject().GetAllProjectObject(1, 1, 1, filter, 10, 0, ref projectObjects);
                return new[] { projects, projectObjects };
            }
        }

        /// <summary>
        /// Serves the ACT service's GetData on a free local port: a count query gets 42, any other
        /// query one establishment row. The queries received are kept in order.
        /// </summary>
        private static void WithActService(Action<ActHost, List<string>> test)
        {
            // Port 0 lets the operating system pick a free port. The probe reads that port and
            // stops, so HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            var queries = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // Serves requests on a background task. GetContext throws once the listener is closed,
            // and the catch returns, ending the loop.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); } catch (Exception) { return; }
                    // The request body is JSON with the SQL text at objQuery.queryString.
                    string query = (string)Newtonsoft.Json.Linq.JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["objQuery"]["queryString"];
                    // Locked because the test body reads the list on another thread.
                    lock (queries) queries.Add(query);
                    // The table goes back as a JSON string inside GetDataResult: one row with n =
                    // 42 for count queries, otherwise one row with ALTRCOD and AENTNFC.
                    string table = query.Contains("count(*)") ? "[{\"n\":42}]" : "[{\"ALTRCOD\":\"38E004\",\"AENTNFC\":\"123\"}]";
                    byte[] answer = System.Text.Encoding.UTF8.GetBytes(Newtonsoft.Json.JsonConvert.SerializeObject(new { GetDataResult = table }));
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            });
            string folder = ReportTests.TempFolder();
            AppDomain domain;
            // The host's domain gets ACTServiceURL set to this listener's url.
            var host = ReportTests.InDomainWithSetting<ActHost>("ACTServiceURL", url, folder, out domain);
            try
            {
                test(host, queries);
            }
            finally
            {
                // Order matters: unload the domain, close the listener to end the serving task,
                // then delete the folder.
                AppDomain.Unload(domain);
                listener.Close();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ActObjectLookupsAskForTheEstablishmentsOfTheOwnerTheCallerNames()
        {
            WithActService((host, queries) =>
            {
                // Both lookup types with parent 123 come back from the served row as "38E004=123",
                // ALTRCOD as description and AENTNFC as value.
                Assert.Equal(new[] { "38E004=123" }, host.Lookups(Lookup.LookupTypes.Object, "123"));
                Assert.Equal(new[] { "38E004=123" }, host.Lookups(Lookup.LookupTypes.Object_NIF, "123"));

                Assert.Equal(2, queries.Count);
                // Each of the two queries filters on AENTNFC equal to the parent id given.
                Assert.All(queries, q => Assert.Contains("WHERE AENTNFC = '123'", q));
            });
        }

        [Fact]
        public void ActProjectListsGiveTheTotalCountThatTheServiceReports()
        {
            WithActService((host, queries) =>
            {
                // Each list's ref count gets the 42 from its count query.
                Assert.Equal(new[] { 42L, 42L }, host.ListCounts("P1"));
                // The filter P1 reaches both count queries as a LIKE on APINNUM.
                Assert.Equal(2, queries.Count(q => q.StartsWith("Select count(*)") && q.EndsWith("WHERE APINNUM Like '%P1%'")));
            });
        }
    }
}
