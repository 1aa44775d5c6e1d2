/*
 * Keeps the link rows between a document-number series and the product IDs assigned to it, opening
 * a separate pidevEntities context for each call.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using LORLARIA.Entity;
using System.Linq.Expressions;

namespace LORLARIA.Data
{
    public class DLDocNumberProductMapping : Repository<DOCNO_PRODUCTMAPPING>, IDLDocNoProductMapping
    {
        public List<int> GetAllDocNoProductMappingByDocNoId(long docNoId)
        {
            using (var dataContext = new pidevEntities())
            {
                return dataContext.DOCNO_PRODUCTMAPPING.Where(a => a.ID_DOCNOMANAGER == docNoId).Select(a => a.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE).ToList<int>();
            }
        }

        /// <summary>
        /// Only mappings whose product the given user is assigned to through CH_tblEmployeeServices
        /// are removed, so products outside that user's services stay mapped to the series. The
        /// method returns true once the matched rows, possibly none, are removed.
        /// </summary>
        public bool DeleteDocNoProductMappingByDocNoId(long id, int UserID)
        {
            
            using (var dataContext = new pidevEntities())
            {
                List<DOCNO_PRODUCTMAPPING> lstResultObejcts = new List<DOCNO_PRODUCTMAPPING>();

                lstResultObejcts =  dataContext.DOCNO_PRODUCTMAPPING
                                   .Join(dataContext.CH_tblEmployeeServices, a => a.PISERVICETYPEID_PI_TBLMASTERSERVICETYPE, b => b.ID_PI_TblMasterServiceType, (a, b) => new { a, b })
                                   .Where(a => a.a.ID_DOCNOMANAGER == id && a.b.EmployeeId == UserID).Select(a => a.a).ToList<DOCNO_PRODUCTMAPPING>();

                if (lstResultObejcts != null)
                {
                    dataContext.DOCNO_PRODUCTMAPPING.RemoveRange(lstResultObejcts);
                    dataContext.SaveChanges();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Each row must already carry its series and product IDs; all of them are added and
        /// written in one SaveChanges.
        /// </summary>
        public bool InsertDocNoProductMapping(long id, List<DOCNO_PRODUCTMAPPING> lstDocProduct)
        {
            using (var dataContext = new pidevEntities())
            {
                dataContext.DOCNO_PRODUCTMAPPING.AddRange(lstDocProduct);
                dataContext.SaveChanges();
                return true;
            }
        }
    }
}
