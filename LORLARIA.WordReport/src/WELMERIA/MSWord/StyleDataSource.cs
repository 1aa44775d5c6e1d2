/*
 * Holds report-wide font names, sizes and colors as static StringValue defaults, and looks up
 * named styles in a shared StyleDefinitionsPart. Styles must be assigned before any style property
 * is read, because every getter queries Styles.Styles afresh on each read and returns the first
 * matching Style in document order, or null when none matches. Most getters match an uppercase
 * prefix of the style id, while Normal, Question, Observation, TaskTable, Scale, Table and Result
 * need the whole id to match. Copy builds a detached Style that holds only a chosen subset of
 * another style's run and paragraph properties plus its BasedOn link.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;

using WELMERIA.MSWord;
namespace WELMERIA.MSWord
{
    /*
     * Below classes can be used if c donot want to rely on default style property
     */
    public class StyleDataSource
    {
        /// <summary>
        /// Font names are kept as StringValue so they can be assigned straight to OpenXML
        /// attributes such as RunFonts.Ascii.
        /// </summary>
        public static StringValue ReportFont = "Arial";
        public static StringValue ReportTblContentFont = "Arial Narrow";

        #region Default Font Size
        /// <summary>
        /// If these are used as a FontSize Val, which counts half-points, "20" gives 10 pt and
        /// Heading1's "48" gives 24 pt.
        /// </summary>
        public static StringValue NormalFontSize = "20";
        public static StringValue TableHeaderFontSize = "20";

        public static StringValue Heading1FontSize = "48";
        public static StringValue Heading2FontSize = "40";
        public static StringValue Heading3FontSize = "32";
        public static StringValue Heading4FontSize = "28";
        public static StringValue Heading5FontSize = "24";
        public static StringValue Heading6FontSize = "22";
        public static StringValue Heading7FontSize = "16";
        #endregion

        #region Default Font Color
        public static StringValue FontColor1 = "#0c2e82";
        public static StringValue FontColor2 = "#516473";
        public static StringValue FontColor3 = "#000000";
        public static StringValue FontColor4 = "#ffffff";

        /// <summary>
        /// Colors are stored as plain strings with a leading '#', and this class does no conversion
        /// on them.
        /// </summary>
        public static StringValue BorderColor = "#000080";
        #endregion
        /// <summary>
        /// The shared styles part that every getter below reads. It is null until a caller sets it,
        /// and any getter read before then throws NullReferenceException. Each Style in it needs a
        /// StyleId, because the getters call ToString on that id.
        /// </summary>
        public static StyleDefinitionsPart Styles;

        /// <summary>
        /// Unlike the getters, which return Style elements that still sit in the styles part, this
        /// returns a new Style. The new Style has no StyleId, Type or name of its own. The source
        /// and its StyleRunProperties must be non-null, since the FontSize check dereferences them.
        /// </summary>
        public static Style Copy(Style style)
        {
            try
            {
                Style copy = new Style();
                // Run properties are always created, so the copy has a StyleRunProperties element
                // even when the source sets none of the copied values.
                copy.StyleRunProperties = new StyleRunProperties();

                // FontSize and Color are copied whenever the element exists, even if its Val is
                // null. Caps, Bold and Justification below are copied only when they also carry a
                // value.
                if (style.StyleRunProperties.FontSize != null)
                {
                    copy.StyleRunProperties.FontSize = new FontSize();
                    copy.StyleRunProperties.FontSize.Val = style.StyleRunProperties.FontSize.Val;
                }

                if (style.StyleRunProperties.Color != null)
                {
                    copy.StyleRunProperties.Color = new Color();
                    copy.StyleRunProperties.Color.Val = style.StyleRunProperties.Color.Val;
                }
                // Paragraph properties are created only when the source has them. The copy can end
                // up with an empty StyleParagraphProperties when the source has no justification
                // value.
                if (style.StyleParagraphProperties != null)
                {
                    if (copy.StyleParagraphProperties == null)
                    {
                        copy.StyleParagraphProperties = new StyleParagraphProperties();
                    }
                    // A Justification element is added only when the source has a justification
                    // value, so the copy never carries one without its required value.
                    if (style.StyleParagraphProperties.Justification != null && style.StyleParagraphProperties.Justification.Val != null)
                    {
                        copy.StyleParagraphProperties.Justification = new Justification();
                        copy.StyleParagraphProperties.Justification.Val = style.StyleParagraphProperties.Justification.Val;
                    }
                }
                if (style.StyleRunProperties.Caps != null && style.StyleRunProperties.Caps.Val != null)
                {
                    copy.StyleRunProperties.Caps = new Caps();
                    copy.StyleRunProperties.Caps.Val = style.StyleRunProperties.Caps.Val;
                }
                if (style.StyleRunProperties.Bold != null && style.StyleRunProperties.Bold.Val != null)
                {
                    copy.StyleRunProperties.Bold = new Bold();
                    copy.StyleRunProperties.Bold.Val = style.StyleRunProperties.Bold.Val;
                }
                // Fonts are copied only when an Ascii font is set. HighAnsi is carried along even
                // if it is null, and the other font slots of RunFonts are not copied.
                if (style.StyleRunProperties.RunFonts != null && style.StyleRunProperties.RunFonts.Ascii != null)
                {
                    copy.StyleRunProperties.RunFonts = new RunFonts();
                    copy.StyleRunProperties.RunFonts.Ascii = style.StyleRunProperties.RunFonts.Ascii;
                    copy.StyleRunProperties.RunFonts.HighAnsi = style.StyleRunProperties.RunFonts.HighAnsi;
                }
                // BasedOn keeps the copy inheriting from the same parent style, so properties not
                // copied here can still come through that parent.
                if (style.BasedOn != null)
                {
                    copy.BasedOn = new BasedOn();
                    copy.BasedOn.Val = style.BasedOn.Val;
                }
                return copy;
            }
            catch (Exception MainException)
            {
                // Any failure, such as a source without StyleRunProperties, reaches the caller as
                // the same exception object.
                throw MainException;
            }
        }

        /// <summary>
        /// Matches the id "Normal" in any letter case, and only when the style is also flagged as
        /// the default. A Normal style without the default flag is not returned.
        /// </summary>
        public static Style Normal
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "NORMAL" && a.Default == true select a).Select(a => a).FirstOrDefault();
            }
        }

        public static Style Normal1
        {
            get
            {
                // Needs both an id starting with "NORMAL1" and a CustomStyle value equal to "1".
                // Ids "Normal1" and "Normal10" both pass the prefix test, and whichever comes
                // first in the part is returned.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("NORMAL1") && a.CustomStyle == "1" select a).FirstOrDefault();
            }
        }

        public static Style Normal2
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("NORMAL2") && a.CustomStyle == "1" select a).FirstOrDefault();
            }
        }

        public static Style Heading1
        {
            get
            {
                // The match is on a prefix, so ids such as "Heading10" or "Heading1Char" also
                // match "HEADING1". With "Heading1Char" listed before "Heading1", the Char style
                // is the one returned.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING1") select a).FirstOrDefault();
            }
        }

        public static Style Heading2
        {
            get
            {
                // The same prefix rule applies to each heading level from here down to Heading9:
                // the first style whose uppercased id starts with the level's name is returned.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING2") select a).FirstOrDefault();
            }
        }

        public static Style Heading3
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING3") select a).FirstOrDefault();
            }
        }
        public static Style Heading4
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING4") select a).FirstOrDefault();
            }
        }
        public static Style Heading5
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING5") select a).FirstOrDefault();
            }
        }
        public static Style Heading6
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING6") select a).FirstOrDefault();
            }
        }
        public static Style Heading7
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING7") select a).FirstOrDefault();
            }
        }
        public static Style Heading8
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING8") select a).FirstOrDefault();
            }
        }
        public static Style Heading9
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADING9") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section reporting.
        /// </summary>
        public static Style HeadingYellow
        {
            get
            {
                // Matched by prefix, so any id beginning with "HeadingYellow", in any letter case,
                // qualifies.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("HEADINGYELLOW") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style DefaultHeader
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("DEFAULTHEADER") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style TableHeader
        {
            get
            {
                // The prefix test also accepts ids such as "TableHeaderChar". The Table property
                // further down uses an exact match, so it is not confused with this style.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("TABLEHEADER") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style TableContent
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("TABLECONTENT") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style BookMarkHeader
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("BOOKMARKHEADER") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style BookMarkContent
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("BOOKMARKCONTENT") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style RH
        {
            get
            {
                // Only two letters are checked, so any style whose id starts with "RH" in any
                // letter case is a candidate, and the first one in the part wins.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("RH") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style RC
        {
            get
            {
                // Like RH, this is a two-letter prefix match on the uppercased id, returning the
                // first style whose id begins with "RC".
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("RC") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section List reporting.
        /// </summary>
        public static Style Answers
        {
            get
            {
                // Matched by prefix, so ids such as "Answers2" also qualify for "ANSWERS".
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("ANSWERS") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section List reporting.
        /// </summary>
        public static Style Verifylevel1
        {
            get
            {
                // The prefix "VERIFYLEVEL1" also matches "VerifyLevel10" and up. The Verifylevel2
                // to Verifylevel4 getters below apply the same rule with their own digit.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("VERIFYLEVEL1") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section List reporting.
        /// </summary>
        public static Style Verifylevel2
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("VERIFYLEVEL2") select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section List reporting.
        /// </summary>
        public static Style Verifylevel3
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("VERIFYLEVEL3") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section List reporting.
        /// </summary>
        public static Style Verifylevel4
        {
            get
            {
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper().StartsWith("VERIFYLEVEL4") select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style Question
        {
            get
            {
                // Unlike the prefix getters, the whole uppercased id must equal "QUESTION", so
                // "Question1" is not returned here.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "QUESTION" select a).FirstOrDefault();
            }
        }
        /// <summary>
        /// Added for Section header reporting.
        /// </summary>
        public static Style Observation
        {
            get
            {
                // Exact match on the uppercased id, so only a style with the id "Observation" in
                // some letter case is returned.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "OBSERVATION" select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// This is used for SFR tool
        /// </summary>
        public static Style TaskTable
        {
            get
            {
                // Exact match, so only the id "TaskTable" in some letter case qualifies, not
                // longer ids that start with it.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "TASKTABLE" select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// This is used for SFR tool
        /// </summary>
        public static Style Scale
        {
            get
            {
                // Exact match on "SCALE". The returned Style is the live element in the part, so
                // changes to it alter the document's styles.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "SCALE" select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// This is used for SFR tool
        /// </summary>
        public static Style Table
        {
            get
            {
                // Whole-id match on "TABLE", so styles such as "TableHeader" and "TableContent"
                // are never returned here.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "TABLE" select a).FirstOrDefault();
            }
        }

        /// <summary>
        /// This used in SFR tool -- Parsave
        /// </summary>
        public static Style Result
        {
            get
            {
                // Exact match on "RESULT", returning null when the styles part has no such id.
                return (from a in Styles.Styles.Elements<Style>() where a.StyleId.ToString().ToUpper() == "RESULT" select a).FirstOrDefault();
            }
        }
    }
}
