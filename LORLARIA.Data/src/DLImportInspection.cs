/*
 * Reads, saves and deletes imported inspection headers (PI_INSP_IMPORT) and their detail rows
 * (PI_INSP_IMPORT_DETAILS). Each query opens its own pidevEntities context and disposes it before
 * the method returns. Saves go through the inherited Add and Update instead of a local context.
 * GetImportedInspectionDetails can also delete: when an import has no detail rows, it removes the
 * import header and returns a tuple of nulls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using LORLARIA.Entity;
using PI.TranslationLayer;

namespace LORLARIA.Data
{
    /// <summary>
    /// To access imported inspections
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class DLImportInspection : Repository<PI_INSP_IMPORT>, IDLImportInspection
    {

        /// <summary>
        /// Gets the imported inspection of a job
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public PI_INSP_IMPORT GetImportInspectionByJOBId(long jobId)
        {
            using (var uow = new pidevEntities())
            {
                // FirstOrDefault gives null when no import belongs to the job, and only the first
                // match when several do.
                return uow.PI_INSP_IMPORT.Where(a => a.ID_PI_JOBRunner == jobId).FirstOrDefault();
            }
        }



        /// <summary>
        /// Inserts or updates an imported inspection
        /// </summary>
        /// <param name="objData"></param>
        /// <returns></returns>
        public long SaveImportInspection(PI_INSP_IMPORT objData)
        {
            // An ID above zero is treated as an existing row and updated; zero or a negative ID
            // goes to insert.
            if (objData.ID > 0)
            {
                //Update
                Update(objData);
                return objData.ID;
            }
            else
            {
                //Insert
                Add(objData);
                return objData.ID;
            }
        }

        public List<ImportInspection> GetInspectionImportDetails(long id)

        {
            try
            {
                // For an id of zero or less the method returns null rather than an empty list, so
                // callers must check for null.
                if (id > 0)

                {
                    List<ImportInspection> list = new List<ImportInspection>();

                    using (var uow = new pidevEntities())

                    {
                        // The inner join gives one item per detail row and repeats the header's
                        // file code, date and name on each; a header with three details gives
                        // three items. A positive id with no details gives an empty list, not
                        // null.
                        var list1 =
                            from PI in uow.PI_INSP_IMPORT
                            join
                            PD in uow.PI_INSP_IMPORT_DETAILS
                            on PI.ID equals PD.ID_PI_INSP_IMPORT
                            where PI.ID == id
                            select new ImportInspection
                            {
                                AgendamentorId_CH_tblAgendamentor = PD.AgendamentorId_CH_tblAgendamentor,
                                ProjectObjectId_CH_tblProjectObjects = PD.ProjectObjectId_CH_tblProjectObjects,
                                dbFileCode = PI.FileCode,
                                dbCreatedDate = PI.CreatedDate,
                                dbFileName = PI.FileName

                            };
                        return list1.ToList();
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// this method is used to get the inspection details based on inspectionId from tables PI_INSP_IMPORT, PI_INSP_IMPORT_DETAILS, CH_tblProjectObjects
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Tuple<long[], int[], int[], int[], int[]> GetImportedInspectionDetails(long id)

        {
            using (var uow = new pidevEntities())

            {
                List<PI_INSP_IMPORT_DETAILS> lDetails = uow.PI_INSP_IMPORT_DETAILS.Where(a => a.ID_PI_INSP_IMPORT == id).ToList();

                // An import with no detail rows is deleted here, and the method falls through to
                // the all-null tuple.
                if (lDetails.Count > 0)
                {
                    // These are the IDs of the detail rows, not of the import header.
                    long[] inspectionIds = lDetails.Select(a => a.ID).Distinct().ToArray();

                    // Distinct drops repeats, so details pointing at objects 7, 7 and 9 give [7,
                    // 9].
                    int[] ProjectObjectIds = lDetails.Select(a => a.ProjectObjectId_CH_tblProjectObjects).Cast<int>().Distinct().ToArray();

                    // Contains over the object ids becomes a set filter in the query; two objects
                    // in the same project yield that project id once.
                    int[] projectIds = uow.CH_tblProjectObjects.Where(a => ProjectObjectIds.Contains(a.ProjectObjectId)).Select(a => a.ProjectId).Cast<int>().Distinct().ToArray();

                    int[] agendamentorIds = lDetails.Select(a => a.AgendamentorId_CH_tblAgendamentor).Cast<int>().Distinct().ToArray();

                    // Unlike the other arrays, service ids are not made distinct, so each matching
                    // service row adds one entry.
                    int[] serviceIds = uow.CH_tblProjectServices.Where(a => ProjectObjectIds.Contains(a.ProjectObjectId)).Select(a => a.ProjectServiceId).ToArray();

                    // Callers read the items in this order: detail ids, project ids, project
                    // object ids, agendamentor ids, service ids.
                    return Tuple.Create(inspectionIds, projectIds, ProjectObjectIds, agendamentorIds, serviceIds);
                }
                else
                {
                  DeleteImportinspection(id);
                }

            }

            return Tuple.Create((long[])null, (int[])null, (int[])null, (int[])null, (int[])null);

        }
        /// <summary>
        /// This method is used to delete the importedinspection information from importedinspection table
        /// </summary>
        /// <param name="InspectionId"></param>
        public void DeleteImportinspection(long InspectionId)
        {
            // An id of zero or less does nothing and opens no context.
            if (InspectionId > 0)
            {

                using (var uow = new pidevEntities())
                {
                    List<PI_INSP_IMPORT> delete = new List<PI_INSP_IMPORT>();
                    delete = uow.PI_INSP_IMPORT.Where(a => a.ID == InspectionId).ToList();
                    // An unknown id matches no rows, so nothing is removed and SaveChanges is not
                    // called.
                    if (delete.Count > 0)
                    {
                      
                        uow.PI_INSP_IMPORT.RemoveRange(delete);
                        uow.SaveChanges();
                    }
                }

            }


        }

        /// <summary>
        /// This method is used to get the information based on inspectionId from database
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public PI_INSP_IMPORT GetImportInspectionDetailsbyID(long ID)
        {
            try
            {
                using (var uow = new pidevEntities())
                {
                    // Returns null when no import has this ID.
                    return uow.PI_INSP_IMPORT.Where(a => a.ID == ID).FirstOrDefault();
                }

            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

     
    }
}
