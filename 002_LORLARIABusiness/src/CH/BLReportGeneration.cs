using LORLARIA.Business;

namespace CH.Business
{
    /// <summary>
    /// The report generation records of schedules and projects and the files made for them.
    /// </summary>
    public class BLReportGeneration : BaseBusiness
    {
    }
}
