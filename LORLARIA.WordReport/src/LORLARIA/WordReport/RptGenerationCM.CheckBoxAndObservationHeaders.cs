/*
 * Builds standalone Word paragraphs with the Open XML SDK: a legacy checkbox form field followed
 * by a label, and plain text paragraphs that have no spacing after them and either the Normal
 * style or a chosen justification. Each static method creates a new element tree and returns it
 * for the caller to place in a body or table cell. No state is shared between calls, so they can
 * be used in any order.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Linq;
using DocumentFormat.OpenXml;
namespace LORLARIA.WordReport
{
    public partial class RptGenerationCM : AutoTableGeneration
    {
        #region This is getting used in Common methods functions

       
        /// <summary>
        /// Returns a paragraph whose runs form a complete field: a begin marker carrying the
        /// checkbox form data, the FORMCHECKBOX code, an end marker, and finally the label text.
        /// For example, pselected true gives a default state of true and a bold field-code run;
        /// false gives a default state of false and no run properties.
        /// </summary>
        public static Paragraph PrintCheckBox(string pText,bool pselected)
        {
            FieldChar fieldChar1 = new FieldChar() { FieldCharType = FieldCharValues.Begin };
            BookmarkStart bookmarkStart2 = new BookmarkStart() { Name = "chkSelect", Id = "0" };

            Run run43 = new Run();

            Paragraph paragraph1 = new Paragraph() { RsidParagraphAddition = "00693E20", RsidParagraphProperties = "00693E20", RsidRunAdditionDefault = "00353D3F" };

            FormFieldData formFieldData1 = new FormFieldData();
            // The form field name, enabled flag, calc-on-exit flag and status text are the same on
            // every call, so every checkbox made here has the same field name.
            FormFieldName formFieldName1 = new FormFieldName() { Val = "Checknews" };
            Enabled enabled1 = new Enabled();
            CalculateOnExit calculateOnExit1 = new CalculateOnExit() { Val = false };
            StatusText statusText25 = new StatusText() { Type = InfoTextValues.Text, Val = "Select" };

            CheckBox checkBox1 = new CheckBox();
            // Under the WordprocessingML schema this size is measured in half-points, so "12"
            // means 6 points.
            FormFieldSize formFieldSize1 = new FormFieldSize() { Val = "12" };
            DefaultCheckBoxFormFieldState defaultCheckBoxFormFieldState1;
            if (pselected)
            {
                 defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = true };
            }
            else
            {
                  defaultCheckBoxFormFieldState1 = new DefaultCheckBoxFormFieldState() { Val = false };
            }
            // The checkbox children are appended in the order the schema expects: size, then
            // default state. The schema takes a fixed size or auto-size, not both.
            checkBox1.Append(formFieldSize1);
            checkBox1.Append(defaultCheckBoxFormFieldState1);


            formFieldData1.Append(formFieldName1);
            formFieldData1.Append(enabled1);
            formFieldData1.Append(calculateOnExit1);
            formFieldData1.Append(statusText25);
            formFieldData1.Append(checkBox1);

            // The form field data has to sit inside the begin FieldChar for Word to treat the
            // field as a checkbox rather than as a plain field.
            fieldChar1.Append(formFieldData1);

            run43.Append(fieldChar1);

            Run run31 = new Run();

            // Space is set to Preserve so the spaces around FORMCHECKBOX survive saving; Word
            // reads this run's text as the field instruction.
            FieldCode fieldCode4 = new FieldCode() { Space = SpaceProcessingModeValues.Preserve };
            fieldCode4.Text = " FORMCHECKBOX ";

            // Bold is applied only to the field-code run, so the label text in the last run stays
            // unbolded either way.
            if (pselected)
            {
                RunProperties runProperties1 = new RunProperties();
                Bold bold1 = new Bold();

                runProperties1.Append(bold1);
                // RunProperties are appended before the FieldCode because the schema requires rPr
                // to be the first child of a run.
                run31.Append(runProperties1);//To make it bold if its selected

            }

            run31.Append(fieldCode4);

            Run run32 = new Run();
            // Without this end marker the field opened by the begin run would stay open and would
            // take in the label text that follows.
            FieldChar fieldChar6 = new FieldChar() { FieldCharType = FieldCharValues.End };

            run32.Append(fieldChar6);

            BookmarkEnd bookmarkEnd3 = new BookmarkEnd() { Id = "0" };

            Run run38 = new Run();

            // Preserve keeps any leading or trailing spaces in pText, which space the label away
            // from the box.
            Text text32 = new Text() { Space = SpaceProcessingModeValues.Preserve };
            text32.Text = pText;

            run38.Append(text32);

            // The runs are appended in field order (begin, code, end), and the label comes after
            // the field has closed.
            paragraph1.Append(run43);
            paragraph1.Append(run31);
            paragraph1.Append(run32);
            paragraph1.Append(bookmarkEnd3);
            paragraph1.Append(run38);

            return paragraph1;
        }

        /// <summary>
        /// Gives a paragraph with the Normal style and zero spacing after; the only paragraph
        /// properties set are spacing and style.
        /// </summary>
        public static Paragraph getTextParaMeterHeaderRightAlign(string pText)
        {
            Paragraph p1 = new Paragraph();

            ParagraphProperties paragraphProperties11 = new ParagraphProperties();
            // "0" removes the space after the paragraph so that stacked lines, such as rows in a
            // cell, sit tightly together.
            SpacingBetweenLines spacingBetweenLines24 = new SpacingBetweenLines() { After = "0" };
            paragraphProperties11.Append(spacingBetweenLines24);

            // This Text has no Space preserve, so Word may drop leading and trailing spaces in
            // pText.
            Text t2 = new Text(pText);
            // The style id comes from WELMERIA.MSWord.StyleDataSource.Normal, so it must exist in
            // the target document's styles part.
            ParagraphStyleId paragraphStyleId9 = new ParagraphStyleId() { Val = WELMERIA.MSWord.StyleDataSource.Normal.StyleId };
            paragraphProperties11.Append(paragraphStyleId9);

            p1.Append(paragraphProperties11);

            Run run63 = new Run();
            run63.Append(t2);

            p1.Append(run63);

            return p1;
        }

        /// <summary>
        /// Builds the same structure as getTextParaMeterHeaderRightAlign: Normal style, zero
        /// spacing after, and one run holding pText.
        /// </summary>
        public static Paragraph getTextNumericsRightAlign(string pText)
        {
            Paragraph p1 = new Paragraph();

            ParagraphProperties paragraphProperties11 = new ParagraphProperties();
            SpacingBetweenLines spacingBetweenLines24 = new SpacingBetweenLines() { After = "0" };
            paragraphProperties11.Append(spacingBetweenLines24);

            Text t2 = new Text(pText);
            ParagraphStyleId paragraphStyleId9 = new ParagraphStyleId() { Val = WELMERIA.MSWord.StyleDataSource.Normal.StyleId };
            paragraphProperties11.Append(paragraphStyleId9);

            p1.Append(paragraphProperties11);

            Run run63 = new Run();
            run63.Append(t2);

            p1.Append(run63);

            return p1;
        }


        /// <summary>
        /// Builds a header paragraph that is centred through a Justification set in the
        /// ParagraphProperties constructor, with zero spacing after; no style id is set, so the
        /// document default applies.
        /// </summary>
        public static Paragraph getTextObsHeader(string pText)
        {
            Paragraph p1 = new Paragraph();

            ParagraphProperties p11 = new ParagraphProperties(new Justification() { Val = JustificationValues.Center });
            SpacingBetweenLines space1 = new SpacingBetweenLines() { After = "0" };

            p11.Append(space1);

            Text t2 = new Text(pText);
            p1.Append(p11);

            Run run63 = new Run();
            run63.Append(t2);

            p1.Append(run63);

            return p1;
        }

        /// <summary>
        /// When p_Leftalign is true the result is left-aligned, and when it is false it is centred;
        /// otherwise it matches getTextObsHeader.
        /// </summary>
        public static Paragraph getTextObsHeaderSpecial(string pText, bool p_bold = false, bool p_Leftalign = false)
        {
            Paragraph p1 = new Paragraph();

            ParagraphProperties p11 = new ParagraphProperties();
            SpacingBetweenLines space1 = new SpacingBetweenLines() { After = "0" };
            Justification just = new Justification();

            if (p_Leftalign)
            {
                just = new Justification() { Val = JustificationValues.Left };
            }
            else
            {
                just = new Justification() { Val = JustificationValues.Center };
            }
            // Justification goes in before spacing, which matches the order used in
            // getTextObsHeader.
            p11.Append(just);
            p11.Append(space1);

            Text t2 = new Text(pText);

            p1.Append(p11);

            Run run63 = new Run();

            run63.Append(t2);

            p1.Append(run63);

            return p1;
        }

        #endregion
    }
}
