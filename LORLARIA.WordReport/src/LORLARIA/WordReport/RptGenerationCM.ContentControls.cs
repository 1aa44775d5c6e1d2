/*
 * Builds WordprocessingML content for a report: heading paragraphs or two-row tables inserted
 * before an anchor element, HTML fragments imported through altChunk parts placed after an anchor
 * paragraph, and single-run paragraphs with no spacing after and an optional style, shading or
 * justification. The two insertion methods change the passed document tree in place. The getters
 * only return new detached paragraphs, which the caller must place itself. Both insertion methods
 * draw their part ids from the shared Chunkid counter and increment it on each call, so each part
 * they add gets a new id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Drawing;

using System.Xml;


using LORLARIA.TranslationLayer;
using LORLARIA.WordReport.DataSource;

using DocumentFormat.OpenXml;

using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Drawing.Imaging;
using WELMERIA.Utilities;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {

        private void populate_run_controlHtml(WordprocessingDocument wordDoc, string alias, string value, OpenXmlElement oparent)
        {

            // The id is built from the counter before it is incremented, so successive calls yield
            // "AltChunkId0", "AltChunkId1" and so on; this counter is also used by the static
            // method below.
            string strAltChunkId = "AltChunkId" + Chunkid.ToString();
            Chunkid++;

            AlternativeFormatImportPart chunk = wordDoc.MainDocumentPart.AddAlternativeFormatImportPart(
            AlternativeFormatImportPartType.Html, strAltChunkId);
            StringBuilder html = new StringBuilder();

            WELMERIA.MSWord.Paragraph paragraph = new WELMERIA.MSWord.Paragraph();

            Table table = new Table();

            string pgstyle = string.Empty;

            // The comparison is exact and case-sensitive, so only "Heading" takes the header path;
            // any other alias, including "heading", builds the table instead.
            if (alias == "Heading")
            {

                // The bookmark header style is used only when it is defined; otherwise the heading
                // falls back to the Normal style type.
                if (WELMERIA.MSWord.StyleDataSource.BookMarkHeader != null)
                {
                    paragraph.Header(value, true, true, true, WELMERIA.MSWord.StyleSource.StyleType.BookMarkHeader);
                }
                else
                {
                    paragraph.Header(value, true, true, true, WELMERIA.MSWord.StyleSource.StyleType.Normal);
                }
            }

            else
            {


                // The first row holds one empty cell with justified alignment and the report font
                // and normal size; the value itself goes in the second row.
                TableRow rowcell = new TableRow();

                WELMERIA.MSWord.TableCellProperties cellformatpropeties = new WELMERIA.MSWord.TableCellProperties();
                cellformatpropeties.ParagraphProperties.TextAlignment = WELMERIA.MSWord.Formatting.Alignment.Both;

                cellformatpropeties.ParagraphProperties.ParagraphFontProperties.Font = WELMERIA.MSWord.StyleDataSource.ReportFont;
                cellformatpropeties.ParagraphProperties.ParagraphFontProperties.FontSize = WELMERIA.MSWord.StyleDataSource.NormalFontSize;

                WELMERIA.MSWord.TableCell rowcelldata = new WELMERIA.MSWord.TableCell("", cellformatpropeties);

                rowcell.Append(rowcelldata);

                table.Append(rowcell);



                TableRow rowvalue = new TableRow();

                WELMERIA.MSWord.TableCellProperties formatpropeties = new WELMERIA.MSWord.TableCellProperties();

                // The same BookMarkContent style id is applied both to the value cell and to the
                // wrapping paragraph below.
                pgstyle = WELMERIA.MSWord.StyleSource.GetStyleId(WELMERIA.MSWord.StyleSource.StyleType.BookMarkContent);

                formatpropeties.ParagraphProperties.ParagraphStyleId = pgstyle;

                // The value is trimmed at the end, then left-padded to at least 10 characters:
                // "Abc  " becomes "Abc" and then seven spaces plus "Abc"; values of 10 or more
                // characters stay unpadded. A null value throws here.
                WELMERIA.MSWord.TableCell rowvaluedata = new WELMERIA.MSWord.TableCell(value.TrimEnd().ToString().PadLeft(10), formatpropeties);
                rowvalue.Append(rowvaluedata);

                table.Append(rowvalue);

                paragraph.Append(new ParagraphStyleId()
                { Val = pgstyle });

                paragraph.AppendWithoutRun(table);

            }

            // Content is inserted immediately before the anchor, so the anchor stays after it, and
            // repeated calls with the same anchor keep their call order.
            oparent.InsertBeforeSelf(paragraph);

        }

        /// <summary>
        /// This method is to populate all the HTML controls
        /// </summary>
        /// <param name="wordDoc"></param>
        /// <param name="alias"></param>
        /// <param name="value"></param>
        /// <param name="oparent"></param>
        /// <param name="pBold"></param>
        /// <param name="p_ceteralign"></param>
        /// <param name="p_Rightalign"></param>
        public static void populate_run_controlHtml_WithintheTable(WordprocessingDocument wordDoc, string alias, string value, Paragraph oparent, bool pBold, bool p_ceteralign, bool p_Rightalign)
        {
            // Because the counter only grows, each call registers its HTML part under a new
            // relationship id, shared across both insertion methods.
            string strAltChunkId = "AltChunkId" + Chunkid.ToString();
            Chunkid++;


            AlternativeFormatImportPart chunk = wordDoc.MainDocumentPart.AddAlternativeFormatImportPart(
            AlternativeFormatImportPartType.Html, strAltChunkId);
           


            StringBuilder html = new StringBuilder();
            // The value is placed between the html tags without escaping, so it must already be
            // HTML markup; plain text containing "<" or "&" would be parsed as markup.
            html.Append(@"<html>");
            html.Append(value);
            html.Append(@"</html>");
           


            string alternateHTML = html.ToString();
            // The HTML is encoded as UTF-8 bytes and fed as the whole content of the new part.
            using (MemoryStream htmlMemoryStream = new MemoryStream(Encoding.UTF8.GetBytes(alternateHTML)))
            {
                chunk.FeedData(htmlMemoryStream);
            }
            // Each chunk goes directly after the anchor paragraph, so two calls with the same
            // anchor leave the later chunk before the earlier one.
            AltChunk altChunk = new AltChunk();
            altChunk.Id = strAltChunkId;
            // The AltChunk is placed as a block-level sibling right after the given paragraph; Word
            // resolves it by the id above and replaces it with the imported HTML content when the
            // document is opened.
            oparent.InsertAfterSelf(altChunk);
        }



        /// <summary>
        /// This method is to populate textualized value
        /// </summary>
        /// <param name="pText"></param>
        /// <param name="pBold"></param>
        /// <param name="p_ceteralign"></param>
        /// <param name="p_Rightalign"></param>
        /// <returns></returns>
        public static Paragraph getTextObsDetails(string pText, bool pBold = false, bool p_ceteralign = false, bool p_Rightalign = false, string p_Color = "")
        {
           
            Paragraph para = new Paragraph();
     
            string pgstyle = string.Empty;
      
            ParagraphProperties formatpropeties = new ParagraphProperties();            

            // After = "0" removes the space Word would otherwise add below the paragraph.
            SpacingBetweenLines afterspace = new SpacingBetweenLines()
            {
                After = "0"
            };

            formatpropeties.Append(afterspace);

            if (!string.IsNullOrEmpty(p_Color))
            {
                // When a fill colour such as "D9D9D9" is given, it shades the paragraph here and
                // the run below with the same clear pattern.
                formatpropeties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = p_Color };
            }

            Run runphase = new Run();

            Text texthead1 = new Text(pText);

            // Centre alignment is checked first, so it wins when both alignment flags are true;
            // with neither set, no justification element is added.
            if (p_ceteralign)
            {
                Justification justification1 = new Justification() { Val = JustificationValues.Center };

                formatpropeties.Append(justification1);
            }

            else if (p_Rightalign)
            {
                Justification justification1 = new Justification() { Val = JustificationValues.Right };

                formatpropeties.Append(justification1);
            }

            para.Append(formatpropeties);
            if (!string.IsNullOrEmpty(p_Color))
            {
                runphase.RunProperties = new RunProperties();
                if (runphase.RunProperties.Shading == null)
                    runphase.RunProperties.Shading = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = p_Color };
            }

            runphase.Append(texthead1);

            para.Append(runphase);

            return para;

        }

        /// <summary>
        /// This method is to populate textualized value
        /// </summary>
        /// <param name="pText"></param>
        /// <param name="pBold"></param>
        /// <param name="p_ceteralign"></param>
        /// <param name="p_Rightalign"></param>
        /// <returns></returns>
        public static Paragraph getTextObsDetails(string pText, bool pBold, bool p_ceteralign, bool p_Rightalign, WELMERIA.MSWord.StyleSource.StyleType pStyle)
        {

            Paragraph para = new Paragraph();

            string pgstyle = string.Empty;

            ParagraphProperties formatpropeties = new ParagraphProperties();

            SpacingBetweenLines afterspace = new SpacingBetweenLines()
            {
                After = "0"
            };

            formatpropeties.Append(afterspace);

            // The style id is resolved from the given style type and set through the typed
            // property, which keeps it in its schema position among the paragraph properties.
            pgstyle = WELMERIA.MSWord.StyleSource.GetStyleId(pStyle);

            ParagraphStyleId styleId = new ParagraphStyleId() { Val = pgstyle };

            formatpropeties.ParagraphStyleId = styleId;

            Run runphase = new Run();

            Text texthead1 = new Text(pText);

            RunProperties runphaseformatpropeties = new RunProperties();

            // As in the other overload, centre alignment takes precedence over right alignment.
            if (p_ceteralign)
            {
                Justification justification1 = new Justification() { Val = JustificationValues.Center };

                formatpropeties.Append(justification1);
            }

            else if (p_Rightalign)
            {
                Justification justification1 = new Justification() { Val = JustificationValues.Right };

                formatpropeties.Append(justification1);
            }

            para.Append(formatpropeties);

            runphase.Append(texthead1);

            para.Append(runphase);

            return para;

        }

        /// <summary>
        /// This method is to populate report number
        /// </summary>
        /// <param name="pText"></param>
        /// <param name="pBold"></param>
        /// <returns></returns>
        public static Paragraph getReportNumber(string pText, bool pBold)
        {
           Paragraph para = new Paragraph();            

            ParagraphProperties formatpropeties = new ParagraphProperties();


            SpacingBetweenLines afterspace = new SpacingBetweenLines()
            {
                After = "0"
            };

            formatpropeties.Append(afterspace);
            // The report number always uses the Normal style's id, with no alignment or shading
            // options.
            string pgstyle=(string)WELMERIA.MSWord.StyleDataSource.Normal.StyleId;


            Text texthead1 = new Text(pText);
            ParagraphStyleId paragraphStyleId = new ParagraphStyleId() { Val = pgstyle };

            formatpropeties.ParagraphStyleId = paragraphStyleId;

            para.Append(formatpropeties);

            Run runContentRegion = new Run();
            runContentRegion.Append(texthead1);
            para.Append(runContentRegion);
            return para;

        }

        /// <summary>
        /// Starts as an empty list for each instance, so code using it never sees null.
        /// </summary>
        private List<int> lstNeededServicesIds = new List<int>();


    }
    /// <summary>
    /// Pairs a bookmark name with the paragraph that holds its table, so callers can carry both
    /// together.
    /// </summary>
    public class ReportTableParagraph
    {
        public string BookmarkName { get; set; }
        public WELMERIA.MSWord.Paragraph TablePara { get; set; }
    }

}
