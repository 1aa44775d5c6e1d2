/*
 * Adds to the CH_tblProjectServices repository lookups by id or by project object, an insert, a
 * delete that takes a project object id and a service id, and a dependency check.
 */
namespace LORLARIA.Data
{
    using LORLARIA.Entity;
    using System.Collections.Generic;

    public interface IDLProjectServices : IRepository<CH_tblProjectServices>
    {
        CH_tblProjectServices GetProjectServicebyId(long id);

        List<CH_tblProjectServices> GetProjectServicebyProjectObjectId(long projectobjectid);

        long insertData(CH_tblProjectServices objData);

        void DeleteProjectServicebyProjectObjectID(int projectobjectid, int projectSeviceId);

        int CheckProjectServiceDependency(int projectSeviceId);
    }
}
