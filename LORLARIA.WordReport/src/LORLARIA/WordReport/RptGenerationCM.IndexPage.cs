/*
 * Builds a Word table-of-contents content control and places it in the document ahead of a given
 * element's parent. The control holds three paragraphs: a "Contents" heading, a paragraph that
 * opens a TOC field and carries one placeholder entry as the field's cached result, and a closing
 * paragraph with the field's end marker. Word fills in real entries only when the field is
 * updated, so until then the generated file shows a prompt to update it.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

using LORLARIA.TranslationLayer;

namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        /// <summary>
        /// Creates the whole control in one expression and inserts it once at the end, so nothing
        /// is added to the document if construction fails; oparent must have a parent, or the final
        /// call throws a NullReferenceException.
        /// </summary>
        private void GenerateIndexPage(OpenXmlElement oparent)
        {
            SdtBlock docTOC = new SdtBlock(
                    new SdtProperties(
                        new SdtId() { Val = 16351079 },
                        new SdtContentDocPartObject(
                            new DocPartGallery() { Val = "Table of Contents" },
                            new DocPartUnique())),
                    new SdtEndCharProperties(
                        new RunProperties(
                            new RunFonts() { AsciiTheme = ThemeFontValues.MinorHighAnsi, HighAnsiTheme = ThemeFontValues.MinorHighAnsi, EastAsiaTheme = ThemeFontValues.MinorHighAnsi, ComplexScriptTheme = ThemeFontValues.MinorBidi },
                            new Bold() { Val = false },
                            new BoldComplexScript() { Val = false },
                            new Color() { Val = "auto" },
                            new FontSize() { Val = WELMERIA.MSWord.StyleDataSource.Heading2FontSize },
                            new FontSizeComplexScript() { Val = WELMERIA.MSWord.StyleDataSource.Heading2FontSize })),
                    new SdtContentBlock(
                        new Paragraph(
                            new ParagraphProperties(
                                new ParagraphStyleId() { Val = "TOCHeading" }
                                    ),
                            new Run(
                                new Text("Contents")
                                )) { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" },
                        new Paragraph(
                            new ParagraphProperties(
                                new ParagraphStyleId() { Val = "TOC1" },
                                new Tabs(
                                    new TabStop() { Val = TabStopValues.Right, Leader = TabStopLeaderCharValues.Dot, Position = 9350 }),
                                new ParagraphMarkRunProperties(
                                    new NoProof())
                                ),
                            new Run(
                                new FieldChar() { FieldCharType = FieldCharValues.Begin }
                                ),
                            new Run(
                                new FieldCode(" TOC \\o \"1-3\" \\h \\z \\u ") { Space = SpaceProcessingModeValues.Preserve }
                                ),
                            new Run(
                                new FieldChar() { FieldCharType = FieldCharValues.Separate }
                                ),
                            new Hyperlink(
                                new Run(
                                    new RunProperties(
                                        new RunStyle() { Val = "Hyperlink" },
                                        new NoProof()),
                                    new Text("Focus here and Click update table to update index page")) { RsidRunProperties = "008854FF" },
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new TabChar()),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new FieldChar() { FieldCharType = FieldCharValues.Begin }),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new FieldCode(" PAGEREF _Toc293679896 \\h ") { Space = SpaceProcessingModeValues.Preserve }
                                    ),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden())
                                    ),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new FieldChar() { FieldCharType = FieldCharValues.Separate }),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new Text("1")),
                                new Run(
                                    new RunProperties(
                                        new NoProof(),
                                        new WebHidden()),
                                    new FieldChar() { FieldCharType = FieldCharValues.End }
                                    )) { History = true, Anchor = "_Toc293679896" }) { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" },
                        new Paragraph(
                            new Run(
                                new FieldChar() { FieldCharType = FieldCharValues.End }
                                )) { RsidParagraphAddition = "002A4650", RsidRunAdditionDefault = "002A4650" }));
            // The control goes in as the preceding sibling of oparent.Parent, not of oparent, so
            // it sits one level higher in the tree than oparent. Inside the placeholder, a nested
            // PAGEREF field names the same bookmark as the hyperlink's Anchor and caches "1" as
            // its page, and its runs are WebHidden so that web layout shows only the link text.
            oparent.Parent.InsertBeforeSelf(docTOC);
        }
    }
}
