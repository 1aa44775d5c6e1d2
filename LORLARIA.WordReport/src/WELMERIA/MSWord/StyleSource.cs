/*
 * Resolves Word style ids and table-cell shading for report output from state held statically in
 * StyleDataSource. GetStylesFromTemplate stores a template's StyleDefinitionsPart in
 * StyleDataSource.Styles. GetCustomStyleId and GetTableStyleId search that part by style id.
 * GetStyleId and ApplyTableCellProperties instead read the individual Style objects that
 * StyleDataSource exposes (Normal, Heading1, TableHeader and others), mapping a StyleType value to
 * one of them and falling back to Normal. Because all state is static and shared, the lookups only
 * see the part stored by the most recent successful GetStylesFromTemplate call.
 */
#region Using

using WELMERIA.MSWord;
using System;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

#endregion Using

namespace WELMERIA.MSWord
{
    /// <summary>
    /// Stateless helpers; every member is static and reads or writes StyleDataSource.
    /// </summary>
    public class StyleSource
    {
        /// <summary>
        /// Symbolic style kinds passed to GetStyleId and ApplyTableCellProperties. DefaultHeader
        /// and Custom have no case in GetStyleId and take its default branch, which returns
        /// Normal's id.
        /// </summary>
        public enum StyleType
        {
            Normal = 0,
            Normal1 = 1,
            Normal2 = 2,
            Heading1 = 3,
            Heading2 = 4,
            Heading3 = 5,
            Heading4 = 6,
            Heading5 = 7,
            Heading6 = 8,
            Heading7 = 9,
            Heading8 = 10,
            Heading9 = 11,
            DefaultHeader = 12,
            Custom = 13,
            TableHeader = 14,
            TableContent = 15,
            BookMarkHeader = 16,
            BookMarkContent = 17,
            RH = 18,
            RC = 19,
            Answers = 20,
            Verifylevel1 = 21,
            Verifylevel2 = 22,
            Verifylevel3 = 23,
            Verifylevel4 = 24,
            HeadingYellow = 25
        }

        /// <summary>
        /// Names of the custom table styles that the reports look up by name (GetTableStyleId).
        /// </summary>
        public enum StyleName
        {
            TableRecommendation
        }

        /// <summary>
        /// Returns true once the part is stored and false if anything throws, so callers must check
        /// the result rather than expect an exception.
        /// </summary>
        public static bool GetStylesFromTemplate(StyleDefinitionsPart styleDefinitionsPart)
        {
            try
            {
                // Reading Styles before the assignment means a null part throws here, and
                // StyleDataSource.Styles keeps its previous value.
                var styles = styleDefinitionsPart.Styles;
                StyleDataSource.Styles = styleDefinitionsPart;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Get style from different properties based on it's id
        /// </summary>
        /// <param name="pId"></param> style id
        /// <returns></returns>
        public static string GetCustomStyleId(string pId)
        {
            // Matches ids case-insensitively by upper-casing both sides, but only for styles whose
            // customStyle attribute reads exactly "1". For example, pId "tablerecommendation"
            // finds a style with id "TableRecommendation" and returns it in the template's own
            // casing. A null pId throws.
            string sStyleId = (from s in ((StyleDefinitionsPart)StyleDataSource.Styles).Styles.Elements<Style>()
                               where s.StyleId.Value.ToUpper() == pId.ToUpper() && (string)s.CustomStyle == "1"
                               select s.StyleId).FirstOrDefault();
            // No custom style matched, so Normal's id is used; this requires
            // StyleDataSource.Normal to be set.
            if (string.IsNullOrEmpty(sStyleId))
            {
                sStyleId = StyleDataSource.Normal.StyleId; // set default to normal
            }
            return sStyleId;
        }

        /// <summary>
        /// Get style from different properties based on it's id
        /// </summary>
        /// <param name="pId"></param> style id
        /// <returns></returns>
        public static string GetTableStyleId(string pId)
        {
            // Same case-insensitive, customStyle "1" match as GetCustomStyleId.
            string sStyleId = (from s in ((StyleDefinitionsPart)StyleDataSource.Styles).Styles.Elements<Style>()
                               where s.StyleId.Value.ToUpper() == pId.ToUpper() && (string)s.CustomStyle == "1"
                               select s.StyleId).FirstOrDefault();
            if (string.IsNullOrEmpty(sStyleId))
            {
                // Fallback is a table-type style with id "TableGrid" in any casing, compared
                // through the upper-cased text of the type attribute. Unlike GetCustomStyleId,
                // nothing falls back to Normal here, so a template that has neither style yields
                // no usable id.
                sStyleId = (from s in ((StyleDefinitionsPart)StyleDataSource.Styles).Styles.Elements<Style>()
                            where s.Type.ToString().ToUpper() == "TABLE" && s.StyleId.Value.ToUpper() == "TABLEGRID"
                            select s.StyleId).FirstOrDefault();
            }
            return sStyleId;
        }

        /// <summary>
        /// Builds fresh cell properties whose shading is copied from the paragraph shading of the
        /// chosen style. Only TableHeader, TableContent and RH select their own style; every other
        /// StyleType uses Normal. If that style is null or has no paragraph shading, the properties
        /// come back empty.
        /// </summary>
        public static DocumentFormat.OpenXml.Wordprocessing.TableCellProperties ApplyTableCellProperties(StyleType pStyletype)
        {
            DocumentFormat.OpenXml.Wordprocessing.TableCellProperties tableCellProperties1 = new DocumentFormat.OpenXml.Wordprocessing.TableCellProperties();

            // This placeholder is replaced in every branch below, so it never reaches the shading
            // check.
            Style StyledAsosiated = new Style();
            if (pStyletype == StyleType.TableHeader)
            {
                StyledAsosiated = StyleDataSource.TableHeader;
            }
            else if (pStyletype == StyleType.TableContent)
            {
                StyledAsosiated = StyleDataSource.TableContent;
            }
            else if (pStyletype == StyleType.RH)
            {
                StyledAsosiated = StyleDataSource.RH;
            }
            else
            {
                StyledAsosiated = StyleDataSource.Normal;
            }

            // Guards against StyleDataSource members that were never populated and against styles
            // that have no paragraph shading.
            if (StyledAsosiated != null && StyledAsosiated.StyleParagraphProperties != null &&
                StyledAsosiated.StyleParagraphProperties.Shading != null)
            {
                // A shading element needs a pattern value, so Clear is supplied when the style
                // gives none.
                tableCellProperties1.Shading = new Shading();
                if (StyledAsosiated.StyleParagraphProperties.Shading.Val != null)
                {
                    tableCellProperties1.Shading.Val =  StyledAsosiated.StyleParagraphProperties.Shading.Val;
                }
                else
                {
                    tableCellProperties1.Shading.Val = ShadingPatternValues.Clear;
                }

                // Fill is copied only when present; there is no default for it.
                if (StyledAsosiated.StyleParagraphProperties.Shading.Fill != null)
                {
                    tableCellProperties1.Shading.Fill = StyledAsosiated.StyleParagraphProperties.Shading.Fill;
                }
                // A missing pattern colour becomes "auto".
                if (StyledAsosiated.StyleParagraphProperties.Shading.Color != null)
                {
                    tableCellProperties1.Shading.Color = StyledAsosiated.StyleParagraphProperties.Shading.Color;
                }
                else
                {
                    tableCellProperties1.Shading.Color = "auto";
                }
            }

            return tableCellProperties1;
        }

        #region Get Style Id

        //This method is used to get the style id of pStyletype
        public static string GetStyleId(StyleSource.StyleType pStyletype)
        {
            // Starts from Normal's id so that any case whose style is null still returns Normal's
            // id. For example, Heading3 with StyleDataSource.Heading3 unset yields Normal's id. If
            // Normal is null too, the result is an empty string.
            string StyledAsosiated = string.Empty;
            if (StyleDataSource.Normal != null)
            {
                StyledAsosiated = StyleDataSource.Normal.StyleId;
            }
            switch (pStyletype)
            {
                case StyleSource.StyleType.Normal:
                    if (StyleDataSource.Normal != null)
                    {
                        StyledAsosiated = StyleDataSource.Normal.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Normal1:
                    if (StyleDataSource.Normal1 != null)
                    {
                        StyledAsosiated = StyleDataSource.Normal1.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Normal2:
                    if (StyleDataSource.Normal2 != null)
                    {
                        StyledAsosiated = StyleDataSource.Normal2.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading1:
                    if (StyleDataSource.Heading1 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading1.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading2:
                    if (StyleDataSource.Heading2 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading2.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading3:
                    if (StyleDataSource.Heading3 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading3.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading4:
                    if (StyleDataSource.Heading4 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading4.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading5:
                    if (StyleDataSource.Heading5 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading5.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading6:
                    if (StyleDataSource.Heading6 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading6.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading7:
                    if (StyleDataSource.Heading7 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading7.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading8:
                    if (StyleDataSource.Heading8 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading8.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Heading9:
                    if (StyleDataSource.Heading9 != null)
                    {
                        StyledAsosiated = StyleDataSource.Heading9.StyleId;
                    }
                    break;
                case StyleSource.StyleType.TableHeader:
                    if (StyleDataSource.TableHeader != null)
                    {
                        StyledAsosiated = StyleDataSource.TableHeader.StyleId;
                    }
                    break;
                case StyleSource.StyleType.HeadingYellow:
                    if (StyleDataSource.HeadingYellow != null)
                    {
                        StyledAsosiated = StyleDataSource.HeadingYellow.StyleId;
                    }
                    break;
                case StyleSource.StyleType.TableContent:
                    if (StyleDataSource.TableContent != null)
                    {
                        StyledAsosiated = StyleDataSource.TableContent.StyleId;
                    }
                    break;
                case StyleSource.StyleType.RH:
                    if (StyleDataSource.RH != null)
                    {
                        StyledAsosiated = StyleDataSource.RH.StyleId;
                    }
                    break;
                case StyleSource.StyleType.RC:
                    if (StyleDataSource.RC != null)
                    {
                        StyledAsosiated = StyleDataSource.RC.StyleId;
                    }
                    break;
                case StyleSource.StyleType.BookMarkHeader:
                    if (StyleDataSource.BookMarkHeader != null)
                    {
                        StyledAsosiated = StyleDataSource.BookMarkHeader.StyleId;
                    }
                    break;
                case StyleSource.StyleType.BookMarkContent:
                    if (StyleDataSource.BookMarkContent != null)
                    {
                        StyledAsosiated = StyleDataSource.BookMarkContent.StyleId;
                    }
                    break;
                case StyleSource.StyleType.Answers:
                    if (StyleDataSource.Answers != null)
                    {
                        StyledAsosiated = StyleDataSource.Answers.StyleId;
                    }
                    break;
                case StyleSource.StyleType.Verifylevel1:
                    if (StyleDataSource.Verifylevel1 != null)
                    {
                        StyledAsosiated = StyleDataSource.Verifylevel1.StyleId;
                    }
                    break;
                case StyleSource.StyleType.Verifylevel2:
                    if (StyleDataSource.Verifylevel2 != null)
                    {
                        StyledAsosiated = StyleDataSource.Verifylevel2.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Verifylevel3:
                    if (StyleDataSource.Verifylevel3 != null)
                    {
                        StyledAsosiated = StyleDataSource.Verifylevel3.StyleId;
                    }
                    break;

                case StyleSource.StyleType.Verifylevel4:
                    if (StyleDataSource.Verifylevel4 != null)
                    {
                        StyledAsosiated = StyleDataSource.Verifylevel4.StyleId;
                    }
                    break;

                // Reached for DefaultHeader, Custom or any value outside the enum. Unlike the
                // initial assignment, this reads Normal directly, so a null Normal throws here
                // instead of returning an empty string.
                default:
                    StyledAsosiated = StyleDataSource.Normal.StyleId;
                    break;
            }

            return StyledAsosiated;
        }

        #endregion Get Style Id
    }
}
