/*
 * Saves one import inspection details record by its ID: a positive ID is updated in place and any
 * other value is added as new. Either way the caller gets back the object's ID.
 */
namespace LORLARIA.Data
{
    public class DLImportInspectionDetails : Repository<PI_INSP_IMPORT_DETAILS>, IDLImportInspectionDetails
    {
        /// <summary>
        /// Save Import Inspection Details
        /// </summary>
        /// <returns></returns>
        public long SaveImportInspectionDetails(PI_INSP_IMPORT_DETAILS objData)
        {
            if (objData.ID > 0)
            {
                this.Update(objData);
                return objData.ID;
            }
            else
            {
                this.Add(objData);
                // Reads the ID as it stands once Add returns, so a zero ID comes back unchanged
                // unless Add assigns one.
                return objData.ID;
            }
        }
    }
}
