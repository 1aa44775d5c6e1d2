namespace LORLARIA.Entity
{
    /// <summary>
    /// A file type processed for the KPI import.
    /// </summary>
    public class FileProcessing
    {
    }

    /// <summary>
    /// A row of the KPI mapping table.
    /// </summary>
    public class KpiMapping
    {
    }

    /// <summary>
    /// A report column of a KPI.
    /// </summary>
    public class ReportColumn
    {
    }

    /// <summary>
    /// A store of a KPI file type with its synonyms.
    /// </summary>
    public class Store
    {
    }
}
