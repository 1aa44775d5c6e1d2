/*
 * Builds a Word table-of-contents content control in Open XML and places it in the document just
 * ahead of the element that contains the given node. The control holds three paragraphs: a
 * "Contents" heading, a paragraph that opens a TOC field and carries one placeholder entry as the
 * field's cached result, and a last paragraph that only closes the field. Because the TOC field
 * starts in the second paragraph and ends in the third, its begin, separate and end characters
 * must stay paired across both. Word rebuilds the real entries when the user updates the table,
 * and until then the placeholder text and page number are shown.
 */
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using WELMERIA.Utilities;
using LORLARIA.WordReport;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office2010.Word;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationEaps : AutoTableGeneration
    {
        /// <summary>
        /// The block is inserted before oparent.Parent, not before oparent itself, so oparent needs
        /// a parent that in turn sits inside a container. A null Parent throws at the call, and so
        /// does a Parent that has no parent of its own.
        /// </summary>
        private void GenerateIndexPage(OpenXmlElement oparent)
        {
            SdtBlock sdtBlock3 = new SdtBlock();

            SdtProperties sdtProperties3 = new SdtProperties();
            SdtId sdtId5 = new SdtId() { Val = 16351079 };

            SdtContentDocPartObject sdtContentDocPartObject1 = new SdtContentDocPartObject();
            // The "Table of Contents" gallery together with DocPartUnique marks the control as a
            // table-of-contents building block, which lets Word offer its update-table command on
            // it.
            DocPartGallery docPartGallery1 = new DocPartGallery() { Val = "Table of Contents" };
            DocPartUnique docPartUnique1 = new DocPartUnique();

            sdtContentDocPartObject1.Append(docPartGallery1);
            sdtContentDocPartObject1.Append(docPartUnique1);

            sdtProperties3.Append(sdtId5);
            sdtProperties3.Append(sdtContentDocPartObject1);

            // SdtEndCharProperties sets the formatting of the mark that follows the control's
            // content: minor theme fonts, not bold, automatic colour, and the size shared through
            // StyleDataSource.Heading2FontSize.
            SdtEndCharProperties sdtEndCharProperties1 = new SdtEndCharProperties();

            RunProperties runProperties30 = new RunProperties();
            RunFonts runFonts24 = new RunFonts() { AsciiTheme = ThemeFontValues.MinorHighAnsi, HighAnsiTheme = ThemeFontValues.MinorHighAnsi, EastAsiaTheme = ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = ThemeFontValues.MinorBidi };
            Bold bold11 = new Bold() { Val = false };
            BoldComplexScript boldComplexScript11 = new BoldComplexScript() { Val = false };
            Color color7 = new Color() { Val = "auto" };
            // FontSize values in WordprocessingML are in half-points, so Heading2FontSize is read
            // in that unit.
            FontSize fontSize12 = new FontSize() { Val = StyleDataSource.Heading2FontSize };
            FontSizeComplexScript fontSizeComplexScript12 = new FontSizeComplexScript() { Val = StyleDataSource.Heading2FontSize };

            runProperties30.Append(runFonts24);
            runProperties30.Append(bold11);
            runProperties30.Append(boldComplexScript11);
            runProperties30.Append(color7);
            runProperties30.Append(fontSize12);
            runProperties30.Append(fontSizeComplexScript12);

            sdtEndCharProperties1.Append(runProperties30);

            SdtContentBlock sdtContentBlock2 = new SdtContentBlock();

            // The Rsid attributes only tag the editing session; all three paragraphs use the same
            // values.
            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties paragraphProperties1 = new ParagraphProperties();
            // The heading takes its look from the TOCHeading style, so that style id must exist in
            // the styles part for the look to apply.
            ParagraphStyleId paragraphStyleId2 = new ParagraphStyleId() { Val = "TOCHeading" };

            paragraphProperties1.Append(paragraphStyleId2);

            Run run1 = new Run();
            Text text1 = new Text();
            text1.Text = "Contents";

            run1.Append(text1);

            paragraph1.Append(paragraphProperties1);
            paragraph1.Append(run1);

            Paragraph paragraph2 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties paragraphProperties2 = new ParagraphProperties();
            ParagraphStyleId paragraphStyleId3 = new ParagraphStyleId() { Val = "TOC1" };

            Tabs tabs3 = new Tabs();
            // Position is in twentieths of a point, so 9350 is about 6.49 inches. The
            // right-aligned dot-leader stop pushes page numbers to the right with dots before
            // them.
            TabStop tabStop2 = new TabStop() { Val = TabStopValues.Right, Leader = TabStopLeaderCharValues.Dot, Position = 9350 };

            tabs3.Append(tabStop2);

            ParagraphMarkRunProperties paragraphMarkRunProperties4 = new ParagraphMarkRunProperties();
            NoProof noProof16 = new NoProof();

            paragraphMarkRunProperties4.Append(noProof16);

            paragraphProperties2.Append(paragraphStyleId3);
            paragraphProperties2.Append(tabs3);
            paragraphProperties2.Append(paragraphMarkRunProperties4);

            Run run2 = new Run();
            // The field is made of separate runs in a fixed order: Begin, the instruction, then
            // Separate. Everything after Separate up to the matching End counts as the field's
            // cached result, and that End sits in paragraph3.
            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            run2.Append(fieldChar1);

            Run run3 = new Run();
            FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode1.Text = " TOC \\o \"1-3\" \\h \\z \\u ";

            run3.Append(fieldCode1);

            Run run4 = new Run();
            FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            run4.Append(fieldChar2);

            // The anchor and the PAGEREF instruction below name the same bookmark. Both belong to
            // the single placeholder entry that Word discards when it regenerates the table.
            Hyperlink hyperlink1 = new Hyperlink() { History = true, Anchor = "_Toc293679896" };

            Run run5 = new Run() { RsidRunProperties = "008854FF" };

            RunProperties runProperties31 = new RunProperties();
            RunStyle runStyle5 = new RunStyle() { Val = "Hyperlink" };
            NoProof noProof17 = new NoProof();

            runProperties31.Append(runStyle5);
            runProperties31.Append(noProof17);
            Text text2 = new Text();
            // This text is the visible cached entry until the field is updated.
            text2.Text = "Focus here and Click update table to update index page";

            run5.Append(runProperties31);
            run5.Append(text2);

            Run run6 = new Run();

            RunProperties runProperties32 = new RunProperties();
            NoProof noProof18 = new NoProof();
            // WebHidden hides the tab and page-number runs in web layout, which matches the \z
            // switch of the outer field.
            WebHidden webHidden3 = new WebHidden();

            runProperties32.Append(noProof18);
            runProperties32.Append(webHidden3);
            TabChar tabChar1 = new TabChar();

            run6.Append(runProperties32);
            run6.Append(tabChar1);

            Run run7 = new Run();

            RunProperties runProperties33 = new RunProperties();
            NoProof noProof19 = new NoProof();
            WebHidden webHidden4 = new WebHidden();

            runProperties33.Append(noProof19);
            runProperties33.Append(webHidden4);
            // A nested PAGEREF field starts here and is fully closed within the hyperlink: Begin,
            // instruction, Separate, cached result, End. The outer TOC field stays open.
            FieldChar fieldChar3 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            run7.Append(runProperties33);
            run7.Append(fieldChar3);

            Run run8 = new Run();

            RunProperties runProperties34 = new RunProperties();
            NoProof noProof20 = new NoProof();
            WebHidden webHidden5 = new WebHidden();

            runProperties34.Append(noProof20);
            runProperties34.Append(webHidden5);
            FieldCode fieldCode2 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode2.Text = " PAGEREF _Toc293679896 \\h ";

            run8.Append(runProperties34);
            run8.Append(fieldCode2);

            Run run9 = new Run();

            RunProperties runProperties35 = new RunProperties();
            NoProof noProof21 = new NoProof();
            WebHidden webHidden6 = new WebHidden();

            runProperties35.Append(noProof21);
            runProperties35.Append(webHidden6);

            run9.Append(runProperties35);

            Run run10 = new Run();

            RunProperties runProperties36 = new RunProperties();
            NoProof noProof22 = new NoProof();
            WebHidden webHidden7 = new WebHidden();

            runProperties36.Append(noProof22);
            runProperties36.Append(webHidden7);
            FieldChar fieldChar4 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            run10.Append(runProperties36);
            run10.Append(fieldChar4);

            Run run11 = new Run();

            RunProperties runProperties37 = new RunProperties();
            NoProof noProof23 = new NoProof();
            WebHidden webHidden8 = new WebHidden();

            runProperties37.Append(noProof23);
            runProperties37.Append(webHidden8);
            Text text3 = new Text();
            // "1" is the cached page number that is displayed until the fields are updated.
            text3.Text = "1";

            run11.Append(runProperties37);
            run11.Append(text3);

            Run run12 = new Run();

            RunProperties runProperties38 = new RunProperties();
            NoProof noProof24 = new NoProof();
            WebHidden webHidden9 = new WebHidden();

            runProperties38.Append(noProof24);
            runProperties38.Append(webHidden9);
            FieldChar fieldChar5 = new FieldChar() { FieldCharType = FieldCharValues.End };

            run12.Append(runProperties38);
            run12.Append(fieldChar5);

            // The runs must be appended in field-character order. Any other order would pair the
            // Begin, Separate and End characters incorrectly.
            hyperlink1.Append(run5);
            hyperlink1.Append(run6);
            hyperlink1.Append(run7);
            hyperlink1.Append(run8);
            hyperlink1.Append(run9);
            hyperlink1.Append(run10);
            hyperlink1.Append(run11);
            hyperlink1.Append(run12);

            // Paragraph properties must be the first child of a paragraph under the schema, so
            // they are appended before any run.
            paragraph2.Append(paragraphProperties2);
            paragraph2.Append(run2);
            paragraph2.Append(run3);
            paragraph2.Append(run4);
            paragraph2.Append(hyperlink1);

            Paragraph paragraph3 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Run run13 = new Run();
            // This End pairs with the Begin in paragraph2's first run and closes the outer TOC
            // field. The nested PAGEREF already has its own End inside the hyperlink.
            FieldChar fieldChar16 = new FieldChar() { FieldCharType = FieldCharValues.End };

            run13.Append(fieldChar16);

            paragraph3.Append(run13);

            sdtContentBlock2.Append(paragraph1);
            sdtContentBlock2.Append(paragraph2);
            sdtContentBlock2.Append(paragraph3);

            // Children follow the schema order of properties, end-character properties, then
            // content.
            sdtBlock3.Append(sdtProperties3);
            sdtBlock3.Append(sdtEndCharProperties1);
            sdtBlock3.Append(sdtContentBlock2);

            // The control becomes a sibling just before oparent's parent. For example, if oparent
            // is a run inside a body paragraph, the table of contents lands in the body directly
            // before that paragraph.
            oparent.Parent.InsertBeforeSelf(sdtBlock3);
        }

    }
}
