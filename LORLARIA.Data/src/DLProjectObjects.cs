/*
 * Reads, counts, inserts, updates and deletes project object rows, with one lookup into project
 * basics and one joined read of establishment details. Each query method opens its own short-lived
 * pidevEntities context and materializes results before the context is disposed. Inserts and
 * updates go through the inherited Add and Update instead. Many queries keep only rows with
 * GoObjectType "O" and IsDeleted false, while the parent lookup uses "P". The delete, dependency
 * and establishment counts ignore both filters and see every row.
 */
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORLARIA.Data
{
    public class DLProjectObjects : Repository<CH_tblProjectObjects>, IDLProjectObjects
    {
        public CH_tblProjectObjects GetProjectObjectbyId(long id)
        {
            using (pidevEntities conEntities = new pidevEntities())
            {
                // Returns null when no live "O" row has this id, so a "P" row or a soft-deleted
                // row with a matching id is not returned.
                return conEntities.CH_tblProjectObjects.Where(a => a.ProjectObjectId == id && a.GoObjectType == "O" && a.IsDeleted == false).FirstOrDefault();
            }
        }

        /// <summary>
        /// Get Parent Project using Project Id
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public int GetParentProjectObjectId(int projectId)
        {
            int result;
            using (var conEntities = new pidevEntities())
            {
                // Selecting the int key before FirstOrDefault makes a missing parent row come back
                // as 0, not null. For example, a project with no live "P" row returns 0.
                result = conEntities.CH_tblProjectObjects.Where(a => a.ProjectId == projectId && a.GoObjectType == "P" && a.IsDeleted == false).Select(b => b.ProjectObjectId).FirstOrDefault();
            }
            return result;
        }

        /// <summary>
        /// Gets maximum row no.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns></returns>
        public long GetMaximumRowNo(int projectId)
        {
            // Max is taken over the nullable RowNo, so a project with no live "O" rows yields null
            // rather than throwing.
            long? result = 0;
            using (var conEntities = new pidevEntities())
            {
                result = conEntities.CH_tblProjectObjects.Where(a => a.ProjectId == projectId && a.GoObjectType == "O" && a.IsDeleted == false).Select(b => b.RowNo).Max();
            }
            // Maps that null to 0. For example, row numbers 3 and 7 return 7, and a project with
            // no objects returns 0.
            return (result == null) ? 0 : (long)result;
        }

        /// <summary>
        /// Gets the project code.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <returns></returns>
        public string GetProjectCode(int projectId)
        {
            using (pidevEntities objPiDoc = new pidevEntities())
            {
                // Reads from CH_tblProjectBasics, not the objects table, and returns null when the
                // project has no live basics row.
                return objPiDoc.CH_tblProjectBasics.Where(a => a.ProjectId == projectId && a.IsDeleted == false).Select(b => b.ProjectCode).FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the count of project objects using an establishment id.
        /// </summary>
        /// <returns></returns>
        public int GetProjectObjectCountbyEstablishmentid(int ID)
        {
            using (pidevEntities obj = new pidevEntities())
            {
                // Counts rows whose invoice-address establishment or own establishment equals ID,
                // of every GoObjectType and including deleted rows. A row matching both columns is
                // counted once. The rows are loaded into a list and counted in memory.
                return obj.CH_tblProjectObjects.Where(a => a.ID_Establishment_InvoiceAddress == ID || a.EstablishmentID == ID).Select(b => b).ToList().Count();
            }
        }

        /// <summary>
        /// Get List of Project Objects by Project Id
        /// </summary>
        /// <param name="ProjectId"></param>
        /// <returns></returns>
        public List<CH_tblProjectObjects> GetDataByProjectId(long ProjectId)
        {
            List<CH_tblProjectObjects> result = new List<CH_tblProjectObjects>();
            using (pidevEntities objPiDoc = new pidevEntities())
            {
                // ToList yields an empty list when nothing matches, so callers receive an empty
                // list rather than null.
                result = objPiDoc.CH_tblProjectObjects.Where(a => a.ProjectId == ProjectId && a.GoObjectType == "O" && a.IsDeleted == false).ToList();
            }
            if (result != null)
            {
                return result;
            }
            else
            {
                return new List<CH_tblProjectObjects>();
            }
        }

        /// <summary>
        /// Get List of Project Objects by Project Object Ids
        /// </summary>
        /// <param name="ProjectObjectIds"></param>
        /// <returns></returns>
        public List<CH_tblProjectObjects> GetDataByProjectObjectIds(long[] ProjectObjectIds)
        {
            List<CH_tblProjectObjects> result = new List<CH_tblProjectObjects>();
            using (pidevEntities objPiDoc = new pidevEntities())
            {
                // Contains on the array becomes a set-membership filter. Repeated ids in the array
                // do not repeat rows, and an empty array returns an empty list.
                result = objPiDoc.CH_tblProjectObjects.Where(a => ProjectObjectIds.Contains(a.ProjectObjectId) && a.GoObjectType == "O" && a.IsDeleted == false).ToList();
            }
            if (result != null)
            {
                return result;
            }
            else
            {
                return new List<CH_tblProjectObjects>();
            }
        }

        /// <summary>
        /// insert Project Object's Data
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public int InsertData(CH_tblProjectObjects objData)
        {
            Add(objData);
            // Returns whatever ProjectObjectId the entity holds once the inherited Add has run,
            // narrowed to the int return type.
            return objData.ProjectObjectId;
        }

        /// <summary>
        /// delete Project Object By Project ID
        /// </summary>
        /// <param name="ProjectID"></param>
        public void DeleteProjectObjectbyProjectID(int ProjectID)
        {
            using (pidevEntities conEntities = new pidevEntities())
            {
                // Takes every row for the project regardless of GoObjectType or IsDeleted, so the
                // "P" row and soft-deleted rows are physically removed too. The rows are ordered
                // by descending ProjectObjectId before removal.
                List<CH_tblProjectObjects> lstData = conEntities.CH_tblProjectObjects.Where(a => a.ProjectId == ProjectID).OrderByDescending(a => a.ProjectObjectId).ToList();
                // SaveChanges runs only when at least one row was found, so an unknown project id
                // makes no database call beyond the query.
                if (lstData.Count > 0)
                {
                    conEntities.CH_tblProjectObjects.RemoveRange(lstData);
                    conEntities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// get Technician Scheduled Project Objects
        /// </summary>
        /// <param name="OldLocationID"></param>
        /// <param name="OldRigID"></param>
        /// <returns></returns>
        public List<CH_tblProjectObjects> GetTechnicianScheduledProjectObjects(long OldLocationID, long OldRigID)
        {
            using (pidevEntities obj = new pidevEntities())
            {
                // Matches on a fixed status id of 7 together with both the old location and the
                // old rig, with no GoObjectType or IsDeleted filter.
                return obj.CH_tblProjectObjects.Where(a => a.StatusID_PI_StatusInformation == 7 && a.ID_LocationMaster == OldLocationID && a.ID_RigMaster == OldRigID).ToList();
            }
        }

        /// <summary>
        /// Update Project Objects
        /// </summary>
        /// <param name="objList"></param>
        public void UpdateProjectObjects(List<CH_tblProjectObjects> objList)
        {
            using (var conEntities = new pidevEntities())
            {
                // Each entity goes through the inherited Update one at a time, in list order, and
                // not through the context opened above.
                objList.ForEach(i => Update(i));
            }
        }

        /// <summary>
        /// Get ProjectObjectId by objectId
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public long? GetProjectObjectbyObjectId(int projectId, long objectId)
        {
            using (pidevEntities con = new pidevEntities())
            {
                // FirstOrDefault on the long key gives 0 when nothing matches, so this never
                // returns null despite the nullable return type. objectId is compared with
                // EstablishmentID.
                return Convert.ToInt64(con.CH_tblProjectObjects.Where(a => a.ProjectId == projectId && a.EstablishmentID == objectId && a.GoObjectType == "O" && a.IsDeleted == false).Select(a => a.ProjectObjectId).FirstOrDefault());
            }
        }

        /// <summary>
        /// Check if Inspection Created For Object
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public long CheckInspectionCreatedForObject(long id)
        {
            using (pidevEntities conEntities = new pidevEntities())
            {
                // A non-zero count means the establishment is referenced by at least one project
                // object row, counting deleted rows and all types.
                return conEntities.CH_tblProjectObjects.Where(a => a.EstablishmentID == id).Count();
            }
        }

        /// <summary>
        /// check If Dependency exist for project Object
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public long CheckDependencyforProjectObject(long id)
        {
            using (pidevEntities conEntities = new pidevEntities())
            {
                // Counts service rows pointing at this project object. Callers can treat a
                // non-zero result as a reason not to delete the object.
                return conEntities.CH_tblProjectServices.Where(a => a.ProjectObjectId == id).Count();
            }
        }

        /// <summary>
        /// Get Static Data To update on the Establishment controls
        /// </summary>
        /// <param name="objectID"></param>
        /// <returns></returns>
        public LORLARIA.Entity.Establishment GetStaticControlValues(long objectID)
        {
            using (pidevEntities obj = new pidevEntities())
            {
                // This is an inner join, so an establishment whose ID_PI_Entity has no PI_Entity
                // row yields null, as does an unknown objectID. EntityName comes from the joined
                // entity's Name.
                return (from c in obj.PI_Establishment
                        join d in obj.PI_Entity on c.ID_PI_Entity equals d.ID
                        where c.ID == objectID
                        select new LORLARIA.Entity.Establishment
                        {
                            ID= c.ID,
                            ID_PI_Entity = c.ID_PI_Entity,
                            EntityName = d.Name,
                            Addresses = c.Addresses,
                            DoorNo = c.DoorNo,
                            Floor = c.Floor,
                            Block = c.Block,
                            PostalCode = c.PostalCode,
                            Location = c.Location,
                            Latitude = c.Latitude,
                            Longitude = c.Longitude,
                        }).FirstOrDefault();
            }
        }
    }
}
