/*
 * Builds a Word table of contents as Open XML and inserts it into the document ahead of the given
 * element's parent. GenerateIndexPage wraps everything in a content control marked as a Table of
 * Contents doc part. That control holds three paragraphs: a "Contents" heading, a paragraph that
 * opens a TOC field and shows one placeholder hyperlinked entry, and a final paragraph that closes
 * the field. The entries shown are only cached placeholder text, so the real index appears once
 * Word updates the field.
 */
using System.Linq;
using WELMERIA.Utilities;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGeneration : AutoTableGeneration
    {
        /// <summary>
        /// Requires oparent to have a parent, because the block is inserted before oparent.Parent,
        /// not before oparent. For example, if oparent is a run inside a paragraph, the contents
        /// block becomes a sibling placed just ahead of that paragraph. Each call inserts a new,
        /// separate block.
        /// </summary>
        private void GenerateIndexPage(OpenXmlElement oparent)
        {
            SdtBlock sdt2 = new SdtBlock();

            SdtProperties sdtProperties2 = new SdtProperties();
            // The id is a fixed constant, so every call produces a control with this same id.
            SdtId sdtId2 = new SdtId() { Val = 16351079 };

            SdtContentDocPartObject sdtContentDocPartObject1 = new SdtContentDocPartObject();
            // The Table of Contents gallery value together with DocPartUnique lets Word treat the
            // control as its own table of contents, which is what its update-table command acts
            // on.
            DocPartGallery docPartGallery1 = new DocPartGallery() { Val = "Table of Contents" };
            DocPartUnique docPartUnique1 = new DocPartUnique();

            sdtContentDocPartObject1.Append(docPartGallery1);
            sdtContentDocPartObject1.Append(docPartUnique1);

            sdtProperties2.Append(sdtId2);
            sdtProperties2.Append(sdtContentDocPartObject1);

            // These properties format the paragraph mark that follows the control. They use the
            // theme minor fonts, set bold explicitly off, use automatic color and take their size
            // from StyleDataSource.Heading2FontSize for both regular and complex-script text.
            SdtEndCharProperties sdtEndCharProperties1 = new SdtEndCharProperties();

            RunProperties runProperties34 = new RunProperties();
            RunFonts runFonts34 = new RunFonts() { AsciiTheme = ThemeFontValues.MinorHighAnsi, HighAnsiTheme = ThemeFontValues.MinorHighAnsi, EastAsiaTheme = ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = ThemeFontValues.MinorBidi };
            Bold bold7 = new Bold() { Val = false };
            BoldComplexScript boldComplexScript7 = new BoldComplexScript() { Val = false };
            DocumentFormat.OpenXml.Wordprocessing.Color color22 = new DocumentFormat.OpenXml.Wordprocessing.Color() { Val = "auto" };
            FontSize fontSize42 = new FontSize() { Val = StyleDataSource.Heading2FontSize };
            FontSizeComplexScript fontSizeComplexScript41 = new FontSizeComplexScript() { Val = StyleDataSource.Heading2FontSize };

            runProperties34.Append(runFonts34);
            runProperties34.Append(bold7);
            runProperties34.Append(boldComplexScript7);
            runProperties34.Append(color22);
            runProperties34.Append(fontSize42);
            runProperties34.Append(fontSizeComplexScript41);

            sdtEndCharProperties1.Append(runProperties34);

            SdtContentBlock sdtContentBlock1 = new SdtContentBlock();

            // The heading paragraph sits inside the control but before the field begins, so
            // updating the field replaces the entries and leaves this heading in place.
            Paragraph paragraph212 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties paragraphProperties120 = new ParagraphProperties();
            ParagraphStyleId paragraphStyleId109 = new ParagraphStyleId() { Val = "TOCHeading" };

            paragraphProperties120.Append(paragraphStyleId109);

            Run run220 = new Run();
            Text text208 = new Text();
            text208.Text = "Contents";

            run220.Append(text208);

            paragraph212.Append(paragraphProperties120);
            paragraph212.Append(run220);

            Paragraph paragraph213 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties paragraphProperties121 = new ParagraphProperties();
            ParagraphStyleId paragraphStyleId110 = new ParagraphStyleId() { Val = "TOC1" };

            Tabs tabs4 = new Tabs();
            // Tab positions are measured in twentieths of a point, so 9350 is about 6.49 inches.
            // Each page number is right-aligned at that point, and dots fill the gap back to the
            // entry text.
            TabStop tabStop40 = new TabStop() { Val = TabStopValues.Right, Leader = TabStopLeaderCharValues.Dot, Position = 9350 };

            tabs4.Append(tabStop40);

            ParagraphMarkRunProperties paragraphMarkRunProperties42 = new ParagraphMarkRunProperties();
            NoProof noProof453 = new NoProof();

            paragraphMarkRunProperties42.Append(noProof453);

            paragraphProperties121.Append(paragraphStyleId110);
            paragraphProperties121.Append(tabs4);
            paragraphProperties121.Append(paragraphMarkRunProperties42);

            Run run221 = new Run();
            // Field structure: begin, code, separate, cached result, end. The matching end char is
            // in the third paragraph, so the field spans paragraphs, and on update Word replaces
            // everything between the separator and that end.
            FieldChar fieldChar244 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            run221.Append(fieldChar244);

            Run run222 = new Run();
            FieldCode fieldCode124 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode124.Text = " TOC \\o \"1-3\" \\h \\z \\u ";

            run222.Append(fieldCode124);

            Run run223 = new Run();
            FieldChar fieldChar245 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            run223.Append(fieldChar245);

            // The placeholder entry links to a bookmark anchor with the same name that the PAGEREF
            // field below points to, so both the text and its page number lead to the same place.
            Hyperlink hyperlink39 = new Hyperlink() { History = true, Anchor = "_Toc293679896" };

            Run run224 = new Run() { RsidRunProperties = "008854FF" };

            RunProperties runProperties35 = new RunProperties();
            RunStyle runStyle34 = new RunStyle() { Val = "Hyperlink" };
            NoProof noProof454 = new NoProof();

            runProperties35.Append(runStyle34);
            runProperties35.Append(noProof454);
            Text text209 = new Text();
            text209.Text = "Focus here and Click update table to update index page";

            run224.Append(runProperties35);
            run224.Append(text209);

            Run run225 = new Run();

            RunProperties runProperties36 = new RunProperties();
            NoProof noProof455 = new NoProof();
            WebHidden webHidden43 = new WebHidden();

            runProperties36.Append(noProof455);
            runProperties36.Append(webHidden43);
            // The tab char jumps to the right tab stop, putting the page number at the right edge.
            // WebHidden on this run and on the page-number runs hides them in web view, matching
            // the \z switch.
            TabChar tabChar12 = new TabChar();

            run225.Append(runProperties36);
            run225.Append(tabChar12);

            Run run226 = new Run();

            RunProperties runProperties37 = new RunProperties();
            NoProof noProof456 = new NoProof();
            WebHidden webHidden44 = new WebHidden();

            runProperties37.Append(noProof456);
            runProperties37.Append(webHidden44);
            // Opens a nested PAGEREF field inside the hyperlink, with its own begin, code,
            // separate, result and end runs. It must close before the hyperlink ends so that
            // nesting stays balanced.
            FieldChar fieldChar246 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            run226.Append(runProperties37);
            run226.Append(fieldChar246);

            Run run227 = new Run();

            RunProperties runProperties38 = new RunProperties();
            NoProof noProof457 = new NoProof();
            WebHidden webHidden45 = new WebHidden();

            runProperties38.Append(noProof457);
            runProperties38.Append(webHidden45);
            FieldCode fieldCode125 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            // \h makes the page number itself a link to the bookmark.
            fieldCode125.Text = " PAGEREF _Toc293679896 \\h ";

            run227.Append(runProperties38);
            run227.Append(fieldCode125);

            Run run228 = new Run();

            RunProperties runProperties39 = new RunProperties();
            NoProof noProof458 = new NoProof();
            WebHidden webHidden46 = new WebHidden();

            runProperties39.Append(noProof458);
            runProperties39.Append(webHidden46);

            run228.Append(runProperties39);

            Run run229 = new Run();

            RunProperties runProperties40 = new RunProperties();
            NoProof noProof459 = new NoProof();
            WebHidden webHidden47 = new WebHidden();

            runProperties40.Append(noProof459);
            runProperties40.Append(webHidden47);
            FieldChar fieldChar247 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            run229.Append(runProperties40);
            run229.Append(fieldChar247);

            Run run230 = new Run();

            RunProperties runProperties41 = new RunProperties();
            NoProof noProof460 = new NoProof();
            WebHidden webHidden48 = new WebHidden();

            runProperties41.Append(noProof460);
            runProperties41.Append(webHidden48);
            Text text210 = new Text();
            // The cached page number shown until Word recalculates the field.
            text210.Text = "1";

            run230.Append(runProperties41);
            run230.Append(text210);

            Run run231 = new Run();

            RunProperties runProperties42 = new RunProperties();
            NoProof noProof461 = new NoProof();
            WebHidden webHidden49 = new WebHidden();

            runProperties42.Append(noProof461);
            runProperties42.Append(webHidden49);
            FieldChar fieldChar248 = new FieldChar() { FieldCharType = FieldCharValues.End };

            run231.Append(runProperties42);
            run231.Append(fieldChar248);

            hyperlink39.Append(run224);
            hyperlink39.Append(run225);
            hyperlink39.Append(run226);
            hyperlink39.Append(run227);
            hyperlink39.Append(run228);
            hyperlink39.Append(run229);
            hyperlink39.Append(run230);
            hyperlink39.Append(run231);

            // Paragraph properties must be the paragraph's first child. The runs then follow in
            // field order, with the hyperlink as the cached result of the TOC field.
            paragraph213.Append(paragraphProperties121);
            paragraph213.Append(run221);
            paragraph213.Append(run222);
            paragraph213.Append(run223);
            paragraph213.Append(hyperlink39);

            Paragraph paragraph214 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Run run232 = new Run();
            // Closes the TOC field begun in the second paragraph. Without it, that begin char has
            // no matching end and the field is unbalanced.
            FieldChar fieldChar249 = new FieldChar() { FieldCharType = FieldCharValues.End };

            run232.Append(fieldChar249);

            paragraph214.Append(run232);

            sdtContentBlock1.Append(paragraph212);
            sdtContentBlock1.Append(paragraph213);
            sdtContentBlock1.Append(paragraph214);

            // Children are added in schema order: properties, end-character properties, then
            // content.
            sdt2.Append(sdtProperties2);
            sdt2.Append(sdtEndCharProperties1);
            sdt2.Append(sdtContentBlock1);

            oparent.Parent.InsertBeforeSelf(sdt2);
        }
    }
}
