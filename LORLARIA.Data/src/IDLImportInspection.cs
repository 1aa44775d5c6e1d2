/*
 * Declares the repository for PI_INSP_IMPORT records: read by job id or by id, save with a long
 * result, list as ImportInspection details, and delete by inspection id.
 */
using System;
using System.Collections.Generic;
using LORLARIA.Entity;

namespace LORLARIA.Data
{
    public interface IDLImportInspection : IRepository<PI_INSP_IMPORT>
    {
        PI_INSP_IMPORT GetImportInspectionByJOBId(long jobId);
        long SaveImportInspection(PI_INSP_IMPORT objData);
        List<LORLARIA.Entity.ImportInspection> GetInspectionImportDetails(long id);
        PI_INSP_IMPORT GetImportInspectionDetailsbyID(long id);
        /// <summary>
        /// The result holds one long array and four int arrays, read through Item1 to Item5.
        /// </summary>
        Tuple<long[], int[], int[], int[], int[]> GetImportedInspectionDetails(long ID);
        void DeleteImportinspection(long InspectionId);
    }

}
