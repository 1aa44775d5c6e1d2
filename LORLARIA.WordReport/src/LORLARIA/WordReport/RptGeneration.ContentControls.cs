/*
 * Builds Word content that replaces or precedes content-control positions in a report.
 * populate_run_controlHtml turns a value into a heading paragraph or a two-row table paragraph,
 * then inserts it just before a given element. populate_run_controlHtml_WithintheTable wraps the
 * value in html tags, stores it as an HTML import part, and inserts an altChunk that points to
 * that part. Both methods read the shared Chunkid counter and then increment it, so the ids they
 * generate stay distinct within a run. The getTextObsDetails overloads and getReportNumber return
 * detached single-run paragraphs with no spacing after, and callers place them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using WELMERIA.MSWord;
using System.IO;
using WELMERIA.Utilities;
using System.Data;
using System.Drawing;
using DataTable = System.Data.DataTable;
using System.Xml;
using static WELMERIA.MSWord.Formatting;
using DocumentType = DocumentFormat.OpenXml.Wordprocessing.DocumentType;
using OpenXmlPowerTools;
using Image = System.Drawing.Image;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using LORLARIA.WordReport.DataSource;
using Path = System.IO.Path;
using System.Data.SqlClient;
using System.Data.Common;
using iTextSharp.text.pdf.codec;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;
namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        private void populate_run_controlHtml(DocumentFormat.OpenXml.Packaging.WordprocessingDocument wordDoc, string alias, string value, OpenXmlElement oparent)
        {
            // The id is made from the counter before the counter is incremented. For example, when
            // Chunkid is 3 the id is "AltChunkId3" and the counter becomes 4, so the next call
            // cannot reuse the same id.
            string ChunkId = "AltChunkId" + Chunkid.ToString();
            Chunkid++;
            DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPart chunk = wordDoc.MainDocumentPart.AddAlternativeFormatImportPart(DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPartType.Html, ChunkId);
            System.Text.StringBuilder strhtml = new StringBuilder();
            WELMERIA.MSWord.Paragraph par = new WELMERIA.MSWord.Paragraph();
            DocumentFormat.OpenXml.Wordprocessing.Table table1 = new DocumentFormat.OpenXml.Wordprocessing.Table();
            string strdata = string.Empty;
           
            // Only an exact, case-sensitive "Heading" alias takes the heading path. Every other
            // alias, including null, builds the table.
            if (alias == "Heading")
            {
                // When a bookmark-header style is configured, the heading uses that style type.
                // Otherwise the heading falls back to the Normal style type.
                if (WELMERIA.MSWord.StyleDataSource.BookMarkHeader != null)
                    par.Header(value, true, true, true, StyleSource.StyleType.BookMarkHeader);
                else
                    par.Header(value, true, true, true, StyleSource.StyleType.Normal);
            }
            else
            {
                // The first row holds an empty cell that is justified on both sides and uses the
                // report font and normal font size. It always comes before the content row.
                DocumentFormat.OpenXml.Wordprocessing.TableRow row = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                WELMERIA.MSWord.TableCellProperties tableCellProperties2 = new WELMERIA.MSWord.TableCellProperties();
                tableCellProperties2.ParagraphProperties.TextAlignment = WELMERIA.MSWord.Formatting.Alignment.Both;
                tableCellProperties2.ParagraphProperties.ParagraphFontProperties.Font = WELMERIA.MSWord.StyleDataSource.ReportFont;
                tableCellProperties2.ParagraphProperties.ParagraphFontProperties.FontSize = WELMERIA.MSWord.StyleDataSource.NormalFontSize;
                WELMERIA.MSWord.TableCell cell = new WELMERIA.MSWord.TableCell("", tableCellProperties2);
                row.Append(cell);
                table1.Append(row);
                row = new DocumentFormat.OpenXml.Wordprocessing.TableRow();
                WELMERIA.MSWord.TableCellProperties tableCellProperties = new  WELMERIA.MSWord.TableCellProperties();
                // The BookMarkContent style id goes on the content cell's paragraph. The same id
                // is also put on the outer paragraph further down.
                string type = WELMERIA.MSWord.StyleSource.GetStyleId(StyleSource.StyleType.BookMarkContent);
                tableCellProperties.ParagraphProperties.ParagraphStyleId =  type;
                // Trailing whitespace is trimmed and the text is padded on the left to at least 10
                // characters. For example, "Yes  " becomes "Yes" and then seven spaces plus "Yes".
                // A value of ten or more characters is left as it is. A null value throws at
                // TrimEnd.
                cell = new WELMERIA.MSWord.TableCell(value.TrimEnd().ToString().PadLeft(10), tableCellProperties);
                row.Append(cell);
                table1.Append(row);
                ParagraphStyleId paragraphStyleId1 = new ParagraphStyleId() { Val = type};
                par.Append(paragraphStyleId1);
                par.AppendWithoutRun(table1);
            }
            // The new paragraph becomes the preceding sibling of oparent, which stays in place.
            // Repeated calls with the same oparent therefore stack their output in call order.
            oparent.InsertBeforeSelf(par);
        }
        public static void populate_run_controlHtml_WithintheTable(DocumentFormat.OpenXml.Packaging.WordprocessingDocument wordDoc, string alias, string value, Paragraph oparent, Boolean pBold, Boolean p_ceteralign, Boolean p_Rightalign)
        {
            string ChunkId = "AltChunkId" + Chunkid.ToString();
            Chunkid++;
            DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPart chunk = wordDoc.MainDocumentPart.AddAlternativeFormatImportPart(DocumentFormat.OpenXml.Packaging.AlternativeFormatImportPartType.Html, ChunkId);
            System.Text.StringBuilder strhtml = new StringBuilder();
            // The value is embedded unescaped between the tags. For example, "<b>x</b>" becomes
            // "<html><b>x</b></html>".
            strhtml.Append("<html>");
            strhtml.Append(value);
            strhtml.Append("</html>");
            value=strhtml.ToString();
            // The HTML is encoded as UTF-8 and fed into the import part. The stream is disposed
            // once FeedData has returned.
            using (System.IO.MemoryStream mem = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(value)))
            {
                chunk.FeedData(mem);
            }
            // The altChunk Id must equal the id used when the part was added, because that shared
            // id is how the altChunk refers to its HTML part.
            AltChunk chunk1 = new AltChunk();
            chunk1.Id = ChunkId;
            oparent.InsertBeforeSelf(chunk1);
        }
        public RptGeneration()
        {
        }
        private List<int> lstNeededServicesIds = new List<int>();

        /// <summary>
        /// Builds one paragraph with one text run. When p_Color is given, it becomes the fill of
        /// both the paragraph shading and the run shading. When p_Color is null or empty, neither
        /// is shaded.
        /// </summary>
        public static Paragraph getTextObsDetails(string pText, Boolean pBold = false, Boolean p_ceteralign = false, Boolean p_Rightalign = false, string p_Color = "")
        {
            DocumentFormat.OpenXml.Wordprocessing.Paragraph par = new Paragraph();
            string styleId = string.Empty;
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paraph2 = new ParagraphProperties();
            // Spacing after is measured in twentieths of a point, so "0" removes the gap below the
            // paragraph.
            DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines spaceLine2 = new SpacingBetweenLines()
            {
                After = "0"
            };
            paraph2.Append(spaceLine2);

            if (!string.IsNullOrEmpty(p_Color))
            {
                // The Clear pattern with an auto colour shows only the fill colour.
                paraph2.Shading = new Shading()
                {
                    Val = ShadingPatternValues.Clear,
                    Color = "auto",
                    Fill = p_Color
                }; 
            }
            DocumentFormat.OpenXml.Wordprocessing.Run run3 = new Run();
            Text text4 = new Text(pText);
            // Centring wins when both alignment flags are true. With neither flag set, no
            // justification element is added and the style's alignment applies.
            if (p_ceteralign == true)
            {
                Justification justification3 = new Justification() { Val = JustificationValues.Center };
                paraph2.Append(justification3);
            }
            else if (p_Rightalign == true)
            {
                Justification justification4 = new Justification() { Val = JustificationValues.Right };
                paraph2.Append(justification4);
            }
            // The paragraph properties are appended before the run because WordprocessingML
            // requires them to be the paragraph's first child.
            par.Append(paraph2);

            if (!string.IsNullOrEmpty(p_Color))
            {
                run3.RunProperties = new RunProperties();
                if (run3.RunProperties.Shading == null)
                {
                    run3.RunProperties.Shading = new Shading()
                    {
                        Val = ShadingPatternValues.Clear,
                        Color = "auto",
                        Fill = p_Color
                    }; 
                }
            }
            run3.Append(text4);
            par.Append(run3);
            return par;
        }

        /// <summary>
        /// This overload takes a style type instead of a colour. It applies the style as the
        /// paragraph style and adds no shading.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.Paragraph getTextObsDetails(string pText, Boolean pBold, Boolean p_ceteralign, Boolean p_Rightalign,WELMERIA.MSWord.StyleSource.StyleType pStyle)
        {
            DocumentFormat.OpenXml.Wordprocessing.Paragraph par = new Paragraph();
            string styleId = string.Empty;
            Text text4;

            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paraph2 = new ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines spaceLine2 = new SpacingBetweenLines()
            {
                After = "0"
            };
            paraph2.Append(spaceLine2);

            // The style id is looked up from the style type, and the ParagraphStyleId property
            // setter places it in schema order, even though the spacing element is already
            // present.
            styleId = WELMERIA.MSWord.StyleSource.GetStyleId(pStyle);
            DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId paragraphStyleId7 = new ParagraphStyleId() { Val = styleId };
            paraph2.ParagraphStyleId = paragraphStyleId7;
            DocumentFormat.OpenXml.Wordprocessing.Run run3 = new Run();
            text4 = new Text(pText);            
            RunProperties rprTable = new RunProperties();
            // The same alignment rule applies as in the other overload: centre takes precedence
            // over right.
            if (p_ceteralign == true)
            {
                Justification justification3 = new Justification() { Val = JustificationValues.Center };
                paraph2.Append(justification3);
            }
            else if (p_Rightalign == true)
            {
                Justification justification4 = new Justification() { Val = JustificationValues.Right };
                paraph2.Append(justification4);
            }
            par.Append(paraph2);
            run3.Append(text4);
            par.Append(run3);
            return par;
        }

        /// <summary>
        /// Returns a single-run paragraph with zero spacing after, styled with the Normal style id
        /// taken from StyleDataSource.
        /// </summary>
        public static Paragraph getReportNumber(string pText, Boolean pBold)
        {
            DocumentFormat.OpenXml.Wordprocessing.Paragraph par = new Paragraph();
            DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties paraph2 = new ParagraphProperties();
            DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines spaceLine2 = new SpacingBetweenLines()
            {
                After = "0"
            };
            paraph2.Append(spaceLine2);

            // This reads StyleDataSource.Normal directly, so it throws if that style has not been
            // set.
            string spaceStyle = (string)WELMERIA.MSWord.StyleDataSource.Normal.StyleId;
            
            DocumentFormat.OpenXml.Wordprocessing.Run run3 = new Run();
            Text text4 = new Text(pText);            
            DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId paragraphStyleId7 = new ParagraphStyleId() { Val = spaceStyle };
            paraph2.ParagraphStyleId = paragraphStyleId7;
            par.Append(paraph2);

            run3.Append(text4);
            par.Append(run3);

            return par;
        }
    }
}
