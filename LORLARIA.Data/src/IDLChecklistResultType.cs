/*
 * Declares the data-layer contract for PI_ResultDescription records, with a lookup by id, a
 * duplicate check, a paged query and a listing by checklist.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;
    public interface IDLChecklistResultType : IRepository<PI_ResultDescription>
    {
        PI_ResultDescription GetResultTypeById(long resultTypeId);
        /// <summary>
        /// serviceTypeId is a nullable int here, while the paged query takes a long.
        /// </summary>
        int GetDuplicateResultTypeForChecklist(int? serviceTypeId, string resultType);
        List<ChecklistResultType> GetAllResultTypePaging(long serviceTypeId, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount);
        List<PI_ResultDescription> GetResultDescriptionByChecklistId(int checklistId);        
    }
}
