using CH.Business;
using LORLARIA.Data;
using System;
using System.Linq;
using System.ServiceModel.Web;

namespace LORLARIA.Business
{
    /// <summary>
    /// Issues document numbers from the numbering series (DocNoManager) that BLDocumentNoManager
    /// keeps.
    /// </summary>
    public class BLDocNoManager : BLDocumentNoManager
    {
        /// <summary>
        /// Takes the next number of the active series of the document type for the year of the
        /// published date (or of the document date when none is given), and returns it as prefix,
        /// prefix year, code, running number, suffix and suffix year. A client id of 0 takes the
        /// series of any client, a product id of 0 any series; an empty string is returned when no
        /// series matches. The series' running number is stored as issued.
        /// </summary>
        public string GetDocumentNoBasedOnYear(string documentType, int userId, DateTime documentDate, DateTime currentDate, int productId,
            int clientId = 0, DateTime? publishedDate = null, string code = "")
        {
            try
            {
                int year = (publishedDate ?? documentDate).Year;
                using (pidevEntities context = new pidevEntities())
                {
                    IQueryable<DocNoManager> query = context.DocNoManagers.Where(a => a.DocumentType == documentType && a.Active == true
                        && (a.IsDeleted == false || a.IsDeleted == null) && (a.DocumentYear == year || a.DocumentYear == null));
                    if (clientId > 0)
                        query = query.Where(a => a.ClientID_CH_tblClientBasic == clientId);
                    if (productId > 0)
                        query = query.Where(a => a.DOCNO_PRODUCTMAPPING.Any(b => b.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE == productId));
                    // A series of the year itself comes before one without a year.
                    DocNoManager series = query.OrderByDescending(a => a.DocumentYear).FirstOrDefault();
                    if (series == null) return string.Empty;

                    long runningNumber = series.RunningNumber.HasValue ? series.RunningNumber.Value + 1 : series.StartNo.GetValueOrDefault(1);
                    series.RunningNumber = runningNumber;
                    series.ModifiedDate = currentDate;
                    if (userId > 0) series.ModifiedUserId = userId;
                    context.SaveChanges();

                    string prefixCode = !string.IsNullOrEmpty(series.PrefixCodeType) && !string.IsNullOrEmpty(code) ? code : string.Empty;
                    return (series.Prefix ?? string.Empty) + YearText(series.PrefixYear, year) + prefixCode + runningNumber.ToString()
                        + (series.Suffix ?? string.Empty) + YearText(series.SuffixYear, year);
                }
            }
            catch (WebFaultException<ExceptionContainer> ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ExceptionContainer.PIException(ex, "GetDocumentNoBasedOnYear");
            }
        }

        /// <summary>
        /// The year as the series' year format asks: none when empty, two digits for "YY", else
        /// four digits.
        /// </summary>
        private static string YearText(string format, int year)
        {
            if (string.IsNullOrWhiteSpace(format)) return string.Empty;
            return format.Trim().ToUpper() == "YY" ? (year % 100).ToString("00") : year.ToString();
        }
    }
}
