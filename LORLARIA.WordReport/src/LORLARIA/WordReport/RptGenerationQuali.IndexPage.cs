/*
 * Builds a Word table-of-contents content control and inserts it just before the parent of a given
 * element. The control holds three paragraphs: a "Contents" heading, a TOC1 entry paragraph, and a
 * closing paragraph. The entry paragraph opens a TOC field and carries one placeholder hyperlink
 * whose text asks the reader to update the table. The closing paragraph ends that field. Word only
 * fills in real entries when the field is updated, so the generated document shows the placeholder
 * until then.
 */
using MSXML = DocumentFormat.OpenXml.Drawing;
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using OFFICE = DocumentFormat.OpenXml.Packaging;
using Wp = DocumentFormat.OpenXml.Wordprocessing;
using PDF = PdfSharp.Pdf;
using VML = DocumentFormat.OpenXml.Vml;
using Drg = DocumentFormat.OpenXml.Drawing;

using FileInfo = System.IO.FileInfo;
using DirectoryInfo = System.IO.DirectoryInfo;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationQuali : AutoTableGeneration
    {
        /// <summary>
        /// The block is inserted as the previous sibling of oparent.Parent, not of oparent. oparent
        /// must therefore have a parent that is itself in a tree, or the final call fails.
        /// </summary>
        private void GenerateIndexPage(OpenXmlElement oparent)
        {
            #region Index Page 
            //New TOC of Heading style application
            Wp.SdtBlock sdtBlock4 = new Wp.SdtBlock();

            Wp.SdtProperties sdtProperties4 = new Wp.SdtProperties();
            // Every call uses this same fixed id, so calling the method twice puts two controls
            // with one id into the document.
            Wp.SdtId sdtId4 = new Wp.SdtId() { Val = 16351079 };

            Wp.SdtContentDocPartObject sdtContentDocPartObject4 = new Wp.SdtContentDocPartObject();
            // The "Table of Contents" gallery marks the control as a TOC building block, which is
            // how Word recognises it and offers its update command on it.
            Wp.DocPartGallery docPartGallery4 = new Wp.DocPartGallery() { Val = "Table of Contents" };
            Wp.DocPartUnique docPartUnique4 = new Wp.DocPartUnique();

            sdtContentDocPartObject4.Append(docPartGallery4);
            sdtContentDocPartObject4.Append(docPartUnique4);

            sdtProperties4.Append(sdtId4);
            sdtProperties4.Append(sdtContentDocPartObject4);

            // These run properties format the character mark that follows the control. They use
            // theme minor fonts, explicitly not bold, automatic colour, and the shared
            // Heading2FontSize, which OOXML reads as half-points.
            Wp.SdtEndCharProperties sdtEndCharProperties4 = new Wp.SdtEndCharProperties();

            Wp.RunProperties runProperties13 = new Wp.RunProperties();
            Wp.RunFonts runFonts13 = new Wp.RunFonts() { AsciiTheme = Wp.ThemeFontValues.MinorHighAnsi, HighAnsiTheme = Wp.ThemeFontValues.MinorHighAnsi, EastAsiaTheme = Wp.ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = Wp.ThemeFontValues.MinorBidi };
            Wp.Bold bold14 = new Wp.Bold() { Val = false };
            Wp.BoldComplexScript boldComplexScript13 = new Wp.BoldComplexScript() { Val = false };
            Wp.Color color14 = new Wp.Color() { Val = "auto" };
            Wp.FontSize fontSize13 = new Wp.FontSize() { Val = WELMERIA.MSWord.StyleDataSource.Heading2FontSize };
            Wp.FontSizeComplexScript fontSizeComplexScript13 = new Wp.FontSizeComplexScript() { Val = WELMERIA.MSWord.StyleDataSource.Heading2FontSize };

            runProperties13.Append(runFonts13);
            runProperties13.Append(bold14);
            runProperties13.Append(boldComplexScript13);
            runProperties13.Append(color14);
            runProperties13.Append(fontSize13);
            runProperties13.Append(fontSizeComplexScript13);
            sdtEndCharProperties4.Append(runProperties13);

            Wp.SdtContentBlock sdtContentBlock4 = new Wp.SdtContentBlock();

            Wp.Paragraph paragraph63 = new Wp.Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Wp.ParagraphProperties paragraphProperties51 = new Wp.ParagraphProperties();
            // This refers to the TOCHeading style by id only; it creates no style definition here.
            Wp.ParagraphStyleId paragraphStyleId47 = new Wp.ParagraphStyleId() { Val = "TOCHeading" };

            paragraphProperties51.Append(paragraphStyleId47);

            Wp.Run run71 = new Wp.Run();
            Wp.Text text101 = new Wp.Text();
            text101.Text = "Contents";

            run71.Append(text101);

            paragraph63.Append(paragraphProperties51);
            paragraph63.Append(run71);

            Wp.Paragraph paragraph64 = new Wp.Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Wp.ParagraphProperties paragraphProperties52 = new Wp.ParagraphProperties();
            Wp.ParagraphStyleId paragraphStyleId48 = new Wp.ParagraphStyleId() { Val = "TOC1" };

            Wp.Tabs tabs8 = new Wp.Tabs();
            // Tab positions are in twentieths of a point. 9350 / 1440 is about 6.49 inches, so the
            // page number is right-aligned at that point with a dot leader in front of it.
            Wp.TabStop tabStop8 = new Wp.TabStop() { Val = Wp.TabStopValues.Right, Leader = Wp.TabStopLeaderCharValues.Dot, Position = 9350 };

            tabs8.Append(tabStop8);
            Wp.ParagraphMarkRunProperties paragraphMarkRunProperties51 = new Wp.ParagraphMarkRunProperties();
            Wp.NoProof noProof181 = new Wp.NoProof();

            paragraphMarkRunProperties51.Append(noProof181);

            paragraphProperties52.Append(paragraphStyleId48);
            paragraphProperties52.Append(tabs8);
            paragraphProperties52.Append(paragraphMarkRunProperties51);

            Wp.Run run72 = new Wp.Run();
            // The outer TOC field is built from separate runs: Begin here, the code in run73, and
            // Separate in run74. Its End is in paragraph65, so the field's result spans from here
            // into the next paragraph. Word replaces everything between Separate and End when it
            // updates.
            Wp.FieldChar fieldChar87 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.Begin };

            run72.Append(fieldChar87);

            Wp.Run run73 = new Wp.Run();
            Wp.FieldCode fieldCode63 = new Wp.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode63.Text = " TOC \\o \"1-3\" \\h \\z \\u ";

            run73.Append(fieldCode63);

            Wp.Run run74 = new Wp.Run();
            Wp.FieldChar fieldChar88 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.Separate };

            run74.Append(fieldChar88);

            // The entry jumps to a bookmark by this name. The PAGEREF code below names the same
            // bookmark, so the two strings must change together.
            Wp.Hyperlink hyperlink18 = new Wp.Hyperlink() { History = true, Anchor = "_Toc293679896" };

            Wp.Run run75 = new Wp.Run() { RsidRunProperties = "008854FF" };

            Wp.RunProperties runProperties14 = new Wp.RunProperties();
            Wp.RunStyle runStyle14 = new Wp.RunStyle() { Val = "Hyperlink" };
            Wp.NoProof noProof182 = new Wp.NoProof();

            runProperties14.Append(runStyle14);
            runProperties14.Append(noProof182);
            Wp.Text text102 = new Wp.Text();
            // This placeholder is the only visible entry until the field is updated.
            text102.Text = "Focus here and Click update table to update index page";

            run75.Append(runProperties14);
            run75.Append(text102);

            Wp.Run run76 = new Wp.Run();

            Wp.RunProperties runProperties15 = new Wp.RunProperties();
            Wp.NoProof noProof183 = new Wp.NoProof();
            // WebHidden on the tab and page-number runs matches the \z switch: in Web view only
            // the entry text stays visible.
            Wp.WebHidden webHidden5 = new Wp.WebHidden();

            runProperties15.Append(noProof183);
            runProperties15.Append(webHidden5);
            Wp.TabChar tabChar13 = new Wp.TabChar();

            run76.Append(runProperties15);
            run76.Append(tabChar13);

            Wp.Run run77 = new Wp.Run();

            Wp.RunProperties runProperties16 = new Wp.RunProperties();
            Wp.NoProof noProof184 = new Wp.NoProof();
            Wp.WebHidden webHidden6 = new Wp.WebHidden();

            runProperties16.Append(noProof184);
            runProperties16.Append(webHidden6);
            // Inside the hyperlink, a nested PAGEREF field runs from this Begin through its code,
            // a Separate, a cached result and an End. It must close completely before the outer
            // TOC field ends.
            Wp.FieldChar fieldChar89 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.Begin };

            run77.Append(runProperties16);
            run77.Append(fieldChar89);

            Wp.Run run78 = new Wp.Run();

            Wp.RunProperties runProperties17 = new Wp.RunProperties();
            Wp.NoProof noProof185 = new Wp.NoProof();
            Wp.WebHidden webHidden7 = new Wp.WebHidden();

            runProperties17.Append(noProof185);
            runProperties17.Append(webHidden7);
            Wp.FieldCode fieldCode64 = new Wp.FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // PAGEREF returns the page number of the named bookmark. \h makes that number a link
            // to it.
            fieldCode64.Text = " PAGEREF _Toc293679896 \\h ";

            run78.Append(runProperties17);
            run78.Append(fieldCode64);

            Wp.Run run79 = new Wp.Run();

            Wp.RunProperties runProperties18 = new Wp.RunProperties();
            Wp.NoProof noProof186 = new Wp.NoProof();
            Wp.WebHidden webHidden8 = new Wp.WebHidden();

            runProperties18.Append(noProof186);
            runProperties18.Append(webHidden8);

            // This run carries only formatting and no content; it sits between the field code and
            // the Separate mark.
            run79.Append(runProperties18);

            Wp.Run run80 = new Wp.Run();

            Wp.RunProperties runProperties19 = new Wp.RunProperties();
            Wp.NoProof noProof187 = new Wp.NoProof();
            Wp.WebHidden webHidden9 = new Wp.WebHidden();

            runProperties19.Append(noProof187);
            runProperties19.Append(webHidden9);
            Wp.FieldChar fieldChar90 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.Separate };

            run80.Append(runProperties19);
            run80.Append(fieldChar90);

            Wp.Run run81 = new Wp.Run();

            Wp.RunProperties runProperties20 = new Wp.RunProperties();
            Wp.NoProof noProof188 = new Wp.NoProof();
            Wp.WebHidden webHidden10 = new Wp.WebHidden();

            runProperties20.Append(noProof188);
            runProperties20.Append(webHidden10);
            Wp.Text text103 = new Wp.Text();
            // This is the cached page number Word shows until the PAGEREF field is recalculated.
            text103.Text = "1";

            run81.Append(runProperties20);
            run81.Append(text103);

            Wp.Run run82 = new Wp.Run();

            Wp.RunProperties runProperties21 = new Wp.RunProperties();
            Wp.NoProof noProof189 = new Wp.NoProof();
            Wp.WebHidden webHidden11 = new Wp.WebHidden();

            runProperties21.Append(noProof189);
            runProperties21.Append(webHidden11);
            Wp.FieldChar fieldChar91 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.End };

            run82.Append(runProperties21);
            // This End closes the nested PAGEREF field only. The outer TOC field stays open.
            run82.Append(fieldChar91);

            // Run order inside the hyperlink follows the field sequence: text, tab, Begin, code,
            // empty run, Separate, result, End. Reordering these runs would break the nested
            // field.
            hyperlink18.Append(run75);
            hyperlink18.Append(run76);
            hyperlink18.Append(run77);
            hyperlink18.Append(run78);
            hyperlink18.Append(run79);
            hyperlink18.Append(run80);
            hyperlink18.Append(run81);
            hyperlink18.Append(run82);

            paragraph64.Append(paragraphProperties52);
            paragraph64.Append(run72);
            paragraph64.Append(run73);
            paragraph64.Append(run74);
            paragraph64.Append(hyperlink18);

            Wp.Paragraph paragraph65 = new Wp.Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Wp.Run run84 = new Wp.Run();
            // This End closes the TOC field begun in run72. Keeping it in its own paragraph lets
            // Word replace the whole entry paragraph on update.
            Wp.FieldChar fieldChar93 = new Wp.FieldChar() { FieldCharType = Wp.FieldCharValues.End };

            run84.Append(fieldChar93);

            paragraph65.Append(run84);

            // The heading comes first, then the field's entry paragraph, then its closing
            // paragraph.
            sdtContentBlock4.Append(paragraph63);
            sdtContentBlock4.Append(paragraph64);
            sdtContentBlock4.Append(paragraph65);

            // Properties, end-character properties and content are appended in the order the
            // content-control schema expects.
            sdtBlock4.Append(sdtProperties4);
            sdtBlock4.Append(sdtEndCharProperties4);
            sdtBlock4.Append(sdtContentBlock4);

            // The block lands ahead of oparent's parent, so it appears before that element in the
            // document body.
            oparent.Parent.InsertBeforeSelf(sdtBlock4);

            #endregion Index Page
        }
    }
}
