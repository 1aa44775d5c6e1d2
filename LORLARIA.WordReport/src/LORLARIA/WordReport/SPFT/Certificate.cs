/*
 * Builds a certificate Word document from a template and signs it later. Generate copies the
 * template into the report folder as a .docx and fills its placeholders through a shared
 * Placeholders object. It then replaces two marker paragraphs with tables built from
 * InspectionTypes and InspectionResults, and can optionally print the result to PDF. Approve
 * reopens a certificate that already exists, adds the signer, license, digital signature and
 * approval date placeholders, and fills them in. Both methods append to the same
 * placeholders.Items list, so items from an earlier call on the same instance stay in the list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using DocumentFormat.OpenXml.Wordprocessing;
using PI.TranslationLayer;
using LORLARIA.WordReport.GeneratePDF;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
using Table = DocumentFormat.OpenXml.Wordprocessing.Table;
using TableCell = DocumentFormat.OpenXml.Wordprocessing.TableCell;
using TableCellProperties = DocumentFormat.OpenXml.Wordprocessing.TableCellProperties;
using TableProperties = DocumentFormat.OpenXml.Wordprocessing.TableProperties;
using TableRow = DocumentFormat.OpenXml.Wordprocessing.TableRow;
using TableRowProperties = DocumentFormat.OpenXml.Wordprocessing.TableRowProperties;

namespace LORLARIA.WordReport.SPFT
{
    /// <summary>
    /// Holds the inputs for one certificate. TemplateFile and CertificateName must be set before
    /// calling Generate, and TecSignFile is read by both Generate and Approve.
    /// </summary>
    public class Certificate
    {
        public List<InspectionType> InspectionTypes { get; set; }
        public List<InspectionType> InspectionResults { get; set; }
        public string TemplateFile { get; set; }
        public string CertificateName { get; set; }
        public string TecSignFile { get; set; }

        /// <summary>
        /// Full template path, built in Generate from the template folder and TemplateFile.
        /// </summary>
        private string TemplateFilePath { get; set; }
        /// <summary>
        /// Set by Generate to the .docx path, then replaced by whatever PrintFile returns when PDF
        /// is true. Approve sets it only when PDF is true.
        /// </summary>
        public string ReportFilePath { get; set; }
        public bool PDF { get; set; }

        /// <summary>
        /// Shared by Generate and Approve; every item they add stays here for later calls.
        /// </summary>
        private Placeholders placeholders;

        public Certificate()
        {
            this.placeholders = new Placeholders();
        }

        /// <summary>
        /// The list is stored as a reference, so the items Generate and Approve add also appear in
        /// the caller's list.
        /// </summary>
        public Certificate(List<PlaceholdersParam> placeholderData)
        {
            this.placeholders = new Placeholders();
            this.placeholders.Items = placeholderData;
        }

        /// <summary>
        /// Returns true whenever it completes. An empty TemplateFile or CertificateName throws
        /// CustomException, and failures in the conversion, open or print calls propagate to the
        /// caller.
        /// </summary>
        public bool Generate()
        {
            //  open the dotx file and then save it as docx
            //
            //  open certificate, update placeholders.
            //      for this we will use placeholders class
            //
            //  save the file after all processing.
            //
            if (string.IsNullOrEmpty(TemplateFile))
                throw new CustomException("Template file property is empty");
            if (string.IsNullOrEmpty(CertificateName))
                throw new CustomException("Certificate name is empty");
            //create the file name with location
            TemplateFilePath = Utilities.GetFileType(Utilities.FileType.Template, true) + TemplateFile;
            WELMERIA.Utilities.Logger.TraceLog("Template Path: " + TemplateFilePath, "");
            ReportFilePath = Utilities.GetFileType(Utilities.FileType.MainReport, true) + CertificateName;
            WELMERIA.Utilities.Logger.TraceLog("Certificate Path: " + ReportFilePath, "");

            // The conversion must create the file at ReportFilePath, because that file is the one
            // opened for editing next.
            TemplateConverter.ConvertDOTXtoDOCX.Convert(TemplateFilePath, ReportFilePath);

            // Opened for editing; disposing at the end of the using block writes the package to
            // disk.
            using (var doc = WordprocessingDocument.Open(ReportFilePath, true))
            {

                Logger.TraceLog("Updating placeholders(funtion Updatevalues(document); called", "");
                string DTexpertSign = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                DTexpertSign += TecSignFile;
                // The TCIMAGE image item is added only when a file name is given and that file
                // exists in the signatures folder. Otherwise the reason is only logged and the
                // certificate is produced without the signature.
                if (!string.IsNullOrEmpty(TecSignFile) && File.Exists(DTexpertSign))
                {

                    PlaceholdersParam par = new PlaceholdersParam();
                    par.Name = "TCIMAGE";
                    par.Text = DTexpertSign;
                    par.IsImage = true;
                    placeholders.Items.Add(par);
                }
                else
                {
                    Logger.TraceLog("Technician signature is no applied, bookmark not found \n signature file name property empty \n signature file not found \n " + DTexpertSign, "");
                }
                // Placeholder values are filled first, then the two tables are inserted. Each
                // table method saves the main document part itself.
                placeholders.UpdateValues(doc, "");
                AddInspectionTypes(doc);
                AddInspectionResults(doc);
                doc.Close();
            }

            // Runs after the using block has closed the document, so the .docx is fully written
            // before it is printed.
            if (PDF)
            {
                ReportFilePath = LORLARIA.WordReport.GeneratePDF.GeneratePDF.PrintFile(ReportFilePath);
            }

            return true;
        }

        /// <summary>
        /// Builds a right-aligned two-column table and puts it where the first paragraph containing
        /// [#TT#] was. Each row has the type name in a 3625-dxa cell and a 450-dxa mark cell. Dxa
        /// is a twentieth of a point, so 3625 / 1440 is about 2.5 inches and 450 / 1440 is about
        /// 0.31 inches.
        /// </summary>
        private void AddInspectionTypes(WordprocessingDocument wordDocument)
        {

            // Create an empty table.
            Table table = new Table();

            // Create a TableProperties object and specify its layout information.
            TableProperties tblProp = new TableProperties(

                new TableStyle() { Val = "TableGrid" },
                  new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto },
                                  new TableJustification() { Val = TableRowAlignmentValues.Right },
                new TableLook()
                {
                    Val = "04A0"
                });

            // Append the TableProperties object to the empty table.
            table.AppendChild<TableProperties>(tblProp);

            TableGrid  grid = new TableGrid(
				 new GridColumn() { Width = "3625" },
				 new GridColumn() { Width = "450" });

            table.AppendChild<TableGrid>(grid);

            // A null InspectionTypes throws here. An empty list still yields a table with only its
            // properties and grid, and that table replaces the marker.
            foreach(InspectionType par in InspectionTypes)
            {
				TableRow tr = new TableRow()
                {
                    RsidTableRowAddition = (System.String)"00296796",
                    RsidTableRowProperties = (System.String)"00957B38"
                };

				TableRowProperties trPr = new TableRowProperties(

						new TableJustification() { Val = TableRowAlignmentValues.Right }
						);

				Paragraph paVerticalSpace = new Paragraph() { RsidParagraphAddition = (System.String)"00296796", RsidParagraphProperties = (System.String)"00296796", RsidRunAdditionDefault = (System.String)"00296796" };

				BookmarkStart bookmarkStart1 = new BookmarkStart() { Name = "_GoBack", Id = "0" };

				ParagraphProperties paragraphProperties = new ParagraphProperties(
					new Justification() { Val = JustificationValues.Right });
                 
               

  
        TableCell tc = new TableCell();

		   // The top, left and bottom borders of the name cell are removed, so only the right edge
		   // can keep the style's border. This leaves the name as a label beside a boxed mark
		   // cell.
		   TableCellProperties cellPropertiesFirst = new TableCellProperties(
								new TableCellBorders(
									new TopBorder() { Val = BorderValues.Nil },
									new LeftBorder() { Val = BorderValues.Nil },
									new BottomBorder() { Val = BorderValues.Nil }),
								new TableCellWidth() { Width = "3625", Type = TableWidthUnitValues.Dxa });



		tc.Append(cellPropertiesFirst);
				 
        
		Run runFirst = new Run();
		Text textFirst = new Text();
		textFirst.Text = par.TypeName;

		runFirst.AppendChild(textFirst);

		paVerticalSpace.AppendChild(paragraphProperties);
		paVerticalSpace.AppendChild(bookmarkStart1);
		paVerticalSpace.AppendChild(runFirst);

        tc.Append(paVerticalSpace);

				TableCell tcSecond = new TableCell();
				TableCellProperties cellPropertiesSecond = new TableCellProperties(

								new TableCellWidth() { Width = "450", Type = TableWidthUnitValues.Dxa }
								);

				tcSecond.Append(cellPropertiesSecond);

				Paragraph paVerticalSpaceSecond = new Paragraph() { RsidParagraphAddition = (System.String)"00296796", RsidParagraphProperties = (System.String)"00296796", RsidRunAdditionDefault = (System.String)"00296796" };
				Run runSecond = new Run();
				Text textSecond = new Text();

				// Used puts an "X" in the mark cell; otherwise the cell holds empty text, so the
				// column reads as a tick box.
				if (par.Used)
				{
					textSecond.Text = "X";
				}
				else
				{
					textSecond.Text = string.Empty;
				}

				runSecond.AppendChild(textSecond);

				// Centers the X within the narrow mark cell.
				ParagraphProperties paragraphPropertiesParagraphNode = new ParagraphProperties();
				Justification paragraphPropertiesParagraphNodeJustification2 = new Justification() { Val = JustificationValues.Center };

				paragraphPropertiesParagraphNode.AppendChild(paragraphPropertiesParagraphNodeJustification2);

				paVerticalSpaceSecond.AppendChild(paragraphPropertiesParagraphNode);
				paVerticalSpaceSecond.AppendChild(runSecond);

             
		tcSecond.Append(paVerticalSpaceSecond);

		// Row properties go before the cells, which is the order the WordprocessingML schema
		// requires for a row.
		tr.AppendChild(trPr);
		tr.AppendChild(tc);
		tr.AppendChild(tcSecond);
		table.AppendChild(tr);

			}

            // The single bookmark end is added as a direct child of the table, after all the rows.
            BookmarkEnd bookmarkEnd1 = new BookmarkEnd() { Id = "0" };

            table.AppendChild(bookmarkEnd1);

            // The table takes the place of the placeholder paragraph.
			List<Paragraph> paragraph = new List<Paragraph>();
            // ToList takes a snapshot of the paragraphs, so removing one inside the loop does not
            // disturb the enumeration.
            paragraph = wordDocument.MainDocumentPart.Document.Descendants<Paragraph>().ToList();
            Logger.TraceLog("Start Updating placeholders, paragraph count:" + paragraph.Count().ToString(), "");
            foreach (Paragraph par in paragraph)
            {
                OpenXmlElement parent = par.Parent;
                // The match ignores case and uses InnerText, which joins every run of the
                // paragraph, so a marker split across runs is still found. The whole paragraph is
                // replaced; for example, "Types: [#TT#]" loses the "Types:" text as well.
                if (par.InnerText.ToLower().Contains("[#tt#]"))
                {

                    // If no paragraph holds the marker, the table is never inserted and the
                    // document is saved without it.
                    parent.InsertBefore(table, par);
                    par.Remove();
                    // Only the first paragraph holding the placeholder is replaced; the table is a single
                    // element and can have only one parent, so a second occurrence stays as
                    // literal text.
                    break;


                }
            }

			wordDocument.MainDocumentPart.Document.Save();

		}

		/// <summary>
		/// Works like AddInspectionTypes but is left-aligned, uses a 2500-dxa name column and
		/// replaces the first paragraph containing [#TInspectionResults#], matched without regard
		/// to case.
		/// </summary>
		private void AddInspectionResults(WordprocessingDocument wordDocument)
		{

			Table table = new Table();
			TableProperties tblProp = new TableProperties(

				new TableStyle() { Val = "TableGrid" },
				  new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto },
								  new TableJustification() { Val = TableRowAlignmentValues.Left },
				new TableLook()
				{
					Val = "04A0"
				});

			// Append the TableProperties object to the empty table.
			table.AppendChild<TableProperties>(tblProp);

			TableGrid grid = new TableGrid(
				 new GridColumn() { Width = "2500" },
				 new GridColumn() { Width = "450" });

			table.AppendChild<TableGrid>(grid);

			// A null InspectionResults throws here. An empty list gives a table with no rows.
			foreach (InspectionType par in InspectionResults)
			{
				TableRow tr = new TableRow()
				{
					RsidTableRowAddition = (System.String)"00296796",
					RsidTableRowProperties = (System.String)"00957B38"
				};

				TableRowProperties trPr = new TableRowProperties(

						new TableJustification() { Val = TableRowAlignmentValues.Left }
						);

				Paragraph paVerticalSpace = new Paragraph() { RsidParagraphAddition = (System.String)"00296796", RsidParagraphProperties = (System.String)"00296796", RsidRunAdditionDefault = (System.String)"00296796" };

				BookmarkStart bookmarkStart1 = new BookmarkStart() { Name = "_GoBack", Id = "0" };

				ParagraphProperties paragraphProperties = new ParagraphProperties(
					new Justification() { Val = JustificationValues.Left });

				TableCell tc = new TableCell();
				TableCellProperties cellProperties = new TableCellProperties(
								new TableCellBorders(
									new TopBorder() { Val = BorderValues.Nil },
									new LeftBorder() { Val = BorderValues.Nil },
									new BottomBorder() { Val = BorderValues.Nil }),
								new TableCellWidth() { Width = "2500", Type = TableWidthUnitValues.Dxa });



				tc.Append(cellProperties);



				Run runFirst = new Run();
				Text textFirst = new Text();

				textFirst.Text = par.TypeName;

				runFirst.AppendChild(textFirst);

				paVerticalSpace.AppendChild(paragraphProperties);
				paVerticalSpace.AppendChild(bookmarkStart1);
				paVerticalSpace.AppendChild(runFirst);

				tc.Append(paVerticalSpace);

				TableCell tcSecond = new TableCell();
				TableCellProperties cellPropertiesSecond = new TableCellProperties(

								new TableCellWidth() { Width = "450", Type = TableWidthUnitValues.Dxa }
								);

				tcSecond.Append(cellPropertiesSecond);

				Paragraph paVerticalSpaceSecond = new Paragraph() { RsidParagraphAddition = (System.String)"00296796", RsidParagraphProperties = (System.String)"00296796", RsidRunAdditionDefault = (System.String)"00296796" };
				Run runSecond = new Run();
				Text textSecond = new Text();

				if (par.Used)
				{
					textSecond.Text = "X";
				}
				else
				{
					textSecond.Text = string.Empty;
				}

				runSecond.AppendChild(textSecond);



				// No paragraph properties are set here, so the X follows the default paragraph
				// alignment rather than being centered as in the types table.
				paVerticalSpaceSecond.AppendChild(runSecond);

				tcSecond.Append(paVerticalSpaceSecond);


				tr.AppendChild(trPr);
				tr.AppendChild(tc);
				tr.AppendChild(tcSecond);

				table.AppendChild(tr);

			}

			BookmarkEnd bookmarkEnd1 = new BookmarkEnd() { Id = "0" };

			table.AppendChild(bookmarkEnd1);

			List<Paragraph> paragraph = new List<Paragraph>();
			paragraph = wordDocument.MainDocumentPart.Document.Descendants<Paragraph>().ToList();
			Logger.TraceLog("Start Updating placeholders, paragraph count:" + paragraph.Count().ToString(), "");
			// Same snapshot-and-replace loop as the types table. The break stops after the first
			// match, because the single table element can only be inserted once.
			foreach (Paragraph par in paragraph)
			{
				OpenXmlElement parent = par.Parent;
				if (par.InnerText.ToLower().Contains("[#tinspectionresults#]"))
				{
					parent.InsertBefore(table, par);
					par.Remove();
					break;
				}
			}

			wordDocument.MainDocumentPart.Document.Save();

		}

        

        /// <summary>
        /// Signs a certificate that already exists in the report folder. It throws CustomException
        /// if the file is not there; otherwise it fills the approval placeholders, optionally
        /// prints the file, and returns true.
        /// </summary>
        public bool Approve(string certificateFile, string employeeSign, string employeeName, string DirectorLicense, DateTime? InspectionApporvedDate,string digitalSignature)
        {
            // The parameter is replaced by the full path, which is later passed to PrintFile as
            // well.
            certificateFile = Utilities.GetFileType(Utilities.FileType.MainReport, false) + certificateFile;
            if (!File.Exists(certificateFile))
                throw new CustomException("Certificate file not found");

            using (var doc = WordprocessingDocument.Open(certificateFile, true))
            {
                string DTexpertSign = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                DTexpertSign += employeeSign;
                placeholders.Items.Add(new PlaceholdersParam() { Name = "[#DTName#]", Text = employeeName,StyleName="hiddentext" });
                // Unlike the technician image in Generate, this image item is added without
                // checking that the signature file exists.
                placeholders.Items.Add(new PlaceholdersParam() { Name = "DTIMAGE", Text = DTexpertSign, IsImage = true });
                placeholders.Items.Add(new PlaceholdersParam() { Name = "[#DTLicense#]", Text = DirectorLicense, StyleName = "hiddentext" });

                placeholders.Items.Add(new PlaceholdersParam() { Name = "[#DigitalSignText#]", Text = digitalSignature, StyleName = "DigitalSign" });

                if (InspectionApporvedDate.HasValue)
                {

                    // ToLongDateString depends on the current culture. With a pattern such as
                    // "dddd, MMMM d, yyyy", splitting on the first comma drops the weekday. The
                    // remainder keeps its leading space and any later commas, because the split
                    // count is 2.
                    string[] arr = InspectionApporvedDate.Value.ToLongDateString().Split(new[] { ',' }, 2);
                    if (arr.Length > 1)
                    {
                        placeholders.Items.Add(new PlaceholdersParam() { Name = "[#LD_InspectionApporvedDate#]", Text = arr[1], StyleName = "hiddentext" });
                    }
                    else
                    {
                        // For a culture whose long date has no comma, the full long date string is
                        // used.
                        placeholders.Items.Add(new PlaceholdersParam() { Name = "[#LD_InspectionApporvedDate#]", Text = InspectionApporvedDate.Value.ToLongDateString(), StyleName = "hiddentext" });
                    }

                    // In a custom format string, "/" is replaced by the current culture's date
                    // separator, so the output is not always slash-separated.
                    placeholders.Items.Add(new PlaceholdersParam() { Name = "[#InspectionApporvedDate#]", Text = InspectionApporvedDate.Value.Date.ToString("dd/MM/yyyy"), StyleName = "hiddentext" });
                }
                else
                {
                    // With no approval date, both date placeholders still get an item, with empty
                    // text.
                    placeholders.Items.Add(new PlaceholdersParam() { Name = "[#LD_InspectionApporvedDate#]", Text = string.Empty, StyleName = "hiddentext" });
                    placeholders.Items.Add(new PlaceholdersParam() { Name = "[#InspectionApporvedDate#]", Text = string.Empty, StyleName = "hiddentext" });
                }

                string TecIssueSign = Utilities.GetFileType(Utilities.FileType.Signatures, false);
                TecIssueSign += TecSignFile;
                // Added unconditionally, even when TecSignFile is empty, so the path may be just
                // the signatures folder.
                placeholders.Items.Add(new PlaceholdersParam() { Name = "TCIMAGE", Text = TecIssueSign, IsImage = true });
                placeholders.UpdateValues(doc, "");
                doc.Close();
            }

            if (PDF)
            {
                Logger.TraceLog("Generating PDF after signed the certificate", "");
                // PrintFile receives the full certificate path, and its result becomes
                // ReportFilePath.
                ReportFilePath = LORLARIA.WordReport.GeneratePDF.GeneratePDF.PrintFile(certificateFile);
            }

            return true;
        }
  
    }
}
