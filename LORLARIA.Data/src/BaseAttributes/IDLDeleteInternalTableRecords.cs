/*
 * Repository contract over PI_TblMasterServiceType that adds a dependency check and a delete, each
 * chosen by an id plus an internalTableType string.
 */
namespace LORLARIA.Data.BaseAttributes
{
    public interface IDLDeleteInternalTableRecords : IRepository<PI_TblMasterServiceType>
    {
        string checkDependencyRecords(long id, string internalTableType);
        bool DeleteRecords(long ID, string internalTableType);
    }
}
