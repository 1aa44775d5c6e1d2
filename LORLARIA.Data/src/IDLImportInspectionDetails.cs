namespace LORLARIA.Data
{
    /// <summary>
    /// Rows of an inspection import, saved through the repository.
    /// </summary>
    public interface IDLImportInspectionDetails : IRepository<PI_INSP_IMPORT_DETAILS>
    {
    }
}
