/*
 * Data access for risk scales in PI_TblMastScale, each of which belongs to a client. Single-row
 * reads and deletes load the row in their own pidevEntities context. Inserts, updates and the
 * delete itself go through the inherited Repository methods. The paged listing loads all of a
 * client's scales before searching, sorting and paging them in memory.
 */
using System.Data.Entity;
using System.Linq;
using LORLARIA.Entity;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Web;

namespace LORLARIA.Data
{
    public class DLRiskScale : Repository<PI_TblMastScale>, IDLRiskScale
    {
        #region CRUD Operation Section Start

        #region READ Begins

        public PI_TblMastScale GetRiskScalebyID(long scaleId)
        {
            using (var context = new pidevEntities())
            {
                return context.PI_TblMastScale.Where(a => a.ScaleId == scaleId).FirstOrDefault();
            }
        }
        #endregion

        #region Create Begins

        public long InsertData(PI_TblMastScale objRiskScale)
        {
            Add(objRiskScale);
            return objRiskScale.ScaleId;
        }
        #endregion

        #region Update Begins
        public long UpdateData(PI_TblMastScale objRiskScale)
        {
                Update(objRiskScale);
                return objRiskScale.ScaleId;
        }
        #endregion

        /// <summary>
        /// To Get All List of Risk Scale Paging
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="Search"></param>
        /// <param name="jtStartIndex"></param>
        /// <param name="jtPageSize"></param>
        /// <param name="jtSorting"></param>
        /// <param name="RecordCount"></param>
        /// <returns>List of Risk Scale</returns>
        public List<PI_TblMastScale> GetAllRiskScalePaging(int clientId, string Search, int jtStartIndex, int jtPageSize, string jtSorting, ref long RecordCount)
        {
            using (var context = new pidevEntities())
            {
                // Rows start newest id first, which is the order kept when no sort key matches.
                var result = context.PI_TblMastScale.Where(a => a.ClientID_CH_tblClientBasic == clientId).OrderByDescending(a=>a.ScaleId).ToList();
               
                // The search looks at the description and at ReportDisplayText converted to a
                // string, skipping nulls and ignoring case.
                if (Search.Trim() != string.Empty)
                {
                    result = result.Where(a => (a.Description!=null && a.Description.ToLower().Contains(Search.ToLower()))
                        || (a.ReportDisplayText!=null && Convert.ToString(a.ReportDisplayText).ToLower().Contains(Search.ToLower()))
                        ).OrderByDescending(a => a.ScaleId).ToList();
                }
                // Sort keys are matched exactly and case-sensitively, so "description asc" falls
                // to the default; for scale ids 4, 7 and 9, that order is 9, 7, 4.
                switch (jtSorting)
                {
                    case "Description ASC":
                        result = result.OrderBy(a => a.Description).ToList();
                        break;
                    case "Description DESC":
                        result = result.OrderByDescending(a => a.Description).ToList();
                        break;
                    case "Scale ASC":
                        result = result.OrderBy(a => a.Scale).ToList();
                        break;
                    case "Scale DESC":
                        result = result.OrderByDescending(a => a.Scale).ToList();
                        break;
                    default:
                        result = result.OrderByDescending(a => a.ScaleId).ToList();
                        break;
                }

                // The count covers every matching row: with 23 matches, start 20 and page size 10,
                // RecordCount is 23 and 3 rows come back.
                RecordCount = result.Count();

                return result.Skip(jtStartIndex).Take(jtPageSize).ToList();
            }
        }

        #region Delete Begins
        public void DeleteRiskScale(long scaleId)
        {
            // The scale is found in a context that is disposed before the entity is passed to the
            // inherited Remove.
            PI_TblMastScale objData = new PI_TblMastScale();
            using (var context = new pidevEntities())
            {
                objData = context.PI_TblMastScale.Where(l => l.ScaleId == scaleId).FirstOrDefault();
            }
            Remove(objData);

        }
        #endregion

        #endregion CRUD Operation Section End

        #region Other Modules Interdependency Check

        #endregion

       
        /// <summary>
        /// To Check Duplicate Records of Risk Scale
        /// </summary>
        /// <param name="ClientID"></param>
        /// <param name="ID"></param>
        /// <param name="Description"></param>
        /// <returns>int</returns>
        public int CheckDuplicateRecords(int ClientID, long ID, string Description)
        {
            using (var context = new pidevEntities())
            {
                // Counts the client's other scales whose description equals the given one ignoring
                // case; the scale with ScaleId equal to ID is excluded, so an edited scale is not
                // matched against itself.
                int result = context.PI_TblMastScale.Where(a => a.ClientID_CH_tblClientBasic == ClientID && a.Description.ToLower() == Description.ToLower() && a.ScaleId != ID).OrderBy(a => a.Description).Count();
                return result;
            }
        }
    }
}
