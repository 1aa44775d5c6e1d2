using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using LORLARIA.WordReport;
using Placeholders = WELMERIA.MSWord.Placeholders;
using PlaceholdersParam = WELMERIA.MSWord.PlaceholdersParam;
using DataTable = System.Data.DataTable;
using StyleDataSource = WELMERIA.MSWord.StyleDataSource;
using Xunit;
using Pdf = iTextSharp.text;
using iTextSharp.text.pdf;

namespace LORLARIA.Tests
{
    public class ReportTests
    {
        public class Finding
        {
            public string Item { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void AutoTableInsertsTitleCaptionsAndOneRowPerRecordAtTheBookmark()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                var bookmark = new BookmarkStart { Name = "Findings", Id = "1" };
                main.Document = new Document(new Body(new Paragraph(bookmark)));
                var styles = main.AddNewPart<StyleDefinitionsPart>();
                styles.Styles = new Styles(
                    new Style { Type = StyleValues.Table, StyleId = "TableGrid" },
                    new Style(new StyleRunProperties(new RunFonts { Ascii = "Arial", HighAnsi = "Arial" })) { Type = StyleValues.Paragraph, StyleId = "TableHeader", CustomStyle = true });
                StyleDataSource.Styles = styles;

                var general = new List<AutoTableGenerationProperties> { new AutoTableGenerationProperties { TableCaption = "Findings" } };
                var captions = new List<AutoTableGenerationProperties>
                {
                    new AutoTableGenerationProperties { TableColoumnsCaption = "Item", TableColoumnsWidth = "5000", TableDetailsAlign = "Left" },
                    new AutoTableGenerationProperties { TableColoumnsCaption = "Count", TableColoumnsWidth = "4500", TableDetailsAlign = "Right" },
                };
                var records = new[] { new Finding { Item = "Door", Count = 2 }, new Finding { Item = "Lift", Count = 5 } };

                AutoTableGeneration.AutoTablePrintingListToWordReport(bookmark, general, captions, records);

                var table = main.Document.Body.Descendants<Table>().Single();
                var rows = table.Elements<TableRow>().Select(r => r.Elements<TableCell>().Select(c => c.InnerText.Trim()).ToList()).ToList();
                Assert.Equal(4, rows.Count);
                Assert.Equal(new[] { "Findings" }, rows[0]);
                Assert.Equal(new[] { "Item", "Count" }, rows[1]);
                Assert.Equal(new[] { "Door", "2" }, rows[2]);
                Assert.Equal(new[] { "Lift", "5" }, rows[3]);
                Assert.All(table.Descendants<TableStyle>(), s => Assert.Equal("TableGrid", s.Val.Value));
                var rightCell = table.Elements<TableRow>().ElementAt(3).Elements<TableCell>().ElementAt(1);
                Assert.Equal(JustificationValues.Right, rightCell.Descendants<Justification>().First().Val.Value);
                Assert.Equal("Arial", table.Elements<TableRow>().First().Descendants<RunFonts>().First().Ascii.Value);
                // The table goes into a new paragraph placed before the bookmark's paragraph.
                Assert.Same(main.Document.Body.FirstChild, table.Ancestors<Paragraph>().First());
            }
        }
    
        private static string WritePdf(string folder, string name, int pages)
        {
            string path = Path.Combine(folder, name);
            var document = new Pdf.Document();
            using (var stream = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(document, stream);
                document.Open();
                for (int i = 0; i < pages; i++)
                {
                    document.NewPage();
                    document.Add(new Pdf.Paragraph(name + " page " + (i + 1)));
                }
                document.Close();
            }
            return path;
        }

        [Fact]
        public void CertificatePdfsAreMergedInOrderIntoOneProtectedFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            try
            {
                WritePdf(folder, "annex.pdf", 1);
                // A Word report's name stands for the PDF converted beside it.
                var files = new[] { WritePdf(folder, "report.pdf", 2), Path.Combine(folder, "annex.docx") };

                string merged = new WelmeriaPDFGenerate().CombineMultiplePDFsToTemp(files, folder, false);

                Assert.StartsWith(folder, merged);
                PdfReader.AllowOpenWithFullPermissions = false;
                using (var reader = new PdfReader(merged))
                {
                    Assert.Equal(3, reader.NumberOfPages);
                    Assert.Contains("report.pdf page 2", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(2)));
                    Assert.Contains("annex.pdf page 1", System.Text.Encoding.ASCII.GetString(reader.GetPageContent(3)));
                    Assert.True(reader.IsEncrypted());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TemplatePlaceholdersAreFilledInTheBodyHeaderAndCustomTables()
        {
            using (var stream = new MemoryStream())
            using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                var main = document.AddMainDocumentPart();
                main.Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Client: [#ClientName#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                    new Paragraph(new Run(new Text("Remarks: [#Remarks#]") { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve })),
                    new Paragraph(new Run(new Text("[#CustomTable01#]")))));
                main.AddNewPart<StyleDefinitionsPart>().Styles = new Styles();
                var header = main.AddNewPart<HeaderPart>();
                header.Header = new Header(new Paragraph(new Run(new Text("[#ReportCode#]"))));

                var table = new DataTable();
                table.Columns.Add("A");
                table.Columns.Add("B");
                table.Rows.Add("x", "");
                var placeholders = new Placeholders();
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#ClientName#]", Text = "Acme & Sons" });
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#Remarks#]", Text = " " });
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#ReportCode#]", Text = "R-7" });
                placeholders.Items.Add(new PlaceholdersParam { Name = "[#CustomTable#]", IsTable = true, Table = table });

                placeholders.UpdateValues(document, "-");

                var texts = main.Document.Body.Elements<Paragraph>().Select(p => p.InnerText).ToList();
                Assert.Equal("Client: Acme & Sons", texts[0]);
                // An empty value prints the default.
                Assert.Equal("Remarks: -", texts[1]);
                // A custom table's cells become placeholders named by row and column.
                Assert.Equal("-", texts[2]);
                Assert.Equal("R-7", header.Header.InnerText);
            }
        }
    }
}
