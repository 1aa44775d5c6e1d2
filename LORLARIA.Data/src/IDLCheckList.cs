/*
 * Declares the data-layer contract for checklist records of type CH_tblMastserviceType, adding a
 * lookup by int id, a run of dependency queries, type-id lookups by description text and a
 * per-project checklist listing. The dependency queries all share one shape, an int id in and an
 * int out, so a caller can check every related table for one checklist id in turn.
 */
namespace LORLARIA.Data
{
    using System.Collections.Generic;

    public interface IDLCheckList : IRepository<CH_tblMastserviceType>
    {
        CH_tblMastserviceType GetCheckListbyId(int id);
        /// <summary>
        /// First of twelve dependency queries in this interface that take the same int id and
        /// return an int.
        /// </summary>
        int CheckUserCheckListMappingDependencyRecords(int id);
        int CheckCheckListProjectDependencyRecords(int id);
        int CheckCheckListReportTemplateDependencyRecords(int id);
        int CheckCheckListConfigurationDependencyRecords(int id);
        int CheckCheckListExecutionDependencyRecords(int id);
        int CheckCheckListExecutionDetailDependencyRecords(int id);
        int CheckCheckListClientReportDependencyRecords(int id);
        int CheckCheckListContactsDependencyRecords(int id);
        int CheckCheckListEmailTemplateDependencyRecords(int id);
        int CheckCheckListInspectionImportDependencyRecords(int id);
        int CheckProjectDefaultValuesDependencyRecords(int id);
        int CheckCheckListResultDescriptionDependencyRecords(int id);
        long GetTypeIdOfCriticalCombination(string criticalCombination);
        /// <summary>
        /// Unlike the two neighbouring type-id lookups, this one also takes a long business
        /// vertical id alongside the description.
        /// </summary>
        long GetTypeIdOfMastTypes(string description, long businessVerticalId);
        long GetTypeIdOfMastScales(string description);
        bool CheckChecklistHasParent(int id);
        void DeleteObjectLevelChecklist(int id);
        /// <summary>
        /// Mixes int ids for user, client and vertical with a long ProjectId.
        /// </summary>
        List<CH_tblMastserviceType> GetProjectObjectsChecklists(int userId, int clientId, int verticalId, long ProjectId);
    }
}
