/*
 * Builds standalone Word paragraphs for report tables using the Open XML SDK: a legacy checkbox
 * form field followed by a label, and single-run text paragraphs for parameter, numeric and
 * observation header cells. Each static method creates a fresh Paragraph with its own properties
 * and runs, then returns it without attaching it anywhere, so the caller must append it to a body
 * or table cell. The methods share no state, and none of them reads or changes a document part.
 * Each paragraph holds the given text in exactly one Text element.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using pic = DocumentFormat.OpenXml.Drawing.Pictures;
using a = DocumentFormat.OpenXml.Drawing;
using m = DocumentFormat.OpenXml.Math;
namespace LORLARIA
{
    namespace WordReport
    {
        public partial class RptGeneration : AutoTableGeneration
        {

            /// <summary>
            /// Returns a paragraph holding a checkbox form field whose initial tick comes from
            /// pselected, with pText as a label after the field. For example, pselected true gives
            /// a box that opens ticked and a bold field-code run, while false gives an unticked box
            /// and a field-code run with no run properties.
            /// </summary>
            public static Paragraph PrintCheckBox(string pText, bool pselected)
            {
                // The begin marker carries the form-field data. Word reads the field as this begin
                // run, the FORMCHECKBOX code run and then the end run, so these three runs must
                // stay in that order in the paragraph.
                FieldChar field = new FieldChar() { FieldCharType = FieldCharValues.Begin };
                BookmarkStart bookmarkStart = new BookmarkStart()
                {
                    Name = "chkSelect",
                    Id = "0",


                };
                Run run1 = new Run();

                Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "00693E20", RsidParagraphProperties = "00693E20", RsidRunAdditionDefault = "00353D3F" };
                FormFieldData formfielddata1 = new FormFieldData();

                // Every call uses the same form-field name, so all checkboxes built by this method
                // in one document share that name.
                FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
                Enabled enabled1 = new Enabled();
                CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = false };
                StatusText statusText1 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };

                CheckBox checkBox1 = new CheckBox();
                FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "12" };

                DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;
                // The default-state element is written for either input, so the ticked or unticked
                // state is always explicit in the XML.
                if (pselected == true)
                {
                    defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = true };
                }
                else
                {
                    defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = false };
                }
                // The size and default-state elements follow the schema order inside the checkbox
                // element, which takes a fixed size or auto-size, not both. The default state
                // alone decides whether the box opens ticked.
                checkBox1.Append(formFieldSize1);
                checkBox1.Append(defaultCheckBoxFormFieldState1);

                formfielddata1.Append(formFieldName1);
                formfielddata1.Append(enabled1);
                formfielddata1.Append(calculateOnExit1);
                formfielddata1.Append(statusText1);
                formfielddata1.Append(checkBox1);

                field.Append(formfielddata1);
                run1.Append(field);

                Run run2 = new Run();
                // Preserve keeps the spaces around FORMCHECKBOX in the saved XML rather than
                // letting them be trimmed.
                FieldCode fieldCode1 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
                fieldCode1.Text = " FORMCHECKBOX ";
                if (pselected == true)
                {
                    // Run properties must come before the field code inside a run, so they are
                    // appended first, and only when the box is selected.
                    RunProperties runProperties1 = new RunProperties();
                    Bold bold11 = new Bold();
                    runProperties1.Append(bold11);
                    run2.Append(runProperties1);
                }
                run2.Append(fieldCode1);

                Run run3 = new Run();
                FieldChar fieldChar2 = new FieldChar() { FieldCharType = FieldCharValues.End };
                run3.Append(fieldChar2);

                BookmarkEnd bookmarkEnd1 = new BookmarkEnd() { Id = "0" };

                Run run4 = new Run();

                // Preserve keeps any leading or trailing spaces in the label, so a label such as "
                // Yes" keeps its gap from the box.
                Text text1 = new Text() { Space = SpaceProcessingModeValues.Preserve };
                text1.Text = pText;

                run4.Append(text1);
                // The runs are appended in begin, code, end order with the label run last, so the
                // label text sits outside the field and shows after the box.
                paragraph1.Append(run1);
                paragraph1.Append(run2);
                paragraph1.Append(run3);
                paragraph1.Append(bookmarkEnd1);
                paragraph1.Append(run4);

                return paragraph1;

            }

            /// <summary>
            /// Wraps pText in one run inside a Normal-style paragraph with no space after it. No
            /// justification is set here, so the paragraph takes its alignment from the referenced
            /// style.
            /// </summary>
            public static Paragraph getTextParaMeterHeaderRightAlign(string pText)
            {

                Paragraph paragraph1 = new Paragraph();

                ParagraphProperties paragraphPropertiesPara = new ParagraphProperties();
                // After is measured in twentieths of a point, so zero removes all spacing below
                // the paragraph and keeps table rows compact.
                SpacingBetweenLines spacingBetweenLinesParaPara = new SpacingBetweenLines() { After = "0" };
                Text textHeader = new Text(pText);
                // The style ID is read from a shared style source on each call. The paragraph only
                // references that ID, so the style must exist in the target document's styles part
                // for Word to apply it.
                String ParaStyle = WELMERIA.MSWord.StyleDataSource.Normal.StyleId;
                ParagraphStyleId NormalParaStyleId = new ParagraphStyleId() { Val = ParaStyle };
                paragraphPropertiesPara.Append(spacingBetweenLinesParaPara);
                paragraphPropertiesPara.Append(NormalParaStyleId);
                paragraph1.Append(paragraphPropertiesPara);


                Run run1 = new Run();
                run1.Append(textHeader);
                paragraph1.Append(run1);
                return paragraph1;
            }
            
            /// <summary>
            /// Builds the same structure as the parameter header method: Normal style, zero space
            /// after, one run of pText and no justification of its own.
            /// </summary>
            public static Paragraph getTextNumericsRightAlign(string pText)
            {

                Paragraph paragraph1 = new Paragraph();

                ParagraphProperties paragraphPropertiesPara = new ParagraphProperties();
                SpacingBetweenLines spacingBetweenLinesParaPara = new SpacingBetweenLines() { After = "0" };
                Text textHeader = new Text(pText);
                String ParaStyle = WELMERIA.MSWord.StyleDataSource.Normal.StyleId;
                ParagraphStyleId NormalParaStyleId = new ParagraphStyleId() { Val = ParaStyle };
                paragraphPropertiesPara.Append(spacingBetweenLinesParaPara);
                paragraphPropertiesPara.Append(NormalParaStyleId);
                paragraph1.Append(paragraphPropertiesPara);


                Run run1 = new Run();
                run1.Append(textHeader);
                paragraph1.Append(run1);
                return paragraph1;
            }
            /// <summary>
            /// Centers pText in a paragraph with zero space after and no style reference, so the
            /// document's default paragraph style supplies everything else.
            /// </summary>
            public static Paragraph getTextObsHeader(string pText)
            {

                Paragraph paragraph1 = new Paragraph();

                ParagraphProperties paragraphPropertiesPara = new ParagraphProperties();

                paragraphPropertiesPara.Append(new Justification() { Val = JustificationValues.Center });

                SpacingBetweenLines spacingBetweenLinesParaPara = new SpacingBetweenLines() { After = "0" };
                paragraphPropertiesPara.Append(spacingBetweenLinesParaPara);

                Text textHeader = new Text(pText);

                paragraph1.Append(paragraphPropertiesPara);

                Run run1 = new Run();
                run1.Append(textHeader);

                paragraph1.Append(run1);
                return paragraph1;
            }

            /// <summary>
            /// Works like the centered observation header, except that p_Leftalign true switches
            /// the justification to left, while false, the default, keeps it centered. For example,
            /// getTextObsHeaderSpecial("Obs", p_Leftalign: true) yields a left-aligned paragraph
            /// with no space after.
            /// </summary>
            public static Paragraph getTextObsHeaderSpecial(string pText, bool p_bold = false, bool p_Leftalign = false)
            {

                Paragraph paragraph1 = new Paragraph();

                ParagraphProperties paragraphPropertiesPara = new ParagraphProperties();
                SpacingBetweenLines spacingBetweenLinesParaPara = new SpacingBetweenLines() { After = "0" };
                Justification _jus = new Justification();

                if (p_Leftalign == true)
                {
                    _jus = new Justification() { Val = JustificationValues.Left };
                }
                else
                {
                    _jus = new Justification() { Val = JustificationValues.Center };
                }

                // Exactly one justification element is appended, whichever branch ran above.
                paragraphPropertiesPara.Append(_jus);
                paragraphPropertiesPara.Append(spacingBetweenLinesParaPara);

                Text textHeader = new Text(pText);


                paragraph1.Append(paragraphPropertiesPara);

                Run run1 = new Run();
                run1.Append(textHeader);

                paragraph1.Append(run1);
                return paragraph1;


            }

        }
    }
}
