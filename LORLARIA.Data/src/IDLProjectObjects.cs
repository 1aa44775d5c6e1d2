/*
 * Adds to the CH_tblProjectObjects repository lookups by id, project or object, row-number and
 * code helpers, insert, bulk update, delete by project, and dependency checks. Ids switch between
 * int and long across members, so callers may need to convert.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    using System.Transactions;

    public interface IDLProjectObjects : IRepository<CH_tblProjectObjects>
    {
        CH_tblProjectObjects GetProjectObjectbyId(long id);

        int GetParentProjectObjectId(int projectId);

        long GetMaximumRowNo(int projectId);

        string GetProjectCode(int projectId);

        int GetProjectObjectCountbyEstablishmentid(int ID);

        List<CH_tblProjectObjects> GetDataByProjectId(long ProjectId);

        /// <summary>
        /// Takes an array of ids rather than a List.
        /// </summary>
        List<CH_tblProjectObjects> GetDataByProjectObjectIds(long[] ProjectObjectIds);

        /// <summary>
        /// Returns an int, not the long returned by the other insert methods in this data layer.
        /// </summary>
        int InsertData(CH_tblProjectObjects objData);

        void DeleteProjectObjectbyProjectID(int ProjectID);

        List<CH_tblProjectObjects> GetTechnicianScheduledProjectObjects(long OldLocationID, long OldRigID);

        void UpdateProjectObjects(List<CH_tblProjectObjects> objList);

        /// <summary>
        /// Returns long?, so a caller must handle a null result.
        /// </summary>
        long? GetProjectObjectbyObjectId(int projectId, long objectId);

        long CheckDependencyforProjectObject(long id);

        long CheckInspectionCreatedForObject(long id);

        Establishment GetStaticControlValues(long objectID);
    }
}
