/*
 * Builds a Word table-of-contents content control with the Open XML SDK and inserts it into the
 * document ahead of a given element's parent. GenerateIndexPage assembles one SdtBlock from three
 * parts: properties that mark it as a Table of Contents gallery part, end-character formatting,
 * and a content block of three paragraphs. Those paragraphs are a "Contents" heading, one TOC1
 * entry that opens the TOC field and holds a single placeholder hyperlinked entry, and a closing
 * paragraph that ends the field. No real entries are computed here; the placeholder text asks the
 * reader to update the table in Word.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using WELMERIA.MSWord;
using Paragraph = DocumentFormat.OpenXml.Wordprocessing.Paragraph;
using ParagraphProperties = DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties;

namespace LORLARIA.WordReport
{
    /// <summary>
    /// Main Generation
    /// </summary>
    public partial class RptGenerationElevator : AutoTableGeneration 
    {

        /// <summary>
        /// The control is placed before oparent.Parent, not before oparent itself, so oparent must
        /// have a parent or the final line throws. For example, if oparent is a Run, the table
        /// lands before that run's paragraph.
        /// </summary>
        private void GenerateIndexPage(OpenXmlElement oparent)
        {
            SdtBlock s = new SdtBlock();
            SdtProperties p = new SdtProperties();
            // The id is a fixed constant, so every call produces a control with the same SdtId.
            SdtId i = new SdtId() {Val = 16351079};
            SdtContentDocPartObject c = new SdtContentDocPartObject();
            // The Table of Contents gallery together with DocPartUnique lets Word recognise the
            // block as its built-in TOC control.
            DocPartGallery g = new DocPartGallery() {Val = "Table of Contents"};
            DocPartUnique u = new DocPartUnique();

            c.Append(g);
            c.Append(u);

            p.Append(i);
            p.Append(c);

            // Formatting for the character that follows the control's end: theme minor fonts, bold
            // switched off, automatic colour, and the heading-2 size from StyleDataSource in both
            // the normal and complex-script size elements.
            SdtEndCharProperties sep = new SdtEndCharProperties();
            RunProperties rp = new RunProperties();
            RunFonts rf = new RunFonts()
            {
                AsciiTheme = ThemeFontValues.MinorHighAnsi,
                HighAnsiTheme = ThemeFontValues.MinorHighAnsi,
                EastAsiaTheme = ThemeFontValues.MinorHighAnsi,
                ComplexScriptTheme = ThemeFontValues.MinorBidi
            };
            Bold b = new Bold() { Val = false };
            BoldComplexScript bc = new BoldComplexScript() { Val = false };
            Color clr = new Color() { Val = "auto" };
            FontSize fs = new FontSize() { Val = StyleDataSource.Heading2FontSize };
            FontSizeComplexScript fscs = new FontSizeComplexScript() { Val = StyleDataSource.Heading2FontSize };

            rp.Append(rf);
            rp.Append(b);
            rp.Append(bc);
            rp.Append(clr);
            rp.Append(fs);
            rp.Append(fscs);

            sep.Append(rp);

            SdtContentBlock scb = new SdtContentBlock();

            // Heading paragraph styled TOCHeading; it only carries the literal word "Contents".
            Paragraph pf = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties ppf = new ParagraphProperties();
            ParagraphStyleId psif = new ParagraphStyleId() { Val = "TOCHeading" };

            ppf.Append(psif);

            Run rf_x = new Run();
            Text tf = new Text() { Text = "Contents" };

            rf_x.Append(tf);

            pf.Append(ppf);
            pf.Append(rf_x);

            Paragraph pto1 = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            ParagraphProperties ppto1 = new ParagraphProperties();
            ParagraphStyleId psitoe1 = new ParagraphStyleId() { Val = "TOC1" };

            Tabs tos = new Tabs();
            // Right-aligned tab with a dot leader at 9350 twentieths of a point (about 6.5
            // inches), so the page number sits flush right after a dotted line.
            TabStop ts = new TabStop()
            {
                Val = TabStopValues.Right,
                Leader = TabStopLeaderCharValues.Dot,
                Position = 9350
            };

            tos.Append(ts);

            ParagraphMarkRunProperties pmr = new ParagraphMarkRunProperties();

            NoProof np = new NoProof();

            pmr.Append(np);

            ppto1.Append(psitoe1);
            ppto1.Append(tos);
            ppto1.Append(pmr);

            Run rto = new Run();

            // rto, rto2 and rto3 give the outer field's begin, instruction and separate markers in
            // that order. Its end marker sits in paraf, so the field spans from this paragraph
            // into the closing one.
            FieldChar ftoch1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            rto.Append(ftoch1);
            Run rto2 = new Run();

            FieldCode fcto2 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };

            fcto2.Text = " TOC \\o \"1-3\" \\h \\z \\u ";

            rto2.Append(fcto2);
            Run rto3 = new Run();

            FieldChar fcto3 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            rto3.Append(fcto3);
            // The anchor must match the bookmark name in the PAGEREF instruction below, so the
            // link and the page number refer to the same target.
            Hyperlink ho = new Hyperlink() { History = true, Anchor = "_Toc293679896" };

            Run ro = new Run() { RsidRunProperties = "008854FF" };

            RunProperties rpo = new RunProperties();
            RunStyle rso = new RunStyle() { Val = "Hyperlink" };

            NoProof npo = new NoProof();

            rpo.Append(rso);
            rpo.Append(npo);

            Text to = new Text();
            to.Text = "Focus here and Click update table to update index page";

            ro.Append(rpo);
            ro.Append(to);

            Run ro2 = new Run();

            RunProperties rpo2 = new RunProperties();
            NoProof npo2 = new NoProof();
            WebHidden wb = new WebHidden();

            rpo2.Append(npo2);
            rpo2.Append(wb);

            TabChar tc = new TabChar();

            ro2.Append(rpo2);
            ro2.Append(tc);
            Run ro3 = new Run();

            RunProperties rpo3 = new RunProperties();
            NoProof npo3 = new NoProof();
            WebHidden wb3 = new WebHidden();

            rpo3.Append(npo3);
            rpo3.Append(wb3);

            // ro3 through ro9 form a nested PAGEREF field inside the hyperlink: begin,
            // instruction, separate, cached result, end. ro5 carries only run properties and no
            // content.
            FieldChar fs3 = new FieldChar() { FieldCharType = FieldCharValues.Begin };

            ro3.Append(rpo3);
            ro3.Append(fs3);

            Run ro4 = new Run();

            RunProperties rpo4 = new RunProperties();
            NoProof npo4 = new NoProof();

            WebHidden web4 = new WebHidden();

            rpo4.Append(npo4);
            rpo4.Append(web4);

            FieldCode fc4 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fc4.Text = " PAGEREF _Toc293679896 \\h ";

            ro4.Append(rpo4);
            ro4.Append(fc4);

            Run ro5 = new Run();

            RunProperties rpr6 = new RunProperties();
            NoProof npo6 = new NoProof();
            WebHidden web6 = new WebHidden();

            rpr6.Append(npo6);
            rpr6.Append(web6);
            ro5.Append(rpr6);

            Run ro7 = new Run();

            RunProperties rpo7 = new RunProperties();

            NoProof npo7 = new NoProof();
            WebHidden web7 = new WebHidden();

            rpo7.Append(npo7);
            rpo7.Append(web7);

            FieldChar fc8 = new FieldChar() { FieldCharType = FieldCharValues.Separate };

            ro7.Append(rpo7);
            ro7.Append(fc8);

            Run ro8 = new Run();

            RunProperties rpo8 = new RunProperties();

            NoProof npo8 = new NoProof();
            WebHidden web8 = new WebHidden();

            rpo8.Append(npo8);
            rpo8.Append(web8);

            // Cached page number shown until Word recalculates the field.
            Text to8 = new Text() { Text = "1" };

            ro8.Append(rpo8);
            ro8.Append(to8);

            Run ro9 = new Run();

            RunProperties roco = new RunProperties();

            NoProof npco = new NoProof();
            WebHidden webo = new WebHidden();

            roco.Append(npco);
            roco.Append(webo);

            FieldChar fxo = new FieldChar() { FieldCharType = FieldCharValues.End };

            ro9.Append(roco);
            ro9.Append(fxo);



            ho.Append(ro);
            ho.Append(ro2);
            ho.Append(ro3);
            ho.Append(ro4);
            ho.Append(ro5);
            ho.Append(ro7);
            ho.Append(ro8);
            ho.Append(ro9);

            pto1.Append(ppto1);
            pto1.Append(rto);
            pto1.Append(rto2);
            pto1.Append(rto3);
            pto1.Append(ho);

            Paragraph paraf = new Paragraph() { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" };

            Run runm = new Run();

            // Closes the outer TOC field opened in pto1; removing it would leave that field
            // unterminated.
            FieldChar fcr = new FieldChar() { FieldCharType = FieldCharValues.End };

            runm.Append(fcr);

            paraf.Append(runm);

            // Append order sets the display order: heading, entry, then closing paragraph.
            scb.Append(pf);
            scb.Append(pto1);
            scb.Append(paraf);

            // The block's children go in schema order: properties, end-character properties, then
            // content.
            s.Append(p);
            s.Append(sep);
            s.Append(scb);

            oparent.Parent.InsertBeforeSelf(s);
        }
    }
}
